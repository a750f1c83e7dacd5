/*
 * Gives the AudioSource one random pitch from pitchRange, both ends inclusive, when the object
 * starts.
 */
using UnityEngine;
using System.Linq;

using PigeonCoopToolkit.Utillities;

public class PitchShifter : MonoBehaviour
{

    public Range pitchRange;
    public AudioSource src;

	// Use this for initialization
	void Start () 
    {
        src.pitch = Random.Range(pitchRange.Min, pitchRange.Max);	
	}
}
