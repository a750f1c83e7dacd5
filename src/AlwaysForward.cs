using UnityEngine;

public class AlwaysForward : MonoBehaviour
{
    public float Speed;
    public float yRotation;

	// Update is called once per frame
	void Update ()
	{
	    // Speed and yRotation are applied per frame, not scaled by deltaTime.
	    transform.position += transform.forward*Speed;
        transform.Rotate(Vector3.up, yRotation);
	}
}
