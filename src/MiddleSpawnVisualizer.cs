/*
 * Draws a blue sphere gizmo in the editor, half a unit above this object's position.
 */
using UnityEngine;

public class MiddleSpawnVisualizer : MonoBehaviour
{
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        var position = transform.position;
        position.y += 0.5f;
        Gizmos.DrawSphere(position, 0.4f);
    }
}
