/*
 * Row of an animal sale list that holds the displayed fields and forwards a sale to the ranch sale
 * window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ANIMALDatosBotonVender : MonoBehaviour
{
    public Text nombreanimal;

    public Image ImagenAnimal;
    public Image SexoAnimal;

    public Text precioAnimal;
    public Text edadAnimal;

    public string nombreanimalparabusqueda;


    public void VenderAnimal()
    {
        Debug.Log("vendes animal "+nombreanimal);

        // The price is parsed from the displayed text, and int.Parse throws if that text is not a
        // plain integer.
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().PulsaBotonVenderAnimal(int.Parse(precioAnimal.text),nombreanimalparabusqueda);
    }
}
