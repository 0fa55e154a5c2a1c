using UnityEngine;

public class ActualizaEstacionTejado : MonoBehaviour
{
	void Start()
	{

		//al estar los tejados con el mismo nombre que las casas cuando el jugador cambiaba de casa se destruían los tejados hijos de la anterior casa, para evitarlo desactivo los tejados y se activarán en cuanto entre en el collider de edificios correspondiente
		this.gameObject.SetActive(false);

		// Registered while already inactive, so it stays hidden until something else activates it.
		moduloscomunes.CreaTejadoEstacionenMatriz(this.gameObject);
	}
}
