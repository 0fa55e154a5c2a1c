using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumeValueChanger : MonoBehaviour {

	//This script is used to change the global volume of the game using the slider on the options menu
	//Make sure you hock up the slider and sound source correctly using the inspector
	
	private AudioSource audioSrc;
	private float musicVolume = 1f;
	private Slider mislider;
	public AudioMixer masterMixer;


	// Use this for initialization
	void Start () {
		mislider=GetComponent<Slider>();
		VariablesGlobales.audioMixerMain = masterMixer;
		// The listener volume is the stored value times INCREMENTADORGLOBALDEVOLUMEN, while the
		// slider shows the unscaled value; AudioListenerVolume keeps the same split.
		AudioListener.volume = VariablesGlobales.VOLUMEGLOBAL*VariablesGlobales.INCREMENTADORGLOBALDEVOLUMEN;
		mislider.value = VariablesGlobales.VOLUMEGLOBAL;
		Debug.Log("slider value " + VariablesGlobales.VOLUMEGLOBAL);
	}
	
	/// <summary>
	/// Can run before Start, so it fetches the Slider itself and does nothing if none is attached.
	/// </summary>
	public void InicializaSlider()
	{
		if (mislider==null)
		{
			mislider=GetComponent<Slider>();
		}
		if (mislider!=null)
		{
			mislider.value = VariablesGlobales.VOLUMEGLOBAL;
		}
	}
	
	public void AudioListenerVolume(){
		AudioListener.volume =mislider.value*VariablesGlobales.INCREMENTADORGLOBALDEVOLUMEN;
		// Only the unscaled slider value is stored globally, so the multiplier is applied again on
		// every load.
		VariablesGlobales.VOLUMEGLOBAL = mislider.value;
	}

	public void SetSound(){
		
		// The slider value goes to the mixer's "Master" parameter unconverted; that parameter must
		// be exposed on masterMixer.
		masterMixer.SetFloat("Master", mislider.value);
		Debug.Log("soundLevel " + mislider.value);
	}

	public void SetVolume (float soundLevel) {
		
		masterMixer.SetFloat("Master", soundLevel);
		Debug.Log("soundLevel " + soundLevel);
	}
}
