/*
 * Static helpers on the shared moduloscomunes class that grant resources, run the fainting
 * sequence, place the player afterwards and prepare the end-of-day summary. They share state
 * through static fields on VariablesGlobales, so the order of calls matters. TeDesmayas clears the
 * player's current activity, starts the Desmayado coroutine, takes a random money penalty and
 * stores the faint type in GENERACARTAPORDESMAYO. ColocaProtagonistaEnCasa later reads that value
 * to choose between a fixed position and a home spawn search. The summary methods count and
 * consume the SUBESDENIVELSKILL flags, and coroutines are started through the THISMODULOSCOMUNES
 * instance because static methods cannot start them.
 */
using System.Collections;
using System.Collections.Generic;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.UI;
using Kino;
using MalbersAnimations.HAP;
using MalbersAnimations.Traits;
using Navigation.PathFind;
using PigiBit.HealthEditor;
using TNRD;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using static ModuloDevdogmensajeBanner;
using Random = UnityEngine.Random;

public partial class moduloscomunes : MonoBehaviour

{
    /// <summary>
    /// Adds cantidad units of the item with database ID 171 to the main inventory collection, which
    /// AddItembyID receives both as target and as argument; SumaRoca and SumaArcilla below do the
    /// same with IDs 9 and 66.
    /// </summary>
    public static void SumaMaderaNoble(uint cantidad)
    {
        VariablesGlobales.COLECCIONINVENTARIO.AddItembyID(VariablesGlobales.COLECCIONINVENTARIO, 171, cantidad);
    }


    public static void SumaRoca(uint cantidad)
    {
        VariablesGlobales.COLECCIONINVENTARIO.AddItembyID(VariablesGlobales.COLECCIONINVENTARIO, 9, cantidad);
    }


    public static void SumaArcilla(uint cantidad)
    {
        VariablesGlobales.COLECCIONINVENTARIO.AddItembyID(VariablesGlobales.COLECCIONINVENTARIO, 66, cantidad);
    }


    /// <summary>
    /// Uses currency ID 1, the same currency that RestaDineroPorDesmayo reads and removes, so money
    /// added here is what a faint penalty is computed from; the coin sound plays on every call,
    /// even for a zero amount.
    /// </summary>
    public static void SumaDineroDolares(float myAmount)
    {
        InventoryManager.AddCurrency(1, myAmount);
        PlaySoundMonedas();
    }

    public void SumaDineroCentavos(float myAmount)
    {
    }

    /// <summary>
    /// Each copy is placed on its own: the skillbar is tried first and InventoryManager.AddItem
    /// takes the copy when the skillbar has no room, so one call can split copies between the two;
    /// a count of zero or less adds nothing.
    /// </summary>
    public static void AddItemSkillbaroInventario(InventoryItemBase PrefabItem, int cantidaddeitems)
    {
        for (var i = 0; i < cantidaddeitems; i++)
            if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem))
                VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
            else
                InventoryManager.AddItem(PrefabItem, null, true);
    }

    /// <summary>
    /// Uses the opposite priority to AddItemSkillbaroInventario, inventory first and skillbar
    /// second, with itemID used directly as an index into the item database list. It returns false
    /// at the first copy that fits nowhere, and copies already placed stay; for example, 5
    /// requested with room for 3 adds three and returns false.
    /// </summary>
    public static bool AddItemSkillbaroInventariobyID(uint itemID, int cantidaddeitems)
    {
        var PrefabItem = ItemManager.database.items[(int)itemID];
        for (var i = 0; i < cantidaddeitems; i++)
            if (VariablesGlobales.COLECCIONINVENTARIO.CanAddItem(PrefabItem))
                VariablesGlobales.COLECCIONINVENTARIO.AddItem(PrefabItem, null, true, true);
            else if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem))
                VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
            else
            {
                Debug.Log("item no ha cabido en inventario ni skillbar");
                return false;
            }

        return true;
    }


    /// <summary>
    /// Sets the crop growth accelerator to the faint type and triggers the faint animation and
    /// silence, but skips the activity cleanup, money penalty and letter flag that TeDesmayas
    /// applies.
    /// </summary>
    public static void TeDesmayasTest(int TIPODESMAYO)
    {
        Debug.Log("TIPODESMAYO: " + TIPODESMAYO);
        VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS = TIPODESMAYO;
        Debug.Log("avanza dias: " + VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS);
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().JugadorSeDesmaya();
        AnulaSonidosAmbiente();
    }


    /// <summary>
    /// Returns true as soon as at least one collider on the "Vehiculo" layer inside the sphere has
    /// a different name from objeto; 1 &lt;&lt; layer turns the layer index into the mask
    /// OverlapSphere expects. Because the comparison is by name, objeto itself and any other object
    /// sharing its name are not counted.
    /// </summary>
    public static bool DetectaColisionenPuntodeAparicion(GameObject objeto, float radius)
    {
        Debug.Log("Comprueba si hay obstaculo en punto de aparicion de " + objeto.name);
        var layer = LayerMask.NameToLayer("Vehiculo");
        var hitColliders = Physics.OverlapSphere(objeto.transform.position, radius, 1 << layer);
        var obstaculos = 0;
        foreach (var collider in hitColliders)
            if (collider.gameObject.name != objeto.name
               )
            {
                Debug.Log("choca con " + collider.gameObject.name);
                obstaculos++;
            }

        if (obstaculos == 0)
            return false;
        return true;
    }

    /// <summary>
    /// Passes the same -1000f argument to BajadelCoche that TeDesmayas uses when it takes the
    /// player out of a vehicle.
    /// </summary>
    public static void ProtagonistaBajadelCoche()
    {
        VariablesGlobales.protagonista
            .GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado
            .GetComponent<CarTrigger>().BajadelCoche(-1000f);
    }

    public static void TeDesmayas(int TIPODESMAYO)
    {
        // A faint during fishing counts the minigame as lost and hides the bait window, so neither
        // stays open while the player is down.
        if (VariablesGlobales.PLAYERPESCANDO)
        {
            VariablesGlobales.VENTANAPESCA.GetComponent<FishingMiniGame>().Lose();
            VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<UIWindow>().Hide();
        }

        // While riding, the mount is forced to dismount at once, and the swap back to the walking
        // character happens 3 seconds later in DesmontasCaballoyTeDesmayas.
        if (VariablesGlobales.protagonistamontadoacaballo != null)
        {
            VariablesGlobales.CABALLO.GetComponent<Mount>().ForceDismount = true;
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(DesmontasCaballoyTeDesmayas());
        }

        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>()
                .vehiculoenelquevasmontado != null)
        {
            // Velocity is zeroed before leaving the vehicle so the car does not keep moving after
            // the player is out.
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>()
                .vehiculoenelquevasmontado.GetComponent<Rigidbody>().velocity = Vector3.zero;
            VariablesGlobales.protagonista
                .GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado
                .GetComponent<CarTrigger>().BajadelCoche(-1000f);
        }

        // Every activity flag is cleared so no pose or action resumes on waking, and the rigidbody
        // is made non-kinematic again so physics apply to the collapsed player.
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse2", false);
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bebiendofuente", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pescando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pescandorebobinando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("rellenarregadera", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("martilleando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("lanzando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoPerro", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoGato", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("Carry", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bailando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("flotando", false);

        // Water state is reset together with dentrodeagua, so a faint while floating does not
        // leave the character in swimming mode.
        VariablesGlobales.posywaterriver = 1000;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>()
            .dentrodeagua = false;
        // The sleeping pose is set 0.5 seconds later inside Desmayado, while the penalty, the
        // letter flag and the ambient silence below take effect in this same call.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(Desmayado());
        RestaDineroPorDesmayo();
        VariablesGlobales.GENERACARTAPORDESMAYO = TIPODESMAYO;
        AnulaSonidosAmbiente();
    }

    /// <summary>
    /// Wall-clip protection is turned off so it does not pull the camera back in. The current
    /// lodBias is saved only while it is below 4, so a repeated call does not overwrite the saved
    /// value with the forced 4.
    /// </summary>
    public static void AlejaCamara(float cy, float cz)
    {
        camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;

        Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, cy, cz);
        if (QualitySettings.lodBias < 4) OLDlodBias = QualitySettings.lodBias;
        QualitySettings.lodBias = 4;
        Debug.Log("LODbias cambiado a: " + QualitySettings.lodBias);
    }

    /// <summary>
    /// Puts the camera back at local y 0, z -4, turns wall-clip protection on again and restores
    /// the lodBias value saved by AlejaCamara.
    /// </summary>
    public static void RestauraCamara()
    {
        Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, 0f, -4f);

        camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = true;

        QualitySettings.lodBias = OLDlodBias;
        Debug.Log("LODbias cambiado a: " + QualitySettings.lodBias);
    }

 
    /// <summary>
    /// The penalty is a random float between 5% and 10% of currency 1, capped at 1000. For example,
    /// 4000 money gives 200 to 400; 30000 gives 1500 to 3000, which the cap turns into 1000. With
    /// no money the range is 0 to 0 and nothing is removed. The amount is kept in DINERORESTADO.
    /// </summary>
    private static void RestaDineroPorDesmayo()
    {
        var DINEROPROTAGONISTA = InventoryManager.GetCurrencyCount(1, true);
        Debug.Log("tu dinero asciende a: " + DINEROPROTAGONISTA);
        var dinero5porciento = DINEROPROTAGONISTA * 5f / 100;
        Debug.Log("El 5% de tu dinero asciende a: " + dinero5porciento);
        var dinero10porciento = DINEROPROTAGONISTA * 10f / 100;
        Debug.Log("El 10% de tu dinero asciende a: " + dinero10porciento);
        var dinerorestado = Random.Range(dinero5porciento, dinero10porciento);
        Debug.Log("Tu castigo asciende a: " + dinerorestado);
        if (dinerorestado > 1000)
        {
            dinerorestado = 1000;
            Debug.Log("Tu castigo se topa a: " + dinerorestado);
        }

        InventoryManager.RemoveCurrency(1, dinerorestado);
        VariablesGlobales.DINERORESTADO = dinerorestado;
    }

    /// <summary>
    /// Same pattern as the faint penalty at 1% to 2% with the same 1000 cap; for example, 50000
    /// gives 500 to 1000, and 120000 gives 1200 to 2400, capped to 1000.
    /// </summary>
    private static void RestaDineroPorScooter()
    {
        var DINEROPROTAGONISTA = InventoryManager.GetCurrencyCount(1, true);
        Debug.Log("tu dinero asciende a: " + DINEROPROTAGONISTA);
        var dinero1porciento = DINEROPROTAGONISTA * 1f / 100;
        Debug.Log("El 1% de tu dinero asciende a: " + dinero1porciento);
        var dinero2porciento = DINEROPROTAGONISTA * 2f / 100;
        Debug.Log("El 2% de tu dinero asciende a: " + dinero2porciento);
        var dinerorestado = Random.Range(dinero1porciento, dinero2porciento);
        Debug.Log("Tu castigo asciende a: " + dinerorestado);
        if (dinerorestado > 1000)
        {
            dinerorestado = 1000;
            Debug.Log("Tu castigo se topa a: " + dinerorestado);
        }

        InventoryManager.RemoveCurrency(1, dinerorestado);
        VariablesGlobales.DINERORESTADO = dinerorestado;
    }

    public static IEnumerator DesmontasCaballoyTeDesmayas()
    {
        // The 3-second wait gives the forced dismount time to run before the character swap.
        yield return new WaitForSeconds(3f);
        VariablesGlobales.PROTAGONISTACERCADECABALLO = false;
        // The walking character is inactive while the mounted object stands in for it. The mounted
        // object's pose is copied before it is hidden, so the player reappears where the horse
        // rider was, and the mounted reference is cleared afterwards. PROTAGONISTADESMONTADO is
        // set whether or not the swap was needed.
        if (!VariablesGlobales.protagonista.activeInHierarchy)
        {
            Debug.Log("BAJAS");
            var protagonistaposition = VariablesGlobales.protagonistamontadoacaballo.transform.position;
            var protagonistarotation = VariablesGlobales.protagonistamontadoacaballo.transform.rotation;
            VariablesGlobales.protagonistamontadoacaballo.SetActive(false);
            VariablesGlobales.protagonista.transform.position = protagonistaposition;
            VariablesGlobales.protagonista.transform.rotation = protagonistarotation;
            VariablesGlobales.protagonista.SetActive(true);
            OcultaINFOHORSE();
            VariablesGlobales.protagonistamontadoacaballo = null;
        }

        VariablesGlobales.PROTAGONISTADESMONTADO = true;
    }

    private static IEnumerator Desmayado()
    {
        yield return new WaitForSeconds(0.5f);

        // OnGround is forced true along with the sleeping pose. DESPIERTAALPERSONAJEDURMIENDO is
        // reset and PERSONAJEDESMAYADO set so the wake-up logic treats this sleep as a faint.
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("durmiendo", true);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("OnGround", true);
        VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO = false;
        VariablesGlobales.PERSONAJEDESMAYADO = true;
        VariablesGlobales
            .protagonista.GetComponent<ThirdPersonCharacter>()
            .ocultarHerramientas();
    }

    /// <summary>
    /// The summary window opens straight away when no skill flag is set, whether SUBESALGUNSKILL
    /// was false or no level-up is left to show. Otherwise the skills window opens for one skill.
    /// Pet affinity is lowered in every case.
    /// </summary>
    public static void MuestraMenuResumenDia()
    {
        VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().Stop();
        if (VariablesGlobales.SUBESALGUNSKILL)
        {
            if (CuentaSkillsSubidasdeNivel() == 0)
            {
                VariablesGlobales.SUBESALGUNSKILL = false;
                VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().Show();
                VariablesGlobales.FINALIZANDODIA = true;
            }
            else
            {
                MuestraVentanaResumenDia();
            }
        }
        else
        {
            VariablesGlobales.SUBESALGUNSKILL = false;
            VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().Show();
            VariablesGlobales.FINALIZANDODIA = true;
        }

        BajaAfinidadMascotasNoSaludadas();
    }

    /// <summary>
    /// Takes the next pending skill, clearing its flag, before the skills window opens, so the
    /// window shows one skill per call.
    /// </summary>
    public static void MuestraVentanaResumenDia()
    {
        VariablesGlobales.NumSkillqueSube = DevuelveSkillQueDebeSubirdeNivel();
        VariablesGlobales.VENTANASKILLSDIA.GetComponent<UIWindow>().Show();
    }


    /// <summary>
    /// Checks skills 1 to 9 in fixed order and clears the flag it returns, so successive calls step
    /// through the pending skills. For example, with flags 3 and 7 set, calls return 3, then 7,
    /// then 0.
    /// </summary>
    public static int DevuelveSkillQueDebeSubirdeNivel()
    {
        if (VariablesGlobales.SUBESDENIVELSKILL01)
        {
            VariablesGlobales.SUBESDENIVELSKILL01 = false;
            return 1;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL02)
        {
            VariablesGlobales.SUBESDENIVELSKILL02 = false;
            return 2;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL03)
        {
            VariablesGlobales.SUBESDENIVELSKILL03 = false;
            return 3;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL04)
        {
            VariablesGlobales.SUBESDENIVELSKILL04 = false;
            return 4;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL05)
        {
            VariablesGlobales.SUBESDENIVELSKILL05 = false;
            return 5;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL06)
        {
            VariablesGlobales.SUBESDENIVELSKILL06 = false;
            return 6;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL07)
        {
            VariablesGlobales.SUBESDENIVELSKILL07 = false;
            return 7;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL08)
        {
            VariablesGlobales.SUBESDENIVELSKILL08 = false;
            return 8;
        }

        if (VariablesGlobales.SUBESDENIVELSKILL09)
        {
            VariablesGlobales.SUBESDENIVELSKILL09 = false;
            return 9;
        }

        return 0;
    }

    /// <summary>
    /// Counts set flags without clearing them, unlike DevuelveSkillQueDebeSubirdeNivel, so it can
    /// be checked before flags are consumed.
    /// </summary>
    public static int CuentaSkillsSubidasdeNivel()
    {
        var cuentaskillssubidas = 0;
        if (VariablesGlobales.SUBESDENIVELSKILL01)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL02)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL03)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL04)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL05)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL06)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL07)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL08)
            cuentaskillssubidas++;
        if (VariablesGlobales.SUBESDENIVELSKILL09)
            cuentaskillssubidas++;
        return cuentaskillssubidas;
    }

    /// <summary>
    /// Only acts when a nearby resource is set and closer than 2 by Distancia2d. A temporary object
    /// copies the player's transform and looks at the resource, and only its yaw is applied, so the
    /// player turns toward the resource without tilting. The helper is destroyed afterwards.
    /// </summary>
    public static void SeOrientaAcercaaRecurso()
    {
        if (VariablesGlobales.RECURSOCERCANO != null)
        {
            var dist = VariablesGlobales.RECURSOCERCANO.transform.position.Distancia2d(VariablesGlobales.protagonista
                .transform.position);
            if (dist < 2)
            {
                Debug.Log("dist " + dist);
                var tempobj = new GameObject();
                tempobj.transform.position = VariablesGlobales.protagonista.transform.position;
                tempobj.transform.rotation = VariablesGlobales.protagonista.transform.rotation;
                tempobj.transform.LookAt(VariablesGlobales.RECURSOCERCANO.transform);
                VariablesGlobales.protagonista.transform.rotation = Quaternion.Euler(
                    VariablesGlobales.protagonista.transform.eulerAngles.x,
                    tempobj.transform.eulerAngles.y,
                    VariablesGlobales.protagonista.transform.eulerAngles.z);

                Destroy(tempobj);
            }
        }
    }

    /// <summary>
    /// Waits one second before searching the scene by name; nothing happens if no object with that
    /// name exists.
    /// </summary>
    private static IEnumerator ColocaaHeidi()
    {
        yield return new WaitForSeconds(1f);
        var HEIDIDOCTORA = GameObject.Find("NPCHeidi - Doctor");
        if (HEIDIDOCTORA != null)
            HEIDIDOCTORA.GetComponent<WaypointCharacter>().DespiertaNPCHeidienHospital();
    }

    public static void ColocaProtagonistaEnCasa()
    {
        // Faint type 2 places the player at a fixed position facing -90 degrees yaw and wakes
        // Heidi one second later, instead of running the home spawn search.
        if (VariablesGlobales.GENERACARTAPORDESMAYO == 2)
        {
            VariablesGlobales.protagonista.transform.eulerAngles = new Vector3(0, -90, 0);
            VariablesGlobales.protagonista.transform.position = new Vector3(-153.389f, 0.75f, -140.68f);
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ColocaaHeidi());
        }
        else
        {
            VariablesGlobales.protagonista.transform.rotation = new Quaternion(0, 0, 0, 0);
            var spawnPosition = new Vector3(VariablesGlobales.INICIOPLAYERx, 0.8f, VariablesGlobales.INICIOPLAYERz);
            var _radius = 1f;
            Debug.Log("Comprueba si hay obstaculo en zona de spwan de jugador");
            // Up to 20 attempts test a sphere of radius 1 centred 1.5 above the candidate point.
            // Colliders whose names contain "TRIGGER" or "script" are ignored. A clear point ends
            // the loop by setting i to 50 and is stored in INICIOPLAYERx/z, so later spawns start
            // from it. Each failure picks a new point within ±3 of (2.5, -13).
            for (var i = 0; i < 20;)
            {
                var hitColliders = Physics.OverlapSphere(spawnPosition + Vector3.up * 1.5f, _radius);
                var obstaculos = 0;
                foreach (var collider in hitColliders)
                    if (!collider.gameObject.name.Contains("TRIGGER")
                        && !collider.gameObject.name.Contains("script"))
                    {
                        obstaculos++;
                        Debug.Log("spawn player choca con " + collider.gameObject.name +
                                  " obstaculos: " + obstaculos + " intentos: " + i);
                    }

                if (obstaculos == 0)
                {
                    i = 50;
                    VariablesGlobales.INICIOPLAYERx = spawnPosition.x;
                    VariablesGlobales.INICIOPLAYERz = spawnPosition.z;
                    Debug.Log("spawn player es posible en posicion " + spawnPosition);
                }
                else
                {
                    i++;
                    spawnPosition = new Vector3(2.5f + Random.Range(-3f, 3f), 0.8f, -13f + Random.Range(-3f, 3f));
                    Debug.Log("spawn player intenta en posicion " + spawnPosition);
                }
            }

            // If none of the 20 attempts is clear, the point from the last retry is used without
            // being tested.
            VariablesGlobales.protagonista.transform.position = spawnPosition;
        }
    }

    public static string DevuelveEstacion()
    {
        var ESTACION = "";

        // ESTACIONGAME values 1 to 4 select TEXT entries 22 to 25; any other value returns an
        // empty string.
        switch (VariablesGlobales.ESTACIONGAME)
        {
            case 1:
                ESTACION = VariablesGlobales.TEXT[22];
                break;
            case 2:
                ESTACION = VariablesGlobales.TEXT[23];
                break;
            case 3:
                ESTACION = VariablesGlobales.TEXT[24];
                break;
            case 4:
                ESTACION = VariablesGlobales.TEXT[25];
                break;
        }

        return ESTACION;
    }

    public static string DevuelveDiadelaSemana(int dia)
    {
        var DIASEMANA = "";

        // dia 1 to 7 selects TEXT entries 15 to 21; other values return an empty string.
        switch (dia)
        {
            case 1:
                DIASEMANA = VariablesGlobales.TEXT[15];
                break;
            case 2:
                DIASEMANA = VariablesGlobales.TEXT[16];
                break;
            case 3:
                DIASEMANA = VariablesGlobales.TEXT[17];
                break;
            case 4:
                DIASEMANA = VariablesGlobales.TEXT[18];
                break;
            case 5:
                DIASEMANA = VariablesGlobales.TEXT[19];
                break;
            case 6:
                DIASEMANA = VariablesGlobales.TEXT[20];
                break;
            case 7:
                DIASEMANA = VariablesGlobales.TEXT[21];
                break;
        }

        return DIASEMANA;
    }

    /// <summary>
    /// Returns the cumulative points at which a skill level starts, for example 770 for level 3; a
    /// level outside 0 to 10 returns 0, the same as level 0.
    /// </summary>
    public static int DevuelvePuntosInicialesSkillLevel(int nivel)
    {
        switch (nivel)
        {
            case 0:
                return 0;
            case 1:
                return 100;
            case 2:
                return 380;
            case 3:
                return 770;
            case 4:
                return 1300;
            case 5:
                return 2150;
            case 6:
                return 3300;
            case 7:
                return 4800;
            case 8:
                return 6900;
            case 9:
                return 10000;
            case 10:
                return 15000;
            default:
                return 0;
        }
    }

    public static string DevuelveNPCparaCartaDesmayo()
    {
        // Returns the faint letter key only when DevuelveNPCAleatorioConocidoParaMision finds an
        // NPC with arguments 0 and false, and null otherwise.
        if (DevuelveNPCAleatorioConocidoParaMision(0, false) == null) return null;

        return "carta006desmayo";
    }


    public static string DevuelveCartaAleatoriaNPC()
    {
        // Random.Range with integers excludes the upper bound, so this gives a 50% chance. A
        // letter key comes back only on that chance and when an NPC meets
        // AFINIDADMINIMAcartasinregalo; otherwise the result is null.
        if (Random.Range(0, 2) == 0)
            if (DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartasinregalo, false) == null)
                return null;
            else
                return "cartaNPC";

        return null;
    }

    public static string DevuelveCartaAleatoriaNPCregalo()
    {
        // Same 50% gate, using the gift-letter affinity threshold.
        if (Random.Range(0, 2) == 0)
            if (DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartaconregalo, false) == null)
                return null;
            else
                return "cartaNPCpaqueteconregalo";
        return null;
    }

    public static string DevuelveCartaAleatoriaNPCmisionsecundaria()
    {
        // Same 50% gate and gift threshold, passing true as the second argument to the NPC lookup.
        if (Random.Range(0, 2) == 0)
            if (DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartaconregalo, true) == null)
                return null;
            else
                return "cartaNPCmisionsecundaria";

        return null;
    }

    public static void SumaDineroAcumuladoyCompruebaAchievement(float dinerosumado)
    {
        // The running total only grows here, and the money achievement is checked against it after
        // each addition.
        VariablesGlobales.DINEROACUMULADO = VariablesGlobales.DINEROACUMULADO + dinerosumado;
        Debug.Log("LLega a sumar dinero acumulado y compruebar achievement por dinero: " +
                  VariablesGlobales.DINEROACUMULADO);
        CompruebaACHIEVEMENTdinero();
    }


    private static IEnumerator InicializaRecompensaObjetosPerdidos()
    {
        // Clears the lost-item reward 12 seconds after the coroutine starts.
        yield return new WaitForSeconds(12f);
        VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = 0;
    }
}
