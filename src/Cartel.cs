/*
 * A sign whose name the player can edit. Entering its trigger makes it the selected object in
 * VariablesGlobales and spawns a screen-space action icon under canvas3d. Staying inside keeps the
 * icon positioned, and pressing the action button opens the shared name window unless the player
 * is riding a vehicle. Leaving removes the icon, closes the window and clears the selection. The
 * name passes through VariablesGlobales.NOMBREMASCOTA: CargaTextoCartel copies the sign's text
 * into it, and ActualizaTextoCartel copies it back onto this sign and the selected one.
 */
using System.Collections;
using Devdog.General.UI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Cartel : MonoBehaviour
{
    public TextMeshPro textocartel;
    public TextMeshPro textocartel2;
    public bool guiON;
    public Texture2D icon;
    public Rect BoxSize = new Rect(0f, 0f, 50f, 50f);
    private float contadoricono = 5f;
    public float distanciay;
    public Vector3 position;
    public string textoAccion;
    public string textoAccionContraria;
    public int longitudtextocartel = 10;
    private GUIStyle guiStyleGreen;
    private GameObject miicono;
    private RawImage miicon;
    public TextMeshProUGUI mitexto;
    private bool BLOQUEADO;

    private void Start() { StartCoroutine(Actualizaiconocontroller()); }

    /// <summary>
    /// The icon is assigned 0.01 s after the coroutine starts rather than at once. OnTriggerEnter
    /// restarts this coroutine and also sets the icon immediately.
    /// </summary>
    private IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }

    /// <summary>
    /// Copies NOMBREMASCOTA to this sign and then to the selected one. If the selected one is this
    /// same object, or none is selected, only this sign is updated.
    /// </summary>
    public void ActualizaTextoCartel()
    {
        textocartel.text = VariablesGlobales.NOMBREMASCOTA;
        if (textocartel2 != null) textocartel2.text = VariablesGlobales.NOMBREMASCOTA;
        // The selected sign finds itself selected when it runs this call, so the recursion stops
        // after one level. The selected object must carry a Cartel component.
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null && VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != gameObject) VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<Cartel>().ActualizaTextoCartel();
    }

    public void CargaTextoCartel()
    {
        // Copies the sign's current text into the shared name, so the name window can start from
        // it.
        VariablesGlobales.NOMBREMASCOTA = textocartel.text;
        Debug.Log("NOMBREMASCOTA: " + VariablesGlobales.NOMBREMASCOTA);
    }

    private void OnTriggerEnter(Collider col)
    {
        // Only colliders tagged Player count, and the object named TriggerPlayer is excluded even
        // though it is tagged Player.
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            StartCoroutine(Actualizaiconocontroller());
            guiON = true;
            if (guiON)
            {
                icon = moduloscomunes.ActualizaIconoSegunController("X");
                MuestraIcono3d();
                // This selection is what ActualizaTextoCartel uses to update the sign the player
                // is standing at.
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = gameObject;
                Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            guiON = false;
            OcultaIcono3d();
            // Closes the name window if the player walks away while it is open.
            if (VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible) VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().Hide();
            // The selection is cleared whichever sign set it, so with overlapping triggers,
            // leaving one sign also deselects another.
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
        }
    }

    private IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(5f);
        BLOQUEADO = false;
    }

    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            // The icon is repositioned on every physics step while the player stays inside, so it
            // follows camera movement.
            ActualizaIcono3d();
            if (VariablesGlobales.m_Action1)
            {
                // Resetting the shared action flag means one press opens the window only once.
                VariablesGlobales.m_Action1 = false;
                guiON = false;
                if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
                {
                    // Tells the name window the maximum name length allowed for this sign.
                    VariablesGlobales.longitudtextocartel = longitudtextocartel;
                    VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().Show();
                }
                else Debug.Log("no abre cartel porque vas montado en vehículo");
                OcultaIcono3d();
            }
        }
    }

    private void MuestraIcono3d()
    {
        // The old icon is destroyed first, so each sign keeps at most one.
        if (miicono != null) Destroy(miicono);
        miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        // The prefab must have children named "Icono" and "Text", or these lookups fail.
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        miicon.GetComponent<RawImage>().texture = icon;
        mitexto.text = "";
        // Because this also runs the checks below, the new icon is destroyed at once when the
        // recording flag is set or the cursor is visible.
        ActualizaIcono3d();
    }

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
            // Uses a point distanciay units above the sign's pivot. For example, distanciay 2
            // places the icon over a point 2 units above it. Requires a camera tagged MainCamera.
            var vector = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);
            if (miicono.transform.position != vector) miicono.transform.position = vector;
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
            if (icon != null && textoAccion != "")
            {
                // Keywords in textoAccion are replaced by localized text, and the field keeps the
                // translated result, so later calls test that text instead of the keyword.
                if (textoAccion.Contains("OPEN")) textoAccion = VariablesGlobales.TEXT[70];
                if (textoAccion.Contains("MATRICULA")) textoAccion = VariablesGlobales.TEXT[2866].ToUpper();
                if (textoAccion.Contains("ENTERTEXT")) textoAccion = VariablesGlobales.TEXT[98];
                mitexto.text = textoAccion;
            }
        }
    }

    public void OcultaIcono3d() { if (miicono != null) Destroy(miicono); }

    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
        if (mitexto != null) mitexto.text = "";
        // WorldToScreenPoint gives a negative z when the point is behind the camera. In that case
        // the texture is cleared, so the image is disabled just below.
        if (position.z < 0f)
        {
            icon = null;
            guiON = true;
        }
        if (icon == null)
        {
            miicon.enabled = false;
            return;
        }
        // Recreates the icon when the GUI is meant to be on but no image exists.
        if (guiON && miicon == null)
        {
            MuestraIcono3d();
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
        }
    }
}
