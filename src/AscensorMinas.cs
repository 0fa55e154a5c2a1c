/*
 * Runs a lift that carries a platform between two stop markers and opens a door when it gets back
 * down. estado drives the cycle: 0 idle at the bottom, 1 rising, 2 stopped at the top, 3
 * descending. ActivarAscensor chooses the direction, and Update moves the platform, turns the
 * gears and scrolls the rope textures until a stop is reached. At the bottom, Update clears
 * ACTIVADO and starts AbrePuerta. The trigger callbacks parent the player to this object while
 * they stand in it and manage a screen icon built by MuestraIcono3d.
 */
using UnityEngine;
using System.Collections;

public class AscensorMinas : MonoBehaviour
{
    private AudioSource misonido;
    private float heightinicial;
    /// <summary>
    /// Set true on entering the trigger, but OnTriggerStay sets it false again every physics step
    /// while the player stays inside.
    /// </summary>
    private bool guiON;
    public float scrollspeed = 0.25f;
    /// <summary>
    /// Gear spin in degrees per second; the two gears always turn in opposite directions.
    /// </summary>
    private float rotaciongear = 80;

    public Texture2D icon;//icono fijo a pantalla
    public Texture2D icon2;//otro icono fijo a pantalla
    public GameObject plataforma;
    public GameObject palanca;
    public GameObject puerta;
    public GameObject topesuperior;
    public GameObject topeinferior;
    public float velocidad;
    public bool mitadvelocidaddebajada;
    /// <summary>
    /// Set once the door reaches local height 2. Nothing in this class sets it back to false, so
    /// once the door is open, later runs of AbrePuerta end at once.
    /// </summary>
    private bool puertaabierta;
    /// <summary>
    /// Only estado 0 leads to rising in ActivarAscensor; 1, 2 or 3 all lead to descending.
    /// </summary>
    public int estado; //0 sin usar, 1 subiendo , 2 arriba, 3 bajando
    public bool ACTIVADO;
    public GameObject gearI;
    public GameObject gearD;
    public GameObject cuerda1;
    public GameObject cuerda2;
    private Renderer cuerda1T;
    private Renderer cuerda2T;
    public bool GEARSasociadosPLATAFORMA;
    public bool gearorientadofront;
    private float contadorretraso;

    public float distanciay;
    public Vector3 position;				//posicion calculada sobre la camara
    public string textoAccion;
    public string textoAccionContraria;
    private GameObject miicono;
    private UnityEngine.UI.RawImage miicon;
    private TMPro.TextMeshProUGUI mitexto;
    private bool BLOQUEADO;

    void Start()
    {
        StartCoroutine(Actualizaiconocontroller());
        if (cuerda1 != null) { cuerda1T = cuerda1.GetComponent<Renderer>(); }
        if (cuerda2 != null) { cuerda2T = cuerda2.GetComponent<Renderer>(); }
        // Detaching the stop markers keeps them fixed in world space. Update reads their world y
        // every frame as the limits for the platform.
        topesuperior.transform.SetParent(null);
        topeinferior.transform.SetParent(null);
    }
    IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(1.0f);
    }
    public void AbrirPuertaAscensor()
    {
        print("llega a abrir puerta ascensor");
        // The exact comparison with 0 means the door opens only from its fully closed local
        // height.
        if (puerta.transform.localPosition.y == 0)
        {
            print("Abre puerta ascensor");
            StartCoroutine(AbrePuerta());
        }
    }
    /// <summary>
    /// Sets the direction from the current state and angles the lever to match: -35 degrees for up,
    /// 35 for down.
    /// </summary>
    public void ActivarAscensor()
    {
        ACTIVADO = true;
        if (estado == 0)
        {
            estado = 1; if (palanca != null) { palanca.transform.eulerAngles = new Vector3(-35, 90, 0); }
        }
        else
        {
            estado = 3; if (palanca != null) { palanca.transform.eulerAngles = new Vector3(35, 90, 0); }
        }
        // Plays the AudioSource on this object; Update stops it when the platform reaches either
        // stop.
        GetComponent<AudioSource>().Play();
    }
    void OnTriggerEnter(Collider col)
    {
        // Player-tagged objects named "TriggerPlayer" are ignored, so only the other player
        // collider is parented.
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            // Parenting makes the player follow this transform while inside; OnTriggerExit
            // unparents them.
            col.gameObject.transform.SetParent(transform); guiON = true;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (col.gameObject.name != "TriggerPlayer")
            {
                col.gameObject.transform.SetParent(null);
                guiON = false;
                OcultaIcono3d();
            }
        }
    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            // The icon is repositioned first. It is then hidden when the lift is idle or at the
            // top; in every case guiON ends false.
            ActualizaIcono3d();
            if (estado == 0 || estado == 2) //solo se activa en modo normal, cuando no se esta usando
            {
                OcultaIcono3d();
                guiON = false;
            }
            else { guiON = false; }

        }
    }
    /// <summary>
    /// Any previous icon is destroyed so that only one instance exists. The prefab must have
    /// children named "Icono" and "Text", or the Find calls return null and GetComponent throws.
    /// </summary>
    void MuestraIcono3d()
    {
        if (miicono != null)
        { Destroy(miicono); }
        miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicon =  miicono.transform.Find("Icono").GetComponent<UnityEngine.UI.RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        miicon.GetComponent<UnityEngine.UI.RawImage>().texture = icon;
        mitexto.text = "";
        ActualizaIcono3d();
    }
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            // Projects a point distanciay units above this object to screen coordinates. The icon
            // object is placed there.
            Vector3 position1 = Camera.main.WorldToScreenPoint((transform.position) + Vector3.up * distanciay);
            if(miicono.transform.position!= position1) { miicono.transform.position = position1; }
            miicon.enabled = true;
            miicon.GetComponent<UnityEngine.UI.RawImage>().texture = icon;
            mitexto.text = "";
            if (icon != null && textoAccion != "")
            {
                // An action text containing "ON" is swapped once for the localized ON entry. The
                // field keeps the swapped text afterwards.
                if (textoAccion.Contains("ON"))
                {
                    textoAccion = VariablesGlobales.TEXT[(int)TEXTODIALOGOS.ON];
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
    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint((gameObject.transform.position) + Vector3.up * distanciay);
        if (mitexto != null) { mitexto.text = ""; }
        // A negative z means the point is behind the camera. The icon field itself is then
        // cleared, so later calls take the hidden branch until icon is reassigned.
        if (position.z < 0)
        {
            icon = null; guiON = true;
        }
        if (icon == null)
        {
            miicon.enabled = false;
        }
        else
        {
            if (guiON)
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
    /// <summary>
    /// Raises the door along its local up at 2 units per second, one step per frame, until its
    /// local y reaches 2. For example, it takes about 1 second from 0.
    /// </summary>
    IEnumerator AbrePuerta()
    {
        while (puertaabierta == false)
        {
            if (puerta.transform.localPosition.y < 2)
            {
                puerta.transform.Translate(Vector3.up * Time.deltaTime * 2f);
            }
            else { puertaabierta = true; }
            yield return null;
        }

        yield return new WaitWhile(() => puertaabierta == false);
        print("puerta ascensor abierta");

        yield break;

    }
    void Update()
    {
        if (ACTIVADO)
        {
            // Counted down here, but never set to a positive value in this class.
            if (contadorretraso > 0) { contadorretraso -= Time.deltaTime; }
            if (estado == 1)//subiendo
            {

                // There is no clamp. The platform can finish up to one frame's step past the top
                // marker before estado changes.
                if (plataforma.transform.position.y < topesuperior.transform.position.y)
                {
                    // Moves velocidad units per second. For example, velocidad 3 at 60 fps gives
                    // 0.05 units per frame.
                    plataforma.transform.Translate(Vector3.up * Time.deltaTime * velocidad);
                    if (gearI != null) { gearI.transform.Rotate(-rotaciongear  * Time.deltaTime, 0, 0); }
                    if (gearD != null) { gearD.transform.Rotate(rotaciongear * Time.deltaTime, 0, 0); }
                    //movimiento textura cuerda
                    float scrollPos = Time.time * scrollspeed;
                    if (cuerda1 != null) { cuerda1T.material.SetTextureOffset("_MainTex", new Vector2(0, scrollPos)); }
                    if (cuerda2 != null) { cuerda2T.material.SetTextureOffset("_MainTex", new Vector2(0, -scrollPos)); }
                }
                else { GetComponent<AudioSource>().Stop(); estado = 2; }
            }
            if (estado == 3)//bajando
            {
                if (plataforma.transform.position.y > topeinferior.transform.position.y)
                {
                    if (mitadvelocidaddebajada)
                    {
                        // With mitadvelocidaddebajada set, descent runs at half speed. For
                        // example, velocidad 3 gives 1.5 units per second.
                        plataforma.transform.Translate(Vector3.down * Time.deltaTime * velocidad * 0.5f);
                    }
                    else
                    {
                        plataforma.transform.Translate(Vector3.down * Time.deltaTime * velocidad);
                    }
                    if (gearI != null) { gearI.transform.Rotate(rotaciongear * Time.deltaTime, 0, 0); }
                    if (gearD != null) { gearD.transform.Rotate(-rotaciongear * Time.deltaTime, 0, 0); }
                    //movimiento textura cuerda
                    float scrollPos = Time.time * scrollspeed;
                    if (cuerda1 != null) { cuerda1T.material.SetTextureOffset("_MainTex", new Vector2(0, -scrollPos)); }
                    if (cuerda2 != null) { cuerda2T.material.SetTextureOffset("_MainTex", new Vector2(0, scrollPos)); }
                }
                else { ACTIVADO = false; estado = 0; StartCoroutine(AbrePuerta()); GetComponent<AudioSource>().Stop(); }
            }
        }
    }
}
