/*
 * Runs the player's fertilising, watering and harvesting actions on one farm square, as part of
 * the CuadradoTerreno behaviour. Fertilising enters at fertilizarTerreno. It locks the square and
 * asks Fertilizas whether the soil state allows it, and only then spends the item in hand from the
 * skill bar. Watering enters at regarTerreno, which needs water in the can. It runs
 * regadodeTerreno and RiegaTerreno on this square, then spawns extra prefabs around it according
 * to the can level. Harvesting in recolectarTerreno clears listoSegar first, adds items per seed
 * id, and takes the inventory-full path when nothing was stored. Fields such as estadoTerreno,
 * fertilizanteTerreno and the growth-day counters are shared with the rest of the class.
 */
using Devdog.InventoryPro;
using System.Collections;
using UnityEngine;

public partial class CuadradoTerreno : MonoBehaviour
{
    /// <summary>
    /// Gives a rotation about the Y axis only. The integer overload of Random.Range excludes its
    /// upper bound, so the angle is a whole number of degrees from 0 to 359.
    /// </summary>
    Quaternion DevuelveRotacionAleatoria()
    {
        return Quaternion.Euler(0, Random.Range(0, 360), 0);
    }



    /// <summary>
    /// Decides whether fertilising is allowed and applies its effects to the square's fields. It
    /// returns true only when fertilizanteTerreno is 1 and estadoTerreno is 2, 3 or 4. Every other
    /// combination returns false without changing any field, so callers can use the result to
    /// decide whether to consume the item.
    /// </summary>
    public bool Fertilizas(bool fertIncrementoFruto = false, int fertIncrementoRetencionHumedad=0, bool recorta1dia = true)
    {
       
        // 1 is the only value that lets fertilising through. After a successful fertilise on a
        // non-tree square the value becomes 2, so later calls fall to the else branch and return
        // false with the already-fertilised log.
        if (fertilizanteTerreno == 1)
        {
            // Only states 2, 3 and 4 are accepted. Any other state skips this block and reaches
            // the final log and return false below, with nothing modified.
            if (estadoTerreno == 2 || estadoTerreno == 3 || estadoTerreno == 4)
            {
                // Shortens growth by one day by moving both counters in opposite directions. For
                // example, DIAULTIMODECRECIMIENTO 10 and DIASDECRECIMIENTO 3 become 9 and 4.
                if (recorta1dia)
                {
                    Debug.Log("recorta 1 dia por fertilizar");
                    DIAULTIMODECRECIMIENTO--;
                    DIASDECRECIMIENTO++;
                    // In state 2 only the counters move. In states 3 and 4 the plant is also
                    // advanced one day immediately through plantaCreceUnDia.
                    if (estadoTerreno!=2)
                    {
                        plantaCreceUnDia();
                    }
                    
                }
                // The flag is read by recolectarTerreno. While it is 1, each harvest loop there
                // runs 2 extra times.
                if (fertIncrementoFruto)
                {
                    fertilizanteIncrementoFruto = 1;
                    Debug.Log("Fertilizante incrementa la cantidad de frutos a recoger");
                }
                // A zero or negative argument leaves any earlier retention value as it was.
                if (fertIncrementoRetencionHumedad>0)
                {
                    fertilizanteIncrementoRetencionHumedad = fertIncrementoRetencionHumedad;
                    Debug.Log("Fertilizante incrementa la humedad del terreno");
                }


                // On a fruit tree the value is kept at 1, so the check at the top passes again and
                // the tree can be fertilised repeatedly.
                if (ESUNARBOLFRUTAL)
                {
                    fertilizanteTerreno = 1;
                }
                else
                {
                    // From 1 the increment gives 2, which equals the cap set on the next line, so
                    // the clamp never changes it from this path. The square then stays blocked for
                    // fertilising while the value remains 2.
                    fertilizanteTerreno++;
                    fertilizanteTerrenoMaximo = 2;
                    if (fertilizanteTerreno > fertilizanteTerrenoMaximo)
                    {
                        fertilizanteTerreno = fertilizanteTerrenoMaximo;
                    }
                }
                return true;

            } 
            
        } else
        {
            Debug.Log("no fertilizas porque ya está fertilizado");
            return false;
        }

        // Reached only when fertilizanteTerreno was 1 but the soil state was not 2, 3 or 4.
        Debug.Log("no fertilizas porque el estado de terreno no es el correcto");
        return false;

       
    }

    /// <summary>
    /// Entry point for using fertiliser on this square. Calls are ignored while bloqueado is true.
    /// The 1.5-second lock starts before Fertilizas is consulted, so a refused attempt still locks
    /// the square.
    /// </summary>
    public void fertilizarTerreno(bool fertIncrementoFruto = false, int fertIncrementoRetencionHumedad=0, bool recorta1dia=true)
    {

        if (bloqueado == true)
        {
            return;
        }

        StartCoroutine(bloquearCuadradoTerreno(1.5f));
        
        // The player is turned toward the square before the check, so the character faces it even
        // when fertilising is refused.
        ThirdPersonCharacter.protagonista.transform.LookAt(centro.transform);

        // When fertilising is refused, the item in hand stays in the skill bar and the icon is
        // left as it is.
        if (!Fertilizas(fertIncrementoFruto, fertIncrementoRetencionHumedad, recorta1dia))
        {
            return;
        }
        // The item id comes from the character's herramientaenmano, and it is removed only after
        // Fertilizas returned true. Because of that order, a refused fertilise costs nothing.
        uint fertilizanteid = ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().herramientaenmano;
        VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(fertilizanteid);

        // Once no units of that item remain in the skill bar, the tools are hidden after a delay
        // instead of at once.
        if (VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(fertilizanteid) <= 0)
        {
            StartCoroutine(DesapareceSacoFertilizante());
        }


        // centro is checked for null only here. After a successful fertilise, this hides the 3D
        // fertiliser icon on the square.
        if (centro!= null)
        {
            centro.GetComponent<IconoFertilizante>().OcultaIcono3d();
        }
    }

    /// <summary>
    /// Waits 5 seconds, then hides the protagonist's tools. It runs as a coroutine on this square,
    /// so it stops early if this object is disabled or destroyed before the wait ends.
    /// </summary>
    IEnumerator DesapareceSacoFertilizante()
    {
        yield return new WaitForSeconds(5);

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ocultarHerramientas();


    }






    /// <summary>
    /// Shared watering step used by regarTerreno. Passing false skips only the 6 farming experience
    /// points. The 1.5-second lock and the Watering mission task always run before the soil itself
    /// is changed in RiegaTerreno.
    /// </summary>
    public void regadodeTerreno(bool sumaexp=true)
    {
        Debug.Log("llega a regadodeTerreno");
        if (sumaexp)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6f, true);
        }
        StartCoroutine(bloquearCuadradoTerreno(1.5f));
        moduloscomunes.IntentaCumplirTaskenMisionInicial("Watering");
        RiegaTerreno();
    }

    /// <summary>
    /// Applies the soil changes of watering according to estadoTerreno. Only state 3 changes state
    /// and water level. States 2 and 4 just switch to the wet material, and any other state is left
    /// untouched.
    /// </summary>
    public void RiegaTerreno()
    {
        if (estadoTerreno == 3)//Terreno Plantado
        {
         
            // Moving from 3 to 4 means this branch runs once per planting. Later waterings hit the
            // state-4 branch below, which only swaps the material and does not touch aguaTerreno.
            estadoTerreno = 4;
            Debug.Log("riegas Terreno plantado");

            // Water is set to 1 and then clamped. If aguaTerrenoMaximo is below 1, the stored
            // value ends at that maximum instead.
            aguaTerreno = 1;

            if (aguaTerreno > aguaTerrenoMaximo)
            {
                aguaTerreno = aguaTerrenoMaximo;
             }
            
            aradorendered.material = regado;
            // Growth is started from here only when watering happens on the same game day the seed
            // was planted.
            if (DIADEPLANTACION == VariablesGlobales.DIAGAME) {
                Debug.Log("riegas Terreno plantado por primer día e intenta que crezca");
                plantaCreciendo();
            }
            
        }
        else
        {
            // Unplanted soil in state 2 keeps its state; only the material changes to the wet
            // look.
            if (estadoTerreno == 2)
            {
                Debug.Log("riegas Terreno NO plantado");
                aradorendered.material = regado;
            }else if (estadoTerreno == 4){
                Debug.Log("riegas Terreno arado y sembrado o bien terreno de arbol");
                aradorendered.material = regado;
            }
        }
    }


    /// <summary>
    /// Player-facing watering action. Everything except the icon refresh at the end requires the
    /// can's contenido to be above 0. The can level then decides how many extra
    /// CuadradoTerrenoRegadera prefabs are spawned beside this square.
    /// </summary>
    public void regarTerreno()
    {
        if (ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido > 0)
        {
            ThirdPersonCharacter.protagonista.transform.LookAt(centro.transform);
            // The state is copied to the character before regadodeTerreno runs. For a planted
            // square the character therefore sees 3, the value before RiegaTerreno changes it to
            // 4.
            ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = estadoTerreno;
            regadodeTerreno();
            //riegamos segun nivel de regadera!!
            int NIVELREGADERA = VariablesGlobales.NIVELregadera;

            // Spawn positions are offsets of whole multiples of distanciaentreterrenos along world
            // X and Z from centro, with identity rotation, independent of which way the player or
            // square faces. Spawn counts are 0 at levels 0 and 1, 2 at level 2, 4 at level 3, 8 at
            // level 4 and 17 at level 5; any other value spawns none.
            switch (NIVELREGADERA)
            {// 0 = No, 1 = Aventurero, 2 = Artesano, 3 = Profesional, 4 = MAESTRO


                // Levels 0 and 1 water only this square.
                case 0:

                    break;


                case 1:

                    break;


                case 2:

                    // Level 2 spawns at z+1 and z+2 steps, giving a straight line of three squares
                    // including this one.
                    Vector3 posiciongeneracuadrado2 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado2, Quaternion.identity);

                    Vector3 posiciongeneracuadrado3 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado3, Quaternion.identity);
                    
                    break;


                case 3:

                    // Level 3 spawns at z+1 through z+4 steps, giving a line of five squares
                    // including this one.
                    Vector3 posiciongeneracuadrado4 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado4, Quaternion.identity);

                    Vector3 posiciongeneracuadrado5 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado5, Quaternion.identity);

                    Vector3 posiciongeneracuadrado6 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 3));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado6, Quaternion.identity);

                    Vector3 posiciongeneracuadrado7 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 4));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado7, Quaternion.identity);

                    break;

                case 4:

                    // Level 4 fills three columns (x−1, x, x+1) by three rows (z, z+1, z+2),
                    // leaving out this square's own cell. That makes 8 spawns.
                    Vector3 posiciongeneracuadrado8 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado8, Quaternion.identity);

                    Vector3 posiciongeneracuadrado9 = new Vector3((centro.transform.position.x + VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado9, Quaternion.identity);

                    Vector3 posiciongeneracuadrado10 = new Vector3((centro.transform.position.x - VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado10, Quaternion.identity);

                    Vector3 posiciongeneracuadrado11 = new Vector3((centro.transform.position.x - VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado11, Quaternion.identity);

                    Vector3 posiciongeneracuadrado12 = new Vector3((centro.transform.position.x + VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado12, Quaternion.identity);




                    Vector3 posiciongeneracuadrado13 = new Vector3((centro.transform.position.x - VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado13, Quaternion.identity);

                     Vector3 posiciongeneracuadrado14 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado14, Quaternion.identity);

                     Vector3 posiciongeneracuadrado15 = new Vector3((centro.transform.position.x + VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado15, Quaternion.identity);



                    break;



                case 5:

                    // Level 5 covers three columns by six rows, z through z+5, minus this square's
                    // own cell, giving 17 spawns. They are created in mixed row order, with z+5
                    // before z+2, z+3 and z+4.
                    Vector3 posiciongeneracuadrado22 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado22, Quaternion.identity);

                    Vector3 posiciongeneracuadrado23 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado23, Quaternion.identity);

                    Vector3 posiciongeneracuadrado24 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + VariablesGlobales.distanciaentreterrenos);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado24, Quaternion.identity);

                    Vector3 posiciongeneracuadrado25 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z );
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado25, Quaternion.identity);

                    Vector3 posiciongeneracuadrado26 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z);
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado26, Quaternion.identity);



                    Vector3 posiciongeneracuadrado27 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 5));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado27, Quaternion.identity);

                    Vector3 posiciongeneracuadrado28 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 5));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado28, Quaternion.identity);

                    Vector3 posiciongeneracuadrado29 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 5));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado29, Quaternion.identity);





                    Vector3 posiciongeneracuadrado30 = new Vector3(centro.transform.position.x, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado30, Quaternion.identity);

                    Vector3 posiciongeneracuadrado31 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado31, Quaternion.identity);

                    Vector3 posiciongeneracuadrado32 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 2));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado32, Quaternion.identity);


                    Vector3 posiciongeneracuadrado33 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 3));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado33, Quaternion.identity);
                    
                    Vector3 posiciongeneracuadrado34 = new Vector3(centro.transform.position.x + VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 3));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado34, Quaternion.identity);
                    
                    Vector3 posiciongeneracuadrado35 = new Vector3(centro.transform.position.x - VariablesGlobales.distanciaentreterrenos, centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 4));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado35, Quaternion.identity);

                    Vector3 posiciongeneracuadrado36 = new Vector3(centro.transform.position.x , centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 4));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado36, Quaternion.identity);

                    Vector3 posiciongeneracuadrado37 = new Vector3((centro.transform.position.x + VariablesGlobales.distanciaentreterrenos), centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 4));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado37, Quaternion.identity);

                    Vector3 posiciongeneracuadrado38 = new Vector3((centro.transform.position.x ), centro.transform.position.y, centro.transform.position.z + (VariablesGlobales.distanciaentreterrenos * 3));
                    Object.Instantiate(UnityEngine.Resources.Load("CuadradoTerrenoRegadera"), posiciongeneracuadrado38, Quaternion.identity);


                    break;

            }           

       

        }

        // This refresh runs even when the can was empty and nothing else happened.
        if (centro != null)
        {
            centro.GetComponent<IconoFertilizante>().ActualizaIcono();
        }
    }

    /// <summary>
    /// Harvests this square once per readiness. listoSegar is cleared before anything else, so a
    /// repeated call returns at the gate. The seed id selects how many items are added. Success is
    /// judged by whether any RecolectasItem call stored something.
    /// </summary>
    public void recolectarTerreno(bool orientasjugador=true)
    {
        Debug.Log("llega a recolectarTerreno");
        if (listoSegar == false)
        {
            Debug.Log("No recolectas porque ya lo has hecho");
            return;
        }


        listoSegar = false;
        StartCoroutine(bloquearCuadradoTerreno(1f));
        if (orientasjugador)
        {
            ThirdPersonCharacter.protagonista.transform.LookAt(centro.transform);
        }
        // The seed item is looked up by using the planted seed id directly as an index into the
        // item database. Its var2 sets how many times most harvest loops run.
        semilla = ItemManager.database.items[((int)tipoSemillaPlantada)];

        // A fertilised square adds 2 to every var2-based loop count. For example, var2 = 2 gives 4
        // harvested items instead of 2.
        int f3asefertilizado = 0;
        if (fertilizanteIncrementoFruto == 1)
        {
            f3asefertilizado = 2;
            Debug.Log("obtienes frutos extras por fertilizar el terreno");

        }
        bool recolectado = false;

        switch (tipoSemillaPlantada)
        {
            
            
        // PLANTITAS	Comestibles | 	INVNOID = 130 a 140	ANIMATEDID = 172 a 182	SEMILLAID  7	FRUTOID= 65 a 75

            case 7://sembradio
                // Seed 7 always makes a single RecolectasItem call. It ignores both var2 and the
                // fertiliser bonus.
                _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                recolectado = RecolectasItem();          


                break;

            // SEMILLASA	INVNOID = 94 a 99		SEMILLAID | TODAS  29 a 44 + 157 a 163


            // INTERIORES
            case 29://Semilla de cactus
                // recolectado becomes true once any item is stored, so a partial harvest takes the
                // success path. Items added earlier in the
                // loop stay in the inventory either way.
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    // Each pass asks for the fruit again and overwrites _itemToAddToInventory.
                    // After the loop the field holds the last item requested. If var2 plus the
                    // bonus is 0, the loop never runs and recolectado stays false.
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }

                break;
            case 30:// Semilla de arbusto de interior
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 31://Semilla de arbol joven
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 32://Semilla de arbol grande
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 33://Semilla de arbol frutal PERMANENTE

                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }

                // For this seed the growth counters are reset to 0 after harvesting. Cases 35, 38
                // and 40 do the same; the other cases leave them as they are.
                DIASNECESARIOSPARASEGAR = 0;
                DIASDECRECIMIENTO = 0;
                break;
            //EXTERIORES
            case 34://Semilla de cactus
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 35://Semilla de arbusto de interior
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                // The same counter reset as case 33 is applied here after the harvest loop.
                DIASNECESARIOSPARASEGAR = 0;
                DIASDECRECIMIENTO = 0;
                break;
            case 36://Semilla de arbol joven
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();

                }
                break;
            case 37://Semilla de arbol grande
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();

                }
                break;
            case 38://Semilla de arbol frutal PERMANENTE
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }

                // The counter reset is applied here as well, after harvesting this seed.
                DIASNECESARIOSPARASEGAR = 0;
                DIASDECRECIMIENTO = 0;
                break;
            case 39://arbusto de fruto agridulce exterior PERMANENTE
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 40:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                // Seed 40 also resets both growth counters to 0 after its loop.
                DIASNECESARIOSPARASEGAR = 0;
                DIASDECRECIMIENTO = 0;
                break;
            case 41://arbusto de fruto agridulce exterior PERMANENTE
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 42://arbusto de fruto amargo Frutos secos PERMANENTE
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 157:// hierba aromatica en pot 
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 158:// arbusto de aromatica en pot
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 159:// canamo pot
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 160:// arbusto de setas tropicopolis
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 161:// hierba aromatica exterior
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 163:// sunita
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            //		SEMILLASC	|COLOREADOSS	| INVNOID = 100 a 115				SEMILLAID 201 a 216	PERMANENTE		FRUTOID = 271 a 286
            case 201:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)//semilla.var2 = cosecha 2
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 202:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 203:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 204:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 205:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 206:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 207:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 208:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 209:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 210:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 211:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 212:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 213:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 214:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 215:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 216:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            //	Flores y plantas insecticidas		| INVTOID = 116 a 129			SEMILLAID 217 a 227	 PERMANENTE		FRUTOID =287 a 297
            case 217:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 218:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            //======================INSECTICIDAS=======================
            case 219:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 220:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 221:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 222:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 223:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 224:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 225:

                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                //ADEMÁS!!! RECOGES UNA SEMILLA NORMAL PARA LA REGENERACIÓN
                _itemToAddToInventory = ItemManager.database.items[225];// Semilla de planta verde para regeneración del ecosistema
                RecolectasItem();


            break;
            case 226:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;
            case 227:
                for (int i = 0; i < semilla.var2 + f3asefertilizado; i++)
                {
                    _itemToAddToInventory = moduloscomunes.DevuelveFrutoSegunSemillaID(tipoSemillaPlantada);
                    recolectado |= RecolectasItem();
                }
                break;


        }
        // The smoke effect plays in both outcomes, including when nothing was stored.
        GeneraHumaredaTerreno("Humo");

        // Cleared whatever the harvest result.
        VariablesGlobales.CERCADEUNARBUSTO = null;
        if (recolectado)
        {

            // The Harvest mission task is credited only if the last item assigned could still fit
            // in the inventory or the skill bar. This is checked after the items were already
            // added.
            if(_itemToAddToInventory != null && (InventoryManager.CanAddItem(_itemToAddToInventory) || VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(_itemToAddToInventory)))
            {
                moduloscomunes.IntentaCumplirTaskenMisionInicial("Harvest");  
            }
        }
        else
        {            
            // Also reached for any seed id without a case here, such as 43, 44 or 162, because
            // recolectado stays false. listoSegar was cleared at the top, and
            // lovuelveaponerlistoSegar is started from this branch only, followed by the
            // exclamation icon and the inventory-full message.
            StartCoroutine(lovuelveaponerlistoSegar());
            Debug.Log("INVENTARIO LLENO - no recolectas ni reinicias terreno");
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
            moduloscomunes.MuestraMensajeInventoryFull();

        }

    }




}
