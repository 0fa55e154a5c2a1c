/*
 * Starts this object's AudioSource playing one second after Start, through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AsignaVolumenMusica : MonoBehaviour
{

    AudioSource musicamenu;

    // Use this for initialization
    void Start()
    {
        musicamenu = GetComponent<AudioSource>();
        StartCoroutine(ArrancaMusicaMenu());
    }
    IEnumerator ArrancaMusicaMenu()
    {
        yield return new WaitForSeconds(1.0f);
        musicamenu.Play();
    }
}
