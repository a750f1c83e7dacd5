/*
 * While the left mouse button is held, trails emit and the object follows the cursor just beyond
 * the camera's near clip plane. Otherwise emission stops.
 */
using System.Collections.Generic;
using PigeonCoopToolkit.Effects.Trails;
using UnityEngine;
public class MouseFollower : MonoBehaviour {

    public List<TrailRenderer_Base> Trails;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (Input.GetMouseButton(0))
        {
            Trails.ForEach(trail => trail.Emit = true);
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane + 0.01f));
        }
        else
        {
            Trails.ForEach(trail => trail.Emit = false);
        }
	}
}
