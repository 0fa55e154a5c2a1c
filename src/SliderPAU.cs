/*
 * Slider event handlers: a sound effect at each tenth of the range, and four copies of one mapping
 * from slider value to attenuation, written to named parameters of
 * VariablesGlobales.audioMixerMain. Each handler reads the Slider cached in Awake and only logs
 * when it is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderPAU : MonoBehaviour { 
    private Slider slider;
    private void Awake()
    {
        slider = GetComponent<Slider>();
    }

    public void PlayFXSlider () {
        if ( slider == null ) {
            // The grandparent's name identifies which slider lacks the component.
            Debug.Log ( "slider no asignado " +  gameObject.transform.parent.parent.name) ;
        }

        if ( slider != null ) {
            // The value is scaled by 100 and rounded, so the effect plays only on multiples of
            // ten: 0.4 gives 40 and plays, while 0.43 gives 43 and does not.
            if( ( (int)Mathf.Round ( slider.value*100f) % 10) == 0 ) {
                GameObject FXSlider = Instantiate(Resources.Load("FXSliderChangingValue")) as GameObject;
                // Each spawned effect is destroyed after one second.
                Destroy(FXSlider, 1f);
            }
        }
    }

    public void AsignarVolumenMusicaaMixer(){
        //OJO: parece que los valores de volumen en el audiomixer tienen como límite el 80
        float fmax = 80f;
        float fmin = 30f;
        //si el valor es superior a 0.1f, es máximo 30, sino, máximo 80

        if ( slider != null ) {
            float mad = 0f;

            // Below 0.1 the attenuation starts from 80: 0 gives -80 and 0.05 gives -76. From 0.1
            // up it is 30 minus value times 30: 0.1 gives -27 and 1 gives 0.
            if ( slider.value < 0.1f ) {
                mad = slider.value * fmax ;
                mad = fmax - mad;
            } else {
                mad = slider.value * fmin ;
                mad = fmin - mad;
            }

            // SetFloat only has an effect if the mixer exposes a parameter named MusicVol; mad is
            // negated so that it lowers the volume.
            VariablesGlobales.audioMixerMain.SetFloat("MusicVol", -mad );

            Debug.Log ( "decibelios: " + -mad ) ;
        } else {
            Debug.Log ( "slider nulo" ) ;
        }
    }

    public void AsignarVolumenAmbienteaMixer(){
        float fmax = 80f;
        float fmin = 30f;
        //si el valor es superior a 0.1f, es máximo 30, sino, máximo 80

        if ( slider != null ) {
            float mad = 0f;

            if ( slider.value < 0.1f ) {
                mad = slider.value * fmax ;
                mad = fmax - mad;
            } else {
                mad = slider.value * fmin ;
                mad = fmin - mad;
            }

            // Same mapping as the music handler, written to AmbientVol.
            VariablesGlobales.audioMixerMain.SetFloat("AmbientVol", -mad );

            Debug.Log ( "decibelios: " + -mad ) ;
        } else {
            Debug.Log ( "slider nulo" ) ;
        }
    }
    public void AsignarVolumenPasosaaMixer(){
        float fmax = 80f;
        float fmin = 30f;
        //si el valor es superior a 0.1f, es máximo 30, sino, máximo 80

        if ( slider != null ) {
            float mad = 0f;
            if ( slider.value < 0.1f ) {
                mad = slider.value * fmax ;
                mad = fmax - mad;
            } else {
                mad = slider.value * fmin ;
                mad = fmin - mad;
            }

            // Same mapping, written to FootstepsVol.
            VariablesGlobales.audioMixerMain.SetFloat("FootstepsVol", -mad );

            Debug.Log ( "decibelios: " + -mad ) ;
        } else {
            Debug.Log ( "slider nulo" ) ;
        }
    }

     public void AsignarVolumenMasteraMixer(){
        float fmax = 80f;
        float fmin = 30f;
        //si el valor es superior a 0.1f, es máximo 30, sino, máximo 80

        if ( slider != null ) {
            float mad = 0f;
            if ( slider.value < 0.1f ) {
                mad = slider.value * fmax ;
                mad = fmax - mad;
            } else {
                mad = slider.value * fmin ;
                mad = fmin - mad;
            }

            // Same mapping, written to MasterVol.
            VariablesGlobales.audioMixerMain.SetFloat("MasterVol", -mad );

            Debug.Log ( "decibelios: " + -mad ) ;
        } else {
            Debug.Log ( "slider nulo" ) ;
        }
    }
}
