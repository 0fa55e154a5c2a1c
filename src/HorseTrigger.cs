/*
 * Swaps the player between its on-foot object and a mounted object when it enters this trigger,
 * and swaps back on exit or when a global flag asks. Static state in VariablesGlobales
 * (protagonista, protagonistamontadoacaballo, CABALLO and several flags) links the steps. On entry
 * the mounted object is taken from the player's ThirdPersonCharacter and given the player's pose.
 * On dismount the pose is copied back. Coroutines started by name then clear the references and
 * hold BLOQUEADO briefly so the trigger cannot remount at once, while OnGUI floats a prompt above
 * the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class HorseTrigger : MonoBehaviour
{
    /// <summary>
    /// Set once this trigger has made the swap to the mounted object; OnTriggerEnter refuses
    /// another swap until BajadelCaballo clears it.
    /// </summary>
    public bool PROTAGONISTACERCADEESTECABALLO;
    /// <summary>
    /// Blocks OnTriggerEnter for the 0.5 s that DesbloqueaPulsaciones waits.
    /// </summary>
    private bool BLOQUEADO;
    /// <summary>
    /// Turns the OnGUI prompt on; set on mounting and cleared on dismounting.
    /// </summary>
    private bool GUION;

    /// <summary>
    /// World-space height above this object where the prompt is anchored.
    /// </summary>
    public float distanciay;
    public Texture2D icon;
    public string textoAccion;
    public string textoAccionContraria;
    private float zVel;

    private GUIStyle guiStyleGreen;
    public Rect BoxSize = new Rect(0, 0, 100, 100);
    private Rigidbody rb;

    void Start()
    {
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;
        rb = this.gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (VariablesGlobales.PAUSAACTIVADA)
        {        return;        }


        // The flag is cleared only once the on-foot object is inactive, so while it is still
        // active this check repeats, and logs, every frame.
        if (VariablesGlobales.PLAYERDEBEBAJARDELCABALLO)
        { //YA SE HABIA BAJADO Y TE HAS VUELTO A TRANSFORMAR EN EL PLAYER, SO BAJAMOS
            Debug.Log("DEBES BAJAR DEL CABALLO " + VariablesGlobales.protagonista.activeInHierarchy);

            if (!VariablesGlobales.protagonista.activeInHierarchy)
            {
                Tebajasdelcaballito();
                VariablesGlobales.PLAYERDEBEBAJARDELCABALLO = false;
            }
        }

    }


    void OnGUI()
    {
        if (GUION)
        {
            // Near a horse, the textoAccionContraria prompt shows only while that horse's
            // world-space z velocity is below 1; otherwise the textoAccion prompt shows.
            if (VariablesGlobales.PROTAGONISTACERCADECABALLO)
            {
                if (VariablesGlobales.CABALLO != null)
                {

                    if (VariablesGlobales.CABALLO.GetComponent<Rigidbody>().velocity.z < 1.0f)
                    {
                        // WorldToScreenPoint counts y up from the bottom while GUI y runs down
                        // from the top, hence Screen.height - p.y; the group is centred on that
                        // point. E.g. a 100x100 box at p = (400, 300) on a 1080-high screen starts
                        // at (350, 730).
                        Vector3 p = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
                        GUI.BeginGroup(new Rect(p.x - BoxSize.width / 2, Screen.height - p.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
                        GUI.Box(BoxSize, new GUIContent(icon));
                        // The label sits in the bottom 20 pixels of the box.
                        GUI.Label(new Rect(0, BoxSize.height - 20, BoxSize.width, BoxSize.height), textoAccionContraria, guiStyleGreen);
                        GUI.EndGroup();
                    }

                }
            }
            else
            {
                Vector3 p = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
                GUI.BeginGroup(new Rect(p.x - BoxSize.width / 2, Screen.height - p.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
                GUI.Box(BoxSize, new GUIContent(icon));
                GUI.Label(new Rect(0, BoxSize.height - 20, BoxSize.width, BoxSize.height), textoAccion, guiStyleGreen);
                GUI.EndGroup();
            }

        }

    }


    void OnTriggerEnter(Collider col)
    {   
        // All four checks must pass: a Player-tagged collider, no swap already made here, no
        // mounted object in use anywhere, and no active block.
        if (col.gameObject.tag == "Player" && !PROTAGONISTACERCADEESTECABALLO && VariablesGlobales.protagonistamontadoacaballo == null && !BLOQUEADO)
        {
            GUION = true;

            VariablesGlobales.protagonistamontadoacaballo = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().protagonistaacaballo;
            PROTAGONISTACERCADEESTECABALLO = true;

            // The on-foot pose is saved before SetActive(false) and handed to the mounted object
            // so it appears where the player stood.
            Vector3 _ptoriginal = VariablesGlobales.protagonista.transform.position;
            Quaternion _toriginal = VariablesGlobales.protagonista.transform.rotation;
            VariablesGlobales.protagonista.SetActive(false);

            VariablesGlobales.protagonistamontadoacaballo.transform.position = _ptoriginal;
            VariablesGlobales.protagonistamontadoacaballo.transform.rotation = _toriginal;
            VariablesGlobales.protagonistamontadoacaballo.SetActive(true);

            Debug.Log("TE ACERCAS AL CABALLO " + VariablesGlobales.protagonistamontadoacaballo+" - "+col.gameObject + "--------------");
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("considera si has de bajar del caballo "+ PROTAGONISTACERCADEESTECABALLO);
            // Coroutines here are started by name, so the method names must match these strings.
            StartCoroutine("atc");
        }
    }


    IEnumerator atc()
    {
        // After 0.1 s, dismounts only if this trigger made the swap and VariablesGlobales.CABALLO
        // is then null or destroyed, using Unity's object-to-bool test.
        yield return new WaitForSeconds(0.1f);

        if (PROTAGONISTACERCADEESTECABALLO && !VariablesGlobales.CABALLO)
        { Tebajasdelcaballito(); }

    }



    void Tebajasdelcaballito()
    {
        // The global near flag is cleared even when no swap back follows.
        VariablesGlobales.PROTAGONISTACERCADECABALLO = false;

        // Only when the on-foot object is inactive: it takes the mounted object's pose, the
        // mounted object is hidden and the player is shown again.
        if (!VariablesGlobales.protagonista.activeInHierarchy)
        {
            Debug.Log("BAJAS");

            GUION = false;
            VariablesGlobales.protagonista.transform.position = VariablesGlobales.protagonistamontadoacaballo.transform.position;
            VariablesGlobales.protagonista.transform.rotation = VariablesGlobales.protagonistamontadoacaballo.transform.rotation;
            VariablesGlobales.protagonistamontadoacaballo.SetActive(false);
            VariablesGlobales.protagonista.SetActive(true);
            StartCoroutine("BajadelCaballo");

        }
       
    }

    /// <summary>
    /// Clears the mounted reference and near flag 0.5 s after dismounting, then blocks for another
    /// 0.5 s, so OnTriggerEnter cannot remount for about 1 s in total.
    /// </summary>
    IEnumerator BajadelCaballo()
    {
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.protagonistamontadoacaballo = null;
        PROTAGONISTACERCADEESTECABALLO = false;
        BLOQUEADO = true;
        StartCoroutine("DesbloqueaPulsaciones");
    }

    /// <summary>
    /// Marks a mount as made here and blocks re-entry for 0.5 s; retagging this object Player makes
    /// other objects' Player checks match it.
    /// </summary>
    public void SubealCaballo()
    {      
        PROTAGONISTACERCADEESTECABALLO = true;
        BLOQUEADO = true;
        StartCoroutine("DesbloqueaPulsaciones");
        this.gameObject.tag = "Player";
    }

    IEnumerator DesbloqueaPulsaciones()
    {
        yield return new WaitForSeconds(0.5f);
        BLOQUEADO = false;

    }

}
