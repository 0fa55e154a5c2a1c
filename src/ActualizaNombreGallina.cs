/*
 * Edits a pet name with an on-screen keyboard bound to one InputField. CargaNombreGallina loads
 * the name into the field, first letting a non-empty nombrepordefecto replace the global name.
 * alphabetFunction edits the field key by key, and ActualizaNombreGallinita copies the field back
 * into NOMBREMASCOTA.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class ActualizaNombreGallina : MonoBehaviour {

    public InputField inputfieldnombrecartel;

	public string nombrepordefecto;
    public Button botonmayusculas;
    public bool mayusculasfijadas;

    public void CargaNombreGallina()
    {



		
		if (nombrepordefecto!="")
			{
				VariablesGlobales.NOMBREMASCOTA=nombrepordefecto;
			}
		
	

        Debug.Log("carga nombre gallina: "+VariablesGlobales.NOMBREMASCOTA);
        inputfieldnombrecartel.text=VariablesGlobales.NOMBREMASCOTA;

        // The field takes focus only when no controller is active.
        if (VariablesGlobales.CONTROLLERACTIVADO==false)
        {
            inputfieldnombrecartel.Select();
        }
    }

    public void alphabetFunction(string alphabet)
    {


    Debug.Log(alphabet);

// Keys are ignored while retrasoentreconstruccion is above zero. Only an appended character resets
// it to 0.3, so backspace and the caps toggle are not throttled.
if (VariablesGlobales.retrasoentreconstruccion<=0.0f)
            {
           

    
    // "¿" works as backspace, removing the last character. It does nothing on an empty field.
    if (alphabet=="¿")
        {

             int textlength=inputfieldnombrecartel.text.Length;
             if (textlength>0)
             {
                 inputfieldnombrecartel.text=inputfieldnombrecartel.text.Substring(0,textlength-1);
             }
        } else {

            // "¡" toggles caps lock and colours the button red while caps is on.
            if (alphabet=="¡")
            {
                if (!mayusculasfijadas)
                {
                    mayusculasfijadas=true;
                    botonmayusculas.GetComponent<Image>().color=Color.red;

                } else {
                    mayusculasfijadas=false;
                     botonmayusculas.GetComponent<Image>().color=Color.white;
                }

            } else {
   if (mayusculasfijadas)
                {
                    alphabet=alphabet.ToUpper();
                }

                inputfieldnombrecartel.text=inputfieldnombrecartel.text+alphabet;


                VariablesGlobales.retrasoentreconstruccion=0.3f;

            }


        }



        alphabet="";

   // Focus is put back on the field so typing continues there after each key.
   inputfieldnombrecartel.Select();
        }
    }


public void ActualizaNombreGallinita()
    {

        VariablesGlobales.NOMBREMASCOTA=inputfieldnombrecartel.text;
        Debug.Log("actualizanombrecartel NOMBREMASCOTA: "+VariablesGlobales.NOMBREMASCOTA);



        

    }



}
