/*
 * Fills one save-slot button with its saved-game details and refreshes up to nine backup buttons
 * attached to it. ActualizaTextoBoton resets the slot labels and asks the moduloscomunes component
 * on the MENUPRINCIPAL object to fill them for indiceslot. It then publishes the slot as
 * VariablesGlobales.IDPARTIDA and runs each backup button's CargaTextoBotonPlayLoadBackup refresh,
 * which reads that value, so the order of these steps matters. OcultaBotonesBackup hides every
 * backup button at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CargaTextoBotonPlayLoad : MonoBehaviour
{
    public Text texto;
    public Text textofarmname;
    public Text textoplayername;
    public int indiceslot;
    public Text textoareyousure;
    public GameObject slotbackup1;
    public GameObject slotbackup2;
    public GameObject slotbackup3;
    public GameObject slotbackup4;
    public GameObject slotbackup5;
    public GameObject slotbackup6;
    public GameObject slotbackup7;
    public GameObject slotbackup8;
    public GameObject slotbackup9;

    private void Start()
    {
    }

    /// <summary>
    /// Has no null checks, unlike ActualizaTextoBoton, so all nine slotbackup fields must be
    /// assigned or SetActive throws on the first missing one.
    /// </summary>
    public void OcultaBotonesBackup()
    {
        slotbackup1.SetActive(false);
        slotbackup2.SetActive(false);
        slotbackup3.SetActive(false);
        slotbackup4.SetActive(false);
        slotbackup5.SetActive(false);
        slotbackup6.SetActive(false);
        slotbackup7.SetActive(false);
        slotbackup8.SetActive(false);
        slotbackup9.SetActive(false);
        Debug.Log("Elimina botones partida " + indiceslot);
    }

    /// <summary>
    /// Runs the full refresh but discards its bool result, giving a void method that can be called
    /// where no return value is used.
    /// </summary>
    public void ActualizaTextoBotonTrasBorrado() { ActualizaTextoBoton(); }

    public bool ActualizaTextoBoton()
    {
        bool result;
        // Labels are reset to TEXT[42] and "--" first, so any label that CargarTextosdePartida
        // leaves untouched keeps these placeholders rather than stale text from another slot.
        texto.text = VariablesGlobales.TEXT[42];
        textofarmname.text = "--";
        textoplayername.text = "--";
        // GameObject.Find only returns an active object named MENUPRINCIPAL. The call writes into
        // the three Text objects passed in, and its bool becomes this method's return value
        // whatever happens to the backup buttons.
        result = GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CargarTextosdePartida(texto, indiceslot, textofarmname, textoplayername);
        // The confirmation label is optional and is filled only when assigned.
        if (textoareyousure != null) textoareyousure.text = VariablesGlobales.TEXT[2858];
        // Must come before the backup refreshes below, because each backup button compares the
        // first digit of its own index with IDPARTIDA.
        VariablesGlobales.IDPARTIDA = indiceslot;
        Debug.Log("actualiza botones backup de partida " + indiceslot);
        // Each assigned backup button refreshes its own labels and is shown only when that refresh
        // returns true. Unassigned fields are skipped.
        if (slotbackup1 != null)
        {
            // Unlike the other eight, the first backup button is activated whichever way its
            // refresh turns out, so it can stay visible with "--" labels.
            if (slotbackup1.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                Debug.Log("Slot principal sin partida guardada: " + slotbackup1.name);
                slotbackup1.SetActive(true);
            }
            else slotbackup1.SetActive(true);
        }
        if (slotbackup2 != null)
        {
            if (slotbackup2.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup2.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup2.name);
            }
            else slotbackup2.SetActive(true);
        }
        if (slotbackup3 != null)
        {
            if (slotbackup3.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup3.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup3.name);
            }
            else slotbackup3.SetActive(true);
        }
        if (slotbackup4 != null)
        {
            if (slotbackup4.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup4.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup4.name);
            }
            else slotbackup4.SetActive(true);
        }
        if (slotbackup5 != null)
        {
            if (slotbackup5.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup5.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup5.name);
            }
            else slotbackup5.SetActive(true);
        }
        if (slotbackup6 != null)
        {
            if (slotbackup6.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup6.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup6.name);
            }
            else slotbackup6.SetActive(true);
        }
        if (slotbackup7 != null)
        {
            if (slotbackup7.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup7.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup7.name);
            }
            else slotbackup7.SetActive(true);
        }
        if (slotbackup8 != null)
        {
            if (slotbackup8.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup8.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup8.name);
            }
            else slotbackup8.SetActive(true);
        }
        if (slotbackup9 != null)
        {
            if (slotbackup9.GetComponent<CargaTextoBotonPlayLoadBackup>().ActualizaTextoBotonBackup() == false)
            {
                slotbackup9.SetActive(false);
                Debug.Log("Oculta boton " + slotbackup9.name);
                return result;
            }
            else slotbackup9.SetActive(true);
        }
        return result;
    }
}
