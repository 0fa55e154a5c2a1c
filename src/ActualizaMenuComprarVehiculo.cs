/*
 * Drives the vehicle purchase screen through two shared globals:
 * VariablesGlobales.VEHICULOMODELOID picks the vehicle shown, and VariablesGlobales.VEHICULOPRECIO
 * holds its price. A model button calls ActualizaDatosMenuComprarVehiculoSegunBotonPulsado, which
 * stores the id and redraws the name, description, icon and price, setting the price global as it
 * goes. ComprasVehiculo later checks that same price against the player's currency through
 * InventoryManager and passes the purchase to moduloscomunes.ComprarVehiculo. A two-second lock
 * and separate timed message-box methods handle what happens after a purchase attempt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;

public class ActualizaMenuComprarVehiculo : MonoBehaviour
{
	public Text titulo;
	public Text mensaje;
	public GameObject mensajeBOX;
	public GameObject imagenOK;
	public GameObject imagenFailed;
	public Text nombrevehiculo;
	public Text textoVehicleDescription;
	public Image imagenvehiculo;
	public Text precio;
	public Text buttonbuy;
	/// <summary>
	/// Purchase lock. It is set after a successful purchase and cleared by desbloquea two seconds
	/// later; while it is true, ComprasVehiculo only writes a log line.
	/// </summary>
	public bool BLOQUEADO;
	public GameObject BotonHire;
	/// <summary>
	/// Price colour for when the player cannot afford the vehicle. It is parsed from a hex string
	/// in Start, so the redraw should run after Start.
	/// </summary>
	private Color colored;

    // Start is called before the first frame update
    void Start()
    {
        // The message box starts hidden; only the Muestra methods below open it.
        mensajeBOX.SetActive(false);
        ColorUtility.TryParseHtmlString("#d9534f", out colored);
    }

    public void SeleccionBotonHire()
    {
        // Makes BotonHire the current selection of the UI event system, so submit and navigation
        // events start from it.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(BotonHire);
    }

    public void ActualizaDatosMenuComprarVehiculo()
    {
    	// Every redraw hides any open message box and clears the message text before it fills the
    	// fields.
    	mensajeBOX.SetActive(false);

        buttonbuy.text = VariablesGlobales.TEXT[119];
        mensaje.text = "";
    	titulo.text = VariablesGlobales.TEXT[452];
        // Each case sets the name, description, icon and, except for -1, VEHICULOPRECIO. For
        // example, id 1 loads TEXT[599], TEXT[600] and the TractorICO sprite and sets price 20000,
        // shown as "20000". Ids outside -1 to 9 match no case and leave the previous values in
        // place.
        switch(VariablesGlobales.VEHICULOMODELOID)
        {
            // No price is set here, so VEHICULOPRECIO keeps the value the last model set, and the
            // colour check below uses that value.
            case -1: //NINGUN VEHICULO
                textoVehicleDescription.text = "--";
                imagenvehiculo.sprite = VariablesGlobales.ICONOTRANSPARENTE;
                nombrevehiculo.text = "--";
                precio.text = "--";
            break;
            case 0: //PICKUP
                nombrevehiculo.text = VariablesGlobales.TEXT[453];
                textoVehicleDescription.text = VariablesGlobales.TEXT[454]; //PICKUP VEHICLE - $10000 - WATER TANK
                imagenvehiculo.sprite = Resources.Load<Sprite>("PickupICO");
                VariablesGlobales.VEHICULOPRECIO = 10000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 1: //TRACTOR
                nombrevehiculo.text = VariablesGlobales.TEXT[599];
                textoVehicleDescription.text = VariablesGlobales.TEXT[600]; //COMPACT TRACTOR - $20000 - BIG TRAILER
                imagenvehiculo.sprite = Resources.Load<Sprite>("TractorICO");
                VariablesGlobales.VEHICULOPRECIO = 20000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 2: //HARVESTER
                nombrevehiculo.text = VariablesGlobales.TEXT[457];
                textoVehicleDescription.text = VariablesGlobales.TEXT[458]; //HARVESTER - $80000 REAPER MACHINE
                imagenvehiculo.sprite = Resources.Load<Sprite>("HarvesterICO");
                VariablesGlobales.VEHICULOPRECIO = 80000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 3: //TRACTOR SEMBRADOR
                nombrevehiculo.text = VariablesGlobales.TEXT[597];
                textoVehicleDescription.text = VariablesGlobales.TEXT[598]; //SEEDER TRACTOR VEHICLE - $30000 - AUTO SEEDER
                imagenvehiculo.sprite = Resources.Load<Sprite>("TractorSembradorICO");
                VariablesGlobales.VEHICULOPRECIO = 30000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 4: //TRACTOR REGADOR
                nombrevehiculo.text = VariablesGlobales.TEXT[601];
                textoVehicleDescription.text = VariablesGlobales.TEXT[602]; //WATERER TRACTOR VEHICLE - $40000 - AUTO WATERER
                imagenvehiculo.sprite = Resources.Load<Sprite>("TractorRegadorICO");
                VariablesGlobales.VEHICULOPRECIO = 40000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 5: //TRACTOR FERTILIZADOR
                nombrevehiculo.text = VariablesGlobales.TEXT[2890];
                textoVehicleDescription.text = VariablesGlobales.TEXT[2891]; //FERTILIZER TRACTOR VEHICLE - $50000 - AUTO FERTILIZER
                imagenvehiculo.sprite = Resources.Load<Sprite>("TractorFertilizadorICO");
                VariablesGlobales.VEHICULOPRECIO = 50000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 6: //QUAD BLUE
                nombrevehiculo.text = VariablesGlobales.TEXT[579];
                textoVehicleDescription.text = VariablesGlobales.TEXT[580]; //QUAD BIKE - $60000
                imagenvehiculo.sprite = Resources.Load<Sprite>("Four-wheelICO");
                VariablesGlobales.VEHICULOPRECIO = 60000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 7: //QUAD GREEN
                nombrevehiculo.text = VariablesGlobales.TEXT[2908];
                textoVehicleDescription.text = VariablesGlobales.TEXT[2909]; //QUAD BIKE - $100000
                imagenvehiculo.sprite = Resources.Load<Sprite>("QuadGreenICO");
                VariablesGlobales.VEHICULOPRECIO = 100000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 8: //QUAD PINK
                nombrevehiculo.text = VariablesGlobales.TEXT[2910];
                textoVehicleDescription.text = VariablesGlobales.TEXT[2911]; //QUAD BIKE - $100000
                imagenvehiculo.sprite = Resources.Load<Sprite>("QuadPinkICO");
                VariablesGlobales.VEHICULOPRECIO = 100000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
            case 9: //CYBER CAR
                nombrevehiculo.text = VariablesGlobales.TEXT[2912];
                textoVehicleDescription.text = VariablesGlobales.TEXT[2913]; //CYBER CAR - $500000
                imagenvehiculo.sprite = Resources.Load<Sprite>("CyberCarICO");
                VariablesGlobales.VEHICULOPRECIO = 500000;
                precio.text = VariablesGlobales.VEHICULOPRECIO.ToString();
            break;
        }

        // The price label turns to colored when the currency cannot cover VEHICULOPRECIO and to
        // black otherwise. This reads the price the switch has just written.
        if(!(InventoryManager.CanRemoveCurrency(1, VariablesGlobales.VEHICULOPRECIO, true)))
        {
            precio.color = colored;
        }
        else
        {
            precio.color = Color.black;
        }

    }

    public void ComprasVehiculo()
    {
        // Presses during the lock window do nothing apart from a log line.
        if(BLOQUEADO)
        {
            Debug.Log("comprar vehiculo bloqueado temporalmente");
        }
        else
        {
            // Affordability is checked again here, using the current VEHICULOPRECIO, rather than
            // relying on the price colour.
            if(!(InventoryManager.CanRemoveCurrency(1, VariablesGlobales.VEHICULOPRECIO, true)))
            {
                mensaje.text = VariablesGlobales.TEXT[759];
                moduloscomunes.PlaySoundFailed();
                Debug.Log("NO puedes comprar vehiculo");
            }
            else
            {
                // The purchase itself is handed to moduloscomunes.ComprarVehiculo; only after that
                // are the success text and coin sound set.
                moduloscomunes.ComprarVehiculo();
                mensaje.text = VariablesGlobales.TEXT[113];
                moduloscomunes.PlaySoundMonedas();
                Debug.Log("comprado vehiculo");
                // The lock is set right after the purchase, so further presses in the next two
                // seconds do not buy again.
                BLOQUEADO = true;
                StartCoroutine(desbloquea());
            }
        }
    }

    IEnumerator desbloquea()
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the lock is not
        // released.
        yield return new WaitForSeconds(2f);
        BLOQUEADO = false;
    }

    public void ActualizaDatosMenuComprarVehiculoSegunBotonPulsado(int idmodelovehiculo)
    {
        moduloscomunes.PlaySoundAccept();
        // The id must be stored before the redraw, because ActualizaDatosMenuComprarVehiculo reads
        // VEHICULOMODELOID to choose its case.
        VariablesGlobales.VEHICULOMODELOID = idmodelovehiculo;
        ActualizaDatosMenuComprarVehiculo();
    }

    /// <summary>
    /// The three Muestra methods follow one pattern: set the text, show the box with one of
    /// imagenOK or imagenFailed active and the other inactive, and start OcultaMensaje. Failure
    /// messages stay for 4 seconds and success for 5.
    /// </summary>
    public void MuestraMensajeNoDineroCompraVehiculo()
    {
        mensaje.text = VariablesGlobales.TEXT[759];
        mensajeBOX.SetActive(true);
        imagenFailed.SetActive(true);
        imagenOK.SetActive(false);
        StartCoroutine(OcultaMensaje(4f));
    }

    public void MuestraMensajeVehiculoComprado()
    {
        mensajeBOX.SetActive(true);
        imagenOK.SetActive(true);
        imagenFailed.SetActive(false);
        mensaje.text = VariablesGlobales.TEXT[113];
        StartCoroutine(OcultaMensaje(5f));
    }

    public void MuestraMensajeNoPuedesComprarMasVehiculosHoy()
    {
        mensaje.text = VariablesGlobales.TEXT[3187];
        mensajeBOX.SetActive(true);
        imagenFailed.SetActive(true);
        imagenOK.SetActive(false);
        StartCoroutine(OcultaMensaje(4f));
    }

    /// <summary>
    /// Each call starts its own timer and none is stopped, so an earlier timer that is still
    /// running hides the box when it ends, even if a newer message is showing.
    /// </summary>
    IEnumerator OcultaMensaje(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        mensajeBOX.SetActive(false);
    }
}
