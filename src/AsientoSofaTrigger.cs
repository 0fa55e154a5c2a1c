/*
 * Lets the player, or an NPC through the public methods, sit on a seat and stand up again by
 * pressing the action input inside a trigger. OnTriggerEnter and OnTriggerExit show and hide a
 * screen icon. OnTriggerStay reads and clears VariablesGlobales.m_Action1, then calls TeSientas or
 * TeLevantas depending on protagonistasentado. Every sit or stand sets BLOQUEADO and starts
 * Desbloquea, which ignores input for one second so one press cannot toggle twice. The icon is a
 * prefab instance parented to the shared 3D canvas and repositioned by ActualizaIcono3d.
 */
using System.Collections;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AsientoSofaTrigger : MonoBehaviour
{

    /// <summary>
    /// Shared by player and NPC seating. After NPCsesienta sets it true, the player's next action
    /// press in the trigger takes the stand-up branch.
    /// </summary>
    private bool protagonistasentado;
    private bool BLOQUEADO;
    public bool sentarseconreposabrazos;
    public GameObject posicionasiento;
    public GameObject posicionasientoparaNPC;
    public Vector3 posicionprot;
    public Quaternion rotacionNPC;
    private bool GUION;
    public float distanciay;
    public Texture2D icon;
    public string textoAccion;
    public string textoAccionContraria;
    private GUIStyle guiStyleGreen;
    /// <summary>
    /// 99 marks "no rotation override". Any other value is added to the seat's yaw when someone
    /// sits.
    /// </summary>
    public float rotacion = 99;
    public Rect BoxSize = new Rect(0, 0, 100, 100);
    UnityEngine.UI.RawImage miicon;//el icono
    public bool ICONOFIJO;
    public Vector3 position;            //posicion calculada sobre la camara
    private TMPro.TextMeshProUGUI mitexto;
    private GameObject miicono;
    /// <summary>
    /// Starts above the 2-second threshold in ActualizaIcono3d and is never reset, so
    /// ActualizaIcono runs on every call when ICONOFIJO is false.
    /// </summary>
    private float contadoricono = 5;
    void Start()
    {
        protagonistasentado = false;
        BLOQUEADO = false;
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;
        StartCoroutine(Actualizaiconocontroller());
    }
    IEnumerator Actualizaiconocontroller()
    {
        // After a short delay, replaces icon with the texture moduloscomunes returns for "X".
        yield return new WaitForSeconds(0.01f); icon = moduloscomunes.ActualizaIconoSegunController("X");
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            
            if (BLOQUEADO == false)
            {
                // With no icon texture, entering neither sets GUION nor shows the icon.
                if (icon != null)
                {
                    Debug.Log("enter " + BLOQUEADO);
                    GUION = true;
                    MuestraIcono3d();
                }
            }
        }
    }
   
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (BLOQUEADO == false)
            {
                if (icon != null)
                {
                    Debug.Log("exit " + BLOQUEADO);
                    GUION = false;
                    OcultaIcono3d();
                }
            }
        }
    }
 
    /// <summary>
    /// Clears BLOQUEADO after one second. Each sit or stand starts its own copy.
    /// </summary>
    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(1);
        BLOQUEADO = false;
    }
    /// <summary>
    /// The animator parameter cleared here must match the one TeSientas set, so both branch on
    /// sentarseconreposabrazos the same way. The player's Rigidbody is made non-kinematic again.
    /// </summary>
    void TeLevantas()
    {
        if (sentarseconreposabrazos)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", false);
        }
        else
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse2", false);
        }
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        BLOQUEADO = true;
        protagonistasentado = false;
        GUION = false;
        OcultaIcono3d();
        StartCoroutine(Desbloquea());
    }
    /// <summary>
    /// NPCs always use the "sentarse" parameter, whatever sentarseconreposabrazos holds. Their
    /// final position and rotation are stored in posicionprot and rotacionNPC.
    /// </summary>
    public void NPCsesienta(GameObject minpc)
    {
        minpc.GetComponent<Animator>().SetBool("sentarse", true);
        if (posicionasientoparaNPC != null)
        {
            minpc.transform.position = posicionasientoparaNPC.transform.position;
        }
        if (rotacion != 99)
        {
            // The yaw is relative to the seat. For example, a seat yaw of 90 with rotacion 180
            // gives 270.
            minpc.transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + rotacion, 0);
        }
        rotacionNPC = minpc.transform.rotation;
        posicionprot = minpc.transform.position;
        BLOQUEADO = true;
        StartCoroutine(Desbloquea());
        protagonistasentado = true;
    }
    /// <summary>
    /// Does not move or unfreeze the NPC. It only clears the animator flag and the shared seated
    /// state.
    /// </summary>
    public void NPCseLevanta(GameObject minpc)
    {

        minpc.GetComponent<Animator>().SetBool("sentarse", false);
        BLOQUEADO = true;
        protagonistasentado = false;
        GUION = false;
        StartCoroutine(Desbloquea());
    }
    /// <summary>
    /// The Rigidbody is made kinematic so physics does not pull the seated player off the seat. The
    /// player is moved to the trigger's position first, then to posicionasiento when one is set.
    /// </summary>
    void TeSientas()
    {
        if (sentarseconreposabrazos)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", true);
        }
        else
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse2", true);
        }
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = true;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position = gameObject.transform.position;
        if (posicionasiento != null)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position = posicionasiento.transform.position;
        }
        if (rotacion != 99)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + rotacion, 0);
        }
        // Records the seated position for later reads.
        posicionprot = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position;
        BLOQUEADO = true;
        StartCoroutine(Desbloquea());
        protagonistasentado = true;
    }
    void OnTriggerStay(Collider col)
    {
        if (protagonistasentado == false)
        {
            if (col.gameObject.tag == "Player")
            {
                // The global action flag is consumed by setting it false, so one press is handled
                // once even if other scripts read it later.
                if (BLOQUEADO == false && VariablesGlobales.m_Action1)
                {
                    VariablesGlobales.m_Action1 = false;
                    Debug.Log("te sientas");
                    // Turns off the skillbar's gift animation before the player sits.
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().DesactivaAnimacionRegalar();
                    TeSientas();
                     // The icon is hidden 0.1 seconds after sitting, not at once.
                     StartCoroutine(OcultaIconoLevantarse(0.1f));
                }
            }
        }
        else
        {
            if (col.gameObject.tag == "Player")
            {
                if (BLOQUEADO == false && VariablesGlobales.m_Action1)
                {
                    VariablesGlobales.m_Action1 = false;
                    Debug.Log("te levantas");
                    TeLevantas();
                }
            }
        }
    }
    /// <summary>
    /// Waits the given seconds, then hides the icon and clears GUION.
    /// </summary>
    IEnumerator OcultaIconoLevantarse(float segundos)
    {
        yield return new WaitForSeconds(segundos);
        GUION = false;
        OcultaIcono3d();
    }
    void MuestraIcono3d()
    {
        if (miicono != null)
        { Destroy(miicono); }
       // Only one icon instance is kept; any previous one is destroyed first. It is parented to
       // the shared 3D canvas, and the prefab needs children named "Icono" and "Text".
       miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        miicon = miicono.transform.Find("Icono").GetComponent<UnityEngine.UI.RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
        miicon.GetComponent<UnityEngine.UI.RawImage>().texture = icon;
        mitexto.text = "";
        ActualizaIcono3d();
    }
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            // The icon is destroyed and not refreshed when recording elements are active or the
            // cursor is visible. It only comes back when MuestraIcono3d runs again.
            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);//hay que quitar el icono si estamos grabando
                return;
            }
            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);
                return;
            }
            Vector3 position1 = Camera.main.WorldToScreenPoint((transform.position) + Vector3.up * distanciay);
            if (miicono.transform.position != position1) { miicono.transform.position = position1; }
             // A non-fixed icon defers to ActualizaIcono once contadoricono passes 2; from its
             // starting value of 5 this is true on the first call. A fixed icon is simply
             // re-enabled with its texture.
             if (ICONOFIJO==false)
              { contadoricono += Time.deltaTime; if (contadoricono > 2)
                {
                    ActualizaIcono();
                } } else
              { miicon.enabled = true;
                miicon.GetComponent<UnityEngine.UI.RawImage>().texture = icon;
                mitexto.text = "";}
           
            if (icon != null)
            {
                // Text containing "SIT DOWN" is swapped once for the localized entry. The field
                // keeps the swapped text afterwards.
                if (textoAccion.Contains("SIT DOWN"))
                {
                    textoAccion = VariablesGlobales.TEXT[(int)TEXTODIALOGOS.SIT_DOWN];
                }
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
    /// <summary>
    /// Hides the icon when the point distanciay above the seat projects behind the camera, or when
    /// there is no texture. The text is cleared each call; ActualizaIcono3d writes it back
    /// afterwards when icon is set.
    /// </summary>
    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint((gameObject.transform.position) + Vector3.up * distanciay);
        if(mitexto!=null) { mitexto.text = ""; }
        // A negative z means the point is behind the camera. The icon is then hidden.
        if (position.z < 0)
        {
            miicon.enabled = false; GUION = true;
            return;
        }
        if (icon == null)
        {
            miicon.enabled = false;
        }else{
            miicon.enabled = true;
            // Rebuilds the icon only if GUION is set and the RawImage reference is gone.
            if (GUION)
            {
                if (miicon == null)
                {
                    MuestraIcono3d();
                    miicon.enabled = true;
                    miicon.GetComponent<UnityEngine.UI.RawImage>().texture = icon;
                }
            }
      
        }
    }
}
