/*
 * Builds a 2D polygon collider from a texture's alpha channel. Columns and then rows are scanned,
 * and a point is recorded wherever a run of non-zero alpha starts or ends; a pixel with alpha
 * exactly 205 closes any open run at the pixel before it. The points are deduplicated, ordered by
 * ClockwiseComparer around their mean, painted white into the texture, closed into a loop and set
 * as path 0 of a PolygonCollider2D added to this GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class VALROVOTexture2DColliderMaker : MonoBehaviour {

	public void GenerateColliderFromTexture (Texture2D texture)
    {
        
        bool inside = false;
        int prevX = -1; int prevY = -1;
        List<Vector2> pixels = new List<Vector2>();
        // The array is row-major from the bottom row, so pixel (x, y) sits at y * width + x;
        // GetPixels32, SetPixel and Apply need a readable texture.
        Color32 [] pix = texture.GetPixels32();

        for (int x = 0; x < texture.width; x++)
        {
            // Each column starts outside a shape. Example: alphas 0, 255, 255, 0 going up give
            // points at y = 1 (entering) and y = 3, the first transparent pixel after the run
            // rather than the last opaque one.
            inside = false;
            for (int y = 0; y < texture.height; y++)
            {
                if (pix[y * texture.width + x].a != 205) //QUITAMOS LOS CUADRADOS TRASPARENTES DE DIBUJO
                {
                    // The column pass also forces a point at the last row while inside, so shapes
                    // touching the edge are closed; the row pass does not.
                    if ((pix[y * texture.width + x].a > 0 && !inside) ||
                        (((pix[y * texture.width + x].a == 0 & inside) || (y == texture.height - 1 && inside))))
                    {
                        pixels.Add(new Vector2(x, y));

                        inside = !inside;
                    }

                    prevX = x;
                    prevY = y;
                }
                else
                {
                    if (pix[y * texture.width + x].a == 205 & inside)
                    {
                        // While inside, prevX and prevY hold the pixel scanned just before this
                        // one, which was not 205, so the run is closed on that pixel.
                        pixels.Add(new Vector2(prevX, prevY));

                        inside = false;
                    }
                    prevX = x;
                    prevY = y;
                }
               

            }

        }

        for (int y = 0; y < texture.height; y++)
        {
            // The row pass records the left and right ends of each run, where the column pass gave
            // the top and bottom ends.
            inside = false;
            for (int x = 0; x < texture.width; x++)
            {
                if (pix[y * texture.width + x].a != 205) //QUITAMOS LOS CUADRADOS TRASPARENTES DE DIBUJO
                {
                    if ((pix[y * texture.width + x].a > 0 && !inside) ||
                        ((pix[y * texture.width + x].a == 0 & inside)))

                    {
                        pixels.Add(new Vector2(x, y));

                        inside = !inside;
                    }

                    prevX = x;
                    prevY = y;
                }
                else
                {
                    if (pix[y * texture.width + x].a == 205 & inside)
                    {
                        pixels.Add(new Vector2(prevX, prevY));

                        inside = false;
                    }
                    prevX = x;
                    prevY = y;
                }
            }
        }

        // Points are deduplicated then sorted by angle around the points' centre; concave
        // outlines can come out self-crossing.
        pixels = pixels.Distinct().ToList();
        Vector2 centre = Vector2.zero;
        foreach (Vector2 p in pixels) centre += p;
        // The origin is the mean of the points. If none were found, the division gives a
        // non-finite centre and pixels[0] below throws.
        pixels.Sort(new ClockwiseComparer(centre / pixels.Count));
        foreach (Vector2 v in pixels)
		{
		texture.SetPixel((int)v.x, (int)v.y, new Color(1f, 1f, 1f, 1f));
		}
		texture.Apply();
        Vector2[] path = new Vector2[pixels.Count() + 1];
        for (int i = 0; i < pixels.Count(); i++)
        {
            path[i] = pixels[i];
            
        }
        path[pixels.Count()] = pixels[0];
       
        gameObject.AddComponent<PolygonCollider2D>().SetPath(0, path);
	}
}
public class ClockwiseComparer : IComparer<Vector2>
{
    Vector2 m_Origin;
    public Vector2 origin
    {
        get { return m_Origin; }
        set { m_Origin = value; }
    }
    public ClockwiseComparer(Vector2 origin)
    {
        m_Origin = origin;
    }
    public int Compare(Vector2 first, Vector2 second)
    {
        return IsClockwise(first, second, m_Origin);
    }
    /// <summary>
    /// Atan2 takes x first, so angles run from straight up toward +x: up is 0, right π/2, left
    /// −π/2, down ±π. Ascending order therefore goes clockwise starting just past straight down,
    /// and points at equal angle come nearer first.
    /// </summary>
    public static int IsClockwise(Vector2 first, Vector2 second, Vector2 origin)
    {
        if (first == second)
        {
            return 0;
        }

        Vector2 firstOffset = first - origin;
        Vector2 secondOffset = second - origin;

        float angle1 = Mathf.Atan2(firstOffset.x, firstOffset.y);
        float angle2 = Mathf.Atan2(secondOffset.x, secondOffset.y);

        if (angle1 < angle2)
        {
            return -1;
        }

        if (angle1 > angle2)
        {
            return 1;
        }

        if (firstOffset.sqrMagnitude < secondOffset.sqrMagnitude)
        {
            return -1;
        }
        return 1;
    }


}
