/*
 * Each frame stretches a two-point LineRenderer between embellecedor and gancho, so the line
 * follows both.
 */
using UnityEngine;

public class Linia : MonoBehaviour
{
    public GameObject embellecedor;
    public GameObject gancho;
    public LineRenderer lineRenderer;

    // Update is called once per frame
    void Update()
    {
        lineRenderer.SetPosition(0, embellecedor.transform.position);
        lineRenderer.SetPosition(1, gancho.transform.position);

    }
}
