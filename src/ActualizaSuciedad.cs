/*
 * Grows or shrinks a dirt decal through its uniform scale. Aumenta adds 0.01 per call. Called
 * every frame, Disminuye removes 0.01 per second and destroys the object below 0.5, about 20
 * seconds from 0.7.
 */
using UnityEngine;

public class ActualizaSuciedad : MonoBehaviour {

	public float velocidaddeexpansion=5;

	[SerializeField]
	private float tamany = 0.7f;

	private float contador;

	public DecalSystem.Decal decal;

	void Start () {

		decal.BuildAndSetDirty();
		Escala();

	}


	public void Aumenta()
	{
		tamany = tamany+0.01f;
		Escala();
	

	}


	public void Disminuye()
	{
		contador=0;
		tamany = tamany - (Time.deltaTime*0.01f);
		Escala();

		if (tamany<0.5)
		{
			Destroy(this.gameObject);

		}
	}


	void Escala()
	{
		this.transform.localScale= new Vector3(tamany,tamany,tamany);
	}


	
}
