/*
 * At start, the button label takes entry 859 of the global text table.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCodeConsole : MonoBehaviour
{

    public Text textoboton;

    void Start()
    {
        textoboton.text = VariablesGlobales.TEXT[859];      
    }

 
}
