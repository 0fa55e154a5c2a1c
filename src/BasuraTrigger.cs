/*
 * Lets the player pick up an item from a world object by pressing the action button while standing
 * in its trigger. Entering the trigger on foot shows a screen-space icon on the 3D canvas. While
 * the player is on foot, not blocked and not already picking up, each OnTriggerStay moves that
 * icon and listens for the press. A press starts the pickup animation through hachando. After 0.3
 * s, SumaItem adds PrefabItem to the skillbar collection, or else the inventory, and destroys this
 * object on success. The BLOQUEADO and protagonistahachando flags gate input and are cleared by
 * timed coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;
using UnityEngine.UI;
using TMPro;

public class BasuraTrigger : MonoBehaviour {
    /// <summary>
    /// Item added on pickup; IDs 808 and 809 also select the skillbar slot.
    /// </summary>
    public InventoryItemBase PrefabItem;

    /// <summary>
    /// True from hachando until DesbloqueaPulsaciones clears it 0.2 s later; while true,
    /// OnTriggerStay ignores the player.
    /// </summary>
    private bool protagonistahachando;

    /// <summary>
    /// Blocks OnTriggerEnter and OnTriggerStay; set on the action press and cleared 0.7 s later by
    /// DesbloqueaPulsaciones2, or at 2 s by DesbloqueaPulsaciones3.
    /// </summary>
    private bool BLOQUEADO;

    /// <summary>
    /// Gates the immediate-mode icon drawn in OLDOnGUI; set on entering, cleared on exit or press.
    /// </summary>
    private bool GUION;

    public GUISkin customSkin;
    public Texture2D icon;
    public float distanciay;
    public Vector3 position;
    public string textoAccion;
    public string textoAccionContraria;

    //arrows
    private GameObject miicono; //base icono interaccion
    private RawImage miicon; //icono interaccion
    private TextMeshProUGUI mitexto; //texto interaccion

    public bool desactivaRigidbody;


    public Rect BoxSize = new Rect(0, 0, 50, 50);

    /// <summary>
    /// Destroys any previous icon first so only one instance belongs to this trigger; the loaded
    /// prefab needs children named "Icono" and "Text", otherwise Find returns null and GetComponent
    /// throws.
    /// </summary>
    private void MuestraIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
        miicono = Instantiate(Resources.Load("IconoHarvestDaysText"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();

        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

        // Places the icon right away instead of leaving it at the zero position it was created
        // with.
        ActualizaIcono3d();
    }

    /// <summary>
    /// Called every OnTriggerStay step; destroys the icon instead of moving it when recording mode
    /// is on or CURSOROCULTO is false.
    /// </summary>
    private void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);
                return;
            }
            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);
                return;
            }
            // The result holds pixel x and y, with z as the distance from the camera.
            Vector3 worldPosition = Camera.main.WorldToScreenPoint(this.transform.position);

            if (miicono.transform.position != worldPosition)
            {
                miicono.transform.position = worldPosition;
            }

            // Overwritten on every call, so with overlapping triggers the last one updated is the
            // one registered.
            VariablesGlobales.RECURSOCERCANO = this.gameObject;

            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
            // Without a controller icon the label stays empty.
            if (icon != null)
            {
                textoAccion = VariablesGlobales.TEXT[605];
                mitexto.text = textoAccion;
            }
        }
    }

    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }


    // Use this for initialization
    void Start () {
        // Looks up the controller-specific button icon, which is also refreshed on each trigger
        // entry.
        StartCoroutine(Actualizaiconocontroller());

    }

    private IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }

    /// <summary>
    /// Reacts only when the player, on foot and outside any vehicle, stays in the trigger while
    /// this object is neither blocked nor mid-pickup.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (protagonistahachando == false)
        {
            if (BLOQUEADO == false)
            {
                if (VariablesGlobales.protagonistamontadoacaballo == null)
                {
                    if (col.gameObject.tag == "Player")
                    {
                        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
                        {
                            //si pulsa boton action
                            if (VariablesGlobales.m_Action1)
                            {
                                // Consumes the press so the same frame's input isn't handled again
                                // by this or another trigger that reads the flag.
                                VariablesGlobales.m_Action1 = false;
                                VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().DesactivaAnimacionRegalar();
                                GUION = false;
                                OcultaIcono3d();
                                BLOQUEADO = true;

                                //comprueba si tiene el rigidbody en true y pone su velocidad a 0
                                if (desactivaRigidbody)
                                {
                                    // GetComponentInParent also checks this object; with
                                    // desactivaRigidbody set and no Rigidbody found, this throws.
                                    gameObject.GetComponentInParent<Rigidbody>().velocity = Vector3.zero;
                                }
                                hachando();
                            }
                            ActualizaIcono3d();

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the icon box centered distanciay units above the object; screen y is flipped because
    /// GUI coordinates grow downward. With BoxSize 50x50, screen point (400,300) and height 600,
    /// the group is (375,275,50,50).
    /// </summary>
    void OLDOnGUI()
    {
        if (GUION)
        {
            if (protagonistahachando == false)
            {
                if (icon != null)
                {
                    if (customSkin != null)
                    {
                        GUI.skin = customSkin;
                    }

                    position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

                    GUI.BeginGroup(new Rect(position.x - BoxSize.width / 2, Screen.height - position.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
                    GUI.Box(BoxSize, new GUIContent("", icon));
                    GUI.EndGroup();
                }
            }
        }
    }

    /// <summary>
    /// A collider named "TriggerPlayer" is skipped, so only the player's other collider shows the
    /// icon.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name != "TriggerPlayer")
            {

                if (VariablesGlobales.protagonistamontadoacaballo == null)
                {
                    if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
                    {
                        if (BLOQUEADO == false)
                        {
                            GUION = true;

                            MuestraIcono3d();
                            StartCoroutine(Actualizaiconocontroller());
                            //comprueba si tiene el rigidbody en true y pone su velocidad a 0
                            if (desactivaRigidbody)
                            {
                                gameObject.GetComponentInParent<Rigidbody>().velocity = Vector3.zero;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaving hides the icon and schedules the 0.2 s plus 0.5 s unlock, so re-entering right away
    /// is still blocked briefly.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name != "TriggerPlayer")
            {
                if (VariablesGlobales.protagonistamontadoacaballo == null)
                {
                    if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
                    {
                        GUION = false;
                        OcultaIcono3d();
                        StartCoroutine(DesbloqueaPulsaciones());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timeline after a press: at 0 s the animation starts; at 0.2 s the animation flag and
    /// protagonistahachando reset; at 0.3 s the item is added; at 0.7 s and again at 2 s BLOQUEADO
    /// clears.
    /// </summary>
    public void hachando()
    {
        BLOQUEADO = true;
        GUION = false;
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", true);
        OcultaIcono3d();
        StartCoroutine(DesbloqueaPulsaciones());
        StartCoroutine(SumaItem());
        StartCoroutine(DesbloqueaPulsaciones3());
        Debug.Log("activa animacion recogerbasura");
        protagonistahachando = true;
    }
    /// <summary>
    /// Tries the skillbar collection first and falls back to the inventory.
    /// </summary>
    private IEnumerator SumaItem()
    {
        yield return new WaitForSeconds(0.3f);
        //suma item
        bool SUMA = false;
        if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem))
        {
            VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem);
            SUMA = true;
            //si es una rosa o un esqueleto los selecciona para bufo o ritual
            if (PrefabItem.ID == 808 || PrefabItem.ID == 809)
            {
                VariablesGlobales.COLECCIONSKILLBAR.GetComponent<SkillbarUI>().SelectSlot();
            }
        }
        else
        {
            if (InventoryManager.CanAddItem(PrefabItem))
            {
                InventoryManager.AddItem(PrefabItem);
                SUMA = true;
            }
            else
            {
                // On a full inventory the object is kept, so the player can try again once the
                // block clears.
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
                Debug.Log("INVENTARIO LLENO - no recolectas ni reinicias terreno");
                moduloscomunes.MuestraMensajeInventoryFull();
                Debug.Log("no recoges porque inventorio está lleno");
            }

        }


        if (SUMA)
        {
            //guarda icono item y nombre
            VariablesGlobales.itemrecogido = PrefabItem;
            Debug.Log("coges el item " + PrefabItem);

            VariablesGlobales.iconoitemrecogido = PrefabItem.icon;
            Debug.Log(PrefabItem.name + VariablesGlobales.iconoitemrecogido);


            InventoryManager.langDatabase.MensajeRecogesItem.Show(PrefabItem.name, "");
            // Reset right after Show, so later readers see null.
            VariablesGlobales.iconoitemrecogido = null;


            // Destroying the object also stops this component's pending unlock coroutines.
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Ends the pickup from outside, keeping input blocked until the 0.7 s unlock chain finishes.
    /// </summary>
    public void nohachando()
    {
        protagonistahachando = false;
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);

        BLOQUEADO = true;
        StartCoroutine(DesbloqueaPulsaciones());


    }

    /// <summary>
    /// First unlock stage: frees the pickup state and chains the final BLOQUEADO release.
    /// </summary>
    private IEnumerator DesbloqueaPulsaciones()
    {
        yield return new WaitForSeconds(0.2f);
        protagonistahachando = false;
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);
        StartCoroutine(DesbloqueaPulsaciones2());

    }

    private IEnumerator DesbloqueaPulsaciones2()
    {
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);
        BLOQUEADO = false;

    }

    /// <summary>
    /// Fallback release 2 s after a press, independent of the 0.2 s plus 0.5 s chain.
    /// </summary>
    private IEnumerator DesbloqueaPulsaciones3()
    {
        yield return new WaitForSeconds(2f);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);
        BLOQUEADO = false;

    }
}
