using UnityEngine;
/// <summary>
/// Holds an extension type and its price; the empty Unity callbacks add no behaviour.
/// </summary>
public class AmpliacionCasa : MonoBehaviour {
	public string tipoampliacion;
	public int precio;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
