using UnityEngine;

/// <summary>
/// Grows 0.1 each time the timer passes velocidaddeexpansion seconds, up to tamanyMAX; shrinking
/// only happens through calls to DisminuyeFuego.
/// </summary>
public class ActualizaFuego : MonoBehaviour
{
    public float velocidaddeexpansion=5f;
    [SerializeField] private float tamany = 5;
    [SerializeField] private float tamanyMAX = 15;
    private float contadorfuego;

	// Use this for initialization
	private void Start ()
	{
		// The starting size is the expansion speed, so the serialized tamany value is overwritten.
		tamany = velocidaddeexpansion;
		EscalaFuego();
	}

    public void AumentaFuego()
    {
        if (tamany < tamanyMAX)
        {
            tamany = tamany + 0.1f;
            EscalaFuego();
        }
    }


    public void DisminuyeFuego()
    {
        contadorfuego =0;
        // Each call removes only 0.001 and resets the growth timer; from size 5 it takes about
        // 4500 calls to drop below 0.5 and turn into smoke.
        tamany = tamany - 0.001f;
        EscalaFuego();
        if (tamany < 0.5f)
        {
            // Needs a prefab named "Smoke" under Resources; the fire object is destroyed once the
            // smoke is spawned.
            GameObject humo = Instantiate(Resources.Load("Smoke"), transform.position, Quaternion.identity) as GameObject;
            humo.transform.localScale = new Vector3(1,1,1);
            Destroy(this.gameObject);
        }
    }
	
    // Update is called once per frame
    private void Update ()
    {
        if (VariablesGlobales.PAUSAACTIVADA)
        {
            return;//no seguimos ejecutando el scrit si el juego está en pausa
        }
	
	contadorfuego = contadorfuego+Time.deltaTime;
    if (contadorfuego > velocidaddeexpansion) {
        contadorfuego=0;
        AumentaFuego();
    }
        
    }

    private void EscalaFuego()
    {
        transform.localScale = new Vector3(tamany, tamany, tamany);//quitar la y si no queremos que crezca en altura
    }
}
