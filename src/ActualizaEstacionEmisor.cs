using UnityEngine;

public class ActualizaEstacionEmisor : MonoBehaviour
{
    public GameObject Tprimavera;
    public GameObject Tverano;
    public GameObject Totono;
    public GameObject Tinvierno;

	void Start()
    {
		moduloscomunes.CreaEmisorEstacionenMatriz(this.gameObject);//crea los emisores de matriz para cuando vuelva ha jugar no se creen infinitamente

		CambiaEstacion();//se cambia cada vez que arranca el scrip. Los scripts se arrancan al entrar en una zona
	}

	/// <summary>
	/// Each system is stopped before it is deactivated so no particles from another season remain
	/// when it is turned back on.
	/// </summary>
	public void DetieneEmisores()
	{
		Tprimavera.GetComponent<ParticleSystem>().Stop();
		Tprimavera.SetActive(false);
		Tverano.GetComponent<ParticleSystem>().Stop();
		Tverano.SetActive(false);
		Totono.GetComponent<ParticleSystem>().Stop();
		Totono.SetActive(false);
		Tinvierno.GetComponent<ParticleSystem>().Stop();
		Tinvierno.SetActive(false);
	}

	/// <summary>
	/// Same season numbering as the trees, 1 spring to 4 winter; any other value leaves every
	/// emitter stopped and hidden.
	/// </summary>
	public void CambiaEstacion()
    {
		DetieneEmisores();

		switch (VariablesGlobales.ESTACIONGAME)
		{
			default:
				break;
			case 1:
				Tprimavera.SetActive(true);
				Tprimavera.GetComponent<ParticleSystem>().Play();
				break;
			case 2:
				Tverano.SetActive(true);
				Tverano.GetComponent<ParticleSystem>().Play();
				break;
			case 3:
				Totono.SetActive(true);
				Totono.GetComponent<ParticleSystem>().Play();
				break;
			case 4:
				Tinvierno.SetActive(true);
				Tinvierno.GetComponent<ParticleSystem>().Play();
				break;
		}
	}
}
