/*
 * Asks the engine to target 150 frames per second at scene start.
 */
using UnityEngine;

public class FrameRateSettings : MonoBehaviour
{
	public void Start ()
    {
       
        int frameRate = 150;

        Application.targetFrameRate = frameRate;
        
	}
}
