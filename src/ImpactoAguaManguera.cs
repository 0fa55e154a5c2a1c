/*
 * Applies the effect of hose water on whatever its particles hit: it puts out fire, cleans dirt,
 * waters terrain squares or cleans animals, depending on the object's tag or name. Each collision
 * message repeats the effect for a share of the reported collision events.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImpactoAguaManguera : MonoBehaviour
{
    public ParticleSystem part;
    public List<ParticleCollisionEvent> collisionEvents;

    void Start()
    {
        part = GetComponent<ParticleSystem>();
        collisionEvents = new List<ParticleCollisionEvent>();
    }

    private void OnParticleCollision(GameObject other)
    {

        // Fills the reused list with this object's events and returns how many there are.
        int numCollisionEvents = part.GetCollisionEvents(other, collisionEvents);
        int actualizarHasta = 0;
        int incremento = 1;
        // The stride grows with the event count. With 3 events the effect runs 3 times (stride 1).
        // With 5 events it runs twice (0, 3), with 8 twice (0, 4) and with 12 twice (0, 6). Zero
        // events skip the loop.
        if (numCollisionEvents > 4)
        {
            incremento = 3;
        }
        if (numCollisionEvents > 6)
        {
            incremento = 4;
        }
        if (numCollisionEvents > 10)
        {
            incremento = 6;
        }
   


        while (actualizarHasta < numCollisionEvents)
        {

            Debug.Log("Agua colision con " + other + " tag " + other.tag);

            if (other.CompareTag("Fire"))
            {
                other.GetComponent<ActualizaFuego>().DisminuyeFuego();
            }
            if (other.CompareTag("Suciedad"))
            {
                other.GetComponent<ActualizaSuciedad>().Disminuye();
            }
            if (other.name.Contains("CuadradoT"))
            {
                other.GetComponent<CuadradoTerreno>().regadodeTerreno(false);
            }

            if (other.CompareTag ("Animal"))
            { 
                GestordeSuciedad gsuciedad= other.GetComponent<GestordeSuciedad>();
                Debug.Log("llega a disminuye suciedad");
                gsuciedad.DisminuyeSuciedad();
            }

            actualizarHasta += incremento;
        }
    }
}
