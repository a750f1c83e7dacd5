using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;

public class ConstForce : MonoBehaviour 
{
	public float speed;
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Looked up every frame, so plumes added at runtime also receive the force.
		SmokePlume[] smokeTrails = GetComponents<SmokePlume>();
		foreach (SmokePlume eachTrail in smokeTrails)
		{
			eachTrail.ConstantForce = (transform.forward*speed);
		}
	
	}
}
