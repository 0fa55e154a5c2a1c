/*
 * Decides at Awake whether the game runs with a controller and stores the answer in
 * VariablesGlobales.CONTROLLERACTIVADO. The PS5, Xbox and Switch version flags turn the controller
 * on and return early, so they skip mouse-sensitivity setup. Otherwise it counts connected
 * controllers and, when the count is zero, hides the main-menu cursor.
 */
using UnityEngine;
using UnityEngine.InputSystem;


public class DetectaControllers : MonoBehaviour
{

    private void Awake()
    {
        CompruebaControlesConectados();
    }

    public void CompruebaControlesConectados()
    {
        Debug.Log("llega a CompruebaControlesConectados en DetectaControllers.cs");
        // Forcing VERSIONpc does not stop the method; the checks below still run.
        if(!VariablesGlobales.AUTODETECTCONTROLLER)
        {
            Debug.Log("Autodetección de controller no está activado y activa la version PC");
            VariablesGlobales.VERSIONpc = true;
        }

        if (VariablesGlobales.VERSIONps5)
        {
            VariablesGlobales.CONTROLLERACTIVADO = true;
            AsignaScriptVirtualMouse();
            return;
        }

        if (VariablesGlobales.VERSIONxbox)
        {
            VariablesGlobales.CONTROLLERACTIVADO = true;
            AsignaScriptVirtualMouse();
            return;
        }

        if (VariablesGlobales.VERSIONswitch)
        {
            VariablesGlobales.CONTROLLERACTIVADO = true;
            AsignaScriptVirtualMouse();
            return;
        }

        int numerocontroles = DetectaControlesConectados();
        if (numerocontroles == 0)
        {
            GameObject cursor = GameObject.Find("CanvasMenuPrincipal/Cursor");
            if (cursor != null)
            {
                cursor.SetActive(false);
                // The flag is set to false only when the menu cursor object is found. Otherwise it
                // keeps its previous value.
                VariablesGlobales.CONTROLLERACTIVADO = false;
            }
        }
        else
        {
            VariablesGlobales.CONTROLLERACTIVADO = true;
            AsignaScriptVirtualMouse();
        }

        // Only the PC path reaches this call, which passes it the controller count.
        moduloscomunes.AsignaSensibilidadMouse(numerocontroles);
    }

    public void AsignaScriptVirtualMouse()
    {
        // This only logs a message; no script is attached.
        Debug.Log("Virtual Mouse desactivado");
    }

    public int DetectaControlesConectados()
    {


        string[] nombrescontroles = Input.GetJoystickNames();
        int adevolver = 0;
        foreach (string thiscontrol in nombrescontroles)
        {
            // Empty names are skipped, so ["", "Pad"] counts as 1.
            if (thiscontrol != "")
            {
                Debug.Log("mando conectado: " + thiscontrol);
                adevolver++;
            }
        }

        UnityEngine.InputSystem.Gamepad gamepad = UnityEngine.InputSystem.Gamepad.current;
        // The Input System gamepad is used only as a fallback when no joystick names were found,
        // and it adds at most one.
        if (adevolver == 0 && gamepad != null) {
            adevolver = 1;
            Debug.Log("aunque GetJoystickNames no lo detecta, hay un gamepad conectado: "+gamepad);
        }

        Debug.Log("controles conectados: " + adevolver);
        // This check can override any detected count to zero. The stored global and the return
        // value then both become 0.
        if(moduloscomunes.DeshabilitaControlesConectadosporAutoDetectController()) {
            adevolver = 0;
        }


        VariablesGlobales.numerodecontroladoresconectados =adevolver;

        return adevolver;
    }

}
