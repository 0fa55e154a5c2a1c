using System.Collections;
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager.Event;
using EasyBuildSystem.Features.Scripts.Core.Base.Building;

/// <summary>
/// Delivery box: pressing the action key picks it up; pressing it again near destino, within 1 m,
/// pays recompensa, advances the quest task and removes the destination.
/// </summary>
public class CajaTrigger : MonoBehaviour
{
    public GameObject destino;
    public bool triggerstay;
    public bool protagonistacargando;
    public float recompensa;    //recompensa que das por llevar esa caja a su destino
    public int IDquestquecumple;    //id de la quest que cumple esta desliveryquest
    public string nombreTask;

    public Rect BoxSize = new Rect(0, 0, 100, 100);
    /// <summary>
    /// Locks input during the one-second pick-up and drop animations.
    /// </summary>
    public bool BLOQUEADO = false;  //tiene que ser publico para que el otro trigger lo encuentre y ponga en false -> para el caso de cajas que están ya en el sueol y no DejasCaja<-triggerstay<- sino CogesCaja<-triggerenter
 
    private bool GUION;



    public float distanciay;
    public Texture2D icon;
    public string textoAccion;
    public string textoAccionContraria;

    private GUIStyle guiStyleGreen;

    //nueva posicion y rotacion para caja con respecto a mano-> MUY IMPORTANTE, EN CADA PREFAB CAJA HAY QUE DARLE EL VALOR ADECUADO SINO NO SALE CENTRADO
    public GUISkin guiSkin;
    /// <summary>
    /// Offsets place the box in the right hand; each box prefab needs its own values.
    /// </summary>
    public float OFFSETx;
    public float OFFSETy;
    public float OFFSETz;
    public float OFFSETrotY;



    void Start()
    {
        protagonistacargando = false;
        BLOQUEADO = false;

        //texto aparece por delante de otros objetos sino no se ve
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;

        if (destino!=null)
        {
            // The destination marker is hidden until the box is picked up.
            destino.SetActive(false);
        }

        StartCoroutine(Actualizaiconocontroller());
    }

    private IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            triggerstay = true;
            if (BLOQUEADO == false)
            {
                if (icon != null)
                {
                    Debug.Log("enter " + BLOQUEADO);
                    GUION = true;
                }
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            triggerstay = false;
            if (BLOQUEADO == false)
            {
                if (icon != null)
                {
                    Debug.Log("exit "+ BLOQUEADO);
                    GUION = false;
                }
            }
        }
    }

    private IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(1f);
        BLOQUEADO = false;
        GUION = false;
    }

    private void DejasCaja()
    {
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("Carry", false);
        BLOQUEADO = true;
        protagonistacargando = false;
        StartCoroutine(PosicionaCajaenSuelo());
        StartCoroutine(Desbloquea());
    }

    private IEnumerator PosicionaCajaenSuelo()
    {
        // Waits one second for the drop animation before detaching from the hand.
        yield return new WaitForSeconds(1f);
        gameObject.transform.SetParent(null);

        // Only rotation offsets of exactly 0 or 90 move the box in front of the player; any other
        // value leaves it where it was released.
        if (OFFSETrotY == 90f)
        {
            gameObject.transform.position = VariablesGlobales.protagonista.transform.position + transform.right * -0.8f;
        }
        if (OFFSETrotY == 0f)
        {
            gameObject.transform.position = VariablesGlobales.protagonista.transform.position + transform.forward * 0.8f;
        }

        //si hay destino comprueba que estamos a 1m o menos sino no la destruimos/desactivamos
        if (destino!=null)
        {
            Vector3 misTAM = destino.transform.position - gameObject.transform.position;
            float distanciaobjetos = misTAM.magnitude;
            Debug.Log("distancia: "+distanciaobjetos);
            // Delivery needs less than 1 m between the box and its destination.
            if(distanciaobjetos <1.0f)
            {
                //es caja de trabajo y ganas esa cantidad al dejarla
                if (recompensa != 0)
                {
                    // Reward is paid in currency id 1; a reward of zero pays nothing.
                    InventoryManager.AddCurrency(1, recompensa);
                    moduloscomunes.PlaySoundMonedas();
                }

                //comprueba si es una caja de misión que incrementa una task de una misión
                if (IDquestquecumple > -1)
                {
                    // A quest id of -1 or less, or an empty task name, skips quest progress.
                    if (nombreTask != "")
                    {
                        moduloscomunes.IntentaCumplirTaskenMision(IDquestquecumple, nombreTask);
                    }
                }

                moduloscomunes.PlaySoundPlacement(destino.transform.position);
                Destroy(destino);
                // Only this component is removed, so the box stays in the scene but can no longer
                // be picked up.
                Destroy(this);

            }
            else
            {
                // A box dropped too far away hides the marker again; picking it up shows it once
                // more.
                destino.SetActive(false);
            }
            
        }
    }




    private void CogesCaja()
    {
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("Carry", true);
        VariablesGlobales.protagonista.transform.LookAt(this.gameObject.transform);
        // Only the yaw of LookAt is kept so the player does not tilt towards the box.
        VariablesGlobales.protagonista.transform.eulerAngles = new Vector3(0, VariablesGlobales.protagonista.transform.eulerAngles.y, 0);
        BLOQUEADO = true;
        StartCoroutine(Desbloquea());
        StartCoroutine(PosicionaCajaenMano());
        //si hay destino para caja lo muestra
        if (destino!=null)
        {
            destino.SetActive(true);
        }
    }

    private IEnumerator PosicionaCajaenMano()
    {
        yield return new WaitForSeconds(1f);
        // The box counts as carried only after the one-second animation, so a drop press before
        // then is ignored.
        protagonistacargando = true;
        gameObject.transform.rotation = VariablesGlobales.protagonista.transform.rotation;
        gameObject.transform.Rotate(0, OFFSETrotY, 0, Space.Self);
        gameObject.transform.SetParent(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().manoderecha);
        gameObject.transform.localPosition = new Vector3(OFFSETx, OFFSETy, OFFSETz);
       
    }



    void OnGUI()
    {
        if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
        {
            return;
        }

        if (BLOQUEADO == false)
        {
            if (GUION)
            {
                //pone skin del menu
                GUI.skin = guiSkin;

                if (protagonistacargando == false)
                {

                    // The placeholder label containing CARRY is swapped for the translated text on
                    // first draw.
                    if (textoAccion.Contains("CARRY"))
                    {
                        textoAccion = VariablesGlobales.TEXT[96];
                    }


                    Vector3 position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);


                    GUI.BeginGroup(new Rect(position.x - BoxSize.width / 2, Screen.height - position.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
                    GUI.Box(BoxSize, new GUIContent(icon));
                    GUI.Label(new Rect(0, BoxSize.height - 20, BoxSize.width, BoxSize.height), textoAccion);
                    GUI.EndGroup();
                }
            }
        }
   }


    private void OnTriggerStay(Collider col)
    {
        // Set by any collider, not only the player.
        triggerstay = true;
        if (BLOQUEADO == false)
        {
            if (col.gameObject.tag == "Player")
            {
                //si está el botón pulsado y el protagonista no lleva la caja la coge
                if (VariablesGlobales.m_Action1)
                {
                    Debug.Log("boton action");
                    VariablesGlobales.m_Action1 = false;

                    //SI NO CARGA LA CAJA LA COGE
                    if (!protagonistacargando)
                    {

                        // Picks up only if the animator is not already carrying, which stops
                        // carrying two boxes at once.
                        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("Carry") == false)
                        {
                            Debug.Log("coges caja");
                            VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().DesactivaAnimacionRegalar();
                            CogesCaja();
                        }
                        // Returns after the press is used so the same press does not also run the
                        // drop branch below.
                        return;
                    }
                }
            }

            //si está el botón pulsado y el protagonista lleva la caja la deja
            if (protagonistacargando == true)
            {
                if (VariablesGlobales.m_Action1)
                {
                    VariablesGlobales.m_Action1 = false;
                    if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("Carry"))
                    {
                        Debug.Log("dejas caja");

                        DejasCaja();
                    }


                }
            }

        }

    }

}
