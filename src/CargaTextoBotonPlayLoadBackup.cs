/*
 * Fills one backup button's labels and reports whether a backup exists for it, but only for the
 * slot currently stored in IDPARTIDA.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CargaTextoBotonPlayLoadBackup : MonoBehaviour
{
    public Text texto;
    public Text textofarmname;
    public Text textoplayername;
    public int indiceslotbackup;

    public bool ActualizaTextoBotonBackup()
    {
        texto.text = VariablesGlobales.TEXT[42];
        textofarmname.text = "--";
        textoplayername.text = "--";
        // The first digit of the index names the owning slot. For example, 23 becomes "2" and
        // matches only when IDPARTIDA is 2, and on a mismatch the loader is never called.
        var text = indiceslotbackup.ToString().Substring(0, 1);
        return (VariablesGlobales.IDPARTIDA == int.Parse(text)) && GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CargarTextosdePartidaBackup(texto, indiceslotbackup, textofarmname, textoplayername);
    }
}
