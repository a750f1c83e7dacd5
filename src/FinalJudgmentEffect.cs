/*
 * Pulls every live particle toward the object's local position each frame, easing in a little more
 * each frame. InitializeIfNeeded lazily caches the particle system and a reusable buffer; Update
 * then reads, moves and writes the particles back.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class FinalJudgmentEffect : MonoBehaviour 
{
    #region Private Variables
    private ParticleSystem _particleSystem;
    private ParticleSystem.Particle[] _particles;
    #endregion

    #region Unity Extensions
    private void Update()
    {
        InitializeIfNeeded();
        int count = _particleSystem.GetParticles(_particles);
        for (int i = 0; i < count; i++)
        {
            // The step is a fraction of the remaining distance. At 60 fps it is about 0.033, so
            // particles close about 3% of their gap per frame.
            _particles[i].position = Vector3.Lerp(_particles[i].position, transform.localPosition, Time.deltaTime * 2f);
        }
        _particleSystem.SetParticles(_particles, count);
        
    }
    #endregion


    private void InitializeIfNeeded()
    {
        if (_particleSystem == null)
            _particleSystem = GetComponent<ParticleSystem>();
      
        // The buffer is regrown when maxParticles rises, so GetParticles can return every live
        // particle.
        if (_particles == null || _particles.Length < _particleSystem.maxParticles)
            _particles = new ParticleSystem.Particle[_particleSystem.maxParticles];
    }

    private IEnumerator moveToMiddle(ParticleSystem.Particle part)
    {
        var timer = 0f;
        while(timer < 2)
        {


            yield return null;
            timer += Time.deltaTime;
        }
    }
}
