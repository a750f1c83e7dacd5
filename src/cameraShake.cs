/*
 * Shakes the camera around the pose captured at Start. Shake sets an intensity and a per-frame
 * decay, and Update jitters position and rotation until intensity reaches 0, then snaps back to
 * that pose.
 */
using UnityEngine;

public class cameraShake : MonoBehaviour
{
    Vector3 originPosition;
    Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;


    void Start()
    {
        originPosition = transform.position;
        originRotation = transform.rotation;
    }
    void Update()
    {
        if (shake_intensity > 0)
        {
            transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
            transform.rotation = new Quaternion(
                originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .2f,
                originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .2f);
            // Decay is per frame, not per second: intensity 0.5 with decay 0.05 lasts about 10
            // frames.
            shake_intensity -= shake_decay;
        }
        else
        {
            // The pose is forced every frame, so any other moves of this transform are overwritten
            // while this runs.
            transform.position = originPosition;
            transform.rotation = originRotation;
        }
    }

    public void Shake(float decaySpeed, float intensity)
    {
        shake_intensity = intensity;
        shake_decay = decaySpeed;
    }
}
