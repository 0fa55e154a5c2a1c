/*
 * At start, the label shows entry 857 of the global text table in upper case.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCodeConsoleButton : MonoBehaviour
{

    public Text textoentercode;

    void Start()
    {
        textoentercode.text = VariablesGlobales.TEXT[857].ToUpper();      
    }

 
}
