/*
 * Builds a sell menu of every vehicle tagged "Vehiculo" that the player owns, shows a price for
 * the chosen one and sells it. ActualizaListado resets the panel and rebuilds the list through
 * CreaListadoVehiculos and AddINFOVehiculos, which fill each row from the vehicle's name and
 * plate. ReflejaPrecioVentaVehiculo stores a price in preciovehiculo, and VenderVehiculo later
 * pays that stored amount, so the price must be set for the same vehicle before the sale. After a
 * sale the timed message rebuilds the list, and the sold vehicle is no longer in it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;

public class ActualizaMenuVenderVehiculo : MonoBehaviour
{

    /// <summary>
    /// Row template cloned once for each listed vehicle. It must carry a VenderVehiculoDatosBoton
    /// component, because AddINFOVehiculos fills that component's fields directly.
    /// </summary>
    public GameObject VehiculoPrefab;
    public RectTransform container;

    public ScrollRect scrollRect;

    public Text title;
    public Text title2;
    public Text botontextHIRE;
    public GameObject BotonHire;

    public GameObject BotonPulsado;

    public Text modelonombre;

    public Text preciodeventa;

    /// <summary>
    /// Set only by ReflejaPrecioVentaVehiculo and paid out by VenderVehiculo. It stays 0 until a
    /// price has been set.
    /// </summary>
    private int preciovehiculo;

    int indicelistado;


    public GameObject mensajeBOX;
    public GameObject imagenOK;
    public GameObject imagenFailed;
    public Text mensaje;

    GameObject[] vehiculos;

    /// <summary>
    /// VenderVehiculo finds the vehicle by this exact name with GameObject.Find, so it must match
    /// the scene object's name at the moment of sale.
    /// </summary>
    public string nombrevehiculoparabusquedas;



    public void Start()
    {
    }


	/// <summary>
	/// Resets the panel to no selection: it hides the sell button and the message box, clears the
	/// old rows and lists the player's vehicles again. OcultaMensaje also calls it after every
	/// timed message.
	/// </summary>
	public void ActualizaListado()
    {
		title.text=VariablesGlobales.TEXT[2895];
		title2.text="";
		botontextHIRE.text=VariablesGlobales.TEXT[2830].ToUpper();
        modelonombre.text="---";
		indicelistado=0;
        BotonHire.SetActive(false);
        // Old rows are cleared before new ones are created, so rows from an earlier opening do not
        // pile up.
        CleanINFO();
        CreaListadoVehiculos();
        mensajeBOX.SetActive(false);
	}


    void CreaListadoVehiculos()
    {

        // FindGameObjectsWithTag returns only active objects, so inactive vehicles are never
        // listed.
        vehiculos=GameObject.FindGameObjectsWithTag("Vehiculo");

     

        // The first pass only counts matching vehicles, so the failure sound plays once when none
        // qualify and no rows are added.
        int numerovehiculos=0;
        for (int i=0;i<(vehiculos.Length);i++)
        {


            // A vehicle qualifies when its name lacks "Scooter", it has a CarTrigger and that
            // trigger marks it as the player's. The second loop repeats this test, and the two
            // must stay identical.
            if (!vehiculos[i].name.Contains("Scooter") && vehiculos[i].GetComponent<CarTrigger>()!=null && vehiculos[i].GetComponent<CarTrigger>().ESVEHICULODEPLAYER)
             {
                numerovehiculos=numerovehiculos+1;

             }

        }



        if (numerovehiculos==0)
        {
            Debug.Log("no tienes vehículos");
            moduloscomunes.PlaySoundFailed();
            
        } else {
            for (int i=0;i<(vehiculos.Length);i++)
        {


               if (!vehiculos[i].name.Contains("Scooter") && vehiculos[i].GetComponent<CarTrigger>()!=null && vehiculos[i].GetComponent<CarTrigger>().ESVEHICULODEPLAYER)
             {



            AddINFOVehiculos(vehiculos[i]);

             }
        }}
    }


    /// <summary>
    /// Destroy takes effect at the end of the frame, so the rows are still present for the rest of
    /// the current frame.
    /// </summary>
    public void CleanINFO()
	{
		foreach (Transform child in container.transform)
		{
			Destroy(child.gameObject);
		}
	}


	 /// <summary>
	 /// Adds one row for vehiculito: it clones the template, puts it first under container and
	 /// fills the icon, description and plate from the vehicle's name and its Cartel.
	 /// </summary>
	 public virtual void AddINFOVehiculos(GameObject vehiculito)  
    {


        Debug.Log("crea registro vehiculo en escenario");

        // isTop is set when the vertical scrollbar is below 0.05, within 5% of its zero end. After
        // the row is added, the view is moved back to normalized position 0 so it stays at that
        // end.
        bool isTop=false;
        if (scrollRect!=null)
        {
        if (scrollRect.verticalScrollbar!=null)
        {
            if (scrollRect.verticalScrollbar.value < 0.05f)
        {
            isTop=true;

        }

        }
        }

		
		GameObject newEntry = Instantiate(VehiculoPrefab);

		indicelistado=indicelistado+1;

		newEntry.name = vehiculito.name;

		newEntry.transform.SetParent(this.container);
		// Sibling index 0 puts each new row first, so rows appear in the reverse of the order
		// FindGameObjectsWithTag returned.
		newEntry.transform.SetSiblingIndex(0);
		// SetParent keeps the world transform by default, so position, rotation and scale are
		// reset to neutral local values for the layout.
		newEntry.transform.localPosition = Vector3.zero;
		newEntry.transform.localRotation = Quaternion.identity;
		newEntry.transform.localScale = Vector3.one;





		if (isTop)
		{


			scrollRect.verticalNormalizedPosition = 0f;



		}




VenderVehiculoDatosBoton textos = newEntry.GetComponent<VenderVehiculoDatosBoton>();




       ///deteccion del vehiculo





        string nombrevehicle=vehiculito.name;
        Debug.Log("nombre vehiculo: "+nombrevehicle);
        textos.nombrevehiculoparabusquedas=nombrevehicle;



       // Matching is by substring and every test runs, so the last matching block wins. For
       // example, a name containing both "Arador" and "Harvester" gets the harvester text and
       // icon. A name that matches none keeps the prefab's own text and image.
       if ((nombrevehicle.Contains("Pickup") || nombrevehicle.Contains("PickUp")) )
       {
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("PickupICO");
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[453];
       }

       if (nombrevehicle.Contains("Arador") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[599];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("TractorICO");
       }

       if (nombrevehicle.Contains("Harvester") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[457];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("HarvesterICO");
       }

       if (nombrevehicle.Contains("Sembrador") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[597];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("TractorSembradorICO");
       }

       if (nombrevehicle.Contains("Regador") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[601];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("TractorRegadorICO");
       }

       if (nombrevehicle.Contains("Fertilizador") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[2890];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("TractorFertilizadorICO");
       }

       if (nombrevehicle.Contains("Four-wheel") )
       {
        textos.DatosVehiculo.text=VariablesGlobales.TEXT[579];
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("Four-wheelICO");
       }

        if (nombrevehicle.Contains("ATV_02Green") || nombrevehicle.Contains("QuadG"))
       {
        textos.DatosVehiculo.text="QUAD";
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("QuadGreenICO");
       }

        if (nombrevehicle.Contains("ATV_02Rosa") || nombrevehicle.Contains("QuadP"))
       {
        textos.DatosVehiculo.text="QUAD";
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("QuadPinkICO");
       }

        if (nombrevehicle.Contains("CyberCar"))
       {
        textos.DatosVehiculo.text="Cyber car";
        textos.ImagenVehiculo.sprite=Resources.Load<Sprite>("CyberCarICO");
       }




       // The plate text comes from the first Cartel in the vehicle or its children. A vehicle
       // without one shows dashes.
       if (vehiculito.GetComponentInChildren<Cartel>()!=null)
       {

        string matriculavehiculo=vehiculito.GetComponentInChildren<Cartel>().textocartel.text;
           textos.Matricula.text=matriculavehiculo;
        Debug.Log("vehiculo con matricula "+matriculavehiculo);

       } else {
        textos.Matricula.text="-----";
        Debug.Log("vehiculo sin matricula");
       }



        // With a controller active, each new row is selected in turn, so the last one added, which
        // sits first in the list, ends up selected.
        if (EventSystem.current!=null)
        {
           if (VariablesGlobales.CONTROLLERACTIVADO)
           {
            EventSystem.current.SetSelectedGameObject(newEntry);
            Debug.Log("seleccionado boton "+vehiculito.name);
           }
           

        }




    }


    /// <summary>
    /// Uses the same substring keys as AddINFOVehiculos, and later tests override earlier ones. For
    /// example, "Harvester2" stores and shows 40000. A name that matches no key leaves the previous
    /// price in place.
    /// </summary>
    public void ReflejaPrecioVentaVehiculo(string nombrevehicle)
    {
         if (nombrevehicle.Contains("Pickup") || nombrevehicle.Contains("PickUp")) 
      {
        preciovehiculo=5000;
      }

      if (nombrevehicle.Contains("Arador")) 
      {
        preciovehiculo=10000;
      }

      if (nombrevehicle.Contains("Harvester")) 
      {
        preciovehiculo=40000;
      }

      if (nombrevehicle.Contains("Sembrador")) 
      {
        preciovehiculo=15000;
      }

      if (nombrevehicle.Contains("Regador")) 
      {
        preciovehiculo=20000;
      }

      if (nombrevehicle.Contains("Fertilizador")) 
      {
        preciovehiculo=25000;
      }

      if (nombrevehicle.Contains("Four-wheel")) 
      {
        preciovehiculo=30000;
      }

       if (nombrevehicle.Contains("ATV_02Green") || nombrevehicle.Contains("QuadG"))
      {
        preciovehiculo=50000;
      }

       if (nombrevehicle.Contains("ATV_02Rosa") || nombrevehicle.Contains("QuadP"))
      {
        preciovehiculo=50000;
      }

       if (nombrevehicle.Contains("CyberCar"))
      {
        preciovehiculo=250000;
      }



      preciodeventa.text=preciovehiculo.ToString();



    }


    /// <summary>
    /// Sells by object name. The save file name is the game id padded to two digits, e.g. game 7
    /// and "Arador1" give "07-Arador1binary". The money is added whether or not the file was deleted.
    /// </summary>
    public void VenderVehiculo()
    {

        Debug.Log("Intentas verder el vehiculo"+nombrevehiculoparabusquedas);




            // The lookup happens at sale time. If no object has that name, nothing is deleted,
            // destroyed or paid.
            GameObject VehiculoenBusqueda=GameObject.Find(nombrevehiculoparabusquedas);
                
       if (VehiculoenBusqueda!=null)
       {
        
        Debug.Log("encontrado vehiculo "+nombrevehiculoparabusquedas);


                       string idparidastringvehiculos="";

        if (VariablesGlobales.IDPARTIDA<10)
            {
                idparidastringvehiculos="0"+VariablesGlobales.IDPARTIDA.ToString();
            } else
            {
                idparidastringvehiculos=VariablesGlobales.IDPARTIDA.ToString();
            }

            string ficherovehiculos = idparidastringvehiculos+"-"+VehiculoenBusqueda.name+"binary";


            //compruebo que existe el fichero de ese vehiculo y lo borro
            bool VehiculoBORRADO=moduloscomunes.BorraFichero(ficherovehiculos);

             if (VehiculoBORRADO==true)
                    {
                        Debug.Log("fichero borrado de vehiculo vendido: "+ficherovehiculos);
                    } else
                    {
                        Debug.Log("NO borrado el fichero de vehiculo vendido: "+ficherovehiculos);
                    }




        // The object is removed and the player is credited with the price last set by
        // ReflejaPrecioVentaVehiculo.
        Destroy(VehiculoenBusqueda);

        InventoryManager.AddCurrency(1,preciovehiculo);

        moduloscomunes.PlaySoundMonedas();

        MuestraMensajeServicioActivado();

       }  else {

        Debug.Log("NO encontrado vehiculo "+nombrevehiculoparabusquedas);
       }
    }





    /// <summary>
    /// Moves the EventSystem selection to the sell button. EventSystem.current must exist when this
    /// is called.
    /// </summary>
    public void SeleccionBotonHire()
	{
        
        EventSystem.current.SetSelectedGameObject(BotonHire);
	}


     /// <summary>
     /// Failure feedback. The box hides after 2 seconds, which also rebuilds the list, and 0.1
     /// seconds later the sell window stored in VariablesGlobales is hidden.
     /// </summary>
     public void MuestraMensajeNoTienesVehiculos()
    {
        moduloscomunes.PlaySoundFailed();
                imagenOK.SetActive(false);
                imagenFailed.SetActive(true);
                mensajeBOX.SetActive(true);

                StartCoroutine(OcultaMensaje(2.0f));

                StartCoroutine(OcultaMenu(2.1f));

    }


     public void MuestraMensajeDineroInsuficiente()
    {
                mensajeBOX.SetActive(true);
                imagenOK.SetActive(false);
                imagenFailed.SetActive(true);
                mensaje.text=VariablesGlobales.TEXT[759];
                StartCoroutine(OcultaMensaje(2.0f));
    }


       /// <summary>
       /// Success feedback after a sale. It stays up for 5 seconds before OcultaMensaje hides it
       /// and rebuilds the list.
       /// </summary>
       public void MuestraMensajeServicioActivado()
    {
                mensajeBOX.SetActive(true);
                imagenOK.SetActive(true);
                imagenFailed.SetActive(false);
                mensaje.text=VariablesGlobales.TEXT[2897];
                StartCoroutine(OcultaMensaje(5.0f));
    }



    /// <summary>
    /// Every timed message ends here with a full call to ActualizaListado, not just a hidden box.
    /// </summary>
    IEnumerator OcultaMensaje(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);



                mensajeBOX.SetActive(false);
                ActualizaListado();
    }


     IEnumerator OcultaMenu(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);



        // VENTANAVENDERVEHICULO must hold an object with a UIWindow component.
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<Devdog.General.UI.UIWindow>().Hide();
    }


}
