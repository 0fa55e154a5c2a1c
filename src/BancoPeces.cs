/*
 * Moves a school of fish, or a dragon, between destination objects while the player is within 80
 * units. Every 5 seconds CompruebaDistanciaPlayer measures distance from the horse if mounted, or
 * else from the protagonist, and toggles ACTIVO, assigning fresh destinations when the school
 * turns on. Update moves each fish straight toward its target, or along its forward with a gradual
 * turn, and picks a new random target within 1 unit of it. Non-dragon fish may randomly jump, one
 * at a time, through the salto state and saltoindice; a dragon instead fires occasional fireballs
 * from boca.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BancoPeces : MonoBehaviour
{
    public bool EsDragon;
    public Transform boca;

    public GameObject zonaquedebeestarcargada;
    public bool ACTIVO;
    public GameObject[] peces;
    public GameObject[] destinos;
    /// <summary>
    /// Indexed in parallel with peces, so it and velocidadpez need at least peces.Length elements.
    /// </summary>
    public Vector3[] destinopez;
    public float[] velocidadpez;
    public bool velocidadcambiante=true;
    public bool girosuave;
    public float angulogiro=1f;

    public AudioSource rugido;

    /// <summary>
    /// salto is 0 when idle, 1 while rising and 2 while falling; saltoindice of -1 means no fish is
    /// jumping.
    /// </summary>
    public bool saltopez;
    public int saltoindice = -1;
    public int salto;
    public int contadorsalto; 
    private float posyantesdesalto;
    private float accel;
    private float nuevoAX;
    void Awake()
    {
        // Runs the first check at once, then every 5 seconds.
        InvokeRepeating("CompruebaDistanciaPlayer", 0f, 5f);
    }

    void CompruebaDistanciaPlayer() 
    {
        if(VariablesGlobales.MENUINICIALENMARCHA)
        {
            return;
        }

        if(VariablesGlobales.protagonista == null)
        {
            return;

        }

        if (zonaquedebeestarcargada != null)
        {
            if (!zonaquedebeestarcargada.activeInHierarchy)
            {
                return;
            }
        }




        float distanciacaballo = 0;

        if(VariablesGlobales.protagonistamontadoacaballo != null)
        {
            distanciacaballo = Vector3.Distance(this.transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
        }
        else
        { 
            distanciacaballo = Vector3.Distance(this.transform.position, VariablesGlobales.protagonista.transform.position);
        }

        // Only the change into range assigns destinations; leaving range just clears ACTIVO, so
        // Update stops moving the fish where they are.
        if (distanciacaballo < 80f)
        {
            if (ACTIVO == false)
            {
                ACTIVO = true;
                AsignaDestinos();
                Debug.Log("peces activados y destinos asignados");
            }
        }
        else
        {
            if(ACTIVO == true)
            {
                ACTIVO = false;
                Debug.Log("peces desactivados "+this.gameObject.name);
            }
            
        }



        
    }

    void AsignaDestinos()
    {
        for (int i = 0; i < peces.Length; i++)
        {
            AsignaNuevoDestino(i);
        }
    }

    void AsignaNuevoDestino(int indice)
    {
        // While any jump runs, no fish gets a new target, so a fish that arrives keeps its old one
        // and retries on the next frame.
        if(salto != 0)
        {
            return;
        }

        int auxDestino = Random.Range(0, destinos.Length);
        destinopez[indice] = destinos[auxDestino].transform.position;

        if (velocidadcambiante)
        {
            // Float range, giving speeds from 2 to 4 units per second.
            this.velocidadpez[indice] = Random.Range(2f, 4f);
        }
        


        if(girosuave == false)
        {
            // Without girosuave the fish turns at once; with it, Rotacion turns it gradually each
            // frame.
            peces[indice].transform.LookAt(destinopez[indice]);
        }

        if(EsDragon==false)
        {
            StartCoroutine(salta(indice));
        }

        
    }

    /// <summary>
    /// After 1 second a 1-in-50 roll (the int overload returns 0 to 49) starts a jump for this
    /// fish, but only if no other fish is jumping.
    /// </summary>
    IEnumerator salta(int indice)
    {
        
        yield return new WaitForSeconds(1f);
        if(Random.Range(0,50)==0)
        {
            if (saltoindice == -1)
            {
                salto = 1;
                contadorsalto = 0;
                saltoindice = indice;
            }
            
        }
    }

    private void Update()
    {
        

        if(VariablesGlobales.protagonista == null)
        {
            return;
        }

        if (VariablesGlobales.PAUSAACTIVADA)
        {
            return;
        }

        if(!ACTIVO)
        {
            return;
        }

        for (int i = 0; i < peces.Length; i++)
        {
            
            if (girosuave)
            {
               

                // Here the fish moves along its own forward, so it reaches its target only as
                // Rotacion turns it there.
                peces[i].transform.position = peces[i].transform.position + peces[i].transform.forward * Time.deltaTime * velocidadpez[i];
            }
            else
            {
                peces[i].transform.position = Vector3.MoveTowards(peces[i].transform.position, destinopez[i], velocidadpez[i] * Time.deltaTime);
            }
           

            Rotacion(i);

            


            if (Vector3.Distance(peces[i].transform.position, destinopez[i]) < 1f)
            {
                AsignaNuevoDestino(i);
            }

            if(EsDragon)
            {
                // 1-in-500 chance per frame; each fireball is destroyed after 10 seconds.
                if(Random.Range(0,500)==0)
                {
                    GameObject newfire =
                                  Instantiate(Resources.Load("FireBall")) as GameObject;
                    newfire.transform.position = boca.position;
                    newfire.transform.rotation= boca.rotation;
                    Debug.Log("dragon legendario dispara bola de fuego");
                    if(rugido!=null)
                    {
                        rugido.Play();
                    }
                    
                    Destroy(newfire, 10f);
                }
            }
            else
            {
                if (i == saltoindice)
                {
                    if(salto==1)
                    {
                        if (contadorsalto == 0)
                        {
                            // The first rising frame records the water height and spawns a splash.
                            posyantesdesalto = peces[i].transform.position.y;
                            Instantiate(Resources.Load("FX_WaterSplashyAUDIO3d"), peces[i].transform.position + Vector3.up*0.2f, Quaternion.identity);
                        }

                        contadorsalto++;

                        peces[i].transform.position = peces[i].transform.position + Vector3.up * Time.deltaTime * velocidadpez[i]*1.5f;

                        peces[i].transform.eulerAngles = new Vector3(-70f,  peces[i].transform.eulerAngles.y,  peces[i].transform.eulerAngles.z);


                        // After 20 frames at 1.5 times speed, a fish at speed 3 has climbed about
                        // 20 × (1/60) × 4.5 = 1.5 units at 60 frames per second.
                        if (contadorsalto >= 20)
                        {
                            salto = 2;
                            accel = 0;
                            nuevoAX = -70f;
                        }
                    }

                    if (salto == 2)
                    {
                        contadorsalto--;

                        // accel grows by 0.05 per frame up to 1.5, so the fall speeds up, and the
                        // pitch rises by accel × 30 per frame up to 70.
                        if(accel < 1.5f)
                        {
                            accel = accel + 0.05f;
                        }



                        peces[i].transform.position = peces[i].transform.position + Vector3.up * Time.deltaTime * -velocidadpez[i]*accel;


                        nuevoAX = nuevoAX + (accel*30f);

                        if(nuevoAX>70f)
                        {
                            nuevoAX = 70f;
                        }

                        peces[i].transform.eulerAngles = new Vector3(nuevoAX, peces[i].transform.eulerAngles.y, peces[i].transform.eulerAngles.z);

                        // The landing snaps the fish back to its recorded height, levels it, and
                        // frees saltoindice for the next jump.
                        if (peces[i].transform.position.y<=posyantesdesalto)
                        {
                            salto = 0;
                            contadorsalto = 0;
                            peces[i].transform.eulerAngles = new Vector3(0f, peces[i].transform.eulerAngles.y, peces[i].transform.eulerAngles.z);
                            Instantiate(Resources.Load("FX_WaterSplashyAUDIO3d"), peces[i].transform.position + Vector3.up * 0.2f, Quaternion.identity);

                            peces[i].transform.position = new Vector3(peces[i].transform.position.x, posyantesdesalto, peces[i].transform.position.z);

                            saltoindice = -1;
                        }
                    }

                   




                }
            }
           
            


           
        }

        
    }
    /// <summary>
    /// Finds the target rotation with LookAt, restores the old one, then lerps by angulogiro ×
    /// deltaTime; with angulogiro 1 at 60 frames per second, the fish turns about 1.7% of the
    /// remaining angle each frame.
    /// </summary>
    void Rotacion(int indice)
    {
        if (girosuave)
        {
            
            Quaternion rotacion1 = peces[indice].transform.rotation;

            peces[indice].transform.LookAt(destinopez[indice]);

            Quaternion rotacion2 = peces[indice].transform.rotation;

            peces[indice].transform.rotation = rotacion1;

            peces[indice].transform.rotation = Quaternion.Lerp(peces[indice].transform.rotation, rotacion2, angulogiro * Time.deltaTime);
        }
    }
}
