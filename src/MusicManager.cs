/*
 * Plays one seasonal track at a time on the attached AudioSource, cycling through each season's
 * list from a random start chosen in Start. The fade coroutines lower the volume to zero, restart
 * playback, then raise it to guardavolumenmaximo; fundidocompletado is shared between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioClip[] MusicSpring;
    public AudioClip[] MusicSummer;
    public AudioClip[] MusicFall;
    public AudioClip[] MusicWinter;

    private int idSpring;
    private int idSummer;
    private int idFall;
    private int idWinter;
    AudioSource canalmusica;
    private float velocidad = 0.02f;
    private float guardavolumenmaximo;
    private bool fundidocompletado;

    void Start()
    {
        // Random.Range with int bounds excludes the maximum, so each start index is a valid
        // position.
        idSpring = Random.Range(0, MusicSpring.Length);
        idSummer = Random.Range(0, MusicSummer.Length);
        idFall = Random.Range(0, MusicFall.Length);
        idWinter = Random.Range(0, MusicWinter.Length);
        canalmusica = GetComponent<AudioSource>();
    }

    public void PlayMusic()
    {
        canalmusica = GetComponent<AudioSource>();
        canalmusica.Stop();
        Debug.Log("toca musica id " + idSpring);
        // Seasons 1 to 4 pick a clip and advance that season's index, wrapping to 0. For example,
        // with 3 clips and index 2, clip 2 plays and the index becomes 0. Any other value keeps
        // whatever clip was set before and plays it again.
        switch (VariablesGlobales.ESTACIONGAME)
        {
            case 1:
                if (MusicSpring.Length == 0) return;
                canalmusica.clip = MusicSpring[idSpring];
                idSpring++;
                if (idSpring == MusicSpring.Length) idSpring = 0;
                break;
            case 2:
                if (MusicSummer.Length == 0) return;
                canalmusica.clip = MusicSummer[idSummer];
                idSummer++;
                if (idSummer == MusicSummer.Length) idSummer = 0;
                break;
            case 3:
                if (MusicFall.Length == 0) return;
                canalmusica.clip = MusicFall[idFall];
                idFall++;
                if (idFall == MusicFall.Length) idFall = 0;
                break;
            case 4:
                if (MusicWinter.Length == 0) return;
                canalmusica.clip = MusicWinter[idWinter];
                idWinter++;
                if (idWinter == MusicWinter.Length) idWinter = 0;
                break;
            default:
                break;
        }

        // When ambient music is disabled the clip still plays, only at volume 0.
        if (VariablesGlobales.DESACTIVAMUSICAYFXAMBIENTE) canalmusica.volume = 0f;
        canalmusica.Play();
    }

    private IEnumerator FadeOUT()
    {
        while (fundidocompletado == false)
        {
            // At 0.02 per second, fading from volume 1 takes 50 s.
            canalmusica.volume -= velocidad * Time.deltaTime;
            if (canalmusica.volume <= 0.0f)
            {
                fundidocompletado = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => fundidocompletado == false);
        canalmusica.Stop();
        canalmusica.volume = 0f;
        canalmusica.Play();
        // Reset so that the FadeIN loop can run.
        fundidocompletado = false;
        StartCoroutine(FadeIN());

    }

    private IEnumerator FadeIN()
    {
        while (fundidocompletado == false)
        {
            canalmusica.volume += velocidad * Time.deltaTime;
            if (canalmusica.volume >= guardavolumenmaximo)
            {
                fundidocompletado = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => fundidocompletado == false);
        canalmusica.volume = guardavolumenmaximo;
    }
}
