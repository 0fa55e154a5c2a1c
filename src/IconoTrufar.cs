/*
 * Shows a floating action icon above this object while the player stands inside its trigger.
 * OnTriggerEnter sets guiON from the parent terrain square's fertilizer and state and creates the
 * icon, OnTriggerStay refreshes it and can start the parent pet's truffle search, and
 * OnTriggerExit destroys it. The icon is a prefab loaded from Resources onto the global 3D canvas,
 * and miicono plus its child references (miicon, mitexto, mitexto2) are shared by every method.
 * While the pet's incubation percentage is above zero, that percentage replaces the icon image.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IconoTrufar : MonoBehaviour
{
    public GUISkin customSkin;
    public bool ICONOFIJO;
    public Texture2D icon;
    public bool guiON;
    public float distanciay;
    public Vector3 position;
    public float progress;
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;

    public string textoAccion;
    public string textoAccionContraria;
    public Rect BoxSize = new Rect(0, 0, 50, 50);
    GUIStyle guiStyleGreen;
    float contadoricono = 5;

    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto;
    TextMeshProUGUI mitexto2;
    public Mascota mimascota;

    // Start is called before the first frame update
    void Start()
    {
        guiON = false;
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;
        // The parent must carry a Mascota, because ActualizaIcono3d reads its incubation
        // percentage on every refresh.
        mimascota = ((Transform)transform.parent).GetComponent<Mascota>();
        
    }

    /// <summary>
    /// Any earlier instance is destroyed first, so each component owns at most one icon. The
    /// children must be named Icono, Text and Text2 for the lookups to succeed, and the closing
    /// ActualizaIcono3d call places and fills the icon in the same frame.
    /// </summary>
    void MuestraIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }

        miicono = Instantiate(Resources.Load("IconoTrufarHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        mitexto2 = miicono.transform.Find("Text2").GetComponent<TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
       

        miicon.GetComponent<RawImage>().texture = icon;
        mitexto.text = "";
        mitexto2.text = "";

        ActualizaIcono3d();
    }

    /// <summary>
    /// Does nothing when no icon exists. In recording mode, or while the cursor is not hidden, it
    /// destroys the icon, which stays gone until MuestraIcono3d runs again.
    /// </summary>
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {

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

           
            // The anchor is lifted distanciay units above the object before projection, and this
            // local shadows the position field.
            Vector3 position = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);
            
            
            if (miicono.transform.position != position)
            {
                miicono.transform.position = position;
            }   

            // Every refresh records this object in global state as the nearby resource.
            VariablesGlobales.RECURSOCERCANO = this.gameObject;
              miicon.enabled = true;


            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
            // For example, a progress of 42.6 hides the image and shows "43%", because N0 rounds
            // to no decimals.
            progress = mimascota.porcentajeincubacionhuevo;
                if (progress > 0)
                {
                    guiON = true;
                    miicon.enabled = false;
                    mitexto2.text = string.Format("{0:N0}%", progress);
                    
                }
                else
                {
                    mitexto2.text = "";
                }

                if (icon != null || progress > 0 )
                {

                    // Text containing FIND is replaced by localized entry 123, and the result is
                    // stored back into textoAccion, so it persists.
                    if (textoAccion != "" )
                    {

                    if (textoAccion.Contains("FIND"))
                    {
                        textoAccion = VariablesGlobales.TEXT[123];
                    }
                    mitexto.text = textoAccion;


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

    /// <summary>
    /// A negative z from WorldToScreenPoint means the point is behind the camera, so the image is
    /// hidden and guiON is cleared. The icon is recreated only when guiON is set and no image
    /// reference exists.
    /// </summary>
    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
        if (mitexto != null)
        {
            mitexto.text = "";
        }
        
        if (position.z < 0)
        {
            if (miicon != null) miicon.enabled = false;
            guiON = false;
            return;
        }

        if (icon == null)
        {
            if (miicon != null) miicon.enabled = false;
            return;
        }

        if (guiON && miicon == null)
        {
            MuestraIcono3d();
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
        }
    }

    private void CompruebaDistanciaPlayer()
    {
        if (VariablesGlobales.MENUINICIALENMARCHA == true) { return; }
        // Random.Range with ints excludes the maximum, giving 0 to 4, so the check runs on about
        // one call in five.
        if (Random.Range(0, 5) != 0) { return; }

        float distancia = 0;
        // Distance is measured to the mounted horse when there is one, otherwise to the player,
        // and beyond 25 units guiON is switched off.
        if (VariablesGlobales.protagonistamontadoacaballo != null)
        {
             distancia = Vector3.Distance(transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
        }
        else
        {
            distancia = Vector3.Distance(transform.position, VariablesGlobales.protagonista.transform.position);
        }

        if (distancia > 25f)
        {
            guiON = false;
        }
    }
 

    private void OnTriggerEnter(Collider col)
    {

        // Only Player-tagged colliders count, except one named TriggerPlayer.
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            // When the fertilizer value is not 1, guiON keeps whatever value it already had.
            if ((gameObject.transform.parent).GetComponent<CuadradoTerreno>().fertilizanteTerreno == 1)
            {

                if ((gameObject.transform.parent).GetComponent<CuadradoTerreno>().estadoTerreno == 2 || (gameObject.transform.parent).GetComponent<CuadradoTerreno>().estadoTerreno == 3 || (gameObject.transform.parent).GetComponent<CuadradoTerreno>().estadoTerreno == 4)
                {
                    guiON = true;
                }
                else
                {
                    guiON = false;
                }

                if ((gameObject.transform.parent).GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL && (gameObject.transform.parent).GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO)
                {
                    // Clearing icon makes ActualizaIcono hide the image from then on.
                    icon = null;
                    guiON = false;
                }
            }
            if (guiON)
            {
                MuestraIcono3d();
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            guiON = false;
            OcultaIcono3d();
        }
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
                ActualizaIcono3d();


            if (VariablesGlobales.m_Action1)
            {
                // The action flag is consumed here, so one press triggers one search. The search
                // starts only when no incubation progress exists.
                VariablesGlobales.m_Action1 = false;

                if (progress == 0)
                    mimascota.VesaBuscarTrufas();
            }
        }
    }
}
