// Stand-in for Unity's ParticleSystem: a kept particle buffer and the emission switch; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] bool emitting = true;
        Particle[] particles = new Particle[0];

        public int maxParticles = 1000;

        public struct Particle
        {
            public Vector3 position;
        }

        /// <summary>A handle: setting enabled on a copy writes through to its system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        /// <summary>Copies the live particles into the buffer; returns how many were copied.</summary>
        public int GetParticles(Particle[] buffer)
        {
            int n = System.Math.Min(buffer.Length, particles.Length);
            System.Array.Copy(particles, buffer, n);
            return n;
        }

        public void SetParticles(Particle[] buffer, int size)
        {
            particles = new Particle[System.Math.Min(size, maxParticles)];
            System.Array.Copy(buffer, particles, particles.Length);
        }
    }
}
