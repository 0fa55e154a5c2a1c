using System.Collections;
using UnityEngine;

public class TriggerZona : MonoBehaviour
{
    public int IDzona;
    public int IDmensaje;

    
    private void Start()
    {
        StartCoroutine(CompruebaSiYaConoceslaZona());
    }

    /// <summary>
    /// Both branches destroy the trigger, so a zone reports at most once.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            if (moduloscomunes.CompruebaZonaDescubierta(IDzona))
            {
                //si ya lo has descubierto esta zona no hagas nada
                Destroy(gameObject);
            }
            else
            {
                moduloscomunes.ZonaDescubierta(IDzona, IDmensaje);
                Destroy(gameObject);
            }
        }

        if (col.gameObject.CompareTag("Vehiculo"))
        {
            // Tagged vehicles count only if they carry a CarController; other tagged objects pass
            // through.
            if (col.gameObject.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>()!=null)
            {
                Debug.Log("vehiculo descubre zona");

                if (moduloscomunes.CompruebaZonaDescubierta(IDzona))
                {
                    //si ya lo has descubierto esta zona no hagas nada
                    Destroy(gameObject);
                }
                else
                {
                    moduloscomunes.ZonaDescubierta(IDzona, IDmensaje);
                    Destroy(gameObject);
                }            
            
            }
        }
    }

    IEnumerator CompruebaSiYaConoceslaZona()
    {
        // Checks after 0.2 s and removes triggers for zones already discovered, so only
        // undiscovered zones stay active.
        yield return new WaitForSeconds(.2f);

        if (moduloscomunes.CompruebaZonaDescubierta(IDzona))
        {
            //si ya lo has descubierto esta zona no hagas nada
            Destroy(this.gameObject);
        }
    }
}
