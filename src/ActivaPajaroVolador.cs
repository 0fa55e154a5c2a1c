/*
 * Flying bird that plays its sound on start, moves forward and up every frame, and destroys itself
 * once the Distancia2d value from the player exceeds 200.
 */
using UnityEngine;

public class ActivaPajaroVolador : MonoBehaviour
{
    AudioSource misonido;
    void Start()
    {
        misonido=GetComponent<AudioSource>();
        misonido.Play();
    }
    void Update()
    {
        this.transform.Translate(this.transform.forward*4*Time.deltaTime);
        this.transform.Translate(this.transform.up*5*Time.deltaTime);

        if(Random.Range(0,5)==0)
        {
            if(this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position)>200)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
