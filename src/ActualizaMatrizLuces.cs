/*
 * Registers this object in the shared light list when it starts, and turns the light off or on by
 * deactivating or activating its own GameObject.
 */
using UnityEngine;

public class ActualizaMatrizLuces : MonoBehaviour
{
	GameObject ObjetoLuz;

	// Start is called before the first frame update
	void Start()
	{
		ObjetoLuz = gameObject;
		if (ObjetoLuz != null)
		{
			moduloscomunes.AddLuzenMatrizLuces(this.gameObject);
		}

	}
	public void ApagaLuz()
	{
		if (ObjetoLuz != null)
		{
			ObjetoLuz.SetActive(false);
		}
	}
	public void EnciendeLuz()
	{
		if (ObjetoLuz != null)
		{
			ObjetoLuz.SetActive(true);
		}
	}
}
