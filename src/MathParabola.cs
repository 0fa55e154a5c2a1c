/*
 * Gives a point on an arc between two positions for t from 0 to 1 by lifting the straight-line
 * interpolation with a parabola of the given height.
 */
using UnityEngine;

public class MathParabola
{
    static public Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
        // 4·h·x·(1−x) is 0 at t=0 and at t=1, and peaks at h when t=0.5.
        System.Func<float, float> f = x => -4 * height * x * x + 4 * height * x;

        var mid = Vector3.Lerp(start, end, t);

        return new Vector3(mid.x, f(t) + Mathf.Lerp(start.y, end.y, t), mid.z);
    }

    static public Vector2 Parabola(Vector2 start, Vector2 end, float height, float t)
    {
        System.Func<float, float> f = x => -4 * height * x * x + 4 * height * x;

        var mid = Vector2.Lerp(start, end, t);

        return new Vector2(mid.x, f(t) + Mathf.Lerp(start.y, end.y, t) );
    }
}
