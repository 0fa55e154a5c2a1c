/*
 * Shows one of two character models and hides the other, then copies the matching Animator's
 * avatar onto this object's Animator so animations drive that rig.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EscogeSexo : MonoBehaviour
{
    public GameObject hombre;
    public GameObject mujer;
    public Animator hombreavatar;
    public Animator mujeravatar;

    public void EscogeHombre()
    {
        hombre.SetActive(true);
        mujer.SetActive(false);
        GetComponent<Animator>().avatar = hombreavatar.avatar;
    }

    public void EscogeMujer()
    {
        hombre.SetActive(false);
        mujer.SetActive(true);
        GetComponent<Animator>().avatar = mujeravatar.avatar;
    }
}
