/*
 * Shows only the seasonal child object matching VariablesGlobales.ESTACIONGAME, with 1 for
 * primavera through 4 for invierno. Start only registers the object through moduloscomunes; the
 * season is applied when CambiaEstacion is called.
 */
using UnityEngine;

public class ActualizaEstacion : MonoBehaviour
{
    public GameObject Tprimavera;
    public GameObject Tverano;
    public GameObject Totono;
    public GameObject Tinvierno;

	void Start()
	{
		moduloscomunes.CreaArbolEstacionenMatriz(this.gameObject);
	}

	public void CambiaEstacion()
    {
		Tprimavera.SetActive(false);
		Tverano.SetActive(false);
		Totono.SetActive(false);
		Tinvierno.SetActive(false);
		// All four are hidden first, so any value outside 1–4 leaves every variant hidden.
		switch (VariablesGlobales.ESTACIONGAME)
		{
			default:
				break;
			case 1:
				Tprimavera.SetActive(true);
				break;
			case 2:
				Tverano.SetActive(true);
				break;
			case 3:
				Totono.SetActive(true);
				break;
			case 4:
				Tinvierno.SetActive(true);
				break;
		}
	}
}
