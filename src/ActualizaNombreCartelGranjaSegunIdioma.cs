/*
 * Writes one farm name onto two sign variants and shows only one of them: cartelchino when IDIOMA
 * is 4, the default sign otherwise. Start applies the stored FARMNAME.
 */
using UnityEngine;
using TMPro;

public class ActualizaNombreCartelGranjaSegunIdioma : MonoBehaviour
{

    public GameObject cartelchino;
    public GameObject carteldefault;

    void Start()
    {
        ActualizaMenu(VariablesGlobales.FARMNAME);

    }

    public void ActualizaMenu(string texto)
    {

        // Each sign needs a child named "Text" that has a TextMeshProUGUI.
        cartelchino.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = texto;
        carteldefault.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = texto;
        if (VariablesGlobales.IDIOMA == 4)
        {
            cartelchino.SetActive(true);
            carteldefault.SetActive(false);

        }
        else
        {
            cartelchino.SetActive(false);
            carteldefault.SetActive(true);
        }

    }

}
