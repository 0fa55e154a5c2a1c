/*
 * Renames a sign through an on-screen keyboard. CargaNombreCartel finds the Cartel, remembers it
 * in cartelCARGADO and loads its text into both the field and NOMBREMASCOTA. alphabetFunction
 * edits the field, and ActualizaNombreCartel writes the result back onto the remembered sign, so
 * CargaNombreCartel must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class ActualizaNombreMascota : MonoBehaviour {
    public Text nombrecartel;
    public InputField inputfieldnombrecartel;

	public Button botonmayusculas;
    public bool mayusculasfijadas;

    GameObject cartelCARGADO;
    
    public void CargaNombreCartel()
    {


        // A Cartel on the selected object itself is used first; otherwise the search covers its
        // parent's children, which requires the object to have a parent. If neither has a Cartel,
        // the name and cartelCARGADO keep their earlier values.
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<Cartel>()!=null)
        {
            VariablesGlobales.NOMBREMASCOTA=VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<Cartel>().textocartel.text;
            cartelCARGADO=VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;



        } else if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<Cartel>()!=null)
        {
            VariablesGlobales.NOMBREMASCOTA=VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<Cartel>().textocartel.text;
            cartelCARGADO=VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<Cartel>().gameObject;

        }

        

        Debug.Log("carga CARTEL: "+VariablesGlobales.NOMBREMASCOTA);
        inputfieldnombrecartel.text=VariablesGlobales.NOMBREMASCOTA;

        if (VariablesGlobales.CONTROLLERACTIVADO==false)
        {
            inputfieldnombrecartel.Select();
        }


       // The length limit comes from longitudtextocartel and is applied after the text is loaded.
       inputfieldnombrecartel.characterLimit=VariablesGlobales.longitudtextocartel;
        Debug.Log("longitud texto cartel: "+VariablesGlobales.longitudtextocartel);
       
    }

    public void alphabetFunction(string alphabet)
    {


    Debug.Log(alphabet);

// Keys are ignored while retrasoentreconstruccion is above zero, and each appended character sets
// it to 0.3.
if (VariablesGlobales.retrasoentreconstruccion<=0.0f)
            {
           

    
    // "¿" deletes the last character if there is one, and "¡" toggles caps, colouring the button
    // red while caps is on.
    if (alphabet=="¿")
        {

             int textlength=inputfieldnombrecartel.text.Length;
             if (textlength>0)
             {
                 inputfieldnombrecartel.text=inputfieldnombrecartel.text.Substring(0,textlength-1);
             }
        } else {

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

   inputfieldnombrecartel.Select();
        }
    }


public void ActualizaNombreCartel()
    {

        VariablesGlobales.NOMBREMASCOTA=inputfieldnombrecartel.text;

         Debug.Log("VariablesGlobales.NOMBREMASCOTA: "+VariablesGlobales.NOMBREMASCOTA);
        Debug.Log("nombrecartel.text: "+nombrecartel.text);
         Debug.Log("inputfieldnombrecartel.text: "+inputfieldnombrecartel.text);


        // cartelCARGADO must already be set. The name goes to the sign's first text and, when
        // present, to its second text.
        if (cartelCARGADO.GetComponent<Cartel>()!=null)
        {
             cartelCARGADO.GetComponent<Cartel>().textocartel.text="";
            cartelCARGADO.GetComponent<Cartel>().textocartel.text=VariablesGlobales.NOMBREMASCOTA;
            
            if (cartelCARGADO.GetComponent<Cartel>().textocartel2!=null)
            {
                cartelCARGADO.GetComponent<Cartel>().textocartel2.text="";
                cartelCARGADO.GetComponent<Cartel>().textocartel2.text=VariablesGlobales.NOMBREMASCOTA;
            }

            
        }

        Debug.Log("actualizanombrecartel NOMBREMASCOTA: "+VariablesGlobales.NOMBREMASCOTA);



        

    }



}
