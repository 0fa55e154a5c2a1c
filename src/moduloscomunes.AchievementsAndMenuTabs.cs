/*
 * Static helpers on the shared moduloscomunes component cover four jobs: unlocking achievements,
 * routing item drops to drag-and-drop windows, switching the inventory menu tabs, and setting
 * progress flags for zones and world objects. Every achievement method uses the same guard (Steam
 * build, Steam initialised, STEAMmanager present) before calling
 * SteamScript.ActivaAchievementSteam, and most also call ActivaAchievementNOSteam with the same
 * id. Tab switching always goes through CierraPestañas first, which hides every tab, and then
 * shows one window and raises its tab button through SubirBoton. Zones, farm objects and lost
 * objects are tracked in global strings, where the character '1' at index id marks that id as
 * done. IniciaHombre spawns the player and wires the camera, inventory and customisation to it, in
 * that order.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Unlocks the money achievements 52 to 56 from the running total. The checks are separate ifs,
    /// not else-ifs, so every threshold passed fires on each call. For example, a total of 120000
    /// reports 52, 53 and 54 every time this runs.
    /// </summary>
    public static void CompruebaACHIEVEMENTdinero()
    {
        // The (int) cast turns DINEROACUMULADO into an int before the threshold comparisons.
        int dinerototal = (int)VariablesGlobales.DINEROACUMULADO;
        
        // All three conditions must hold before GetComponent is reached, so a missing manager or
        // an uninitialised Steam simply skips the Steam path.
        if (VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            // The comparisons are strict, so a total of exactly 10000 does not yet unlock 52.
            if (dinerototal > 10000)//5
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(52);
            }
            if (dinerototal > 50000)//6
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(53);
            }
            if (dinerototal > 100000)//7
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(54);
            }
            if (dinerototal > 500000)//8
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(55);
            }
            if (dinerototal > 1000000)//9
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(56);
            }
        }

        // The non-Steam path runs unconditionally, so on a Steam build each id goes to both
        // systems.
        if (dinerototal > 10000)//5
        {
            ActivaAchievementNOSteam(52);
        }
        if (dinerototal > 50000)//6
        {
            ActivaAchievementNOSteam(53);
        }
        if (dinerototal > 100000)//7
        {
            ActivaAchievementNOSteam(54);
        }
        if (dinerototal > 500000)//8
        {
            ActivaAchievementNOSteam(55);
        }
        if (dinerototal > 1000000)//9
        {
            ActivaAchievementNOSteam(56);
        }
    }

    /// <summary>
    /// Maps an exact collected count to achievement ids 57 to 63 at 1, 10, 50, 100, 250, 500 and
    /// 1000. Because it tests equality, the caller must pass each count as it is reached. A count
    /// that goes from 49 straight to 51 never unlocks 59.
    /// </summary>
    public static void CompruebaACHIEVEMENTbasura(int recursorecogido)
    { 
        if(VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (recursorecogido == 1)  //10 asset 163: comic56
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(57);
            }
            if (recursorecogido == 10)//12 asset 165: comic21
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(58);
            }
            if (recursorecogido == 50)//A13 asset 166: comic22
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(59);
            }
            if (recursorecogido == 100)//B17 asset 167: comic16
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(60);
            }
            if (recursorecogido == 250)//C21 asset 168: comic20
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(61);
            }
            if (recursorecogido == 500)//D23 asset 169: comic17
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(62);
            }
            if (recursorecogido == 1000)//E26 asset 170: comic19
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(63);
            }
        }
        if (recursorecogido == 1)  //10 asset 163: comic56
        {
            ActivaAchievementNOSteam(57);
        }
        if (recursorecogido == 10)//12 asset 165: comic21
        {
            ActivaAchievementNOSteam(58);
        }
        if (recursorecogido == 50)//A13 asset 166: comic22
        {
            ActivaAchievementNOSteam(59);
        }
        if (recursorecogido == 100)//B17 asset 167: comic16
        {
            ActivaAchievementNOSteam(60);
        }
        if (recursorecogido == 250)//C21 asset 168: comic20
        {
            ActivaAchievementNOSteam(61);
        }
        if (recursorecogido == 500)//D23 asset 169: comic17
        {
            ActivaAchievementNOSteam(62);
        }
        if (recursorecogido == 1000)//E26 asset 170: comic19
        {
            ActivaAchievementNOSteam(63);
        }
    }

    /// <summary>
    /// Same exact-count scheme as the previous method, with ids 64 to 69 at 1, 10, 100, 250, 500
    /// and 1000. This list has no 50 step.
    /// </summary>
    public static void CompruebaACHIEVEMENTcocinado(int recursorecogido)
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (recursorecogido == 1)  //10 asset 163: comic56
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(64);
            }
            if (recursorecogido == 10)//12 asset 165: comic21
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(65);
            }
            if (recursorecogido == 100)//A13 asset 166: comic22
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(66);
            }
            if (recursorecogido == 250)//B17 asset 167: comic16
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(67);
            }
            if (recursorecogido == 500)//C21 asset 168: comic20
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(68);
            }
            if (recursorecogido == 1000)//C21 asset 168: comic20
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(69);
            }
        }

        if (recursorecogido == 1)  //10 asset 163: comic56
        {
            ActivaAchievementNOSteam(64);
        }
        if (recursorecogido == 10)//12 asset 165: comic21
        {
            ActivaAchievementNOSteam(65);
        }
        if (recursorecogido == 100)//A13 asset 166: comic22
        {
            ActivaAchievementNOSteam(66);
        }
        if (recursorecogido == 250)//B17 asset 167: comic16
        {
            ActivaAchievementNOSteam(67);
        }
        if (recursorecogido == 500)//C21 asset 168: comic20
        {
            ActivaAchievementNOSteam(68);
        }
        if (recursorecogido == 1000)//C21 asset 168: comic20
        {
            ActivaAchievementNOSteam(69);
        }
    }

    /// <summary>
    /// Exact-count mapping to ids 70 to 75, with the same six steps as the cooked counter above.
    /// </summary>
    public static void CompruebaACHIEVEMENTfabricado(int recursorecogido)
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (recursorecogido == 1)  //10 asset 163: comic56
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(70);
            }
            if (recursorecogido == 10)//12 asset 165: comic21
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(71);
            }
            if (recursorecogido == 100)//A13 asset 166: comic22
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(72);
            }
            if (recursorecogido == 250)//B17 asset 167: comic16
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(73);
            }
            if (recursorecogido == 500)//C21 asset 168: comic20
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(74);
            }
            if (recursorecogido == 1000)//C21 asset 168: comic20
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(75);
            }
        }

        if (recursorecogido == 1)  //10 asset 163: comic56
        {
            ActivaAchievementNOSteam(70);
        }
        if (recursorecogido == 10)//12 asset 165: comic21
        {
            ActivaAchievementNOSteam(71);
        }
        if (recursorecogido == 100)//A13 asset 166: comic22
        {
            ActivaAchievementNOSteam(72);
        }
        if (recursorecogido == 250)//B17 asset 167: comic16
        {
            ActivaAchievementNOSteam(73);
        }
        if (recursorecogido == 500)//C21 asset 168: comic20
        {
            ActivaAchievementNOSteam(74);
        }
        if (recursorecogido == 1000)//C21 asset 168: comic20
        {
            ActivaAchievementNOSteam(75);
        }
    }

    /// <summary>
    /// Exact-count mapping for three steps: 1 gives 76, 5 gives 77 and 10 gives 78.
    /// </summary>
    public static void CompruebaACHIEVEMENTafinidad(int recursorecogido)
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (recursorecogido == 1)  //176 text 261
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(76);
            }
            if (recursorecogido == 5)//177 text 262
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(77);
            }
            if (recursorecogido == 10)//178 text 263
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(78);
            }
        }

        if (recursorecogido == 1)  //176 text 261
        {
            ActivaAchievementNOSteam(76);
        }
        if (recursorecogido == 5)//177 text 262
        {
            ActivaAchievementNOSteam(77);
        }
        if (recursorecogido == 10)//178 text 263
        {
            ActivaAchievementNOSteam(78);
        }
    }

    /// <summary>
    /// Has no condition of its own; every call reports id 79 to both systems, so the caller decides
    /// when the plot achievement is earned.
    /// </summary>
    public static void CompruebaACHIEVEMENTparcela()
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(79);
        }

        ActivaAchievementNOSteam(79);
    }

    /// <summary>
    /// Steam only: no ActivaAchievementNOSteam call is made here. Levels 0 through 35 in steps of 5
    /// map to ids 80 through 87, so level 0 already unlocks 80 and level 15 gives 83. Ids 80 to 84
    /// are also passed by CompruebaACHIEVEMENTzonasmapa and the building methods further down.
    /// </summary>
    public static void CompruebaACHIEVEMENTminasmontana(int niveldesbloqueado)
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (niveldesbloqueado == 0)  //179 text 264
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(80);
            }
            if (niveldesbloqueado == 5)//180 text 265
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(81);
            }
            if (niveldesbloqueado == 10)    //181 text 266
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(82);
            }
            if (niveldesbloqueado == 15)//182 text 267
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(83);
            }
            if (niveldesbloqueado == 20)    //183 text 268
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(84);
            }
            if (niveldesbloqueado == 25)//184 text 269
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(85);
            }
            if (niveldesbloqueado == 30)    //185 text 270
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(86);
            }
            if (niveldesbloqueado == 35)//186 text 271
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(87);
            }
        }
    }

    /// <summary>
    /// Steam only, exact kill counts 1, 10, 50, 100, 250, 500 and 1000 mapped to ids 88 to 94. Any
    /// other count does nothing.
    /// </summary>
    public static void CompruebaACHIEVEMENTenemigos(int enemigosabatidos)
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            if (enemigosabatidos == 1)  //187 text 272
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(88);
            }
            if (enemigosabatidos == 10)//188 text 273
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(89);
            }
            if (enemigosabatidos == 50)    //189 text 274
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(90);
            }
            if (enemigosabatidos == 100)//190 text 275
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(91);
            }
            if (enemigosabatidos == 250)    //191 text 276
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(92);
            }
            if (enemigosabatidos == 500)//192 text 277
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(93);
            }
            if (enemigosabatidos == 1000)    //193 text 278
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(94);
            }
        }
    }

    /// <summary>
    /// Steam only and unconditional: each call reports id 95.
    /// </summary>
    public static void CompruebaACHIEVEMENTminasdesierto()
    {
        if (VariablesGlobales.VERSIONPARASTEAM && VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(95);
        }
    }

    /// <summary>
    /// Counts the '1' characters in ZONASDESCUBIERTAS and unlocks 80 once at least 25 are set. For
    /// example, "1101" counts 3, which is below 25, so only the log line runs. Any character other
    /// than '1' counts as undiscovered.
    /// </summary>
    public static void CompruebaACHIEVEMENTzonasmapa()
    {
        Debug.Log("comprueba número de zonas descubiertas");
        int zonasdescubiertas = 0;
        int zonasdescubiertasnecesarias = 25;

        // Scans the whole string, so zones beyond index 24 also count toward the 25.
        for (int i = 0; i < VariablesGlobales.ZONASDESCUBIERTAS.Length; i++)
        {
            if (VariablesGlobales.ZONASDESCUBIERTAS.Substring(i, 1) == "1")
            {
                zonasdescubiertas++;
            }
        }

        Debug.Log(zonasdescubiertas + " zonas descubiertas de un total de " + zonasdescubiertasnecesarias);

        if (zonasdescubiertas >= zonasdescubiertasnecesarias)
        {
            Debug.Log("Comprueba achievement al haber descubierto todas las zonas");
            if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
            {
                VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(80);    //195 text 280
            }
            ActivaAchievementNOSteam(80);
        }
        else
        {
            Debug.Log("NO Comprueba achievement al NO haber descubierto todas las zonas");
        }
    }

    /// <summary>
    /// Unconditionally reports id 81 to both systems.
    /// </summary>
    public static void CompruebaACHIEVEMENTestablo()
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(81);    //196 text 281
        }

        ActivaAchievementNOSteam(81);
    }

    /// <summary>
    /// Unconditionally reports id 82 to both systems.
    /// </summary>
    public static void CompruebaACHIEVEMENTgallinero()
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(82);    //197 text 282
        }

        ActivaAchievementNOSteam(82);
    }

    /// <summary>
    /// Unconditionally reports id 83 to both systems.
    /// </summary>
    public static void CompruebaACHIEVEMENTsmallbarn()  //va a darse por recoger allofine    
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(83);    //198 text 283
        }

        ActivaAchievementNOSteam(83);
    }

    /// <summary>
    /// Unconditionally reports id 84 to both systems.
    /// </summary>
    public static void CompruebaACHIEVEMENTbarn()   //va a darse por recoger COSTELICIOUS    
    {
        if (VariablesGlobales.VERSIONPARASTEAM&& VariablesGlobales.STEAMINICIALIZADO && VariablesGlobales.STEAMmanager != null)
        {
            VariablesGlobales.STEAMmanager.GetComponent<SteamScript>().ActivaAchievementSteam(84);    //199 text 284
        }

        ActivaAchievementNOSteam(84);
    }

    /// <summary>
    /// Points currentPage at the affinity window's UIWindow component, replacing whatever page was
    /// stored before.
    /// </summary>
    public static void SeleccionaAffinityCurrentPage()
    {
        VariablesGlobales.currentPage = VariablesGlobales.VENTANAAFFINITY.GetComponent<Devdog.General.UI.UIWindow>();
    }

    /// <summary>
    /// Hands a dragged inventory item to whichever drag-and-drop window is registered in
    /// DragItemWindowOpen, choosing the Drop handler by that GameObject's name. With no window
    /// registered it returns false and changes nothing.
    /// </summary>
    public static bool ArrastraItemaDragandDropWindow(Devdog.InventoryPro.InventoryItemBase item, Devdog.InventoryPro.ItemCollectionBase micoleccion)
    {
        if (VariablesGlobales.DragItemWindowOpen != null)
        {
            Debug.Log("Detecta una ventana de DragAndDrop " + VariablesGlobales.DragItemWindowOpen);

            // The item, its current stack size and its source collection are written to globals
            // before any Drop call, so they hold this drag's values when the handler runs.
            VariablesGlobales.itemdragging = item;
            VariablesGlobales.itemamountdragging = item.currentStackSize;
            VariablesGlobales.itemdraggingcollection = micoleccion;

            string nombrescript = VariablesGlobales.DragItemWindowOpen.name.ToString();
            bool resultadodrop = false;
            Debug.Log("nombre script " + nombrescript);
            // The match is on the GameObject name, so renaming a window in the scene sends it to
            // the default branch, where no Drop is called.
            switch (nombrescript)
            {
                case "SliderSELL_ITEM":   //Afinity Store Sell item Window
                    Debug.Log("intenta ejecutar Drop");
                    // Each matched case ends by setting resultadodrop to true. The method
                    // therefore returns true for any listed name whatever Drop returned, and false
                    // only for an unlisted name.
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnSellStore>().Drop();
                    resultadodrop = true;
                    break;
                case "SliderITEMVerde":   //Reciclador
                    // The three coloured sliders and SliderITEMController all use the
                    // DropItemEnReciclador component.
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnReciclador>().Drop();
                    resultadodrop = true;
                    break;
                case "SliderITEMAmarillo":   //Reciclador
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnReciclador>().Drop();
                    resultadodrop = true;
                    break;
                case "SliderITEMAzul":   //Reciclador
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnReciclador>().Drop();
                    resultadodrop = true;
                    break;
                case "SliderITEMController":   //ControllerVentana
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnReciclador>().Drop();
                    resultadodrop = true;
                    break;
                case "SliderSELL_ITEMObjetosPerdidos":   //ReventaObjetosPerdidosWindow
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnObjetosPerdidos>().Drop();
                    resultadodrop = true;
                    break;
                case "AceptaItemsMisionesWindow":   //ControllerVentana
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnMisiones>().Drop();
                    resultadodrop = true;
                    break;
                case "AlimentadorWindow":   //AlimentadorWindow
                    // The feeder and the water trough windows share the DropItemEnAlimentador
                    // handler.
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnAlimentador>().Drop();
                    resultadodrop = true;
                    break;
                case "BebederoWindow":   //BebederoWindow
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemEnAlimentador>().Drop();
                    resultadodrop = true;
                    break;
                case "CebodePescar":   //CebodePescar
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemCebo>().Drop();
                    resultadodrop = true;
                    break;
                case "SemillasTractor":   //SemillasTractor
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemSemillasTractor>().Drop();
                    resultadodrop = true;
                    break;
                case "FertilizanteTractor":   //FertilizanteTractor
                    resultadodrop = VariablesGlobales.DragItemWindowOpen.GetComponent<DropItemFertilizanteTractor>().Drop();
                    resultadodrop = true;
                    break;
                default:
                    break;
            }

            Debug.Log("Arrastra item a una ventana de DragAndDrop " + VariablesGlobales.DragItemWindowOpen + ": " + resultadodrop);
            // The accept sound plays whenever a window is registered, including the default case
            // where nothing was dropped.
            PlaySoundAccept();
            return resultadodrop;
        }
        else
        {
            Debug.Log("no detecta ventana DragandDrop");
            return false;
        }
    }

    public static void MouseClickSimulate()
    {
    }

    /// <summary>
    /// Switches to the Space Invaders minigame. It turns off the main camera, enables the two scene
    /// objects held on the shared component, and shows the game container and in-game UI with the
    /// main and pause menus hidden. Then it hides the normal interface.
    /// </summary>
    public static void IniciaSpaceInvaders()
    {
        camaraprincipal.SetActive(false);

        // SpaceInvaders1 and SpaceInvaders2 are instance fields, so this static method reaches
        // them through THISMODULOSCOMUNES.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().SpaceInvaders1.SetActive(true);  //layer3d audio
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().SpaceInvaders2.SetActive(true);  //environment

        SpaceInvadersManager.Instance.gameContainer.SetActive(true);
        SpaceInvadersManager.Instance.inGameUI.SetActive(true);
        SpaceInvadersManager.Instance.mainMenuPanel.SetActive(false);
        SpaceInvadersManager.Instance.pauseMenuPanel.SetActive(false);

        OcultaInterface();
    }

    /// <summary>
    /// Stores the crafting button so that SeleccionaBotonCraftSeleccionado can give it focus again
    /// later.
    /// </summary>
    public static void GuardaBotonCraftSeleccionado(GameObject botonseleccionado)
    {
        VariablesGlobales.botonseleccionado = botonseleccionado;
    }

    /// <summary>
    /// Gives focus back to the stored button; if nothing was stored, the value passed is null,
    /// which clears the selection.
    /// </summary>
    public static void SeleccionaBotonCraftSeleccionado()
    {
        EventSystem.current.SetSelectedGameObject(VariablesGlobales.botonseleccionado);
    }

    /// <summary>
    /// Clears the selection before selecting objeto. EventSystem ignores a request to select the
    /// object that is already selected, so clearing first makes objeto receive a fresh select even
    /// when it was already focused.
    /// </summary>
    public static void DeseleccionaBotones(GameObject objeto)
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(objeto);
    }

    public static void DeseleccionaTodosLosBotones()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
    }

    /// <summary>
    /// Resets the menu to a neutral state: it hides all six tab windows, shows VENTANAINVENTARIO,
    /// hides the skillbar and drops UI focus. Every Muestra method calls it first and then shows a
    /// single tab.
    /// </summary>
    static void CierraPestañas()
    {
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANACRAFTING.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANACALENDARIO.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANASKILLS.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANAQUEST.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANAAFFINITY.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<Devdog.General.UI.UIWindow>().Show();
        DesactivaSkillbar();
        DeseleccionaTodosLosBotones();
    }

    public static void DesactivaSkillbar() //preparado 3d
    {
        VariablesGlobales.VENTANASKILLBAR.SetActive(false);
    }

    /// <summary>
    /// Shows the skillbar and drops focus from any skillbar button, so that a button selected
    /// earlier is not left highlighted.
    /// </summary>
    public static void ActivaSkillbar() //preparado 3d
    {
        VariablesGlobales.VENTANASKILLBAR.SetActive(true);
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
        {
            Debug.Log("selected " + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
            // Reads the grandparent of the selected object, so it assumes that object has at least
            // two ancestors. A selected root object, or a direct child of a root, would make
            // parent.parent throw.
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.parent.name.Equals("Skillbar"))  //comprueba si el objeto seleccionado es alguno de los botones de la skillbar
            {
                Debug.Log("desactivo objeto seleccionado " + UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
        }
    }

    /// <summary>
    /// Hides VENTANAINVENTARIO and brings back the skillbar. It also clears the cursor's target
    /// object before hiding the cursor, so no stale selection is kept while the menu is closed.
    /// </summary>
    public static void OcultaInventario()
    {
        Debug.Log("oculta inventario, muestra skillbar y oculta cursor");

        VariablesGlobales.VENTANAINVENTARIO.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        ActivaSkillbar();
        VariablesGlobales.cursorpauobjetoseleccionado = null;
        VariablesGlobales.cursorpau.SetActive(false);
    }

    /// <summary>
    /// CierraPestañas hides the skillbar, and ActivaSkillbar shows it again, so of the tabs only
    /// the inventory tab keeps the skillbar visible.
    /// </summary>
    public static void MuestraInventario()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Show();
        // SubirBoton receives the tab index: 1 inventory, 2 crafting, 3 calendar, 4 skills, 5
        // quests, 6 social.
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(1);
        ActivaSkillbar();

        // Opening the inventory tab resets the affinity selection to an empty string.
        VariablesGlobales.selectedElementAffinity = "";
        Debug.Log("Muestra inventario VariablesGlobales.selectedElementAffinity = null");
    }

    /// <summary>
    /// Opens the crafting tab with the player inventory hidden and tab button 2 raised.
    /// </summary>
    public static void MuestraCrafting()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANACRAFTING.GetComponent<Devdog.General.UI.UIWindow>().Show();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(2);
    }

    /// <summary>
    /// Opens the calendar tab with the player inventory hidden and tab button 3 raised.
    /// </summary>
    public static void MuestraCalendario()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANACALENDARIO.GetComponent<Devdog.General.UI.UIWindow>().Show();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(3);
    }

    /// <summary>
    /// Opens the skills tab with the player inventory hidden and tab button 4 raised.
    /// </summary>
    public static void MuestraSkills()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANASKILLS.GetComponent<Devdog.General.UI.UIWindow>().Show();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(4);
    }

    /// <summary>
    /// Opens the quest tab and raises tab button 5.
    /// </summary>
    public static void MuestraQuest()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANAQUEST.GetComponent<Devdog.General.UI.UIWindow>().Show();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(5);
        // Asks the quest window to select its secondary button 0 when nothing is selected, which
        // gives keyboard or gamepad navigation a starting point.
        VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().SeleccionaBotonSecundarioSiNoHaySeleccion(0);
    }

    /// <summary>
    /// Opens the social tab: the affinity window is shown after tab button 6 is raised.
    /// </summary>
    public static void MuestraSocial()
    {
        CierraPestañas();
        VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<Devdog.General.UI.UIWindow>().Hide();
        VariablesGlobales.VENTANAINVENTARIO.GetComponent<ActualizaMenuInventoryWindow>().SubirBoton(6);
        VariablesGlobales.VENTANAAFFINITY.GetComponent<Devdog.General.UI.UIWindow>().Show();
    }

    /// <summary>
    /// Closes every tab and puts focus on the close button. Only the focus step checks for an
    /// EventSystem; CierraPestañas uses EventSystem.current without a check.
    /// </summary>
    public static void MuestraClose()
    {
        CierraPestañas();

        if (UnityEngine.EventSystems.EventSystem.current != null)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(VariablesGlobales.BotonCLOSE);
        }
    }

    /// <summary>
    /// Marks a farm stump or rock as destroyed by writing '1' at its index. An empty flag string is
    /// left untouched. An index beyond its length makes Cambiar throw.
    /// </summary>
    public static void DestruyeObjetodeTuGranja(int IDobjeto)
    {
        if (VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA.Length > 0)
        {
            VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA = Cambiar(VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA, IDobjeto, '1');
            Debug.Log("destruido tocon o roca de tu granja " + IDobjeto);
        }
    }

    /// <summary>
    /// Same pattern for lost objects: writes '1' at the object's index in
    /// OBJETOSPERDIDOSDESCUBIERTOS, and only when that string is not empty.
    /// </summary>
    public static void DescubreObjetoPerdido(int IDobjeto)
    {
        if (VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS.Length > 0)
        {
            VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS = Cambiar(VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS, IDobjeto, '1');
            Debug.Log("descubierto objeto perdido " + IDobjeto);
        }
    }

    /// <summary>
    /// Strings are immutable, so this copies the characters, replaces one and builds a new string,
    /// and callers must assign the result back. For example, "000" with index 1 and '1' returns
    /// "010". An index outside 0..Length-1 throws IndexOutOfRangeException.
    /// </summary>
    public static string Cambiar(string cadenadetexto, int index, char contenidonuevo)
    {
        Debug.Log("cad1: " + cadenadetexto);
        char[] chars = cadenadetexto.ToCharArray();
        chars[index] = contenidonuevo;
        cadenadetexto = new string(chars);
        Debug.Log("cad2: " + cadenadetexto);
        return cadenadetexto;
    }

    /// <summary>
    /// Returns whether zone IDzona is marked '1'. An empty string means nothing has been
    /// discovered, so the result is false. A non-empty string with IDzona at or past its end, or
    /// negative, makes Substring throw.
    /// </summary>
    public static bool CompruebaZonaDescubierta(int IDzona)
    {
        if (VariablesGlobales.ZONASDESCUBIERTAS.Length > 0)
        {
            if (VariablesGlobales.ZONASDESCUBIERTAS.Substring(IDzona, 1) == "1") //ya descubierta
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Marks a zone as discovered, shows the new-zone window with message IDmensaje and title text
    /// 1144, and then re-counts zones for the map achievement. It does not check the current flag
    /// itself. Calling it for a zone that is already set leaves the string the same but still shows
    /// the window and runs the achievement check again.
    /// </summary>
    public static void ZonaDescubierta(int IDzona, int IDmensaje)  //preparado 3d
    {
        Debug.Log(VariablesGlobales.ZONASDESCUBIERTAS);
        // Rebuilds the string around the index. For example, "0000" with IDzona 2 becomes "00" +
        // "1" + "0" = "0010". IDzona must be below the string length, or Substring throws.
        VariablesGlobales.ZONASDESCUBIERTAS = VariablesGlobales.ZONASDESCUBIERTAS.Substring(0, IDzona) + "1" + VariablesGlobales.ZONASDESCUBIERTAS.Substring(IDzona + 1);
        Debug.Log(VariablesGlobales.ZONASDESCUBIERTAS);

        VariablesGlobales.VENTANAZONADESCUBIERTA.GetComponent<Devdog.General.UI.UIWindow>().Show();
        VariablesGlobales.ZonaDescubiertaText.GetComponent<UnityEngine.UI.Text>().text = SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[IDmensaje], "", 0, "", 0, 0);
        VariablesGlobales.ZonaDescubiertaTextTitle.GetComponent<UnityEngine.UI.Text>().text = VariablesGlobales.TEXT[1144];   //NEW ZONE!!


        // Runs after the flag is written, so the new zone is included in the count toward 25.
        CompruebaACHIEVEMENTzonasmapa();
    }

    public static void OcultaMenu()
    {
    }

    /// <summary>
    /// Starts play with a freshly spawned protagonist. It closes the customisation menu, shows the
    /// icon bar and loads the "Protagonista" prefab from Resources. Then it points the camera at
    /// the prefab, initialises its inventory, starts a new day and applies the saved customisation
    /// to it and to the rider.
    /// </summary>
    public static void IniciaHombre()   //preparado 3d
    {
        Debug.Log("inicia hombre");

        EfectoFadeOut(0.0f);

        UnityEngine.GameObject.Find("HarvestDaysGeneralManager").GetComponent<HarvestDaysGeneralManager>().DeActivateCharacterCustomizationMenu();

        VariablesGlobales.VENTANAICONOS.SetActive(true);


        // The instance is stored in VariablesGlobales.protagonista before the later steps, because
        // the camera target, inventory Init and customisation below all read it from there.
        VariablesGlobales.protagonista = Instantiate(Resources.Load("Protagonista"), new Vector3(2.5f, 0.8f, -13), new Quaternion(0, 0, 0, 0)) as GameObject;  //protagonista

        MuestraInterface();
        OcultaMenu();
        // Clearing MENUINICIALENMARCHA marks that the opening menu is no longer running once the
        // interface is shown.
        VariablesGlobales.MENUINICIALENMARCHA = false;

        camaraprincipal.transform.position = new Vector3(0.0f, 0.0f, -15.0f);
        camaraprincipal.transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
        // SetTarget must come after Instantiate, since it needs the new protagonist's transform.
        camaraprincipal.GetComponent<UnityStandardAssets.Cameras.FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);
        VariablesGlobales.protagonista.GetComponent<Devdog.InventoryPro.InventoryPlayer>().Init();  //añade componente para que el jugador tenga inventario

        VariablesGlobales.REPRODUCIENDOVIDEO = false;

        // ActualizaTextoFarmName is an instance method, so it is called through the component on
        // THISMODULOSCOMUNES, with false as its argument.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().ActualizaTextoFarmName(false);  //para recolocar el texto del nombre de la granja


        // Turns ProtectCameraFromWallClip back on through its ACTIVO flag once the camera follows
        // the player.
        camaraprincipal.GetComponentInChildren<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().ACTIVO = true;    //readctiva camara colision con muros
        IniciaUnNuevoDia();

        // The protagonist is assigned to the editor first and AsignaPersonalizacion runs after it,
        // so the customisation is applied to this new instance.
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(VariablesGlobales.protagonista, true);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
        AsignaPersonalizacionRider();
    }
}
