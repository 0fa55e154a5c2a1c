/*
 * Waits tiempohastacarga seconds, 3 by default, then loads the scene named by escena;
 * WaitForSeconds uses scaled time, so a zero timeScale stalls the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;
public class SplashScreen : MonoBehaviour
{
    public float tiempohastacarga = 3;
    
    public string escena;
    void Start()
    {
        
        StartCoroutine(ShowSplashScreen());        
    }

    IEnumerator ShowSplashScreen()
    {
        yield return new WaitForSeconds(tiempohastacarga);
        SceneManager.LoadScene(escena);
    }
}
