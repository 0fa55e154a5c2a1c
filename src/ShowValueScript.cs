/*
 * Shows a 0–1 value as a rounded percentage in the attached Text, so 0.256 becomes 26%.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowValueScript : MonoBehaviour
{
    public Text percentatgeText;
    private void Awake()
    {
        percentatgeText = GetComponent<Text>();
    }

    public void TextUpdate(float value)
    {
        Debug.Log("value: " + value) ;
        percentatgeText.text = Mathf.RoundToInt ( value*100f ) + "%" ;
    }
}
