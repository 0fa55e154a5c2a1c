/*
 * Fades a UI Image's alpha. EfectoFadeOut first makes it opaque black, then after a delay eases
 * alpha toward 0. EfectoFadeIn eases alpha from its current value toward 1. Each frame, alpha
 * closes FadeRate*deltaTime of the remaining gap, and the fade finishes within 0.0001 of the
 * target. For example, FadeRate 2 at 60 fps closes about 3.3% of the gap per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeScreen : MonoBehaviour
{
    public float FadeRate;
    private Image image;
    private float targetAlpha;

    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<Image>();

        if (image == null)
            Debug.LogError("Error: No image on " + this.name); 

        targetAlpha = image.color.a;
    }

    public void EfectoFadeOut(float retraso)
    {
        // The colour is set to opaque black before the delay, so the screen stays fully covered
        // while waiting.
        ColorBlack();
        StartCoroutine(FadeOut(retraso));
    }

    public void EfectoFadeIn()
    {
        // There is no reset to black here, so the fade-in starts from whatever alpha the image
        // has.
        StartCoroutine(FadeIn(0f));
    }
    public void ColorBlack()
    {
        image.color = new Color(0, 0, 0, 1);
        
    }

    IEnumerator FadeOut(float waittime)
    {
        yield return new WaitForSeconds(waittime); 

        targetAlpha = 0.0f;
        bool isComplete = false;

        while (!isComplete)
        {
            Color currentColor = image.color;

            // An exponential ease never reaches the target exactly, so the 0.0001 threshold is
            // what ends the loop.
            if (Mathf.Abs(currentColor.a - targetAlpha) > 0.0001f)
            {
                currentColor.a = Mathf.Lerp(currentColor.a, targetAlpha, FadeRate * Time.deltaTime);
                image.color = currentColor; 
                
            }
            else
            {
                isComplete = true;
                
            }

            yield return null;
        }
        yield return new WaitWhile(() => isComplete != true); //espera hasta que isCompleted sea TRUE, para continuar el MACHINE STATE
    }

    IEnumerator FadeIn(float waittime)
    {
        yield return new WaitForSeconds(waittime);

        targetAlpha = 1.0f;
        bool isComplete = false;

        while (!isComplete)
        {
            Color currentColor = image.color;

            if (Mathf.Abs(currentColor.a - targetAlpha) > 0.0001f)
            {
                currentColor.a = Mathf.Lerp(currentColor.a, targetAlpha, FadeRate * Time.deltaTime);
                image.color = currentColor;
                
            }
            else
            {
                isComplete = true;
                
            }

            yield return null;
        }
        yield return new WaitWhile(() => isComplete != true); //espera hasta que isCompleted sea TRUE, para continuar el MACHINE STATE
    }
}
