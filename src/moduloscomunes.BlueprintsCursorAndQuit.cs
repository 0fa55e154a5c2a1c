/*
 * Static helpers on a MonoBehaviour that read and write shared game state held in
 * VariablesGlobales: finding a structure with room left, buffering bought animals until they are
 * revealed, locking and unlocking crafting blueprints in the inventory database, spawning sound
 * and particle prefabs, deciding whether the player may act, switching cursor and input-map modes,
 * quitting, and restoring skillbar items after a structure move. Results are often returned
 * through globals rather than return values: the chosen structure goes to estructuraconsitiolibre
 * and an NPC-unlocked blueprint goes to bpnpc. Bought animals pass through a fixed 50-slot buffer:
 * CreaAnimalCompradoenMatrizyLoOculta stores and hides them, and MuestraAnimalesComprados later
 * activates and clears them. The static methods that start coroutines borrow the instance in
 * THISMODULOSCOMUNES, so that object must exist and be active first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LeanGUI;
using UnityEngine.EventSystems;
using Obi;
using GeNa.Core;
using TMPro;
using GPUInstancer;
using DG.Tweening;
using Devdog.General.ThirdPerson;
using Devdog.InventoryPro;
using Devdog.General.UI;
using Devdog.General;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;
using UnityEngine.Rendering.PostProcessing;
using Wave.Essence.NaturalLocomotion;
using UnityEngine.InputSystem;
using Pixelplacement;
using ColorPalette;
using WaveEssenceExamplesNM.NaturalLocomotion;
using UnityEngine.ProBuilder;
using Aura2API;
using Devdog.InventoryPro.Examples;
using GeNa.Scripts.Core;
using YourLaptopGame;
using EasyBuildSystem.Runtimes.Shared.Component.Storage;
using EasyBuildSystem.Features.Scripts.Plugins.Storage.Inventory;
using VIVE.Ultimate.Interactions.ToolSupports.Hammer;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using Steamworks;
using System.Linq;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
using vSimpleGatherSystem.Demo_Scripts.ThirdPerson;




public partial class moduloscomunes : MonoBehaviour
{


    //Funciones ESTRUCTURAS y TERRENO DE LABRANZA

    public static bool TienesEspacioenEstructura(string tipoestructura)
    {

        // Scans the parallel arrays estructuras and estructurastipo over slots 0 to
        // maximasestructurasposibles - 1. In every case the first slot whose type string matches
        // exactly and whose Gallinero component has HABITANTES below CAPACIDADMAXIMA wins. For
        // example, with capacity 4, a structure holding 4 is skipped and one holding 3 is chosen.
        Debug.Log("busca estructura: " + tipoestructura);

        // The match is case-sensitive, so "coop" reaches default and returns false. In that case,
        // and on every other false result, estructuraconsitiolibre keeps whatever it held before,
        // so callers should read it only after a true result.
        switch (tipoestructura)
        {
            case "HENHOUSE":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    // Empty slots are null and skipped, so structures need not be packed at the
                    // front of the array.
                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "HENHOUSE")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            // Every case, whatever its type string, reads the Gallinero component.
                            // Each registered structure must carry one, or GetComponent returns
                            // null and the property read throws.
                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                // The free structure is handed back through this global, not the
                                // return value. The caller reads it right after a true result to
                                // place the new resident.
                                VariablesGlobales.estructuraconsitiolibre = gallinero;
                                return true;
                            }

                        }
                    }

                }
                return false;

            // This case and the next two differ from the others only in logging whether a
            // structure was found.
            case "COOP":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "COOP")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                VariablesGlobales.estructuraconsitiolibre = gallinero;

                                Debug.Log("encuentra estructura: " + tipoestructura);
                                return true;
                            }

                        }
                    }

                }

                Debug.Log("no encuentra estructura: " + tipoestructura);
                return false;


            case "BARN":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "BARN")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                VariablesGlobales.estructuraconsitiolibre = gallinero;

                                Debug.Log("encuentra estructura: " + tipoestructura);
                                return true;
                            }

                        }
                    }

                }

                Debug.Log("no encuentra estructura: " + tipoestructura);
                return false;

            case "STABLE":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "STABLE")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                VariablesGlobales.estructuraconsitiolibre = gallinero;

                                Debug.Log("encuentra estructura: " + tipoestructura);
                                return true;
                            }

                        }
                    }

                }

                Debug.Log("no encuentra estructura: " + tipoestructura);
                return false;

            case "DOGHOUSE":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "DOGHOUSE")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                VariablesGlobales.estructuraconsitiolibre = gallinero;
                                return true;
                            }

                        }
                    }

                }
                return false;

            case "CATHOUSE":

                for (int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++)
                {


                    if (VariablesGlobales.estructuras[i] != null)
                    {
                        if (VariablesGlobales.estructurastipo[i] == "CATHOUSE")
                        {

                            GameObject gallinero = VariablesGlobales.estructuras[i];

                            int maximogallinas = gallinero.GetComponent<Gallinero>().CAPACIDADMAXIMA;

                            if (gallinero.GetComponent<Gallinero>().HABITANTES < maximogallinas)
                            {

                                VariablesGlobales.estructuraconsitiolibre = gallinero;
                                return true;
                            }

                        }
                    }

                }
                return false;


            // Unknown type strings fall through here without logging and without touching
            // estructuraconsitiolibre.
            default:
                return false;
        }
    }




    //Funciones ANIMALES COMPRADOS
    private void InicializaMatrizAnimalesComprados()
    {
        // The bound of 50 is hard-coded and must match the size of animalescomprados and the 50
        // used by the store and reveal loops below.
        for (int i = 0; i < 50; i++)
        {
            VariablesGlobales.animalescomprados[i] = null;
        }
    }

    //Funciones TERRENO CUADRADO LABRANZA
    private void InicializaMatrizTerrenos()
    {
        // Clears every slot up to cuadradosterrenomaximo. The array must be at least that long or
        // the loop throws.
        for (int i = 0; i < VariablesGlobales.cuadradosterrenomaximo; i++)
        {
            VariablesGlobales.cuadradosterreno[i] = null;
        }
    }

    //Funciones TIENDAS
    private void InicializaMatrizTiendas()
    {
        // Same pattern for tiendasconhorario, bounded by tiendasconhorariomaximo.
        for (int i = 0; i < VariablesGlobales.tiendasconhorariomaximo; i++)
        {
            VariablesGlobales.tiendasconhorario[i] = null;
        }
    }

    /// <summary>
    /// Puts the object in the first free slot of the 50-slot buffer and, by default, deactivates it
    /// so it stays unseen until MuestraAnimalesComprados runs. If all 50 slots are full the method
    /// returns without storing it, and the object is left active and untracked.
    /// </summary>
    public static void CreaAnimalCompradoenMatrizyLoOculta(GameObject animal, bool looculta = true)
    {
        for (int i = 0; i < 50; i++)
        {
            if (VariablesGlobales.animalescomprados[i] == null)
            {
                VariablesGlobales.animalescomprados[i] = animal;

                if (looculta)
                {
                    VariablesGlobales.animalescomprados[i].SetActive(false);
                }

                // Returns after the first free slot so one object takes exactly one slot; calling
                // twice with the same object stores it twice.
                return;
            }
        }

    }
    /// <summary>
    /// Reveals every buffered object and empties its slot, so each purchase is shown once. A second
    /// call with no new purchases does nothing.
    /// </summary>
    public static void MuestraAnimalesComprados()
    {

        for (int i = 0; i < 50; i++)
        {
            if (VariablesGlobales.animalescomprados[i] != null)  //encuentra un animal recien comprado
            {

                VariablesGlobales.animalescomprados[i].SetActive(true);

                // Only objects tagged "Vehiculo" get the CarTrigger step, and they must carry that
                // component. The call comes after SetActive(true) on the same object.
                if (VariablesGlobales.animalescomprados[i].CompareTag("Vehiculo"))
                {
                    Debug.Log("Muestra vehiculo " + VariablesGlobales.animalescomprados[i].name);
                    VariablesGlobales.animalescomprados[i].GetComponent<CarTrigger>().DetieneParticulasVehiculo();
                    Debug.Log("Detiene particulas vehiculo " + VariablesGlobales.animalescomprados[i].name);
                }


                // Clearing the slot frees it for the next purchase stored by
                // CreaAnimalCompradoenMatrizyLoOculta.
                VariablesGlobales.animalescomprados[i] = null;
            }
        }
    }


    //Funciones BluePrints
    public static CraftingBlueprint AprendeBluePrints(string nameitem)
    {

        //mira recipes que hay en el database
        Debug.Log("intenta desbloquear " + nameitem);

        // Walks every category and every blueprint in the inventory database. The lookup key is
        // customName, while the log prints the asset name.
        foreach (CraftingCategory cat in ItemManager.database.craftingCategories)
        {
            foreach (CraftingBlueprint cb in cat.blueprints)
            {
                // Both sides are trimmed, so stray spaces do not break the match, but Equals is
                // case-sensitive. "bread" will not find "Bread".
                if (cb.customName.Trim().Equals(nameitem.Trim()))
                {
                    // Only the first matching blueprint is marked learned; a duplicate customName
                    // in a later category stays untouched.
                    cb.playerLearnedBlueprint = true;
                    Debug.Log("receta desbloqueada: " + cb.name);
                    return cb;
                }
            }



        }
        // Null means no blueprint had that name. CompruebaDesbloqueodeRecetasNPC stores this
        // result as is, so bpnpc can be null even on an unlock level.
        return null;
    }

    /// <summary>
    /// Sets playerLearnedBlueprint on every blueprint in every category, with no name filter.
    /// </summary>
    public static void AprendeTodoslosBluePrints()
    {
        Debug.Log("Modo DEBUG - aprendes todas las recetas");

        foreach (CraftingCategory cat in ItemManager.database.craftingCategories)
        {
            foreach (CraftingBlueprint cb in cat.blueprints)
            {
                cb.playerLearnedBlueprint = true;
            }


        }
    }

    /// <summary>
    /// Locks each named blueprint through InicializaBluePrint. Blueprints not named here keep
    /// whatever playerLearnedBlueprint value they already had, so adding a recipe that must start
    /// locked means adding a line here. A misspelt name silently locks nothing, because the null
    /// result is ignored.
    /// </summary>
    public static void InicializaBluePrints()
    {

        //bloqueamos todas las recetas salvo las que se quieren desbloquear en el principio
        InicializaBluePrint("Hen house");
        InicializaBluePrint("Small Barn");
        InicializaBluePrint("Mayonnaise machine");
        InicializaBluePrint("Bronze hoe");
        InicializaBluePrint("Bronze rake");
        InicializaBluePrint("Bronze watering can");

        //recetas desde el inicio USADAS PARA SER RECLUTADO POR LA ALCALDESA

        InicializaBluePrint("Barn");
        InicializaBluePrint("Beehive");
        InicializaBluePrint("Worm castings");
        InicializaBluePrint("Stable");
        InicializaBluePrint("Preserves Jar");
        InicializaBluePrint("Basic retaining soil");
        InicializaBluePrint("Silver hoe");
        InicializaBluePrint("Silver rake");
        InicializaBluePrint("Silver watering can");
        InicializaBluePrint("Cheese press");
        InicializaBluePrint("Organic fertiliser");
        InicializaBluePrint("Gold hoe");
        InicializaBluePrint("Gold rake");
        InicializaBluePrint("Gold watering can");
        InicializaBluePrint("Premium retaining soil");
        InicializaBluePrint("Diamond hoe");
        InicializaBluePrint("Diamond rake");
        InicializaBluePrint("Diamond watering can");
        InicializaBluePrint("Bronze axe");

        InicializaBluePrint("Cat house");
        InicializaBluePrint("Dog house");

        InicializaBluePrint("Silver axe");
        InicializaBluePrint("Gold axe");
        InicializaBluePrint("Diamond axe");

        InicializaBluePrint("Furnace");
        InicializaBluePrint("Bronze pickaxe");
        InicializaBluePrint("Stone oven");
        InicializaBluePrint("Silver pickaxe");
        InicializaBluePrint("Gold pickaxe");
        InicializaBluePrint("Diamond pickaxe");


        InicializaBluePrint("Double bed");
        InicializaBluePrint("Stone fireplace");
        InicializaBluePrint("Dining room chair");
        InicializaBluePrint("Garden chair");
        InicializaBluePrint("Slipper chair");
        InicializaBluePrint("Old chair");
        InicializaBluePrint("Cafe chair");
        InicializaBluePrint("Varnished wooden chair");
        InicializaBluePrint("Stone chair");

        InicializaBluePrint("English couch");
        InicializaBluePrint("Settee couch");
        InicializaBluePrint("Wardrobe");
        InicializaBluePrint("Cafe table");
        InicializaBluePrint("Varnished wooden table");
        InicializaBluePrint("Small wooden table");
        InicializaBluePrint("Circular wooden table");
        InicializaBluePrint("Dining table");
        InicializaBluePrint("Stone table");
        InicializaBluePrint("Benchseat");

        InicializaBluePrint("Well");
        InicializaBluePrint("Garage");
        InicializaBluePrint("Mill");
        InicializaBluePrint("Small greenhouse");
        InicializaBluePrint("Large greenhouse");
        InicializaBluePrint("Sprinkler");

        InicializaBluePrint("Burger");
        InicializaBluePrint("Cheesecake");
        InicializaBluePrint("Biscuits");
        InicializaBluePrint("Pancakes");
        InicializaBluePrint("Pizza");
        InicializaBluePrint("Pretzel");
        InicializaBluePrint("Vegetarian sandwich");
        InicializaBluePrint("Scrambled eggs");
        InicializaBluePrint("Strawberry pie");
        InicializaBluePrint("Waffle");
        InicializaBluePrint("Grilled fish fillet");
        InicializaBluePrint("Fries");
        InicializaBluePrint("Muffin");
        InicializaBluePrint("Pumpkin pie");
        InicializaBluePrint("Caviar");
        InicializaBluePrint("Fish and chips");
        InicializaBluePrint("Fish soup");

        // This message is logged after the skill-related group; the later NPC group is locked
        // after its own message.
        Debug.Log("Inicializado correcta de recetas Blueprints de skills");


        //EN AFINIDAD NPC

        Debug.Log("Inicializado correcta de recetas Blueprints de afinidad NPCs");

        // These names are the ones CompruebaDesbloqueodeRecetasNPC can later unlock, so they start
        // locked here.
        InicializaBluePrint("Potato omelet");
        InicializaBluePrint("Bread");
        InicializaBluePrint("Baguette");
        InicializaBluePrint("Butter roll");
        InicializaBluePrint("Croissant");
        InicializaBluePrint("Hot dog");
        InicializaBluePrint("Peanut butter sandwich");
        InicializaBluePrint("Puff pastry");
        InicializaBluePrint("Samsa");
        InicializaBluePrint("Tacos");
        InicializaBluePrint("American breakfast");
        InicializaBluePrint("Bagel");
        InicializaBluePrint("Chocolate cake");
        InicializaBluePrint("Strawberry cream cake");
        InicializaBluePrint("Cupcake");
        InicializaBluePrint("Vanilla ice cream");
        InicializaBluePrint("Lamingtons");
        InicializaBluePrint("Onion rings");
        InicializaBluePrint("Fruitcake");
        InicializaBluePrint("Pineapple rings");
        InicializaBluePrint("Durum");
        InicializaBluePrint("Apple pie");


    }



    /// <summary>
    /// Maps an NPC name and the level just reached to at most one blueprint, unlocks it with
    /// AprendeBluePrints and leaves it in bpnpc. Only odd levels 3, 5, 7 and 9 appear, and each NPC
    /// has its own subset of them.
    /// </summary>
    public static void CompruebaDesbloqueodeRecetasNPC(string nombre, int nivelsubido)
    {
        // Reset first so a caller always sees null when nothing unlocks. For example, level 4 or
        // an unlisted name leaves bpnpc null, while level 3 for a listed NPC sets it to the
        // blueprint found.
        VariablesGlobales.bpnpc = null;

        // Matching is on the exact, case-sensitive name string; an unknown name skips every case.
        switch (nombre)
        {
            case "Peter":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Onion rings");
                        break;
                    case 5:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Hot dog");
                        break;
                }
                break;
            case "Matthew":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Bread");
                        break;
                }
                break;
            case "Paul":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Baguette");
                        break;
                }
                break;
            case "Lydia":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Butter roll");
                        break;
                    case 5:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Apple pie");
                        break;
                }
                break;
            case "Amanda":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Croissant");
                        break;
                }
                break;
            case "Mary":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Chocolate cake");
                        break;
                    case 5:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Peanut butter sandwich");
                        break;
                    case 7:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Vanilla ice cream");
                        break;
                    case 9:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Lamingtons");
                        break;
                }
                break;
            case "Anne":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Puff pastry");
                        break;
                }
                break;
            case "David":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Samsa");
                        break;
                }
                break;
            case "Sarah":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Tacos");
                        break;
                }
                break;
            case "Michael":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("American breakfast");
                        break;
                }
                break;
            case "Eva":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Bagel");
                        break;
                }
                break;
            case "Kiko":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Strawberry cream cake");
                        break;
                    case 5:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Potato omelet");
                        break;
                    case 7:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Durum");
                        break;
                    case 9:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Fruitcake");
                        break;
                }
                break;
            case "Rachel":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Cupcake");
                        break;
                }
                break;
            case "Heidi":

                switch (nivelsubido)
                {
                    case 3:
                        VariablesGlobales.bpnpc = moduloscomunes.AprendeBluePrints("Pineapple rings");
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Mirror of AprendeBluePrints: same trimmed, case-sensitive customName search, but it clears
    /// playerLearnedBlueprint on the first match. It returns that blueprint, or null when no name
    /// matches.
    /// </summary>
    public static CraftingBlueprint InicializaBluePrint(string nameitem)
    {

        //mira recipes que hay en el database

        foreach (CraftingCategory cat in ItemManager.database.craftingCategories)
        {
            foreach (CraftingBlueprint cb in cat.blueprints)
            {
                if (cb.customName.Trim().Equals(nameitem.Trim()))
                {
                    cb.playerLearnedBlueprint = false;

                    return cb;
                }
            }



        }
        return null;
    }

    public static void PlaySoundWaterWalking(Vector3 posicion) {

        // The int overload of Random.Range excludes its upper bound, so numero is 0 to 5.
        int numero = UnityEngine.Random.Range(0, 6);

        switch (numero)
        {

            case 0:
                // Resources.Load reads the prefab from a Resources folder by name. The instance is
                // not kept here, so the prefab must remove itself when done.
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking1"), posicion, Quaternion.identity);
                break;


            case 1:
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking2"), posicion, Quaternion.identity);
                break;


            case 2:
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking3"), posicion, Quaternion.identity);
                break;

            case 3:
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking4"), posicion, Quaternion.identity);
                break;

            case 4:
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking5"), posicion, Quaternion.identity);
                break;


            // Value 5 lands here and spawns variant 1 again. Variant 1 therefore comes up 2 times
            // in 6 and each other variant 1 time in 6.
            default:
                UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX waterwalking1"), posicion, Quaternion.identity);
                break;

        }

    }

    public static void PlaySoundPlacement(Vector3 posicion)
    {

        // Range(0, 2) yields 0 or 1, giving each placement prefab an even chance.
        int numero = UnityEngine.Random.Range(0, 2);

        if (numero == 0)
        {
            UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX Placement1"), posicion, Quaternion.identity);
        }
        else
        {
            UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX Placement2"), posicion, Quaternion.identity);
        }

    }

    public static void ParticulasdeWateryAudio3D(Vector3 posicion)
    {

        // Offsets the spawn 0.1 up and 0.2 along world back (negative z). A call at (0, 0, 0)
        // spawns at (0, 0.1, -0.2).
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX_WaterSplashyAUDIO3d"), (posicion + Vector3.up * 0.1f + Vector3.back * 0.2f), Quaternion.identity);

    }

    public static void ParticulasdeWatersinAudio3D(Vector3 posicion)
    {

        // Same offset as the audio version; only the prefab differs.
        UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("FX_WaterSplashnoAUDIO3d"), (posicion + Vector3.up * 0.1f + Vector3.back * 0.2f), Quaternion.identity);

    }

    /// <summary>
    /// Returns true only when the player is not next to one of the listed interactables, is not
    /// fishing, and the base-layer clip is an idle, run, walk, turn or gather animation. Any other
    /// state, including no clip at all, returns false.
    /// </summary>
    public static bool PersonajePuedeHacerAccion()
    {


        // With no selected trigger handler these proximity checks are skipped and only the
        // animator decides.
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
        {
            // Chests are recognised by a case-sensitive "chest" in the object name, not by a
            // component.
            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name.Contains("chest"))
            {
                Debug.Log("no actua porque estás junto a un cofre " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }

            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.gameObject.GetComponent<ActivateGameObjectWorkbench>() != null)
            {
                Debug.Log("no actua porque estás junto a mesa de crafteo " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }

            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.gameObject.GetComponent<ActivateGameObject>() != null)
            {
                Debug.Log("no actua porque estás junto a una máquina de crafteo " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }


            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.gameObject.GetComponent<CraftMachine>() != null)
            {
                Debug.Log("no actua porque estás junto a una máquina de crafteo " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }

            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.gameObject.GetComponent<ColmenadeAbejasTrigger>() != null)
            {
                Debug.Log("no actua porque estás junto a una colmena de abejas " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }

            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.gameObject.GetComponent<TriggerEstructuraEBS>() != null)
            {
                Debug.Log("no actua porque estás junto a una estructura movible " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name);
                return false;

            }

        }



        // Checked before the clip name, so fishing blocks the action even while a walk or idle
        // clip is playing.
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("pescando") == true)
        {
            //ESTÁ PESCANDO NO HAGAS NADA O CANCELARÁS EL MINIJUEGO (YA QUEDA DETENIDO AL HACER LA ACCION)
            return false;
        }

        // Reads the first clip of layer 0. During a blend this is the first entry the animator
        // reports, so the name test sees only that clip.
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0).Length != 0)
        {

            string nombreanim = VariablesGlobales.protagonista.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name;

            // Substring tests: any clip whose name contains one of these words counts, such as a
            // clip with "Run" anywhere in its name.
            if (nombreanim.Contains("Idle") || nombreanim.Contains("Run") || nombreanim.Contains("Walk") || nombreanim.Contains("Turn") || nombreanim.Contains("recolectar"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // No clip info on layer 0 means no action is allowed.
        return false;

    }

    public static void CierraTodaslasVentanasInfo()
    {
        // Calls Hide on each entry in order but returns at the first null entry, so windows after
        // a null slot are left as they are. Each entry must carry a UIWindow component.
        if (VariablesGlobales.VENTANASINFO.Length != 0)
        {
            for (int i = 0; i < VariablesGlobales.VENTANASINFO.Length; i++)
            {
                if (VariablesGlobales.VENTANASINFO[i] == null)
                {
                    return;
                }

                VariablesGlobales.VENTANASINFO[i].GetComponent<UIWindow>().Hide();

            }

        }
    }



    /// <summary>
    /// Locks and hides the cursor and marks it hidden. Unlike OcultaCursor, it checks no windows,
    /// simulates no click and leaves the input action map alone.
    /// </summary>
    public static void OcultaCursorAlLoadLevel()
    {

        UnityEngine.Cursor.lockState = CursorLockMode.Locked;
        UnityEngine.Cursor.visible = false;
        VariablesGlobales.CURSOROCULTO = true;

    }

    /// <summary>
    /// Acts only when none of these four windows is visible; otherwise nothing changes and only the
    /// log line runs. Each of these globals must be assigned, or the checks throw.
    /// </summary>
    public static void OcultaCursor(bool cambiaMap = true)
    {
        if (VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible == false
            && VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible == false
           && VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible == false
           && VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible==false
            )
        {

            VariablesGlobales.m_MangueraPulsada = false; //evita parpadeo de rotación de cursor al cerrar una ventana (la anterior tenia manguera activada)


            // Cursor lock and visibility are set before the simulated click.
            UnityEngine.Cursor.lockState = CursorLockMode.Locked;
            UnityEngine.Cursor.visible = false;
            moduloscomunes.MouseClickSimulate();

            VariablesGlobales.CURSOROCULTO = true;

            // Pass false to keep the current input action map while still hiding the cursor.
            if (cambiaMap)
            {
                if (VariablesGlobales.protagonista != null)
                {
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapPlayer(); //nuevo input system jul2024
                }
            }


            // Only when paused outside the start menu: resumes the game, starts
            // OcultaCursorRetardo on the shared instance and closes the info windows.
            if (VariablesGlobales.MENUINICIALENMARCHA == false && VariablesGlobales.PAUSAACTIVADA == true)
            {//si se ha abierto la pausa en fpso...


                Debug.Log("detecta que la pausa esta activada");
                moduloscomunes.ResumeGame(false);

                // A static method cannot start a coroutine itself, so it borrows
                // THISMODULOSCOMUNES. That object must be active or StartCoroutine fails.
                moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaCursorRetardo());


                CierraTodaslasVentanasInfo();
                Debug.Log("cierra ventanas info");

            }


            // Runs whenever the window checks pass, whether or not the pause branch above was
            // taken.
            OcultaCursorPAU();

        }


        // Logged on every call, including calls where a visible window blocked the hide.
        Debug.Log("orden de ocultar el cursor");


    }


    /// <summary>
    /// Instance coroutine: switches the player to the UI action map after a delay. WaitForSeconds
    /// uses scaled time, so it does not finish while Time.timeScale is 0.
    /// </summary>
    public IEnumerator CambiaActionMapUI(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapUI(); //nuevo input system jul2024

    }




    public static void MuestraCursor(bool cambiaMap = true)
    {
        // Before the main scene has finished loading this returns at once, leaving the cursor
        // lock, CURSOROCULTO and the action map unchanged.
        if (VariablesGlobales.COMPLETADACARGAESCENAPRINCIPAL == false)
        {
            Debug.Log("no muestra cursor porque no se ha completado la carga de la escena principal");
            return;
        }

        // The cursor is always unlocked here, even when it stays invisible below.
        UnityEngine.Cursor.lockState = CursorLockMode.None;

        VariablesGlobales.CURSOROCULTO = false;

        if (cambiaMap)
        {
            if (VariablesGlobales.protagonista != null)
            {

                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapUI(); //nuevo input system jul2024
            }

        }

        bool controlleractivo = VariablesGlobales.CONTROLLERACTIVADO;
        // With a controller active the cursor is unlocked but kept invisible; only mouse play
        // shows it.
        if (controlleractivo)
        {

            UnityEngine.Cursor.visible = false;
        }
        else
        {
            UnityEngine.Cursor.visible = true;
        }

        // Runs on every call that passes the load check, whatever the controller state.
        DetienealPersonaje();

        Debug.Log("orden de mostrar el cursor");
    }

    public static void QuitGameForzoso()
    {
        // Quits straight away with no prompt. Application.Quit has no effect in the Unity editor.
        UnityEngine.Application.Quit();
    }


    public static void QuitGame()
    {

        // With VersionSTEAMPLAYTEST set, quitting takes two calls: the first shows the end-demo
        // window and the cursor, and a call made while that window is visible quits.
        if (VariablesGlobales.VersionSTEAMPLAYTEST)
        {


            if (VariablesGlobales.INFOWindowENDdemo.GetComponent<UIWindow>().isVisible == false)
            {
                VariablesGlobales.INFOWindowENDdemo.GetComponent<UIWindow>().Show();
                moduloscomunes.MuestraCursor();
            }
            else
            {
                UnityEngine.Application.Quit();
            }

        }
        else
        {

            UnityEngine.Application.Quit();
        }

    }



    /// <summary>
    /// Starts the delayed item check on the shared instance, because a static method cannot run a
    /// coroutine.
    /// </summary>
    public static void CompruebaPerdidaItemsEBS()
    {
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CompruebaPerdidasItems());
    }

    private static IEnumerator CompruebaPerdidasItems()
    {
        // The check runs half a second after the request so the item count is read after that
        // delay.
        yield return new WaitForSeconds(0.5f);//retardo por minijuegos activados en mano para no contar como perdida

        // Item recovery runs only for a move that started from the skillbar, and an ID of 0 is
        // treated as no item.
        if (VariablesGlobales.moviendoestructuradesdeskillbar == true)
        {
            if (VariablesGlobales.ultimoitemusadoID > 0)
            {
                Debug.Log("antes tenias " + VariablesGlobales.ultimoitemusadoCANTIDAD + " de itemID " + VariablesGlobales.ultimoitemusadoID);

                uint currentitems = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(VariablesGlobales.ultimoitemusadoID);

                Debug.Log("ahora tienes " + currentitems);

                //comprueba que no se ha perdido el item

                if (currentitems < VariablesGlobales.ultimoitemusadoCANTIDAD)
                {
                    //perdemos el item, recuperamos del database

                    uint cantidaddiferencia = VariablesGlobales.ultimoitemusadoCANTIDAD - currentitems;

                    for (int i = 0; i < cantidaddiferencia; i++)
                    {
                        // The ID is used directly as an index into the database items list, so it
                        // must be a valid index there.
                        VariablesGlobales.COLECCIONSKILLBAR.AddItem(Devdog.InventoryPro.ItemManager.database.items[(int)VariablesGlobales.ultimoitemusadoID]);

                        Debug.Log("ERROR: recupera item perdido en skillbar---------------");
                    }


                }


            }

        }

        // These flags and the ID reset on every run, whether or not a recovery happened, so each
        // check handles one move only.
        VariablesGlobales.moviendoestructuradesdeskillbar = false;
        VariablesGlobales.moviendoestructuraEBS = false;
        VariablesGlobales.ultimoitemusadoID = 0;

    }

    public static void DestruyeIndicadorEBSpreview(GameObject objetoEBS)
    {

        // Transform.Find here looks only at direct children named "preview" and returns null when
        // there is none.
        Transform previewindicatorparent = objetoEBS.transform.Find("preview"); //aplica solo cuando se instancia un objeto EBS,y no queda el indicador de construccion por ahí
        if (previewindicatorparent != null)
        {

            previewindicatorparent.gameObject.SetActive(false);
            Debug.Log("oculta parte preview de EBS");

        }

        // Destroy takes effect at the end of the frame, so the reference and flag are cleared now
        // to stop other code from reusing the moving structure.
        if (VariablesGlobales.EstructuraEBSenmovimiento != null)
        {
            Debug.Log("destruye parte EBS que se ha movido de sitio");
            UnityEngine.Object.Destroy(VariablesGlobales.EstructuraEBSenmovimiento);

            VariablesGlobales.EstructuraEBSenmovimiento = null;
            VariablesGlobales.moviendoestructuraEBS = false;

        }

        // Runs on every call, leaving the builder in its no-build mode even when nothing was
        // hidden or destroyed.
        BuilderBehaviour.Instance.ChangeMode(BuildMode.None);
    }

    /// <summary>
    /// Adds the given quantity of the item with ID 8 to the main inventory collection, which is
    /// passed as both target and argument. A quantity of 0 is passed through unchanged.
    /// </summary>
    public static void SumaMadera(uint cantidad)
    {



        VariablesGlobales.COLECCIONINVENTARIO.AddItembyID(VariablesGlobales.COLECCIONINVENTARIO, 8, cantidad);

    }


}
