// Stand-in for the PigeonCoop trail renderers (PigeonCoopToolkit.Effects.Trails): no trail is
// drawn here; Emit, ConstantForce and the translation are kept values.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class TrailRenderer_Base : MonoBehaviour
    {
        public bool Emit;

        /// <summary>Total offset given by Translate (the points already emitted would move by it).</summary>
        public Vector3 Translation;

        public void Translate(Vector3 t)
        {
            Translation += t;
        }
    }

    public class Trail : TrailRenderer_Base { }

    public class SmoothTrail : TrailRenderer_Base { }

    public class SmokeTrail : TrailRenderer_Base { }

    public class SmokePlume : TrailRenderer_Base
    {
        public Vector3 ConstantForce;
    }
}
