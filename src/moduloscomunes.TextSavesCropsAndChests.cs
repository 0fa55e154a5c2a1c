/*
 * Saves and restores placed game objects through the shared slots of
 * VariablesGlobales.datosficherosave. Slot 0 holds a type tag, slot 1 the object's name, slots 2
 * to 10 its position, Euler angles and scale, and slots from 11 on hold data specific to the type.
 * Save methods fill the slots from a live object. Load methods read them back, either spawning a
 * prefab from Resources (animals) or finding a scene object by name (garden plots) and restoring
 * its component fields. Static coroutines run on the moduloscomunes component of
 * THISMODULOSCOMUNES, and chest contents are copied between a main storage key and a temporary key
 * ending in "t".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MalbersAnimations.HAP;
using Opsive.UltimateInventorySystem.Core;
using Opsive.UltimateInventorySystem.ItemActions;
using Opsive.UltimateInventorySystem.UserInterface;
using Opsive.UltimateInventorySystem.Core.InventoryCollections;
using Opsive.UltimateInventorySystem.Core.DataStructures;
using Opsive.UltimateInventorySystem.UserInterface.Views;
using Steamworks;
using Opsive.UltimateInventorySystem.UserInterface.Menu;
using Opsive.UltimateInventorySystem.UserInterface.Debugging;
using UnityEngine.UI;
using Opsive.Shared.Inventory;
using Opsive.Shared.Utility;
using System.IO;
using System;
using Opsive.Shared.Events;
using Opsive.UltimateInventorySystem.ItemActions.Involuntary;
using Opsive.UltimateInventorySystem.DropsPickups;
using Opsive.UltimateInventorySystem.Crafting;
using BrunoMikoski.AnimationSequencer;
using TMPro;
using Unity.AI.Navigation;
using UnityEngine.AI;
using System.Globalization;
using EasyBuildSystem.Features.Runtime.Buildings.Manager;
using EasyBuildSystem.Features.Scripts.Core.Base.PlacementZone;
using EasyBuildSystem.Features.Scripts.Core.Base.Socket;

public partial class moduloscomunes : MonoBehaviour
{



    /// <summary>
    /// Rebuilds one animal from the slots already loaded into datosficherosave. It picks a
    /// Resources prefab from the species in slot 11, instantiates it, then restores its transform
    /// and state. Either a CABALLOScript horse path or a Mascota pet path is taken, so a new
    /// species needs a case here and the matching component on its prefab.
    /// </summary>
    public static void LoadAnimal()
    {
        
        // Slot 11 is the species key, the same string that is later stored in Mascota.especie, so
        // a saved pet reloads under the key it was saved with.
        string animalcargado = VariablesGlobales.datosficherosave[11];
        Debug.Log("ejecuta LoadAnimal " + animalcargado);
        GameObject resource = null;
        // Several keys map to one prefab, for example "DOGHuskyMascota" and "HuskyMascota" both
        // load "Dogs_Husky", so keys with and without the DOG prefix restore the same animal. A
        // key with no case leaves resource null and falls through to the error log.
        switch (animalcargado)
        {
            case "GALLINA":
                resource = Instantiate(Resources.Load("Toon Chickenita")) as GameObject;
                break;
            case "DOGGoldenRetrieverMascota":
            case "GoldenRetrieverMascota":
                resource = Instantiate(Resources.Load("Dog-GoldenRetrieverMascota")) as GameObject;
                break;
            case "DOGGoldenRetrieverMascotaNEGRO":
            case "GoldenRetrieverMascotaNEGRO":
                resource = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaNEGRO")) as GameObject;
                break;
            case "DOGGoldenRetrieverMascotaMARRON":
            case "GoldenRetrieverMascotaMARRON":
                resource = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaMARRON")) as GameObject;
                break;
            case "DOGJackRusellMascota":
            case "JackRusellMascota":
                resource = Instantiate(Resources.Load("Dog_Jack_RusellMascota")) as GameObject;
                break;
            case "DOGJackRusellMascotaNEGRO":
            case "JackRusellMascotaNEGRO":
                resource = Instantiate(Resources.Load("Dog_Jack_RusellMascotaNEGRO")) as GameObject;
                break;
            case "DOGGermanShepherdMascota":
            case "GermanShepherdMascota":
                resource = Instantiate(Resources.Load("Dogs_German_Shepherd")) as GameObject;
                break;
            case "DOGHuskyMascota":
            case "HuskyMascota":
                resource = Instantiate(Resources.Load("Dogs_Husky")) as GameObject;
                break;
            case "DOGHuskyMascotaMARRON":
            case "HuskyMascotaMARRON":
                resource = Instantiate(Resources.Load("Dogs_HuskyMARRON")) as GameObject;
                break;
            case "DOGHuskyMascotaGRIS":
            case "HuskyMascotaGRIS":
                resource = Instantiate(Resources.Load("Dogs_HuskyGRIS")) as GameObject;
                break;
            case "DOGDobermanMascota":
            case "DobermanMascota":
                resource = Instantiate(Resources.Load("Dogs_Doberman")) as GameObject;
                break;
            case "DOGDobermanMascotaMARRON":
            case "DobermanMascotaMARRON":
                resource = Instantiate(Resources.Load("Dogs_DobermanMARRON")) as GameObject;
                break;
            case "DOGAkitaInuMascota":
            case "AkitaInuMascota":
                resource = Instantiate(Resources.Load("Dogs_Akita_Inu")) as GameObject;
                break;
            case "DOGCorgiMascota":
            case "CorgiMascota":
                resource = Instantiate(Resources.Load("Dogs_Corgi")) as GameObject;
                break;
            case "DOGCorgiMascotaMARRON":
            case "CorgiMascotaMARRON":
                resource = Instantiate(Resources.Load("Dogs_CorgiMARRON")) as GameObject;
                break;
            case "DOGCorgiMascotaNEGRO":
            case "CorgiMascotaNEGRO":
                resource = Instantiate(Resources.Load("Dogs_CorgiNEGRO")) as GameObject;
                break;
            case "CatBlackMascota":
                resource = Instantiate(Resources.Load("CatBlackMascota")) as GameObject;
                break;
            case "CatSphynx":
                resource = Instantiate(Resources.Load("CatSphynx")) as GameObject;
                break;
            case "CatSiamese":
                resource = Instantiate(Resources.Load("CatSiamese")) as GameObject;
                break;
            case "CatPersianCat":
                resource = Instantiate(Resources.Load("CatPersianCat")) as GameObject;
                break;
            case "CatMaineCoon":
                resource = Instantiate(Resources.Load("CatMaineCoon")) as GameObject;
                break;
            case "CatBritishShorthair":
                resource = Instantiate(Resources.Load("CatBritishShorthair")) as GameObject;
                break;
            case "CatAmericanWirehairMascota":
                resource = Instantiate(Resources.Load("CatAmericanWirehairMascota")) as GameObject;
                break;
            case "CatAmericanWirehairMascotaGRIS":
                resource = Instantiate(Resources.Load("CatAmericanWirehairMascotaGRIS")) as GameObject;
                break;
            case "CatPersianCatGRIS":
                resource = Instantiate(Resources.Load("CatPersianCatGRIS")) as GameObject;
                break;
            case "CatPersianCatBLANCO":
                resource = Instantiate(Resources.Load("CatPersianCatBLANCO")) as GameObject;
                break;
            case "CatMaineCoonNEGRO":
                resource = Instantiate(Resources.Load("CatMaineCoonNEGRO")) as GameObject;
                break;
            case "CatBritishShorthairBEIGE":
                resource = Instantiate(Resources.Load("CatBritishShorthairBEIGE")) as GameObject;
                break;
            case "CERDO":
                resource = Instantiate(Resources.Load("Cerdo")) as GameObject;
                break;
            case "CONEJO":
                resource = Instantiate(Resources.Load("Conejo")) as GameObject;
                break;
            case "VACA":
                resource = Instantiate(Resources.Load("Vaca")) as GameObject;
                break;
            case "CIERVO":
                resource = Instantiate(Resources.Load("Ciervo")) as GameObject;
                break;
            case "OVEJA":
                resource = Instantiate(Resources.Load("Oveja")) as GameObject;
                break;
            case "CABRA":
                resource = Instantiate(Resources.Load("Cabra")) as GameObject;
                break;
            case "CABALLO":
                resource = Instantiate(Resources.Load("Caballo")) as GameObject;
                break;
            case "CABALLOABUELO":
                resource = Instantiate(Resources.Load("CABALLOABUELO")) as GameObject;
                break;
            case "GALLO":
                resource = Instantiate(Resources.Load("Gallo")) as GameObject;
                break;
            case "CERDOMACHO":
                resource = Instantiate(Resources.Load("CerdoMacho")) as GameObject;
                break;
            case "CONEJOMACHO":
                resource = Instantiate(Resources.Load("ConejoMacho")) as GameObject;
                break;
            case "TORO":
                resource = Instantiate(Resources.Load("Toro")) as GameObject;
                break;
            case "CIERVOMACHO":
                resource = Instantiate(Resources.Load("CiervoMacho")) as GameObject;
                break;
            case "CARNERO":
                resource = Instantiate(Resources.Load("Carnero")) as GameObject;
                break;
            case "CABRON":
                resource = Instantiate(Resources.Load("Cabron")) as GameObject;
                break;
        }

        // resource is null when the species matched no case, or when the loaded asset was not a
        // GameObject and the "as" cast failed.
        if (resource != null)
        {
            // Only "CABALLOABUELO" takes the horse path. Every other species is assumed to carry a
            // Mascota component, and GetComponent<Mascota>() returning null there would throw.
            if (animalcargado == "CABALLOABUELO")
            {
                // esanimal is false here, so the saved scale in slots 8 to 10 is applied as is,
                // without the oversized-scale correction that pets get.
                LoadNameandTransform(resource, false);
                Debug.Log("cargado caballo para montar");
                // The Mount input is switched off on load, so the restored horse does not take
                // rider input until other code enables it again.
                if (resource.GetComponent<Mount>() != null)
                    resource.GetComponent<Mount>().EnableInput(false);

                if (resource.GetComponent<CABALLOscript>() != null)
                {
                    if (resource.GetComponent<CABALLOscript>() != null)
                    {
                        // Age comes from slot 12. A null or empty slot gives age 1, and any other
                        // text that is not an integer makes int.Parse throw a FormatException.
                        if (VariablesGlobales.datosficherosave[12] != null && VariablesGlobales.datosficherosave[12] != "")
                            resource.GetComponent<CABALLOscript>().edad = int.Parse(VariablesGlobales.datosficherosave[12]);
                        else
                            resource.GetComponent<CABALLOscript>().edad = 1;
                        // minombre copies the name that LoadNameandTransform just set from slot 1,
                        // so it must run after that call.
                        resource.GetComponent<CABALLOscript>().minombre = resource.name;
                        if (VariablesGlobales.datosficherosave[13] != null && VariablesGlobales.datosficherosave[13] != "")
                        {
                            // Slot 13 names the horse's stable. GameObject.Find only returns
                            // active objects, so a stable that is not yet in the scene or is
                            // inactive leaves migallinero unset.
                            GameObject encontradogallinero = GameObject.Find(VariablesGlobales.datosficherosave[13]);
                            if (encontradogallinero != null)
                            {
                                resource.GetComponent<CABALLOscript>().migallinero = encontradogallinero;
                                Debug.Log("encontrado establo del caballo " + resource.GetComponent<CABALLOscript>().minombre + ": " + encontradogallinero.name);
                            }
                        }
                    }
                }
               
            }
            else
            {



                // CARGADO is set before the transform is restored and before SetActive, so Mascota
                // code that runs on activation can already see that this instance comes from a
                // save.
                resource.GetComponent<Mascota>().CARGADO = true;

                // Passing true enables the scale check in LoadNameandTransform, which shrinks any
                // saved Y scale above 2.
                LoadNameandTransform(resource, true);

                resource.SetActive(true);

                // posicioninicial is read after LoadNameandTransform, so it records the saved
                // position rather than the prefab's default position.
                resource.GetComponent<Mascota>().posicioninicial = resource.transform.position;
                resource.GetComponent<Mascota>().especie = VariablesGlobales.datosficherosave[11];
                // Slot 12 holds the mother's name. The search is started by name instead of doing
                // a direct Find, and an empty slot clears madre.
                if (VariablesGlobales.datosficherosave[12] != "")
                    resource.GetComponent<Mascota>().BuscaMadrePorNombreCoroutine(VariablesGlobales.datosficherosave[12]);
                else
                    resource.GetComponent<Mascota>().madre = null;
                if (VariablesGlobales.datosficherosave[13] != "")
                {

                    // The stable name is stored as well as searched for. The coroutine started
                    // next reads migallinero only after a 1.5-second wait.
                    resource.GetComponent<Mascota>().migallineroname = VariablesGlobales.datosficherosave[13];
                    resource.GetComponent<Mascota>().BuscaGallineroPorNombreCoroutine(VariablesGlobales.datosficherosave[13]);
                    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(AsignaAnimalAsuEstructura(resource));
                }
                else
                {
                    resource.GetComponent<Mascota>().migallinero = null;
                }

                // The flag is compared with the exact text "True", which is what bool.ToString
                // writes. Any other value, including "true" or an empty slot, loads the animal as
                // young.
                if (VariablesGlobales.datosficherosave[14] == "True")
                {
                    resource.GetComponent<Mascota>().EdadAdulta = true;
                    Debug.Log("CREA Animal CARGADO " + resource.name + " Adulto");
                }
                else
                {
                    resource.GetComponent<Mascota>().EdadAdulta = false;
                    Debug.Log("CREA Animal CARGADO " + resource.name + " Cría");
                }
                // Slots 15 and 16 must hold integers, or int.Parse throws and the rest of the
                // pet's state is not restored.
                resource.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = int.Parse(VariablesGlobales.datosficherosave[15]);
                // The stored growth days are reduced by one on load. For example, a saved 5
                // becomes 4, and a saved 0 becomes -1.
                resource.GetComponent<Mascota>().DIASDECRECIMIENTO = int.Parse(VariablesGlobales.datosficherosave[16]) - 1;
                // Food, water, incubation and affinity use FloatParseConComa, so they follow the
                // decimal separator of currentCultureName.
                resource.GetComponent<Mascota>().Alimentacion = FloatParseConComa(VariablesGlobales.datosficherosave[17]);
                resource.GetComponent<Mascota>().hidratacion = FloatParseConComa(VariablesGlobales.datosficherosave[18]);
                if (VariablesGlobales.datosficherosave[19] == "True")
                {
                    // The incubation flag follows the same "True" text rule as the adult flag in
                    // slot 14.
                    resource.GetComponent<Mascota>().GALLINAINCUBANDO = true;
                }
                else
                {
                    resource.GetComponent<Mascota>().GALLINAINCUBANDO = false;
                }
                resource.GetComponent<Mascota>().porcentajeincubacionhuevo = FloatParseConComa(VariablesGlobales.datosficherosave[20]);

                Debug.Log("porcentaje produccion mascota: " + FloatParseConComa(VariablesGlobales.datosficherosave[20]) + " " + VariablesGlobales.datosficherosave[21]);
                resource.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.datosficherosave[21];
                Debug.Log("Carga animal con nombre: " + resource.GetComponent<Mascota>().NOMBREMASCOTA);
                // An empty affinity slot means 0, so a save that left slot 22 blank still loads. A
                // non-empty slot that is not a number throws.
                if (VariablesGlobales.datosficherosave[22] == "")
                {
                    resource.GetComponent<Mascota>().afinidad = 0;
                }
                else
                {
                    resource.GetComponent<Mascota>().afinidad = FloatParseConComa(VariablesGlobales.datosficherosave[22]);
                }
            }
        }
        else
        {
            // The log shows the saved object name from slot 1, not the unmatched species key from
            // slot 11.
            Debug.Log("ERROR CARGANDO Animal: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");
        }
    }

    /// <summary>
    /// Waits 1.5 seconds and then registers the animal with its Gallinero structure. Because
    /// migallinero is read only after the wait, any value set meanwhile is used, and if it is still
    /// null nothing is assigned. The structure must carry a Gallinero component, or the call
    /// throws.
    /// </summary>
    static IEnumerator AsignaAnimalAsuEstructura(GameObject objeto)
    {
        yield return new WaitForSeconds(1.5f);
        if (objeto.GetComponent<Mascota>().migallinero != null)
        {
            Debug.Log("asigna " + objeto.name + " a estructura " + objeto.GetComponent<Mascota>().migallinero);
            objeto.GetComponent<Mascota>().migallinero.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(objeto);
            Debug.Log("asignacion correcta");
        }

    }

    /// <summary>
    /// Writes a garden plot into the shared slots. The tag "HUERTO" goes in slot 0 and the
    /// transform in slots 1 to 10. Slots 12 to 25 take CuadradoTerreno fields through ToString, so
    /// bools become "True" or "False" and floats use the current culture's format. LoadHuerti reads
    /// them back in the same slot order.
    /// </summary>
    public static void SaveHuerto(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "HUERTO";
        SaveNameandTransform(objeto);
        VariablesGlobales.datosficherosave[12] = objeto.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL.ToString();
        VariablesGlobales.datosficherosave[13] = objeto.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO.ToString();
        VariablesGlobales.datosficherosave[14] = objeto.GetComponent<CuadradoTerreno>().madurezPlanta.ToString();
        VariablesGlobales.datosficherosave[15] = objeto.GetComponent<CuadradoTerreno>().estadoTerreno.ToString();
        VariablesGlobales.datosficherosave[16] = objeto.GetComponent<CuadradoTerreno>().aguaTerreno.ToString();
        VariablesGlobales.datosficherosave[17] = objeto.GetComponent<CuadradoTerreno>().listoSegar.ToString();
        VariablesGlobales.datosficherosave[18] = objeto.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR.ToString();
        VariablesGlobales.datosficherosave[19] = objeto.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARAMADURARFRUTO.ToString();
        VariablesGlobales.datosficherosave[20] = objeto.GetComponent<CuadradoTerreno>().DIADEPLANTACION.ToString();
        VariablesGlobales.datosficherosave[21] = objeto.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO.ToString();
        VariablesGlobales.datosficherosave[22] = objeto.GetComponent<CuadradoTerreno>().tipoSemillaPlantada.ToString();
        VariablesGlobales.datosficherosave[23] = objeto.GetComponent<CuadradoTerreno>().fertilizanteTerreno.ToString();
        VariablesGlobales.datosficherosave[24] = objeto.GetComponent<CuadradoTerreno>().fertilizanteIncrementoFruto.ToString();
        VariablesGlobales.datosficherosave[25] = objeto.GetComponent<CuadradoTerreno>().fertilizanteIncrementoRetencionHumedad.ToString();
        Debug.Log("SAVEHUERTO " + objeto.name);

    }
    /// <summary>
    /// Waits 0.01 seconds before starting the load. LoadHuerti then adds its own 0.5-second wait,
    /// so the plot is looked up about half a second after this coroutine begins.
    /// </summary>
    static IEnumerator CoroutineLoadHuerto(string A1, string A12, string A13, string A14, string A15, string A16, string A17, string A18, string A19, string A20, string A21, string A22, string A23, string A24, string A25)
    {

        yield return new WaitForSeconds(0.01f);

        LoadHuerto(A1, A12, A13, A14, A15, A16, A17, A18, A19, A20, A21, A22, A23, A24, A25);

    }
    /// <summary>
    /// A static method cannot start a coroutine itself, so the load is started on the
    /// moduloscomunes component of THISMODULOSCOMUNES. That object must exist and carry the
    /// component.
    /// </summary>
    public static void LoadHuerto(string A1, string A12, string A13, string A14, string A15, string A16, string A17, string A18, string A19, string A20, string A21, string A22, string A23, string A24, string A25)
    {

        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadHuerti(A1, A12, A13, A14, A15, A16, A17, A18, A19, A20, A21, A22, A23, A24, A25));
    }
    /// <summary>
    /// A1 is the plot's name, and each An sets the same CuadradoTerreno field that SaveHuerto
    /// writes into slot n. For example, A13 restores DIASDECRECIMIENTO and A22 restores
    /// tipoSemillaPlantada. The plot is found in the scene by name rather than spawned, so it has
    /// to exist and be active when the search runs.
    /// </summary>
    public static IEnumerator LoadHuerti(string A1, string A12, string A13, string A14, string A15, string A16, string A17, string A18, string A19, string A20, string A21, string A22, string A23, string A24, string A25)
    {
        yield return new WaitForSeconds(0.5f);
        Debug.Log("BUSCA terreno " + A1);
     
        // GameObject.Find skips inactive objects, so a plot that is disabled at this moment goes
        // to the error branch and its saved state is lost.
        GameObject cuadradobuscado = GameObject.Find(A1);
        if (cuadradobuscado != null)
        {
            //esto es para que aquí no salga el mensaje de actualizar siempre estadoterreno por defecto 0
            if (int.Parse(A15) > 0)
            {
                Debug.Log("terreno " + cuadradobuscado.name + " actualizado--------------------------");
            }
            // Only the exact text "True" makes the plot a fruit tree, matching how bool.ToString
            // wrote slot 12.
            if(A12 == "True")
                cuadradobuscado.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL = true;
            else
                cuadradobuscado.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL = false;
            // Each Parse throws on empty or malformed text, which stops the coroutine partway and
            // leaves the plot half-restored. float.Parse and uint.Parse here use the thread's
            // current culture, not FloatParseConComa.
            cuadradobuscado.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO = int.Parse(A13);
            cuadradobuscado.GetComponent<CuadradoTerreno>().madurezPlanta = float.Parse(A14);
            cuadradobuscado.GetComponent<CuadradoTerreno>().estadoTerreno = int.Parse(A15);
            cuadradobuscado.GetComponent<CuadradoTerreno>().aguaTerreno = float.Parse(A16);
            // Water is clamped to at most 1, so a saved 1.4 loads as 1. Values below 1 are kept as
            // they are.
            if (cuadradobuscado.GetComponent<CuadradoTerreno>().aguaTerreno > 1f)
                cuadradobuscado.GetComponent<CuadradoTerreno>().aguaTerreno = 1f;
            // uint.Parse rejects negative text, so these two day counts and the seed type must
            // have been saved as non-negative numbers.
            cuadradobuscado.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR = uint.Parse(A18);
            cuadradobuscado.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARAMADURARFRUTO = uint.Parse(A19);
            cuadradobuscado.GetComponent<CuadradoTerreno>().DIADEPLANTACION = int.Parse(A20);
            cuadradobuscado.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO = int.Parse(A21);
            cuadradobuscado.GetComponent<CuadradoTerreno>().tipoSemillaPlantada = uint.Parse(A22);
            cuadradobuscado.GetComponent<CuadradoTerreno>().fertilizanteTerreno = float.Parse(A23);
            // Slots 24 and 25 may be empty, and then the component keeps whatever fertilizer
            // increment it already had. When present, they must be integers even though slot 23 is
            // parsed as a float.
            if (A24 != "" && A24 != null)
            {
                cuadradobuscado.GetComponent<CuadradoTerreno>().fertilizanteIncrementoFruto = int.Parse(A24);
            }
            if (A25 != "" && A25 != null)
            {
                cuadradobuscado.GetComponent<CuadradoTerreno>().fertilizanteIncrementoRetencionHumedad = int.Parse(A25);
            }

            //Un caso muy específico de arreglo puntual, el huerto no avanza a arbol fructica cuando carga, forzamos a arbol frutal
            if (cuadradobuscado.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL)
            {
               
                // A fruit tree with zero growth days and zero days left to harvest is marked as
                // grown. A tree with either count above zero keeps its current ARBOLFRUTALCRECIDO
                // value.
                if (cuadradobuscado.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO == 0 && cuadradobuscado.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR == 0)
                {
                    cuadradobuscado.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO = true;
                }

            }
            else
            {
                // A non-tree plot saved with zero growth days is moved to day 1, so it does not
                // stay at zero after loading.
                if(cuadradobuscado.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO == 0)
                {
                    //Corregir el creci,miento de la planta a 1 porque al parecer no crecía al cargar
                    cuadradobuscado.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO = 1;
                    // With growth set to 1 and the last growth day set to yesterday, the next
                    // CreceHuerto grows it one day.
                    cuadradobuscado.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME - 1;
                }
            }
            //aplicar el crecimiento guardado
            cuadradobuscado.GetComponent<CuadradoTerreno>().ActualizaCrecimientoGuardado();

            //aparcion objeto arbol si el abol frutal está crecido
            if (cuadradobuscado.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO)
            {
                // CreceHuerto runs here only when ARBOLFRUTALCRECIDO is set, whether that came
                // from the fruit-tree check above or was already true on the component.
                cuadradobuscado.GetComponent<CuadradoTerreno>().CreceHuerto();
            }
            // listoSegar is set last, after both growth calls, so the saved flag is the value left
            // on the component when this method ends.
            if (A17 == "True")
                cuadradobuscado.GetComponent<CuadradoTerreno>().listoSegar = true;
            else
                cuadradobuscado.GetComponent<CuadradoTerreno>().listoSegar = false;
        }

        else
        {
            // An unmatched plot is only logged. Nothing is created, and no further load is
            // attempted for it.
            Debug.Log("ERROR CARGANDO OBJETO: " + A1 + " ------------------------------------");
        }
    }

    /// <summary>
    /// Copies the name and transform from slots 1 to 10 onto an existing object, the reverse of
    /// SaveNameandTransform. Every value goes through FloatParseConComa, so the slots must use the
    /// decimal separator of currentCultureName. The method always returns null, and callers see the
    /// result through the object they passed in.
    /// </summary>
    public static GameObject LoadNameandTransform(GameObject objeto, bool esanimal = false)
    {
        objeto.name = VariablesGlobales.datosficherosave[1];
        Debug.Log(objeto.name);


        objeto.transform.position = new Vector3(FloatParseConComa(VariablesGlobales.datosficherosave[2]), FloatParseConComa(VariablesGlobales.datosficherosave[3]), FloatParseConComa(VariablesGlobales.datosficherosave[4]));

        Debug.Log("Posiciona " + objeto.name + ": " + objeto.transform.position);
        objeto.transform.eulerAngles = new Vector3(FloatParseConComa(VariablesGlobales.datosficherosave[5]), FloatParseConComa(VariablesGlobales.datosficherosave[6]), FloatParseConComa(VariablesGlobales.datosficherosave[7]));
        if (esanimal)
        {
            // Only the Y scale in slot 9 is checked. When it is above 2, one factor derived from
            // it is applied to all three axes, and slots 8 and 10 are ignored.
            if (FloatParseConComa(VariablesGlobales.datosficherosave[9]) > 2f)
            {
                Debug.Log("Detecta escala desproporcionada en animal " + objeto.name + " de " + FloatParseConComa(VariablesGlobales.datosficherosave[9]));
                String desproporcionada = FloatParseConComa(VariablesGlobales.datosficherosave[9]).ToString();
                Debug.Log("desproporcionada: " + desproporcionada);
                // Worked example for a saved scale of 12.5: the string is "12.5", its first two
                // characters "12" parse to 12, and 12 * 0.1 gives a uniform scale of 1.2. A
                // one-character string such as "3" is kept whole.
                desproporcionada = desproporcionada.Substring(0, Mathf.Min(2, desproporcionada.Length));
                Debug.Log("desproporcionada: " + desproporcionada);
                // This reparse uses the current culture, not currentCultureName. Cutting to two
                // characters can also leave a separator, as with "3.5" becoming "3." before it is
                // parsed.
                float desproporcionadanum = float.Parse(desproporcionada);
                Debug.Log("desproporcionada: " + desproporcionadanum);
                float factorproporcionado = (float)desproporcionadanum * 0.1f;
                objeto.transform.localScale = new Vector3(factorproporcionado, factorproporcionado, factorproporcionado);
                Debug.Log("Corregida escala desproporcionada a: " + factorproporcionado);
            }
            else
            {

                // Within the limit of 2, all three saved axes are applied unchanged. For example,
                // a saved 1, 1.5, 1 stays 1, 1.5, 1.
                objeto.transform.localScale = new Vector3(FloatParseConComa(VariablesGlobales.datosficherosave[8]), FloatParseConComa(VariablesGlobales.datosficherosave[9]), FloatParseConComa(VariablesGlobales.datosficherosave[10]));
            }
        }
        else
        {
            objeto.transform.localScale = new Vector3(FloatParseConComa(VariablesGlobales.datosficherosave[8]), FloatParseConComa(VariablesGlobales.datosficherosave[9]), FloatParseConComa(VariablesGlobales.datosficherosave[10]));
        }

        return null;
    }


    /// <summary>
    /// Parses a saved number with the number format of the culture named by currentCultureName, so
    /// the decimal separator follows that culture. Under a culture that uses a comma, "0,75" gives
    /// 0.75. A new CultureInfo is built on every call, an unknown culture name throws
    /// CultureNotFoundException, and null or malformed text throws from float.Parse.
    /// </summary>
    public static float FloatParseConComa(string datosaved)
    {
        System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(currentCultureName);

        return float.Parse(datosaved, culture.NumberFormat);
    }




    public static float DevuelvePosicionYTerrain(Vector3 posicion, bool losubeunpoco)
    {
        // The ray starts 30 units above the given point and is cast 100 units down, so it finds
        // ground from 30 units above to 70 units below that point.
        Ray ray = new Ray(posicion + Vector3.up * 30f, Vector3.down);
        RaycastHit raycastHit;
        float puntoaltura = posicion.y;
        float distancia = 100f;
        // 2048 is bit 11, so only colliders on layer 11 can be hit.
        int laserMask = 2048;
        if (Physics.Raycast(ray, out raycastHit, distancia, laserMask))
        {
            if (losubeunpoco)
                puntoaltura = raycastHit.point.y + 0.2f;
            else
                puntoaltura = raycastHit.point.y;
            return puntoaltura;

        }
        // With no hit the method returns 0, not the input height, so callers get y 0 when nothing
        // on the layer lies under the point.
        return 0;
    }
    /// <summary>
    /// Fills slots 1 to 10 in the order LoadNameandTransform reads them: name, position, Euler
    /// angles, then local scale. Floats are written with the current culture's ToString, so saving
    /// and loading work together only when that format matches currentCultureName.
    /// </summary>
    public static void SaveNameandTransform(GameObject objeto)
    {
        VariablesGlobales.datosficherosave[1] = objeto.name;
        VariablesGlobales.datosficherosave[2] = objeto.transform.position.x.ToString();
        VariablesGlobales.datosficherosave[3] = objeto.transform.position.y.ToString();
        VariablesGlobales.datosficherosave[4] = objeto.transform.position.z.ToString();
        VariablesGlobales.datosficherosave[5] = objeto.transform.eulerAngles.x.ToString();
        VariablesGlobales.datosficherosave[6] = objeto.transform.eulerAngles.y.ToString();
        VariablesGlobales.datosficherosave[7] = objeto.transform.eulerAngles.z.ToString();
        VariablesGlobales.datosficherosave[8] = objeto.transform.localScale.x.ToString();
        VariablesGlobales.datosficherosave[9] = objeto.transform.localScale.y.ToString();
        VariablesGlobales.datosficherosave[10] = objeto.transform.localScale.z.ToString();

    }
    /// <summary>
    /// Writes the same ten values as SaveNameandTransform in the same order: a length-prefixed name
    /// string followed by nine 4-byte floats. A reader must read them back in exactly this order.
    /// </summary>
    public static void SaveNameandTransformBinary(GameObject objeto, BinaryWriter writer)
    {



        writer.Write(objeto.name);
        writer.Write(objeto.transform.position.x);
        writer.Write(objeto.transform.position.y);
        writer.Write(objeto.transform.position.z);
        writer.Write(objeto.transform.eulerAngles.x);
        writer.Write(objeto.transform.eulerAngles.y);
        writer.Write(objeto.transform.eulerAngles.z);
        writer.Write(objeto.transform.localScale.x);
        writer.Write(objeto.transform.localScale.y);
        writer.Write(objeto.transform.localScale.z);

    }

    public static void SaveChest(GameObject objeto)
    {

        VariablesGlobales.datosficherosave[0] = "CHEST";
        SaveNameandTransform(objeto);
        // Slot 11 stores the chest colour as "#" plus eight hex digits for red, green, blue and
        // alpha, taken from the ColoreaObjeto component. The object must carry that component, or
        // this line throws.
        VariablesGlobales.datosficherosave[11] = "#" + ColorUtility.ToHtmlStringRGBA(objeto.GetComponent<ColoreaObjeto>().colorcito);


        //copiamos la colección CHEST temporal de este save a la colección CHEST
        CopiaColeccionChestTemporalaColeccionChest(objeto.name);


        Debug.Log("guardado Chest " + objeto.name);

    }
    /// <summary>
    /// Waits 0.01 seconds and then runs LoadCHEST, putting the chest load off until after the frame
    /// in which the coroutine started.
    /// </summary>
    static IEnumerator CoroutineLoadCHEST()
    {

        yield return new WaitForSeconds(0.01f);

        LoadCHEST();

    }




    /// <summary>
    /// Copies one chest's stored contents from its main key to a temporary key made by adding "t".
    /// The copy is done in both PlayerPrefs and FBPP, and the FBPP store is then saved. A missing
    /// source key copies an empty string, which overwrites whatever the temporary key held.
    /// </summary>
    public static void CopiaColeccionChestaColeccionChestTemporal(string coleccionChest)
    {


        string ParteIdPartida = "";
        // The game id is padded to two digits. An id of 7 gives "07", so chest "Cofre1" maps to
        // key "07-InventoryPro_Collection_Cofre1" and its temporary key ends in "Cofre1t". Ids of
        // 10 or more are used as they are.
        if (VariablesGlobales.IDPARTIDA < 10)
            ParteIdPartida = "0" + VariablesGlobales.IDPARTIDA.ToString();
        else
            ParteIdPartida = VariablesGlobales.IDPARTIDA.ToString();


        coleccionChest = ParteIdPartida + "-InventoryPro_Collection_" + coleccionChest;

        string coleccionChesttemporal = coleccionChest + "t";
        Debug.Log("intenta copiar en coleccion temporal " + coleccionChesttemporal);

        string datoscolecciongrandes = PlayerPrefs.GetString(coleccionChest, "");

        // Both branches end with the same SetString, so the temporary key always ends up holding
        // the main key's value whether or not it existed before.
        if (PlayerPrefs.HasKey(coleccionChesttemporal))
        {
            PlayerPrefs.DeleteKey(coleccionChesttemporal);
            PlayerPrefs.SetString(coleccionChesttemporal, datoscolecciongrandes);
            Debug.Log("---Copiado de colecciones chest en chest temporal --- " + coleccionChest);
        }
        else
        {
            PlayerPrefs.SetString(coleccionChesttemporal, datoscolecciongrandes);
            Debug.Log("---Copiado de colecciones chest en chest temporal --- " + coleccionChest);
        }



        // The FBPP copy repeats the PlayerPrefs copy for the same pair of keys. Both stores are
        // written, so they stay in step for this chest.
        string datoscolecciongrandesFBPP = FBPP.GetString(coleccionChest, "");
        Debug.Log("---FBPP Copiado de colecciones " + coleccionChest + ": " + datoscolecciongrandesFBPP + " en coleccion " + coleccionChesttemporal);
        if (FBPP.HasKey(coleccionChesttemporal))
        {
            FBPP.DeleteKey(coleccionChesttemporal);
        }
        FBPP.SetString(coleccionChesttemporal, datoscolecciongrandesFBPP);

        // FBPP.Save runs after the temporary key is written, persisting the FBPP copy.
        FBPP.Save();
        Debug.Log("Save coleccion con PlayerPrefs FBPP de Chest " + coleccionChest);
    }

    /// <summary>
    /// Does the reverse copy, from the temporary key ending in "t" back to the main key, in both
    /// PlayerPrefs and FBPP. It builds the key names with the same padding rule, so the two methods
    /// always address the same pair. An absent temporary key writes an empty string to the main
    /// key, which clears the chest's stored contents.
    /// </summary>
    public static void CopiaColeccionChestTemporalaColeccionChest(string coleccionChest)
    {
        string ParteIdPartida = "";
        if (VariablesGlobales.IDPARTIDA < 10)
            ParteIdPartida = "0" + VariablesGlobales.IDPARTIDA.ToString();
        else
            ParteIdPartida = VariablesGlobales.IDPARTIDA.ToString();


        coleccionChest = ParteIdPartida + "-InventoryPro_Collection_" + coleccionChest;
        string coleccionChesttemporal = coleccionChest + "t";

        //el dato a copia que venía de la temp es este
        string datoscolecciongrandes = PlayerPrefs.GetString(coleccionChesttemporal, "");

        // As in the forward copy, deleting first and then setting leaves the same result as a
        // plain SetString. The main key ends up holding the temporary value either way.
        if (PlayerPrefs.HasKey(coleccionChest))
        {
            PlayerPrefs.DeleteKey(coleccionChest);
            PlayerPrefs.SetString(coleccionChest, datoscolecciongrandes);
            Debug.Log("---Copiado de colecciones chest temporal en chest --- " + coleccionChest);
        }
        else
        {
            PlayerPrefs.SetString(coleccionChest, datoscolecciongrandes);
            Debug.Log("---Copiado de colecciones chest temporal en chest --- " + coleccionChest);
        }


        string datoscolecciongrandesFBPP = FBPP.GetString(coleccionChesttemporal, "");
        if (FBPP.HasKey(coleccionChest))
        {
            FBPP.DeleteKey(coleccionChest);

        }
        FBPP.SetString(coleccionChest, datoscolecciongrandesFBPP);
        // FBPP.Save makes the committed chest contents persistent. Without it, the FBPP change
        // would stay in memory only.
        FBPP.Save();
        Debug.Log("Save coleccion con PlayerPrefs FBPP de Chest Temporal " + coleccionChesttemporal + " a Chest " + coleccionChest);
        Debug.Log(datoscolecciongrandesFBPP);
    }

}
