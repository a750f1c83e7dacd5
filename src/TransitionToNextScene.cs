/*
 * Keeps this object alive when a new scene is loaded.
 */
using UnityEngine;

public class TransitionToNextScene : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
