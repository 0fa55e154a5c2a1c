/*
 * Tracks one farm plot through weeds, cleared soil, plowed soil, planted and growing, and back to
 * weeds when it is left idle. On Start the plot trims its name, stores itself in the global
 * VariablesGlobales.cuadradosterreno array, scatters its weed children, and then either resets its
 * fields or, when CARGADO is set, keeps the loaded ones. CreceHuerto is the per-step update: it
 * advances the growth counters, picks the watered or dry material for the plowed mesh, spends
 * moisture-retention units and regrows weeds. It calls plantaCreceUnDia, which rescales the plants
 * at most once per game day. ActualizaCrecimientoGuardado rebuilds the visible objects from a
 * loaded estadoTerreno. OcultaTerreno and MuestraTerreno set the OCULTO flag together with the
 * GameObject's active state, and CreceHuerto skips the plot while it is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using Devdog.InventoryPro;

using UnityEngine.AI;

using Aura2API;

using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Rendering.PostProcessing;

public partial class CuadradoTerreno : MonoBehaviour
{
    //estadoTerreno=4 ACTIVO
    public bool ESUNHIBERNADERO;
    public bool BLOQUEADOPORPIEDRA;
    public bool OCULTO;//siempre será igual a gameObject.SetActive(false), entonces se podrá asegurar el estado de ocultado con solo consultar OCULTO
    /// <summary>
    /// Set by OcultaTerreno to the object passed in, and cleared by MuestraTerreno.
    /// </summary>
    public GameObject OBJETOQUETEOCULTA;
    /// <summary>
    /// When true, InicializaTerreno keeps the loaded field values and only resets inactividad.
    /// </summary>
    public bool CARGADO;

    //ARBOLES FRUTALES
    public bool ESUNARBOLFRUTAL;
    /// <summary>
    /// Set once a fruit tree's growth days reach DIASNECESARIOSPARASEGAR. From then on CreceHuerto
    /// handles fruit by season instead of growing the tree.
    /// </summary>
    public bool ARBOLFRUTALCRECIDO;
    public GameObject fruto1;
    public GameObject fruto2;
    public GameObject fruto3;
    public GameObject fruto4;
    public GameObject fruto5;
    public GameObject fruto6;
    public float madurezFruto;

    public float porcentajemadurezFruto;
    /// <summary>
    /// Lowered by one per dry update in CreceHuerto, but only while it is above 1, so these
    /// decrements never take it under 1. A fresh plot starts at 1.
    /// </summary>
    public float aguaTerreno;
    public float fertilizanteTerreno;
    public int fertilizanteIncrementoFruto;
    /// <summary>
    /// Number of further updates the plot counts as watered. CreceHuerto and
    /// ActualizaCrecimientoGuardado each spend one unit while it is above 0 and show the regado
    /// material.
    /// </summary>
    public int fertilizanteIncrementoRetencionHumedad;
    /// <summary>
    /// Countdown of updates before weeds may return to a plot in state 1 or 2. It is reset to
    /// diassinmalashierbas when weeds are cleared or the plot starts.
    /// </summary>
    public float inactividad;
    public GameObject malashierbas;
    public GameObject arado;
    public Material regado;
    public Material noregado;
    public GameObject planta;
    /// <summary>
    /// 0 weeds, 1 weeds cleared, 2 plowed (arado shown, dry), 3 seed planted, 4 growing. Only state
    /// 4 advances growth days in CreceHuerto.
    /// </summary>
    public int estadoTerreno;

    public GameObject centro;

    Transform pos;
    Transform pos1;
    Transform pos2;
    Transform pos3;
    Transform pos4;
    Transform pos5;
    Transform pos6;

    /// <summary>
    /// Set when a non-tree plant's growth days reach DIASNECESARIOSPARASEGAR. After that
    /// plantaCreceUnDia no longer rescales it, and CreceHuerto leaves estadoTerreno at 4.
    /// </summary>
    public bool listoSegar;

    float velocidadCrecimiento;
    public float madurezPlanta;

    //LA SEMILLA debe crecer de DIASDECRECIMIENTO hasta DIASNECESARIOSPARASEGAR
    //entonces es preciso:
    //DIADEPLANTACION
    //DIAULTIMODECRECIMIENTO
    //DIASDECRECIMIENTO
    //DIASNECESARIOSPARASEGAR


    public float porcentajemadurezPlanta;

    /// <summary>
    /// 0 on a fresh plot. ActualizaCrecimientoGuardado passes it to plantarSemilla to rebuild a
    /// loaded plant in states 3 and 4.
    /// </summary>
    public uint tipoSemillaPlantada;

    //semillas que pueden crecer en huecos concretos, en VEGETALES no en ARBOLES FRUTALES
    public GameObject vegetal1;
    public GameObject vegetal2;
    public GameObject vegetal3;
    public GameObject vegetal4;
    public GameObject vegetal5;
    public GameObject vegetal6;
    public GameObject vegetal7;

    public GameObject malashierbas1;
    public GameObject malashierbas2;
    public GameObject malashierbas3;
    public GameObject malashierbas4;

    /// <summary>
    /// Local scale of the child named malashierbas1 at start. All four weed objects are sized from
    /// it, so the others take its X and Z even if their own differed.
    /// </summary>
    float escalainicialmalashierbasX;
    float escalainicialmalashierbasY;
    float escalainicialmalashierbasZ;

    public float escalaactualmalashierbas;

    private bool GUION;
    /// <summary>
    /// True while a bloquearCuadradoTerreno coroutine is waiting.
    /// </summary>
    private bool bloqueado;

    InventoryItemBase _itemToAddToInventory; //item del que constatar asset

    public InventoryItemBase fruta;

    public int DIASDECRECIMIENTO;
    /// <summary>
    /// Growth days a plant needs. For a fruit tree it is reset to 0 once the tree is grown, which
    /// plantaCreceUnDia reads as full size.
    /// </summary>
    public uint DIASNECESARIOSPARASEGAR;
    public uint DIASNECESARIOSPARAMADURARFRUTO;
    public int DIADEPLANTACION;
    /// <summary>
    /// Game day on which plantaCreceUnDia last ran its rescale, so a second call on the same
    /// DIAGAME does nothing.
    /// </summary>
    public int DIAULTIMODECRECIMIENTO;

    public bool m_Fire1;

    //ARBOLES FRUTALES
    InventoryItemBase semilla; //item del que constatar asset
    /// <summary>
    /// Renderer of arado, filled in Start.
    /// </summary>
    public Renderer aradorendered;

    //---------------------OCULTACIÓN---------------------
    public void OcultaTerreno(GameObject objetoqueteoculta)//esta función la llamará el objeto más bajo.
    {
        // The flag is set together with SetActive(false) so that other code can test OCULTO
        // instead of the active state. CreceHuerto returns early while it is true.
        OCULTO = true;
        OBJETOQUETEOCULTA = objetoqueteoculta;
        this.gameObject.SetActive(false);
    }

    public void MuestraTerreno()
    {
        // Undoes OcultaTerreno: clears the flag and the stored hiding object before reactivating.
        OCULTO = false;
        OBJETOQUETEOCULTA = null;
        this.gameObject.SetActive(true);
    }

    void Start()
    {
        // arado and malashierbas must be assigned before Start, since this line and
        // InicializaTerreno use them directly.
        aradorendered = arado.GetComponent<Renderer>();

        InicializaTerreno();

        // Children named Pos1 to Pos6 are looked up by exact name, and Transform.Find gives null
        // for any that are missing.
        pos1 = transform.Find("Pos1");
        pos2 = transform.Find("Pos2");
        pos3 = transform.Find("Pos3");
        pos4 = transform.Find("Pos4");
        pos5 = transform.Find("Pos5");
        pos6 = transform.Find("Pos6");

    }

    //añade en la matríz correspondiente los objetos que van creandose en el inicio.
    void AddTerrenoenMatriz()
    {
        // The first three characters of the name are the slot index, e.g. "012CuadradoTerreno"
        // gives 12. A name shorter than three characters, or without three leading digits, makes
        // Substring or int.Parse throw. This applies to hibernadero plots too, because the parse
        // runs before the name check.
        int somedigits = int.Parse(gameObject.name.Substring(0, 3));

        // Plots whose names contain CuadradoTerr go into the fixed slot from their name, so two
        // plots with the same prefix leave only the later one in the array. Any other name takes
        // the hibernadero path.
        if (gameObject.name.Contains("CuadradoTerr"))
        {
            VariablesGlobales.cuadradosterreno[somedigits] = gameObject;
        }
        else
        {
            Debug.Log("detecta terreno de hibernadero " + gameObject.name);
            AddTerrenoenMatrizHibernadero();
        }
        // Counted for every plot, including a hibernadero plot that found no free slot.
        VariablesGlobales.cuadradosenescenario++;
    }

    public void AddTerrenoenMatrizHibernadero()
    {
        // Hibernadero plots take the first empty slot from index 1000 up to just below
        // cuadradosterrenomaximo. If none is empty, the plot is not stored and nothing is logged.
        for (int i = 1000; i < VariablesGlobales.cuadradosterrenomaximo; i++)
        {
            if (VariablesGlobales.cuadradosterreno[i] == null)
            {
                VariablesGlobales.cuadradosterreno[i] = this.gameObject;
                Debug.Log("añadido terreno de hibernadero " + gameObject.name + " en array " + i);
                return;
            }
        }

    }

    //<--CRECIMIENTO

    public void CreceHuerto()
    {
        // One update step. State 4 advances growth and watering, while every other state only
        // updates watering and the weed cycle.
        Debug.Log("Llega a CreceHuerto con estadoTerreno " + estadoTerreno + " " + name);
        if (OCULTO)//el terreno SigueOculto
        {
            Debug.Log("terreno OCULTO: " + name);
            return;
        }

        if (estadoTerreno == 4)//si crece
        {
            // Day count before the increment, kept to measure how many days were actually added.
            int diascrecimiento = DIASDECRECIMIENTO;
                // The count rises by one but is capped at DIASNECESARIOSPARASEGAR, e.g. 5 of 6
                // becomes 6, while 6 of 6 stays 6.
                DIASDECRECIMIENTO++;
                if (DIASDECRECIMIENTO > DIASNECESARIOSPARASEGAR)
                {
                    DIASDECRECIMIENTO = (int)DIASNECESARIOSPARASEGAR;
                }

            // Stores the days gained in this call, e.g. 1 going from 5 to 6 and 0 at 6 of 6.
            // plantaCreceUnDia reads it right after, so it must be set before that call.
            VariablesGlobales.DIASCRECIDOSCONACELERADORDECRECIMIENTO = DIASDECRECIMIENTO - diascrecimiento;


            Debug.Log("CRECE "+ tipoSemillaPlantada + " días de crecimiento: " + DIASDECRECIMIENTO);
            if (ESUNARBOLFRUTAL)
            {
                if (!ARBOLFRUTALCRECIDO)//No hay frutos, solo crece
                {
                    // A fruit tree becomes grown when its days hit the target, and both counters
                    // go to 0. On later calls the capped increment keeps the days at 0.
                    if (DIASDECRECIMIENTO == DIASNECESARIOSPARASEGAR)
                    {
                        //CRECE EL ARBOL FRUTAL
                        ARBOLFRUTALCRECIDO = true;
                        DIASDECRECIMIENTO = 0;
                        DIASNECESARIOSPARASEGAR = 0;
                    }
                }
                else
                {
                    // A grown tree shows and adds fruit on each state-4 call while the game season
                    // matches estacionfruto. Otherwise its fruit is hidden.
                    if (VariablesGlobales.ESTACIONGAME == estacionfruto)
                    {
                        MuestraFrutosArbol();
                        CreaUnaFruta();
                    }
                    else
                    {
                        OcultaFrutosArbol();
                    }

                }
            }
            else
            {
                if (DIASDECRECIMIENTO == DIASNECESARIOSPARASEGAR)
                {
                    listoSegar = true;
                }
            }

            // Called after listoSegar may have been set, so on the day a vegetable becomes ready,
            // plantaCreceUnDia returns without rescaling.
            plantaCreceUnDia();

            if (!listoSegar)
            {
                // A plant that is not ready drops back to state 3, so it does not grow on the next
                // call unless something sets 4 again, such as the retention block below. Fruit
                // trees stay at 4, and a ready plant keeps 4.
                estadoTerreno = 3;
                if (ESUNARBOLFRUTAL)
                {
                    estadoTerreno = 4;
                }
            }

            //riego
            if (fertilizanteIncrementoRetencionHumedad > 0)
            {
                //actualizar fertilizante
                arado.GetComponent<Renderer>().material = regado;
                // While retention units remain, the plot is forced back to 4, e.g. 2 units keep it
                // growing on the next two calls with no other watering.
                estadoTerreno = 4;
                fertilizanteIncrementoRetencionHumedad--;
            }
            else
            {
                arado.GetComponent<Renderer>().material = noregado;
                // Water only drops while it is above 1, so it bottoms out at 1.
                if (aguaTerreno > 1)
                {
                    aguaTerreno--;
                }
            }
        }
        else//AQUI TERRENO YA USADO
        {
            // Plowed, unplanted soil shows the dry material first, and the retention check below
            // can still switch it to watered.
            if (estadoTerreno == 2)
            {
                arado.GetComponent<Renderer>().material = noregado;
                if (aguaTerreno > 1)
                {
                    aguaTerreno--;
                }
            }

            //riego
            if (fertilizanteIncrementoRetencionHumedad > 0)
            {
                //actualizar fertilizante
                arado.GetComponent<Renderer>().material = regado;
                // Outside state 4, retention only changes the material and is spent. It does not
                // change estadoTerreno.
                fertilizanteIncrementoRetencionHumedad--;
            }
            else
            {
                arado.GetComponent<Renderer>().material = noregado;
                if (aguaTerreno > 1)
                {
                    aguaTerreno--;
                }
            }

            // Only cleared or plowed plots count down, so a planted plot in state 3 never reverts
            // to weeds here.
            if ((estadoTerreno == 1) || (estadoTerreno == 2))
            {
                inactividad--;
                // Once the countdown reaches 0, each call has a one-in-five chance, since
                // Random.Range with ints excludes 5 and returns 0 to 4.
                if ((inactividad <= 0) && (UnityEngine.Random.Range(0, 5) == 0))
                {
                    // Weeds return at half height: the arado mesh is hidden and all weed children
                    // are reactivated.
                    porcentajeescalamalashierbas = 0.5f;
                    inactividad = 0;
                    estadoTerreno = 0;
                    malashierbas.SetActive(true);
                    for (int i = 0; i < malashierbas.transform.childCount; i++)
                    {
                        malashierbas.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    arado.SetActive(false);
                    Debug.Log("Terreno vuelve a crear malas hierbas: " + name);
                }
            }

            // Also runs in the same call that brings weeds back, because inactividad is then 0 and
            // the state is 0, so 0.5 becomes 0.6 at once. Later calls add 0.1 each while below
            // porcentajeMAXIMOescalamalashierbas.
            if ((estadoTerreno == 0) && (inactividad <= 0))
            {
                if (porcentajeescalamalashierbas < porcentajeMAXIMOescalamalashierbas)
                    porcentajeescalamalashierbas = porcentajeescalamalashierbas + 0.1f;  

                EscalaMalasHierbas();
            }
        }
        Debug.Log("Finaliza CreceHuerto con estadoTerreno " + estadoTerreno + " y DIASDECRECIMIENTO " + DIASDECRECIMIENTO + " - " + name);
    }

    /// <summary>
    /// Restores a loaded plot. It relies on estadoTerreno and the counters already holding saved
    /// values.
    /// </summary>
    public void ActualizaCrecimientoGuardado()
    {

        int estadoAuxiliar = estadoTerreno;

        // The plot's look is rebuilt from the saved state. States 3 and 4 replant the saved seed
        // and scale it to the saved maturity.
        switch (estadoAuxiliar)
        {
            case 0:

                malashierbas.SetActive(true);
                arado.SetActive(false);

                break;
            // QuitadoDeMalasHierbas(false) accepts state 1 without smoke, hiding the weed children
            // and resetting inactividad.
            case 1:
                //QUITADO DE MALAS HIERBAS
                QuitadoDeMalasHierbas(false);
                arado.SetActive(false);
                break;
            case 2:
                malashierbas.SetActive(false);
                arado.SetActive(true);
                arado.GetComponent<Renderer>().material = noregado;
                break;
            case 3:
                malashierbas.SetActive(false);
                arado.SetActive(true);
                arado.GetComponent<Renderer>().material = noregado;

                plantarSemilla(tipoSemillaPlantada);

                CrecimientoInicialalPlantar();

                break;
            case 4:
                malashierbas.SetActive(false);
                arado.SetActive(true);
                arado.GetComponent<Renderer>().material = noregado;

                plantarSemilla(tipoSemillaPlantada);

                if (ESUNARBOLFRUTAL)
                {
                    InicializaArbolFrutal();
                }
                CrecimientoInicialalPlantar();



                break;

        }

        //actualizar fertilizante
        if (fertilizanteIncrementoRetencionHumedad > 0)
        {
            // Loading also spends one retention unit, separately from the per-step spend in
            // CreceHuerto. A state outside 0 to 4 reaches only this step.
            arado.GetComponent<Renderer>().material = regado;
            fertilizanteIncrementoRetencionHumedad--;
            Debug.Log("Actualizado fertilizanteIncrementoRetencionHumedad en " + name);
        }

        if (estadoTerreno != 0)
            Debug.Log("ACTUALIZA TERRENO GUARDADO estado " + estadoTerreno + " " + name);
    }

    /// <summary>
    /// Scales each assigned vegetal once. It is used on load, where growth is restored in one step
    /// rather than through the per-day loop.
    /// </summary>
    void CrecimientoInicialalPlantar()
    {
        if (vegetal1 != null)
        {
            escalarPlanta(vegetal1);
        }

        if (vegetal2 != null)
        {
            escalarPlanta(vegetal2);
        }
        if (vegetal3 != null)
        {
            escalarPlanta(vegetal3);
        }
        if (vegetal4 != null)
        {
            escalarPlanta(vegetal4);
        }
        if (vegetal5 != null)
        {
            escalarPlanta(vegetal5);
        }
        if (vegetal6 != null)
        {
            escalarPlanta(vegetal6);
        }
        if (vegetal7 != null)
        {
            escalarPlanta(vegetal7);
        }

    }

    void plantaCreceUnDia()
    {
        // A ready plant keeps its last scale.
        if (listoSegar)
        {
            return;
        }

        // Runs at most once per game day, and a repeat call with the same DIAGAME changes nothing.
        if (VariablesGlobales.DIAGAME != DIAULTIMODECRECIMIENTO)
        {
            DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME;
            
            if(ESUNARBOLFRUTAL)
            {
                // A grown tree's fruit maturity is set to 1 on each new day.
                if (ARBOLFRUTALCRECIDO)
                {
                    madurezFruto = 1;
                }
                else 
                {
                    // An ungrown tree with no fruit-ripening target gets a target of 1 day.
                    if(DIASNECESARIOSPARAMADURARFRUTO==0)
                    {
                        DIASNECESARIOSPARAMADURARFRUTO = 1;
                    }
                }

                // Maturity rises in proportion to the days grown. For example, 3 of 6 days with a
                // maximum of 1 gives 0.5. With DIASNECESARIOSPARASEGAR at 0, as on a grown fruit
                // tree, the tree is treated as full size.
                madurezPlanta = DIASNECESARIOSPARASEGAR == 0 ? crecimientoMaximo : DIASDECRECIMIENTO * crecimientoMaximo / DIASNECESARIOSPARASEGAR;
            }
            else
            {
                madurezPlanta = DIASDECRECIMIENTO * crecimientoMaximo / DIASNECESARIOSPARASEGAR;
            }

            Debug.Log("madurezPlanta: " + madurezPlanta + " DIASDECRECIMIENTO: " + DIASDECRECIMIENTO + "DIASNECESARIOSPARASEGAR: " + DIASNECESARIOSPARASEGAR + " crecimiento max: " + crecimientoMaximo);

            // Clamp so that an overlong day count cannot push maturity past crecimientoMaximo.
            if (madurezPlanta > crecimientoMaximo)
            {
                madurezPlanta = crecimientoMaximo;
            }
            // Each assigned vegetal is rescaled DIASCRECIDOSCONACELERADORDECRECIMIENTO plus one
            // times, e.g. twice when CreceHuerto added a day and once when the count was already
            // capped.
            for(int i=0; i<VariablesGlobales.DIASCRECIDOSCONACELERADORDECRECIMIENTO+1; i++)
            {
                if (vegetal1 != null)
                {
                    escalarPlanta(vegetal1);
                }

                if (vegetal2 != null)
                {
                    escalarPlanta(vegetal2);
                }
                if (vegetal3 != null)
                {
                    escalarPlanta(vegetal3);
                }
                if (vegetal4 != null)
                {
                    escalarPlanta(vegetal4);
                }
                if (vegetal5 != null)
                {
                    escalarPlanta(vegetal5);
                }
                if (vegetal6 != null)
                {
                    escalarPlanta(vegetal6);
                }
                if (vegetal7 != null)
                {
                    escalarPlanta(vegetal7);
                }
            }


        }


    }

    //INICIO-------------------
    void InicializaTerreno()
    {
        // Names are cut to 18 characters before registration, e.g. "012CuadradoTerreno (1)"
        // becomes "012CuadradoTerreno". This keeps the three-digit prefix and the CuadradoTerr
        // marker.
        if (this.gameObject.name.Length > 18)
        {
            this.gameObject.name = this.gameObject.name.Substring(0, 18);
        }

        AddTerrenoenMatriz();


        // All weed children start active, and each of the four named ones is moved by up to 0.5 on
        // X and on Z.
        malashierbas.SetActive(true);
        for (int i = 0; i < malashierbas.transform.childCount; i++)
        {
            malashierbas.transform.GetChild(i).gameObject.SetActive(true);
            if (malashierbas.transform.GetChild(i).gameObject.name == "malashierbas1")
            {
                malashierbas1 = malashierbas.transform.GetChild(i).gameObject;
                escalainicialmalashierbasX = malashierbas1.transform.localScale.x;
                escalainicialmalashierbasY = malashierbas1.transform.localScale.y;
                escalainicialmalashierbasZ = malashierbas1.transform.localScale.z;
                // Maximum weed height is half the initial Y. Setting porcentajeescalamalashierbas
                // to 1 makes the first EscalaMalasHierbas keep the full initial scale.
                crecimientoMaximomalashierbas = escalainicialmalashierbasY * 0.5f;
                escalaactualmalashierbas = crecimientoMaximomalashierbas;
                porcentajeescalamalashierbas = 1;
                malashierbas1.transform.position = new Vector3(
                    malashierbas1.transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f),
                    malashierbas1.transform.position.y,
                    malashierbas1.transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)
                    );
            }
            if (malashierbas.transform.GetChild(i).gameObject.name == "malashierbas2")
            {
                malashierbas2 = malashierbas.transform.GetChild(i).gameObject;
                malashierbas2.transform.position = new Vector3(
                    malashierbas2.transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f),
                    malashierbas2.transform.position.y,
                    malashierbas2.transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)
                    );
            }
            if (malashierbas.transform.GetChild(i).gameObject.name == "malashierbas3")
            {
                malashierbas3 = malashierbas.transform.GetChild(i).gameObject;
                malashierbas3.transform.position = new Vector3(
                    malashierbas3.transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f),
                    malashierbas3.transform.position.y,
                    malashierbas3.transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)
                    );
            }
            if (malashierbas.transform.GetChild(i).gameObject.name == "malashierbas4")
            {
                malashierbas4 = malashierbas.transform.GetChild(i).gameObject;
                malashierbas4.transform.position = new Vector3(
                    malashierbas4.transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f),
                    malashierbas4.transform.position.y,
                    malashierbas4.transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)
                    );
            }
        }

        EscalaMalasHierbas();

        // A loaded plot keeps its saved fields, and only the weed countdown restarts.
        if (CARGADO)
        {
            inactividad = diassinmalashierbas;
            return;
        }

        // Fresh plot: state 0 with the arado hidden, dry material, water 1, fertilizer 1, and no
        // retention or fruit bonus.
        madurezPlanta = velocidadCrecimientoSemilla;
        listoSegar = false;
        fertilizanteTerreno = 1;
        fertilizanteIncrementoRetencionHumedad = 0;
        fertilizanteIncrementoFruto = 0;

        aguaTerreno = 1;
        estadoTerreno = 0;//Con 2 aran 3 plantan 4 riegan

        arado.GetComponent<Renderer>().material = noregado;
        arado.SetActive(false);

        if (ESUNARBOLFRUTAL)
        {
            madurezFruto = velocidadCrecimientoSemilla;
            porcentajemadurezFruto = 0;

            InicializaArbolFrutal();
        }

        // All day counters and the seed type start at 0.
        DIASDECRECIMIENTO = 0;

        DIASNECESARIOSPARASEGAR = 0;
        DIASNECESARIOSPARAMADURARFRUTO = 0;

        DIADEPLANTACION = 0;
        DIAULTIMODECRECIMIENTO = 0;

        tipoSemillaPlantada = 0;

        inactividad = diassinmalashierbas;

    }//---------------------FIN INICIALIZACIÓN DE PIEZA-------------------
    /// <summary>
    /// Applies the shared weed scale to each of the four weeds found in InicializaTerreno, skipping
    /// any that were not found.
    /// </summary>
    public void EscalaMalasHierbas()
    {
        if (malashierbas1 != null)
        {
            escalarmalashierbas(malashierbas1);
        }
        if (malashierbas2 != null)
        {
            escalarmalashierbas(malashierbas2);
        }
        if (malashierbas3 != null)
        {
            escalarmalashierbas(malashierbas3);
        }
        if (malashierbas4 != null)
        {
            escalarmalashierbas(malashierbas4);
        }
    }

    void escalarmalashierbas(GameObject objeto)
    {
        // Only the height scales, e.g. an initial Y of 2 with 0.6 gives 1.2, while X and Z stay at
        // their initial values.
        objeto.transform.localScale = new Vector3(
                escalainicialmalashierbasX,
                escalainicialmalashierbasY * porcentajeescalamalashierbas,
                escalainicialmalashierbasZ
                );
    }

    /// <summary>
    /// bloqueado stays true for segundos and is then cleared. The coroutine runs only when started
    /// with StartCoroutine.
    /// </summary>
    public IEnumerator bloquearCuadradoTerreno(float segundos)
    {
        bloqueado = true;
        yield return new WaitForSeconds(segundos);
        bloqueado = false;
        // With a controller active, the global m_Fire1 is cleared and the character switches to
        // its UI action map and then to its Player map, ending on the Player map.
        if (VariablesGlobales.CONTROLLERACTIVADO)
            if (VariablesGlobales.protagonista != null)
            {
                VariablesGlobales.m_Fire1 = false;
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapUI();
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapPlayer();

            }
        Debug.Log("TERRENO DESBLOQUEADO y pulsación");
    }

    //CONDICIONES
    public bool QuitadoDeMalasHierbas(bool generahumo = true)
    {
        // From state 0 weeds can always be cleared. From state 1 they can be cleared only with
        // generahumo false, the path ActualizaCrecimientoGuardado uses to reapply a saved clear.
        bool permitirquitarmalashierbas = false;
        if (estadoTerreno == 0)
        {
            permitirquitarmalashierbas = true;
        }
        if ((estadoTerreno == 1) && (generahumo == false))
        {
            permitirquitarmalashierbas = true;
        }
        if (permitirquitarmalashierbas == true)
        {
            inactividad = diassinmalashierbas;
            estadoTerreno = 1;
            // Only the children are hidden. The malashierbas parent stays active, and CreceHuerto
            // later brings weeds back by reactivating the children.
            for (int i = 0; i < malashierbas.transform.childCount; i++)//desactiva los objetos hijo malashierbas
            {
                malashierbas.transform.GetChild(i).gameObject.SetActive(false);
            }
            if (generahumo)//Siempre porqué parte generahumo==false es en carga de la partida
                GeneraHumaredaTerreno("Humo MalasHierbas");
            return true;

        }
        // Any other state, or state 1 with smoke requested, is refused with false and no change.
        return false;
    }


}
