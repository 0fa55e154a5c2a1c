/*
 * Tracks a dirt level from 0 to 1 and shows it on the animal as the alpha of its second
 * skinned-mesh material. Two optional fly particle systems play at 0.5 or above and stop below it,
 * and Awake stops them first so a fresh object starts without flies.
 */
using UnityEngine;

public class GestordeSuciedad : MonoBehaviour
{
    public ParticleSystem emisordemoscas1;
    public ParticleSystem emisordemoscas2;
    public Shader shader;
    public Texture texture;
    public Color color;
    public GameObject animal;
    private Renderer rend;
    public float porcentajesuciedad;

    private void Awake()
    {
        DetieneEmisoresMoscas();
    }

    public void AumentaSuciedad()
    {
        Debug.Log("aumenta suciedad");
        // Each call adds 0.01, so going from 0 to full dirt takes 100 calls; the value is clamped
        // at 1.
        porcentajesuciedad = porcentajesuciedad + 0.01f;
        if (porcentajesuciedad > 1)
        {
            porcentajesuciedad = 1;
        }
        // Index 1 requires the animal's SkinnedMeshRenderer to have at least two materials; only
        // alpha changes, RGB is copied from the current color.
        Material[] a = animal.GetComponent<SkinnedMeshRenderer>().materials;
        a[1].SetColor("_Color", new Color(a[1].color.r, a[1].color.g, a[1].color.b, porcentajesuciedad));

        // From 0, the 50th increment reaches 0.5; after that, Play is called again on every later
        // increment.
        if (porcentajesuciedad >= 0.5f)
        {
            ActivaEmisoresMoscas();
        }
    }

    public void DisminuyeSuciedad()
    {
        Debug.Log("disminuye suciedad");
        porcentajesuciedad = porcentajesuciedad - 0.01f;
        if (porcentajesuciedad < 0)
        {
            porcentajesuciedad = 0;
        }
        Material[] a = animal.GetComponent<SkinnedMeshRenderer>().materials;
        a[1].SetColor("_Color", new Color(a[1].color.r, a[1].color.g, a[1].color.b, porcentajesuciedad));

        // Stops the flies as soon as the level drops under 0.5.
        if (porcentajesuciedad < 0.5f)
        {
            DetieneEmisoresMoscas();
        }
    }

    public void ActivaEmisoresMoscas()
    {
        if (emisordemoscas1 != null)
            emisordemoscas1.Play();
        if (emisordemoscas2 != null)
            emisordemoscas2.Play();

    }

    public void DetieneEmisoresMoscas()
    {
        if (emisordemoscas1 != null)
            emisordemoscas1.Stop();
        if (emisordemoscas2 != null)
            emisordemoscas2.Stop();
    }
}
