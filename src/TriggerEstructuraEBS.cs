/*
 * Interaction trigger for a placed Easy Build System piece. While the player is inside and not on
 * a horse or in a vehicle, a prompt made from a Resources prefab floats above the object in screen
 * space. An m_Action1 press hands the piece to BuilderBehaviour in placement mode so it can be
 * moved. When textoAccionB is set, a second prompt appears, and m_Fire1Terreno can store the
 * object as an inventory item and destroy it. Global input flags are cleared here once handled,
 * and a parent CraftMachine with a recipe set blocks moving.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;
using TMPro;

public class TriggerEstructuraEBS : MonoBehaviour
{
    private bool BLOQUEADO = false;
    public GUISkin customSkin;
    public Rect BoxSize = new Rect(0, 0, 50, 50);
    public bool ICONOFIJO = false;
    public Texture2D icon;
    float contadoricono = 5;
    /// <summary>
    /// Set on entry, and cleared on exit, while busy, or when a move starts; ActualizaIcono
    /// rebuilds a destroyed prompt only while it is true.
    /// </summary>
    public bool guiON = false;
    public float distanciay;

    public Vector3 position;
    public float progress = 0f;

    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    public string textoAccion;
    public string textoAccionContraria;
    public string textoAccionB = "";
    GUIStyle guiStyleGreen;
    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto;
    Renderer[] currentRenderers;
    public bool CompruebaQueNoEsteEnMarcha;
    /// <summary>
    /// Set from the parent CraftMachine on entry when CompruebaQueNoEsteEnMarcha is on; while true,
    /// the prompt is not refreshed and m_Action1 presses start no move.
    /// </summary>
    bool OCUPADA = false;
    public bool ESUNACOLMENA;
    public bool ESUNALUZ = false;
    public GameObject OBJETOLUZ;

    string GuardaTextoAccion;
    string GuardaTextoAccionB;
    GameObject miiconoB;
    RawImage miiconB;
    TextMeshProUGUI mitextoB;
    public Texture2D iconB;
     public  Devdog.InventoryPro.InventoryItemBase ItemPrefabToInventory;
     public bool restauracuadradosterrenos;
    void Start()
    {
        currentRenderers = GetComponentsInChildren<Renderer>(true);
        // Keeps the inspector value, because ActualizaIcono3d later overwrites textoAccionB with
        // display text; the TOINVENTORY checks read this copy.
        GuardaTextoAccionB = textoAccionB;
        StartCoroutine(Actualizaiconocontroller());
    }
    private void OnEnable()
    {
        StartCoroutine(Actualizaiconocontroller());
    }
    System.Collections.IEnumerator Actualizaiconocontroller()
    {
        // Icons arrive only after this short wait, so code that needs the X texture at once
        // fetches it directly, as MuestraIcono3d's single branch does.
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
        if (textoAccionB != "")
        {
            iconB = moduloscomunes.ActualizaIconoSegunController("A");
        }
    }
    void OnTriggerEnter(Collider col)
    {
        // Entries from TriggerPlayer, or while mounted on a horse or in a vehicle, show no prompt.
        if ((col.gameObject.tag == "Player") && (col.gameObject).name != "TriggerPlayer" && VariablesGlobales.protagonistamontadoacaballo == null && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
        {
            guiON = true;
            if (textoAccionB != "")
            {
                // Assignment means the last entered trigger with a secondary action wins the
                // registration.
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
                Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
            }
            if (guiON)
            {
                if (CompruebaQueNoEsteEnMarcha)
                {
                    // With no CraftMachine on the parent, nothing is shown and OCUPADA keeps its
                    // previous value; an empty NombreItemReceta counts as free.
                    if (transform.parent.GetComponent<CraftMachine>() != null)
                    {
                        if (transform.parent.GetComponent<CraftMachine>().NombreItemReceta == "")
                        {
                            OCUPADA = false;
                            MuestraIcono3d();
                        }
                        else
                        {
                            OCUPADA = true;
                        }
                    }
                }
                else
                {
                    MuestraIcono3d();
                }
            }
        }
    }
    void OnTriggerExit(Collider col)
    {
        if ((col.gameObject.tag == "Player") && (col.gameObject).name != "TriggerPlayer")
        {
            guiON = false;
            OcultaIcono3d();
            if (textoAccionB != "")
            {
                // Clears only a registration that still points here, so a trigger entered
                // meanwhile stays selected.
                if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER == this.gameObject)
                {
                    VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
                }
            }
        }
    }
    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(5);
        BLOQUEADO = false;
    }
    /// <summary>
    /// Runs every physics step for each overlapping collider, so the prompt follows the object and
    /// input flags are polled here; each flag acted on is reset when read, so one press acts once.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && (col.gameObject).name != "TriggerPlayer")
        {
            if (OCUPADA)
            {
                guiON = false;
            }
            else
            {
                ActualizaIcono3d();
            }
            if (VariablesGlobales.m_Action1)
            {
                // Cleared before the OCUPADA check, so a press while busy is consumed without
                // effect.
                VariablesGlobales.m_Action1 = false;
                if (!OCUPADA)
                {
                    guiON = false;
                    moduloscomunes.MuestraVENTANAESTRUCTURAEBS();
                    if (ESUNALUZ)
                    {
                        moduloscomunes.DeleteLuzenMatrizLuces(OBJETOLUZ);
                        Debug.Log("elimina luz al mover el objeto");
                    }
                    if (ESUNACOLMENA)
                    {
                        VariablesGlobales.COLMENAmovidaPROGRESO = this.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion;
                        VariablesGlobales.COLMENAmovida = this.gameObject;
                        VariablesGlobales.COLMENAmovidaNOMBRE = this.gameObject.name;
                        Debug.Log("guarda producción colmena " + this.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion);
                    }
                    // The PieceBehaviour is searched on this object, then its parents, then its
                    // children; each branch selects it, switches BuilderBehaviour to placement and
                    // clears socket state. The parent branch records the direct parent as the
                    // moving object, and the child branch records the child holding the component.
                    if (this.gameObject.GetComponent<PieceBehaviour>() != null)
                    {
                        BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponent<PieceBehaviour>());
                        BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
                        BuilderBehaviour.Instance.CurrentSocket = null;
                        BuilderBehaviour.Instance.LastSocket = null;
                        BuilderBehaviour.Instance.HasSocket = false;
                        VariablesGlobales.EstructuraEBSenmovimiento = this.gameObject;
                        Debug.Log("detectado pieza este objeto " + VariablesGlobales.EstructuraEBSenmovimiento.name);
                    }
                    else if (this.gameObject.GetComponentInParent<PieceBehaviour>() != null)
                    {
                        BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponentInParent<PieceBehaviour>());
                        BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
                        BuilderBehaviour.Instance.CurrentSocket = null;
                        BuilderBehaviour.Instance.LastSocket = null;
                        BuilderBehaviour.Instance.HasSocket = false;
                        VariablesGlobales.EstructuraEBSenmovimiento = this.gameObject.transform.parent.gameObject;
                        Debug.Log("detectado pieza en parent " + VariablesGlobales.EstructuraEBSenmovimiento.name);
                    }
                    else
                    {
                        BuilderBehaviour.Instance.SelectPrefab(this.gameObject.GetComponentInChildren<PieceBehaviour>());
                        BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
                        BuilderBehaviour.Instance.CurrentSocket = null;
                        BuilderBehaviour.Instance.LastSocket = null;
                        BuilderBehaviour.Instance.HasSocket = false;
                        GameObject objeto = this.gameObject.GetComponentInChildren<PieceBehaviour>().gameObject;
                        VariablesGlobales.EstructuraEBSenmovimiento = objeto;
                        Debug.Log("detectado pieza en hijo " + objeto.name);
                    }
                    // The piece stays visible until OcultaPiezaEBS deactivates it half a second
                    // later.
                    VariablesGlobales.moviendoestructuraEBS = true;
                    VariablesGlobales.m_Action1 = false;
                    OcultaIcono3d();
                    StartCoroutine(OcultaPiezaEBS());
                }
            }
            if (textoAccionB != "" && VariablesGlobales.m_Fire1Terreno)
            {
                VariablesGlobales.m_Fire1Terreno = false;
                if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.protagonistamontadoacaballo == null)
                {
                 // Only TOINVENTORY actions are handled; any other secondary text consumes the
                 // press silently.
                 if (GuardaTextoAccionB.Contains("TOINVENTORY"))
                 {
                  // The object is removed only when storing succeeds; otherwise it stays and the
                  // failure sound plays.
                  if (moduloscomunes.GuardaItemenInventario(ItemPrefabToInventory))
                  {
                   if (restauracuadradosterrenos)
                   {
                    // Finds the terrain-square restorer on this object, then on a parent,
                    // then on a sibling under the parent.
                    if (this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
                    {
                     Debug.Log("muestra cuadradosterreno ocultos");
                     this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
                    }
                    else if (this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null)
                    {
                     Debug.Log("muestra cuadradosterreno ocultos");
                     this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
                    }
                    else if (this.gameObject.transform.parent!=null && this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
                    {
                     Debug.Log("muestra cuadradosterreno ocultos");
                     this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
                    }
                   }
                   OcultaIcono3d();
                   if (this.gameObject.GetComponentInChildren<ActualizaMatrizAspersores>() != null)
                   {
                    Debug.Log(this.gameObject.name + " es un aspersor");
                    this.gameObject.GetComponentInChildren<ActualizaMatrizAspersores>().BorraAspersor();
                   }
                   // Destroy takes effect at the end of the frame, so the sound call after it
                   // still runs.
                   Destroy(this.gameObject);
                   moduloscomunes.PlaySoundAccept();
                  }
                  else
                  {
                    moduloscomunes.PlaySoundFailed();
       Debug.Log(this.gameObject.name + " no guardado en inventario o skillbar por falta de espacio");
                 }
                 }
                }
                else
                {
                    // The entry check blocks this state, but mounting while still inside the
                    // trigger reaches this branch.
                    moduloscomunes.PlaySoundFailed();
                    Debug.Log(this.gameObject.name + " no guardado en inventario porque vas en coche");
                }
            }
        }
    }
    IEnumerator OcultaPiezaEBS()
    {
        yield return new WaitForSeconds(0.5f);
        // Deactivates whatever EstructuraEBSenmovimiento holds now: this object, its direct parent
        // or a child.
        VariablesGlobales.EstructuraEBSenmovimiento.SetActive(false);
        Debug.Log("ocultada parte que se va a mover " + this.gameObject.name);
        if (this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if (this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
        else if (this.gameObject.transform.parent != null && this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            this.gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
        }
    }
    private void SetRendererEnabled(bool enableRenderer)
    {
        for (int i = 0; i < currentRenderers.Length; i++)
        {
            currentRenderers[i].enabled = enableRenderer;
        }
    }
    void MuestraIcono3d()
    {
        if (miicono != null)
        {
            // Destroying the previous prompt first keeps at most one per trigger.
            Destroy(miicono);
        }
        StartCoroutine(Actualizaiconocontroller());
        if (textoAccionB != "")
        {
            // Relies on exact child names Icono, Text, IconoB and TextB; Find returns null for a
            // missing child and the GetComponent call then throws.
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), Vector3.zero, Quaternion.identity) as GameObject;
            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = (miicono.transform.Find("Icono")).GetComponent<RawImage>();
            mitexto = (miicono.transform.Find("Text")).GetComponent<TextMeshProUGUI>();
            miiconB = (miicono.transform.Find("IconoB")).GetComponent<RawImage>();
            mitextoB = (miicono.transform.Find("TextB")).GetComponent<TextMeshProUGUI>();
            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
            miicon.GetComponent<RawImage>().texture = icon;
            miiconB.GetComponent<RawImage>().texture = iconB;
            mitexto.text = "";
            mitextoB.text = "";
        }
        else
        {
            miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
            miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
            miicon = (miicono.transform.Find("Icono")).GetComponent<RawImage>();
            mitexto = (miicono.transform.Find("Text")).GetComponent<TextMeshProUGUI>();
            Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
            icon = moduloscomunes.ActualizaIconoSegunController("X");
            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
        }
        ActualizaIcono3d();
    }
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
   // The prompt is destroyed, not hidden, while ACTIVAELEMENTOSPARAGRABAR is set or the cursor is
   // visible; it returns only when OnTriggerEnter calls MuestraIcono3d again.
   if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
   {
    Destroy(miicono);
    return;
   }
            if (!VariablesGlobales.CURSOROCULTO)
            {
                Destroy(miicono);
                return;
            }
            // Pixel position of a point distanciay above the object; z is its depth in front of
            // the camera.
            Vector3 newpos = Camera.main.WorldToScreenPoint(this.transform.position + distanciay * Vector3.up);
            if (miicono.transform.position != newpos)
            {
                miicono.transform.position = newpos;
            }
            if (textoAccionB != "")
            {
                miiconB.enabled = true;
                miiconB.GetComponent<RawImage>().texture = iconB;
                mitextoB.text = "";
            }
            if (!ICONOFIJO)
            {
                // contadoricono starts at 5 and is never reset, so past the 2-second threshold
                // ActualizaIcono runs on every call.
                contadoricono = contadoricono + Time.deltaTime;
                if (contadoricono > 2)
                {
                ActualizaIcono();
                }
            }
            else
            {
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = icon;
                mitexto.text = "";
            }
            // Labels are written only with an icon or positive progress; for TOINVENTORY actions,
            // textoAccionB becomes uppercased TEXT[174].
            if (icon != null || progress > 0)
            {
                textoAccion = VariablesGlobales.TEXT[484];

                mitexto.text = textoAccion;
                if (GuardaTextoAccionB != "")
                {
                    if (GuardaTextoAccionB.Contains("TOINVENTORY"))
                    {
                        textoAccionB = VariablesGlobales.TEXT[174].ToUpper();
                    }

                    mitextoB.text = textoAccionB;
                }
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
    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + distanciay * Vector3.up);
        if (mitexto != null)
        {
            mitexto.text = "";
        }
        // Negative z means the anchor is behind the camera: the texture is dropped, the image
        // disabled and the labels stay blank until Actualizaiconocontroller or MuestraIcono3d
        // assigns a new icon.
        if (position.z < 0)
        {
            icon = null;
            guiON = true;
        }
        if (icon == null)
        {
            miicon.enabled = false;
        }
        else
        {
            // miicon compares equal to null once its GameObject is destroyed, so this rebuilds the
            // prompt; MuestraIcono3d runs ActualizaIcono3d before the texture below is set.
            if (guiON && miicon == null)
            {
                MuestraIcono3d();
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = icon;
            }
        }
    }
}
