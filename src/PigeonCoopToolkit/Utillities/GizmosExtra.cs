/*
 * Extra gizmo shapes for the editor. The circle is drawn as a polygon by rotating a radius vector
 * around up in equal steps, for example 45 degrees each with 8 divisions. The arrow draws two
 * heads rotated ±45 degrees about Z, so they lie in the XY plane.
 */
using System.Linq;
using UnityEngine;

namespace PigeonCoopToolkit.Utillities
{
    public static class GizmosExtra
    {
        public static void GizmosDrawCircle(Vector3 position, Vector3 up, float size, int divisions)
        {
            // With up along Y this gives a radius along Z, one that lies perpendicular to up.
            Vector3 directionRef = Quaternion.Euler(90, 0, 0) * (up * size);
            for (int i = 0; i < divisions; i++)
            {
                Vector3 nextDirection = Quaternion.AngleAxis(360f / divisions, up) * directionRef;
                Gizmos.DrawLine(position + directionRef, position + nextDirection);
                directionRef = nextDirection;
            }
        }
        public static void GizmosDrawArrow(Vector3 from, Vector3 to, float arrowSize)
        {
            Gizmos.DrawLine(from, to);
            Vector3 direction = to - from;
            direction = direction.normalized*arrowSize;
            Gizmos.DrawLine(to, to - Quaternion.Euler(0, 0, 45)*direction);
            Gizmos.DrawLine(to, to - Quaternion.Euler(0, 0, -45)*direction);
        }
    }
}
