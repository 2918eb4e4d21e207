/*
 * Keeps each LineRenderer vertex on the matching transform every frame, in edit mode too. The
 * vertex count is set only in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LineRenderRope : MonoBehaviour
{
    public Transform[] points;
    public LineRenderer lineRenderer;

    void Start()
    {
        lineRenderer.positionCount = points.Length;
    }

    void Update()
    {
        for (var i = 0; i < points.Length; i++)
        {
            lineRenderer.SetPosition(i, points[i].position);
        }
    }
}
