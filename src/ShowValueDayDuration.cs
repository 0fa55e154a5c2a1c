/*
 * Maps a slider index from 0 to 3 to a day-length label of 30 to 60 days in the attached Text, and
 * stores the index in VariablesGlobales.DURACIONDIA. Awake runs it once with the stored value, so
 * the label starts out matching it.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShowValueDayDuration : MonoBehaviour
{
    public Text DurationText;

    private void Awake()
    {
        DurationText = GetComponent<Text>();
        TextUpdate(VariablesGlobales.DURACIONDIA);
    }

    public void TextUpdate(float value)
    {
        Debug.Log("value: " + value);

        // Any value outside 0–3, such as 1.5, keeps this default of 30.
        int numtextdias = 30;

        //en Unity Inspector los valores son 0,1,2,3.
        //en el panel debe salir 30,40,50,60
        switch ( value )
        {
            case 0: numtextdias = 30; break;
            case 1: numtextdias = 40; break;
            case 2: numtextdias = 50; break;
            case 3: numtextdias = 60; break;
        }

        DurationText.text = numtextdias + " " + VariablesGlobales.TEXT[3414].ToUpper(); //DAYS


        VariablesGlobales.DURACIONDIA = (int)value;
    }
}
