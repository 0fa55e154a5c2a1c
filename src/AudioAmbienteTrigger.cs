/*
 * Mutes or restores the shared ambient AudioSources when the player enters a trigger zone. The
 * volume to restore is read once in Start. SOLOANULAVOLUMEN and SOLOACTIVAVOLUMEN choose the
 * action; if both are set, the zone mutes and then restores.
 */
using UnityEngine;

public class AudioAmbienteTrigger : MonoBehaviour
{
    private float volumen;
    public bool SOLOANULAVOLUMEN;
    public bool SOLOACTIVAVOLUMEN;
    public bool SEANULASITIENESAMPLICACIONCASA;
    // Use this for initialization
    void Start()
    {
        AjustaVolumen();
    }
    /// <summary>
    /// If both ambient sources exist, the atrezzo one is read last, so its volume is the one
    /// cached.
    /// </summary>
    void AjustaVolumen()
    {
        if (VariablesGlobales.FXSONIDOAMBIENTE != null)
        {
            volumen = VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume;
        }
        if (VariablesGlobales.FXSONIDOAMBIENTEatrezzo != null)
        {
            volumen = VariablesGlobales.FXSONIDOAMBIENTEatrezzo.GetComponent<AudioSource>().volume;
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Zones with SEANULASITIENESAMPLICACIONCASA do nothing unless VariablesGlobales.AMPLI
            // equals "C".
            if (SEANULASITIENESAMPLICACIONCASA && VariablesGlobales.AMPLI!="C")
            {
                Debug.Log("AudioAmbienteTrigger detecta que tienes una ampliacion de tu casa");
                return;
            }
            if (SOLOANULAVOLUMEN)
            {
                if (VariablesGlobales.FXSONIDOAMBIENTE != null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0;
                }
                if (VariablesGlobales.FXSONIDOAMBIENTEatrezzo != null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTEatrezzo.GetComponent<AudioSource>().volume = 0;
                }
            }
            if (SOLOACTIVAVOLUMEN)
            {
                if (VariablesGlobales.FXSONIDOAMBIENTE != null)
                {
                    // Restores the volume cached at Start, so a source that was silent then is
                    // restored to silence. The global music-and-ambient switch forces 0 instead.
                    VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = volumen;
                    if (VariablesGlobales.DESACTIVAMUSICAYFXAMBIENTE) { VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0; }
                }
                if (VariablesGlobales.FXSONIDOAMBIENTEatrezzo != null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTEatrezzo.GetComponent<AudioSource>().volume = volumen;
                    if (VariablesGlobales.DESACTIVAMUSICAYFXAMBIENTE) { VariablesGlobales.FXSONIDOAMBIENTEatrezzo.GetComponent<AudioSource>().volume = 0; }
                }
            }
        }
    }

}
