/*
 * UI references for one animal entry: name, image and sex icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ANIMALDatosBoton : MonoBehaviour
{
    public Text nombreanimal;

    public Image ImagenAnimal;
    public Image SexoAnimal;
}
