/*
 * Handles the Input System look message by turning the look vector into per-frame deltas stored in
 * the global Lx and Ly. It applies axis inversion and input-specific scaling, then clamps both to
 * plus or minus TOPEROTACIONCAMARA. Each call overwrites Lx and Ly rather than adding to them.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class HorseMoveCamera : MonoBehaviour
{
    private void OnLook(InputValue valor)
    {
        Vector2 direccion = valor.Get<Vector2>();
        
        if(!VariablesGlobales.EJEXINVERTIDO)
        {
            if(!VariablesGlobales.CONTROLLERACTIVADO)
            {
                // Example: x 10, sensitivity 2 and deltaTime 0.016 give 0.32.
                VariablesGlobales.Lx = direccion.x * VariablesGlobales.SENSIBILIDADROTACIONCAMARA * Time.deltaTime;
            }
            else
            {
                // Same expression as the mouse branch, so a non-inverted X uses
                // SENSIBILIDADROTACIONCAMARA for both input types.
                VariablesGlobales.Lx = direccion.x  * VariablesGlobales.SENSIBILIDADROTACIONCAMARA * Time.deltaTime;
            }
        }
        else
        {
            if(!VariablesGlobales.CONTROLLERACTIVADO)
            {
                // Inverted mouse X has no sensitivity factor, only the sign flip and deltaTime.
                VariablesGlobales.Lx = -direccion.x*Time.deltaTime;
            }
            else
            {
                // Controllers use half the controller sensitivity: x 1, deltaTime 0.02 and
                // sensitivity 4 give -0.04.
                VariablesGlobales.Lx = -direccion.x*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;
            }
        }

        
        if(!VariablesGlobales.EJEYINVERTIDO)
        {
            if(!VariablesGlobales.CONTROLLERACTIVADO)
            {
                // Mouse Y is scaled only by deltaTime, in both the normal and inverted cases.
                VariablesGlobales.Ly = direccion.y*Time.deltaTime;
            }
            else
            {
                VariablesGlobales.Ly = direccion.y*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;
            }
        }
        else
        {
            if(!VariablesGlobales.CONTROLLERACTIVADO)
            {
                VariablesGlobales.Ly = -direccion.y*Time.deltaTime;
            }
            else
            {
                VariablesGlobales.Ly = -direccion.y*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;
            }
        }
        


        // Example: with a limit of 5, Ly 7 becomes 5 and Ly -7 becomes -5; Lx is clamped the same
        // way below.
        if(VariablesGlobales.Ly>VariablesGlobales.TOPEROTACIONCAMARA)
        {   
            VariablesGlobales.Ly = VariablesGlobales.TOPEROTACIONCAMARA;
        }
        if(VariablesGlobales.Ly<-VariablesGlobales.TOPEROTACIONCAMARA)
        {
            VariablesGlobales.Ly = -VariablesGlobales.TOPEROTACIONCAMARA;
        }

        if(VariablesGlobales.Lx>VariablesGlobales.TOPEROTACIONCAMARA)
        {   
            VariablesGlobales.Lx = VariablesGlobales.TOPEROTACIONCAMARA;
        }
        if(VariablesGlobales.Lx<-VariablesGlobales.TOPEROTACIONCAMARA)
        {
            VariablesGlobales.Lx = -VariablesGlobales.TOPEROTACIONCAMARA;
        }    
    }
}
