/*
 * Plays miaudio every intervalotiempo seconds, with the first play intervalotiempo seconds after
 * Start, via InvokeRepeating.
 */
using UnityEngine;


public class RepiteAudio : MonoBehaviour 
{
public AudioSource miaudio;
public int intervalotiempo;
	// Use this for initialization
	void Start () 
	{
	InvokeRepeating("EmiteAudio", intervalotiempo, intervalotiempo);
	}
	
	void EmiteAudio() {
	miaudio.Play();
	}

}
