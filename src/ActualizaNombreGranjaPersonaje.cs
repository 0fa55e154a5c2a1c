/*
 * Lets the player type a farm name and a character name with one on-screen keyboard.
 * inputfieldnombrecartel points at whichever field is active; SeleccionNombreGranja and
 * SeleccionNombrePersonaje set it, and PressEnter switches between them. While the component is
 * enabled, it checks every 3 seconds whether a controller is active and shows the keyboard object
 * only then. Each typed character is appended after 0.2 seconds, and further keys are ignored
 * until that happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class ActualizaNombreGranjaPersonaje : MonoBehaviour {

    public Text nombregranja;
        public Text nombrepersonaje;

    public InputField inputfieldnombregranja;
    public InputField inputfieldnombrepersonaje;
    public InputField inputfieldnombrecartel;

	public Button botonmayusculas;
    public bool mayusculasfijadas;

    public int campoactivo;

    public bool retraso;

    public GameObject TECLADO;

    

    public void Start()
    {
        SeleccionNombreGranja();


    }

    /// <summary>
    /// The check starts at once and repeats every 3 seconds. OnDisable cancels it so it does not
    /// run while the component is disabled.
    /// </summary>
    private void OnEnable()
    {
        InvokeRepeating(nameof(CompruebaConexionController), 0f, 3f);
    }

    private void OnDisable()
    {
        CancelInvoke();

    }

    void CompruebaConexionController()
    {
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            if (!TECLADO.activeInHierarchy)
            {
                TECLADO.SetActive(true);

                // The cursor is shown only at the moment the keyboard is turned on, not on every
                // check.
                moduloscomunes.MuestraCursor(true);

            }
        }
        else
        {

            if (TECLADO.activeInHierarchy)
            {
                TECLADO.SetActive(false);

            }
        }
    }








  
  public void SeleccionNombreGranja()
  {
    inputfieldnombrecartel=inputfieldnombregranja;
    inputfieldnombrecartel.Select();
    // campoactivo is 0 for the farm field and 1 for the character field, and PressEnter relies on
    // these two values.
    campoactivo=0;
    Debug.Log("Farm seleccionado");
  }

  public void SeleccionNombrePersonaje()
  {
      inputfieldnombrecartel=inputfieldnombrepersonaje;
    inputfieldnombrecartel.Select();

    campoactivo=1;

    Debug.Log("Personaje seleccionado");
  }

  public void PressEnter()
  {
      // 1 - campoactivo turns 0 into 1 and 1 into 0.
      campoactivo=1-campoactivo;

      if (campoactivo==1)
      {
        SeleccionNombrePersonaje();
      } else
      {
          SeleccionNombreGranja();
      }
  }



    public void alphabetFunction(string alphabet)
    {


    Debug.Log(alphabet+" "+VariablesGlobales.retrasoentreconstruccion);

       // retraso blocks every key, backspace and caps included, until EscribeTexto has appended
       // the pending character.
       if (!retraso)
       {

        


    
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


                 retraso = true;
                  StartCoroutine(EscribeTexto(alphabet));
                


            }


        }



        alphabet="";


   inputfieldnombrecartel.Select();
       }
    }

    /// <summary>
    /// Appends to whichever field is current when the wait ends. If the player switches fields
    /// within 0.2 seconds, the character goes to the new field.
    /// </summary>
    IEnumerator EscribeTexto(string texto)
  {
    yield return new WaitForSeconds(0.2f);


        retraso = false;
               inputfieldnombrecartel.Select();



                inputfieldnombrecartel.text=inputfieldnombrecartel.text+texto;
                
                
          
  }



}
