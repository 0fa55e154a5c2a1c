/*
 * Manages a feeder. The fill amount contenido runs from 0 to contenidomaximo and is turned into a
 * percentage that scales an inner indicator and toggles an empty warning. Child transforms named
 * "slot" or "subs" form two pools that callers reserve with BuscaSlotLibre and give back with
 * LiberaSlot. When the player enters the trigger without riding a horse, a floating icon with an
 * action label and percentage is created on the shared 3D canvas. It is removed on exit or after
 * 20 seconds. While the player stays inside, the global action flag fires this object's Trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Devdog.General;
using Devdog.General.UI;
using TMPro;
using UnityEngine.UI;

public class Alimentador : MonoBehaviour
{

    public GameObject indicador;
    public GameObject indicador2;
    public float indicadorescalaymaxima;
    public float indicador2escalaymaxima;
    public float contenido;
    public float porcentajecontenido;
    public Transform[] slots;
    public Transform[] subslots;
    public bool[] slotsocupados;
    public bool[] subslotsocupados;
    public bool MUESTRAPROGRESO = true;
    public GUISkin customSkin;
    public bool ICONOFIJO = false;
    public Texture2D icon;
    public bool guiON;
    public float distanciay;
    public Vector3 position;
    public float progress;
    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;
    /// <summary>
    /// Seconds counter for the icon refresh. It starts at 5 and is reset to 5 on exit, so it is
    /// already above the 2-second threshold in ActualizaIcono3d.
    /// </summary>
    float contadoricono = 5;
    public GameObject exclamacion;
    public string textoAccion;
    public string textoAccionContraria;


    public int idItemAlimento = 48;
    /// <summary>
    /// Upper bound on contenido and the divisor of the percentage, so it must not be 0.
    /// </summary>
    public float contenidomaximo = 100;
    /// <summary>
    /// Size of the OnGUI box and of the group rect, which is centred on the projected point.
    /// </summary>
    public Rect BoxSize = new Rect(0, 0, 50, 50);
    GUIStyle guiStyleGreen;
    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto;
    TextMeshProUGUI mitextoporc;


    // Use this for initialization
    void Start()
    {

        // Order matters. The indicators must be found before CalculaPorcentajes scales indicador2,
        // and BuscaSlotsySubSlots allocates the arrays that InicializaSlotsySubSlots then clears.
        InicializaIndicador();
        CalculaPorcentajes();
        BuscaSlotsySubSlots();
        InicializaSlotsySubSlots();
        guiON = false;
        StartCoroutine(Actualizaiconocontroller());

    }

    // actualiza icono con delay
    IEnumerator Actualizaiconocontroller()
    {
        // Waits at least one frame before fetching the controller-dependent icon.
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");

    }


    public void InicializaSlotsySubSlots()
    {
        // Marks every slot and sub-slot as free; the arrays must already be allocated by
        // BuscaSlotsySubSlots.
        for (int x = 0; x < slotsocupados.Length; x++)
        {
            slotsocupados[x] = false;
        }

        for (int x = 0; x < subslotsocupados.Length; x++)
        {
            subslotsocupados[x] = false;
        }
    }

    void InicializaIndicador()
    {
        // An indicator set in the inspector is kept; otherwise it is looked up by path under
        // DISPENSADOR. Its starting localScale.y is stored as the 100% height.
        if (indicador == null)
        {
            Transform netcuerpo = gameObject.transform.Find("DISPENSADOR/indicador");
            if (netcuerpo != null)
            {
                indicador = netcuerpo.gameObject;
            }
        }

        if (indicador != null)
        {
            indicadorescalaymaxima = indicador.transform.localScale.y;
        }


        if (indicador2 == null)
        {
            Transform netcuerpo = gameObject.transform.Find("DISPENSADOR/indicadorcilindrointerior");
            if (netcuerpo != null)
            {
                indicador2 = netcuerpo.gameObject;
            }
        }

        if (indicador2 != null)
        {
            indicador2escalaymaxima = indicador2.transform.localScale.y;
        }
    }

    /// <summary>
    /// Makes two passes over direct children: the first counts names to size the arrays, the second
    /// fills them in hierarchy order. Every direct child name must be at least four characters
    /// long, because Substring(0, 4) throws on shorter names.
    /// </summary>
    void BuscaSlotsySubSlots()
    {
        int numerodeslots = 0;
        int numerodesubslots = 0;

        // cuenta numero de slots

        foreach (Transform child in transform)
        {
            // Example: "slot2" counts as a slot, "subslot1" as a sub-slot, and "mesh" as neither.
            if (child.name.Substring(0, 4) == "slot")
            {
                numerodeslots = numerodeslots + 1;
            }
            else if (child.name.Substring(0, 4) == "subs")
            {
                numerodesubslots = numerodesubslots + 1;
            }
        }
        slots = new Transform[numerodeslots];
        subslots = new Transform[numerodesubslots];
        slotsocupados = new bool[numerodeslots];
        subslotsocupados = new bool[numerodesubslots];
        int count = 0;
        int count2 = 0;
        foreach (Transform child in transform)
        {
            if (child.name.Substring(0, 4) == "slot")
            {
                slots[count] = child;
                count = count + 1;
            }
            else if (child.name.Substring(0, 4) == "subs")
            {
                subslots[count2] = child;
                count2 = count2 + 1;
            }
        }
    }

    /// <summary>
    /// madre true searches the mother slots and false the sub-slots. The first free one in array
    /// order is marked occupied and returned, and it stays reserved until LiberaSlot frees it.
    /// </summary>
    public Transform BuscaSlotLibre(bool madre = true)
    {
        if (madre == true)
        {
            for (int x = 0; x < slotsocupados.Length; x++)
            {
                if (slotsocupados[x] == false)
                {
                    slotsocupados[x] = true;
                    return slots[x];
                }
            }
        }
        else
        {
            for (int x = 0; x < subslotsocupados.Length; x++)
            {
                if (subslotsocupados[x] == false)
                {
                    subslotsocupados[x] = true;
                    return subslots[x];
                }
            }
        }
        
        // When every spot is taken, a random spot of the requested kind (a mother spot when the
        // feeder has no sub-spots) is returned without being marked, so several callers can share
        // it; a feeder without spots returns null.
        if (madre == false && subslots.Length > 0)
        {
            return subslots[UnityEngine.Random.Range(0, subslots.Length)];
        }
        if (slots.Length == 0)
        {
            return null;
        }
        int aleatorio = UnityEngine.Random.Range(0, slots.Length);
        return slots[aleatorio];
    }

    /// <summary>
    /// Frees the occupied slot of the given kind that matches the transform. A transform that is
    /// not found, or is already free, changes nothing, and madre must match the value used to
    /// reserve it.
    /// </summary>
    public void LiberaSlot(bool madre, Transform transformocupado)
    {
        if (madre == true)
        {
            for (int x = 0; x < slotsocupados.Length; x++)
            {
                if (slotsocupados[x] == true && slots[x] == transformocupado)
                {
                    slotsocupados[x] = false;
                }
            }
        }
        else
        {
            for (int x = 0; x < subslotsocupados.Length; x++)
            {
                if (subslotsocupados[x] == true && subslots[x] == transformocupado)
                {
                    subslotsocupados[x] = false;
                }
            }
        }
    }


    public void CalculaPorcentajes()
    {
        // Example: contenido 25 with contenidomaximo 100 gives 25, so indicador2 is scaled to a
        // quarter of its starting height. A result of 0 or less hides indicador.
        porcentajecontenido = contenido * 100 / contenidomaximo;
        if (porcentajecontenido <= 0)
        {
            if (indicador != null)
            {
                indicador.SetActive(false);
                // The warning is turned on only when indicador exists, but it is turned off
                // whenever the content is above zero.
                if (exclamacion != null)
                {
                    exclamacion.SetActive(true);
                }
            }
        }
        else
        {
            if (indicador != null)
            {
                indicador.SetActive(true);
            }
            if (exclamacion != null)
            {
                exclamacion.SetActive(false);
            }
        }

        if (indicador2 != null)
        {
            // Only the y scale changes; x and z keep their current values.
            indicador2.transform.localScale = new Vector3(indicador2.transform.localScale.x, porcentajecontenido * indicador2escalaymaxima / 100, indicador2.transform.localScale.z);
        }

    }

    /// <summary>
    /// Recomputes first, so the result reflects contenido even if that field was set directly.
    /// </summary>
    public float DevuelvePorcentajeContenido()
    {
        CalculaPorcentajes();
        return porcentajecontenido;
    }

    /// <summary>
    /// Adds the amount and clamps at contenidomaximo; for example 90 + 30 with a maximum of 100
    /// stores 100.
    /// </summary>
    public void RellenaContenido(float cantidad)
    {
        contenido = contenido + cantidad;
        if (contenido > contenidomaximo)
        {
            contenido = contenidomaximo;
        }
        CalculaPorcentajes();
    }
    /// <summary>
    /// Subtracts the amount and clamps at zero; for example 10 − 25 stores 0, which shows the empty
    /// warning.
    /// </summary>
    public void VaciaContenido(float cantidad)
    {
        contenido = contenido - cantidad;
        if (contenido < 0)
        {
            contenido = 0;
        }
        CalculaPorcentajes();
        UnityEngine.Debug.Log("Alimentador contenido: " + contenido);
    }


    /// <summary>
    /// Copies contenido into progress. When the point above the feeder is behind the camera
    /// (negative screen z), it clears icon.
    /// </summary>
    void ActualizaIcono()
    {
        progress = contenido;
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
        if (position.z < 0)
        {
            icon = null;
            guiON = true;
        }
        else
        {
            guiON = true;
        }
    }


    void GUIMethod()
    {
        if (guiON == true)
        {
            if (VariablesGlobales.m_Action1 == true)
            {
                VariablesGlobales.m_Action1 = false;
                gameObject.GetComponent<Trigger>().Use();
            }
            if (icon != null)
            {
                if (customSkin != null)
                {
                    GUI.skin = customSkin;
                }
                position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

                GUI.BeginGroup(new Rect(position.x - BoxSize.width / 2, Screen.height - position.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
                GUI.Box(BoxSize, new GUIContent("", icon));

                GUI.Label(new Rect(0, BoxSize.height - 20f, BoxSize.width, BoxSize.height), porcentajecontenido.ToString("F0") + "%");
                GUI.EndGroup();
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Reacts only to the Player tag while protagonistamontadoacaballo is null, and ignores a
        // collider named TriggerPlayer.
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer")
        {
            guiON = true;
            icon = moduloscomunes.ActualizaIconoSegunController("X");
            MuestraIcono3d();
            // The icon is removed after 20 seconds even if the player is still inside.
            StartCoroutine(DesapareceIconotras20segs());
        }
    }

    IEnumerator DesapareceIconotras20segs()
    {
        yield return new WaitForSeconds(20);
        OcultaIcono3d();
    }

    void OnTriggerExit(Collider col)
    {
        // Exit has no horse check, so the prompt closes whether or not the player is mounted.
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            guiON = false;
            contadoricono = 5;
            OcultaIcono3d();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer")
        {
            if (guiON == true)
            {
                // The global action flag is set back to false before Use, so one press fires the
                // Trigger once.
                if (VariablesGlobales.m_Action1 == true)
                {
                    VariablesGlobales.m_Action1 = false;
                    gameObject.GetComponent<Trigger>().Use();
                }
            }
        }
    }

    void MuestraIcono3d()
    {
        // Any previous icon is destroyed first, so each feeder has at most one.
        if (miicono != null)
        {
            Destroy(miicono);
        }

        // The prefab is loaded from Resources and must have children named Icono, Text and
        // TextPorc.
        miicono = Instantiate(Resources.Load("IconoHarvestDaysTextPorc"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        UnityEngine.Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        miicon.GetComponent<RawImage>().texture = icon;
        mitexto.text = "";
        mitextoporc = miicono.transform.Find("TextPorc").GetComponent<TextMeshProUGUI>();
        mitextoporc.text = "%";
        ActualizaIcono3d();
    }

    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            // si tiene que grabar en pantalla VA, el icono se sale de la pantalla
            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR == true)
            {
                Destroy(miicono);
                return;
            }

            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);
                return;
            }

            Vector3 newposis3d = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
            if (miicono.transform.position != newposis3d)
            {
                miicono.transform.position = newposis3d;
            }

            // Records this feeder in the global as the nearby resource for as long as its icon
            // exists.
            VariablesGlobales.RECURSOCERCANO = gameObject;

            if (ICONOFIJO == false)
            {
                contadoricono = contadoricono + Time.deltaTime;
                if (contadoricono > 2.0f)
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

            // The label and percentage are filled only when there is an icon texture and
            // textoAccion is not empty. A label containing OPEN is replaced by text entry 70.
            if (icon != null && textoAccion != "")
            {
                if (textoAccion.Contains("OPEN"))
                {
                    textoAccion = VariablesGlobales.TEXT[70];
                }
                mitexto.text = textoAccion;
                mitextoporc.text = porcentajecontenido.ToString("F0") + "%";

            }
        }
    }

    /// <summary>
    /// Does nothing when no icon exists.
    /// </summary>
    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }
}
