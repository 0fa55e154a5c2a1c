using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.EventSystems;

using UnityEngine.UI;

/// <summary>
/// Shows the on-screen keyboard while a controller is active. SIEMPREVISIBLE keeps it always shown.
/// SEACTIVASOLOPORCODIGO stops Update from toggling it, leaving the check to OnEnable or to
/// explicit calls.
/// </summary>
public class TecladoControllerManager : MonoBehaviour {

    public GameObject teclado;
    public GameObject primerseleccionado;
    public bool SIEMPREVISIBLE;

    public bool SEACTIVASOLOPORCODIGO;

    /// <summary>
    /// Tracks the keyboard state as set by this class. It starts true, so with a controller already
    /// active the first check changes nothing.
    /// </summary>
    public bool visible = true;

    KeyboardInGameForGamepad keyboardInGameForGamepad;

    void Awake()
    {
        // May be null if no instance is in the scene. The colour loops then leave the keys
        // untouched.
        keyboardInGameForGamepad = FindObjectOfType<KeyboardInGameForGamepad>();
    }

    void OnEnable () {
        Debug.Log ("ejecuta OnEnable en tecladoControllerManager.cs") ;

        if ( SIEMPREVISIBLE ) {
            teclado.SetActive ( true ) ;
            visible = true ;

            //mientras está activo se le asigna el color principal del mando
            foreach ( Button boton in GetComponentsInChildren<Button>() ) {

                if ( boton.gameObject != null ) {
                    if ( keyboardInGameForGamepad != null ) {
                        keyboardInGameForGamepad.CambiarColorTeclaDelTecladoParaMandosOriginal ( boton.gameObject ) ;
                        keyboardInGameForGamepad.CambiarColorTextoDeTeclaDelTecladoParaMandosOriginal ( boton.gameObject ) ;
                    }
                }
            }


            //OJO: al absurdo. el primero no se tiene por seleccionado como debería. pero lo hace ya a la primera segunda vez
            EventSystem.current.SetSelectedGameObject ( null );
            // Clearing the selection first makes the EventSystem treat primerseleccionado as newly
            // selected, even if it was already selected.
            EventSystem.current.SetSelectedGameObject ( primerseleccionado );

            //los cuadrados de teclas de espacio y retroceder no llevan boton
            if ( primerseleccionado.GetComponent<Button>() != null ) {
                primerseleccionado.GetComponent<Button>().Select(); //en otros idiomas la primera tecla es la Q en lugar de la A
                Debug.Log ( "insiste en seleccionar " + primerseleccionado ) ;
            }
        } else {
            CompruebaSiOcultaoMuestraTeclado () ;
        }
    }

    private void OnDisable()
    {
        Debug.Log ("ejecuta OnDisable en tecladoControllerManager.cs") ;

        // Restores the original key colours when the keyboard is disabled.
        foreach ( Button boton in GetComponentsInChildren<Button>() ) {

                if ( keyboardInGameForGamepad != null ) {
                    keyboardInGameForGamepad.CambiarColorTeclaDelTecladoParaMandosOriginal ( boton.gameObject ) ;
                    keyboardInGameForGamepad.CambiarColorTextoDeTeclaDelTecladoParaMandosOriginal ( boton.gameObject ) ;
                }
            }
    }

    IEnumerator InsisteEnSeleccion () {
        yield return new WaitForSeconds(0.5f);
        EventSystem.current.SetSelectedGameObject ( primerseleccionado );
        Debug.Log ( "insiste en seleccionar " + primerseleccionado ) ;
    }

    void Update () {
        if ( SEACTIVASOLOPORCODIGO ) {
            return;
        }

        if ( !SIEMPREVISIBLE ) {
            CompruebaSiOcultaoMuestraTeclado () ;
        }
        
    }

    /// <summary>
    /// Acts only when the controller state differs from visible. Because of this, the per-frame
    /// call does not reselect the first key every frame.
    /// </summary>
    public void CompruebaSiOcultaoMuestraTeclado () {
        if ( VariablesGlobales.CONTROLLERACTIVADO ) {
            if ( !visible ) {
                teclado.SetActive ( true ) ;
                visible = true ;

                
                //OJO: al absurdo. el primero no se tiene por seleccionado como debería. pero lo hace ya a la primera segunda vez
                EventSystem.current.SetSelectedGameObject ( primerseleccionado );

                Debug.Log ( "muestra teclado") ;

            }
        }
        else {
            if ( visible ) {
                OcultaTeclado();
            }
        }
    }

    public void OcultaTeclado () {
        teclado.SetActive ( false ) ;
        visible = false ;

        Debug.Log ( "oculta teclado") ;
    }
}
