/*
 * Static game-rule helpers of the shared moduloscomunes component. Fishing rolls a rarity from the
 * equipped line, picks a matching fish item at random and sets up the fishing minigame from that
 * fish. Small helpers place the player beside a tree, bush or rock. IniciaUnNuevoDia runs the
 * morning rollover: it resets daily counters and the clock, advances the calendar through
 * SumaUnDia, and starts coroutines on the THISMODULOSCOMUNES instance, one of which may breed a
 * baby animal through InstanciaAnimal. State is shared through static fields of VariablesGlobales,
 * notably estructuraconsitiolibre, which must be set before InstanciaAnimal creates a horse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.InventoryPro;
using MalbersAnimations.HAP;

public partial class moduloscomunes : MonoBehaviour {

  /// <summary>
  /// Returns the ID of the fish to hand out. It rolls a rarity, asks FilterFish for items of that
  /// rarity and the current TIPODEAGUA, and picks one uniformly. If none match, it retries once one
  /// step down (Legendary to Rare, anything else to Common). If that also finds nothing, it returns
  /// a fixed fallback ID that depends only on whether TIPODEAGUA is 0.
  /// </summary>
  public static int DevuelveTipodePescado() {
    string raresa = DevuelveRarezaPezSegunFishingRop();
    Debug.Log("pescarás pez tipo: " + raresa);
    InventoryItemBase[] itemsafiltrar = FilterFish(raresa, VariablesGlobales.TIPODEAGUA);
    if (itemsafiltrar.Length == 0) {
      if (VariablesGlobales.TIPODEAGUA == 0) {
        // A Rare or empty rarity also drops to Common here, so if the Common pool was the one that
        // came back empty it is simply searched again.
        if (raresa.Equals("Legendary"))
          raresa = "Rare";
        else
          raresa = "Common";
        InventoryItemBase[] itemsafiltrar_ultimaoportunidad = FilterFish(raresa, VariablesGlobales.TIPODEAGUA);
        // Both attempts came back empty: water type 0 yields item 141, while the other branch
        // yields 63.
        if (itemsafiltrar_ultimaoportunidad.Length == 0)
          return 141;
        else {
          // Random.Range with int arguments excludes the maximum, so the index runs from 0 to
          // Length-1; with 3 fish it is 0, 1 or 2.
          int numeross = UnityEngine.Random.Range(0, itemsafiltrar_ultimaoportunidad.Length); //escoger uno al azar;
          Debug.Log("devuelve este pez " + itemsafiltrar_ultimaoportunidad[numeross].name);
          return (int)itemsafiltrar_ultimaoportunidad[numeross].ID;
        }
      } else {
        // Same downgrade and retry as the water-type-0 branch; only the final fallback ID differs.
        if (raresa.Equals("Legendary"))
          raresa = "Rare";
        else
          raresa = "Common";
        InventoryItemBase[] itemsafiltrar_ultimaoportunidad = FilterFish(raresa, VariablesGlobales.TIPODEAGUA);
        if (itemsafiltrar_ultimaoportunidad.Length == 0)
          return 63;
        else {
          int numeross = UnityEngine.Random.Range(0, itemsafiltrar_ultimaoportunidad.Length); //escoger uno al azar;
          Debug.Log("devuelve este pez " + itemsafiltrar_ultimaoportunidad[numeross].name);
          return (int)itemsafiltrar_ultimaoportunidad[numeross].ID;
        }
      }
    }

    // Normal path: the first filter found at least one fish, so the random index is always valid.
    int numeros = UnityEngine.Random.Range(0, itemsafiltrar.Length); //escoger uno al azar;
    Debug.Log("devuelve este pez " + itemsafiltrar[numeros].name);
    return (int)itemsafiltrar[numeros].ID;
  }

  /// <summary>
  /// Maps the equipped line (IDTIPOCANADEPESCAR) to a rarity string from one roll in 0..99. The
  /// bait window's contenidoactual selects one of two switch blocks, which hold identical
  /// thresholds. Any line ID other than 0, 438 or 439 leaves the string empty, and
  /// DevuelveTipodePescado then passes it to FilterFish as is.
  /// </summary>
  public static string DevuelveRarezaPezSegunFishingRop() {
    if (VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().contenidoactual == 0) {
      string raresa = "";
      // Integer Random.Range excludes 100, so number is 0..99 and each threshold below reads
      // directly as a percentage.
      int number = UnityEngine.Random.Range(0, 100);

      switch (VariablesGlobales.IDTIPOCANADEPESCAR) {
        case 0: //hilaza
          // 0..89 gives Common (90%) and 90..99 gives Rare (10%); this line never yields
          // Legendary.
          if (number < 90)
            raresa = "Common";
          else
            raresa = "Rare";
          break;
        case 438: // hilo sedoso
          // 95..99 gives Legendary (5%), 16..94 gives Rare (79%) and 0..15 gives Common (16%).
          if (number > 94)
            raresa = "Legendary";
          else if (number > 15 && number < 95)
            raresa = "Rare";
          else
            raresa = "Common";
          break;
        case 439: // sedal electrico

          // 20..99 gives Legendary (80%), 6..19 gives Rare (14%) and 0..5 gives Common (6%).
          if (number > 19)
            raresa = "Legendary";
          else if (number > 5 && number < 20)
            raresa = "Rare";
          else
            raresa = "Common";
          break;

      }
      return raresa;
    } else {
      string raresa = "";
      // Same roll and thresholds as the other branch, so the result does not depend on the bait
      // count.
      int number = UnityEngine.Random.Range(0, 100);
      switch (VariablesGlobales.IDTIPOCANADEPESCAR) {
        case 0: //hilaza
          if (number < 90)
            raresa = "Common";
          else
            raresa = "Rare";
          break;
        case 438: // hilo sedoso
          if (number > 94)
            raresa = "Legendary";
          else if (number > 15 && number < 95)
            raresa = "Rare";
          else
            raresa = "Common";
          break;
        case 439: // sedal electrico
          if (number > 19)
            raresa = "Legendary";
          else if (number > 5 && number < 20)
            raresa = "Rare";
          else
            raresa = "Common";
          break;
      }

      return raresa;
    }

  }

  /// <summary>
  /// Turns the hooked fish's rarity (var5: 1, 2 or 3) into the minigame's tuning and starts it on
  /// the FishingMiniGame of VENTANAPESCA. Higher rarity lowers porciento_x_pesca and
  /// pasosporsecongirachicha and raises the fatigue multiplier; for example, a var5 of 3 passes 40,
  /// 3, 1 and 0.2. A var5 outside 1..3 keeps the declared defaults of 100, 1 and 4.
  /// </summary>
  public static void ActivaMinijuegoPescaSegunPez(InventoryItemBase pez) {
    //PARA ELEGIR ATRIBUTOS DE LA PESCA DEPENDIENDO DEL PEZ
    float porciento_x_pesca = 100;
    float multiplicador_fatiga = 1;
    float pasosporsecongirachicha = 4;


    float probabilidad_de_perder = 0.2f;


    switch (pez.var5) {
      case 1: // Común
        porciento_x_pesca = 100;
        multiplicador_fatiga = 1;
        pasosporsecongirachicha = 3;
        break;
      case 2: //RARO
        porciento_x_pesca = 70;
        multiplicador_fatiga = 2;
        pasosporsecongirachicha = 2;
        break;
      case 3: // LEYENDARIO
        porciento_x_pesca = 40;
        multiplicador_fatiga = 3;
        pasosporsecongirachicha = 1;
        break;
    }

    // Every listed line ID and the default give the same loss chance of 0.2, so the line does not
    // change it.
    switch (VariablesGlobales.IDTIPOCANADEPESCAR) {
      case 0: // hilaza
        probabilidad_de_perder = 0.2f;
        break;
      case 438: // hilo_sedoso
        probabilidad_de_perder = 0.2f;
        break;
      case 439: // SEDAL_ELECTRICO
        probabilidad_de_perder = 0.2f;
        break;
    }

    VariablesGlobales.VENTANAPESCA.GetComponent<FishingMiniGame>().ActivaMinijuegoPesca(porciento_x_pesca, multiplicador_fatiga, pasosporsecongirachicha, probabilidad_de_perder);
  }

  /// <summary>
  /// Moves the player to a point distancia units from the tree, along the straight line toward the
  /// player, then turns the player to face the tree. Example: with the tree at (0,0,0), the player
  /// at (5,0,0) and distancia 1.5, the helper faces +x, steps to (1.5,0,0), and the player is
  /// placed there. Because LookAt works in 3D, a height difference puts the player on the sloped
  /// line and can tilt the player's facing.
  /// </summary>
  public static void AutoOrientaaArbol(float distancia = 1.5f)  //parte de la poscion del objeto + distancia hacia delante del objeto
  {
    // A throwaway GameObject supplies LookAt and forward for the direction math; Destroy removes
    // it at the end of the frame, after its position has been copied.
    GameObject ObjetoAuxiliar = new GameObject();
    ObjetoAuxiliar.transform.position = VariablesGlobales.CERCADEUNARBOL.transform.position;
    ObjetoAuxiliar.transform.LookAt(VariablesGlobales.protagonista.transform);
    ObjetoAuxiliar.transform.position += ObjetoAuxiliar.transform.forward * distancia;
    VariablesGlobales.protagonista.transform.position = ObjetoAuxiliar.transform.position;
    Destroy(ObjetoAuxiliar);
    VariablesGlobales.protagonista.transform.LookAt(VariablesGlobales.CERCADEUNARBOL.transform);
  }

  /// <summary>
  /// Same placement as AutoOrientaaArbol, targeting CERCADEUNARBUSTO at a fixed 0.8 units.
  /// </summary>
  public static void AutoOrientaaArbusto() {
    GameObject ObjetoAuxiliar = new GameObject();
    ObjetoAuxiliar.transform.position = VariablesGlobales.CERCADEUNARBUSTO.transform.position;
    ObjetoAuxiliar.transform.LookAt(VariablesGlobales.protagonista.transform);
    ObjetoAuxiliar.transform.position += ObjetoAuxiliar.transform.forward * 0.8f;
    VariablesGlobales.protagonista.transform.position = ObjetoAuxiliar.transform.position;
    Destroy(ObjetoAuxiliar);
    VariablesGlobales.protagonista.transform.LookAt(VariablesGlobales.CERCADEUNARBUSTO.transform);
  }

  /// <summary>
  /// Same placement as AutoOrientaaArbol, targeting CERCADEUNAROCA at a fixed 1.4 units.
  /// </summary>
  public static void AutoOrientaaRoca() {
    GameObject ObjetoAuxiliar = new GameObject();
    ObjetoAuxiliar.transform.position = VariablesGlobales.CERCADEUNAROCA.transform.position;
    ObjetoAuxiliar.transform.LookAt(VariablesGlobales.protagonista.transform);
    ObjetoAuxiliar.transform.position += ObjetoAuxiliar.transform.forward * 1.4f;
    VariablesGlobales.protagonista.transform.position = ObjetoAuxiliar.transform.position;
    Destroy(ObjetoAuxiliar);
    VariablesGlobales.protagonista.transform.LookAt(VariablesGlobales.CERCADEUNAROCA.transform);
  }

  /// <summary>
  /// Waters each occupied slot of cuadradosterreno from 0 to cuadradosterrenomaximo - 1 whose
  /// object name contains "CuadradoTerreno"; null slots and other names are skipped.
  /// REGADOSCAMPOSHOY is set even if nothing was watered.
  /// </summary>
  public static void RiegaTodoslosCampos() {
    for (int i = 0; i < VariablesGlobales.cuadradosterrenomaximo; i++) {
      if (VariablesGlobales.cuadradosterreno[i] != null) {
        CuadradoTerreno cuadradoterrenoactivo = VariablesGlobales.cuadradosterreno[i].GetComponent<CuadradoTerreno>();
        if (cuadradoterrenoactivo.gameObject.name.Contains("CuadradoTerreno"))
        {
          cuadradoterrenoactivo.RiegaTerreno();
        }
      }
    }
    VariablesGlobales.REGADOSCAMPOSHOY = true;
  }

  /// <summary>
  /// Advances the calendar by one day: the total day count, the weekday (1..7) and the day of month
  /// (1..28). Each month rollover advances the season and calls CambiardeEstacion. After season 4
  /// comes season 1 of the next year, with the weekday reset to 1. Example: day 28 of season 4
  /// becomes day 1 of season 1, YEARGAME goes up by 1, and the weekday is 1.
  /// </summary>
  public static void SumaUnDia() {
    Debug.Log("llega a sumar un dia");
    VariablesGlobales.DIAGAME++;

    VariablesGlobales.DIASEMANAGAME++;
    VariablesGlobales.DIAMESGAME++;
    if (VariablesGlobales.DIAMESGAME > 28) {
      VariablesGlobales.DIAMESGAME = 1;
      VariablesGlobales.ESTACIONGAME++;
      if (VariablesGlobales.ESTACIONGAME > 4) {
        VariablesGlobales.ESTACIONGAME = 1;
        VariablesGlobales.YEARGAME++;
        VariablesGlobales.DIASEMANAGAME = 1;
      }
      VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().CambiardeEstacion();
    }

    // Checked after the month logic, so a weekday already reset to 1 at year end is left as is; 8
    // wraps to 1.
    if (VariablesGlobales.DIASEMANAGAME > 7) {
      VariablesGlobales.DIASEMANAGAME = 1;
    }
  }

  /// <summary>
  /// Morning rollover. It resets the daily counters and flags, restarts the clock at 6:00 and
  /// advances the calendar, then refreshes NPCs, lights, sprinklers, movable objects, resources,
  /// horses and vehicles. Work that must wait is started as coroutines on the moduloscomunes
  /// component of THISMODULOSCOMUNES, because a static method has no instance to run them on. Those
  /// coroutines finish on later frames, after this method returns.
  /// </summary>
  public static void IniciaUnNuevoDia() {

    VariablesGlobales.GUANOgeneradoHOY = 0; //Los generadores de guano se ponen a cero 
    VariablesGlobales.VEHICULOScompradosHOY = 0; //Los pedidos de vehiculos en la concesionaria se ponen a cero 

    VariablesGlobales.CERCADEUNARBOL = null;
    // The day's earnings are added to the accumulated total before DINERODIARIO is zeroed;
    // swapping these two lines would lose the day's money.
    SumaDineroAcumuladoyCompruebaAchievement(VariablesGlobales.DINERODIARIO);
    VariablesGlobales.DINERODIARIO = 0;
    VariablesGlobales.MOSTRADOSLATIDOSHOY = false;
    VariablesGlobales.REGADOSCAMPOSHOY = false;  // No importa que varias veces haya hecho el trabajo, sólo cuenta una vez por la misión.

    VariablesGlobales.PLAYERBAJOTECHO = 0; // El player esta bajo el techo? 0: NO | 1:Sí
    // The clock fields are set to 06:00 with zero counters before ActualizaUIClockNuevoDia, so the
    // display refresh reads the new time.
    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().horasciclodia = 0;
    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().minutes = 0;
    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().hours = 6;
    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().contadorminutos = 0;
    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().ActualizaUIClockNuevoDia();
    VariablesGlobales.FINALIZANDODIA = false;  // ya no está finalizando el día, acaba de llegar

    VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().ActualizaAperturaPuertas(6);  // Actualiza la hora a la que abren las puertas de las tiendas

    VariablesGlobales.AMANECE = true;
    Debug.Log("AMANECE " + VariablesGlobales.AMANECE);

    // Runs before SumaUnDia, so the achievement check sees the day count of the day that just
    // ended.
    CompruebaACHIEVEMENTdiasdejuego();

    SumaUnDia();

    IniciaAudioNuevoDia();

    // DIAGAME was already advanced by SumaUnDia, so in the playtest build the game quits as the
    // eighth day begins.
    if (VariablesGlobales.VersionSTEAMPLAYTEST && VariablesGlobales.DIAGAME == 8) {
      QuitGame();
    }

    CambiaVelocidadJuego(1);  //Vuelve a la velocidad por defecto porque el juego arranca por la mañana

    ActualizaMatrizNPCRegalos();

    ActualizaPosicionInicialNPC();  //Actualiza la posición de entrada de los NPCs
    CierraTiendasNPCs();
    CompruebaScooterSinEstacionar();

    // CaducaAlgunaMision runs as a coroutine, so mission expiry can complete after this method has
    // returned.
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CaducaAlgunaMision());
    Debug.Log("Iniciaunnuevodia - VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO " + VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO);
    // Only when the wake-up flag was false: it is set true, and a fainted player also gets up
    // through TeLevantas(6f) and is placed at home.
    if (!VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO) {
      VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO = true;

      if (VariablesGlobales.PERSONAJEDESMAYADO) {
        VariablesGlobales.PERSONAJEDESMAYADO = false;
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().TeLevantas(6f);
        ColocaProtagonistaEnCasa();
      }
    }

    // ActualizaDatosBuzon waits one second before the mailbox update, so it runs after the rest of
    // this method.
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaDatosBuzon());  ///Sólo actualiza los datos al principio del día.
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().OcultaZonasNoVisiblesDesdeTuCasa();
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().MuestraZonasVisiblesDesdeTuCasa();

    EnciendeTodasLasLuces();   //Todas las luces automáticas empiezan a encenderse y apagarse al comenzar el día.
    EnciendeTodosLosAspersores();
    CambiaPosicionObjetosMovibles();
    ActualizaGeneradoresdeRecursos();

    ActualizaEstacionEmisorEstacionenMatriz();

    VariablesGlobales.contadorbloqueoejecucionskillbar = 2f;
    DesbloqueaAnimacionesJugador();
    DecideTiempoParaMananayReiniciaTiempo();

    // Day 1 creates the starting missions, marks an event day with its objects and signs shown,
    // and sets up the skill bar slots; every later day restores stamina instead.
    if (VariablesGlobales.DIAGAME == 1) {
      THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CreaMisionesIniciales());
      VariablesGlobales.DIADEEVENTO = true;
      VariablesGlobales.DIADEEVENTOHORAFIN = 0;
      VariablesGlobales.OBJETOSEVENTOS.SetActive(true);
      THISMODULOSCOMUNES.GetComponent<moduloscomunes>().ActualizaTextoCartelesEventos(433);
      VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().InicializaSeleccionSlots();
    } else {
      THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(RestableceStaminaInicioDia());
    }
    PosicionaCaballosenEstablos();
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().MuestraAmpliacionCasa();
    ActualizaPosicionInicialNPCVehiculo();

    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(DespiertaalosMadrugadores());

    // Spawns the EliminaItemZonaCero prefab from Resources at the world origin.
    Instantiate(Resources.Load("EliminaItemZonaCero"), Vector3.zero, Quaternion.identity);

    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().ActualizaObjetosMovibles();

    // The birth check waits three seconds before it rolls.
    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CompruebaNacimientosAnimalesBebes());

    CompruebaPosicionVehiculos();
    Debug.Log("completa IniciaUnNuevoDia");
  }

  /// <summary>
  /// Coroutine wrapper: a one-second delay, then ActualizaDatosBuzonDiario.
  /// </summary>
  public static IEnumerator ActualizaDatosBuzon() {
    yield return new WaitForSeconds(1f);
    Debug.Log("actualiza datos buzon");
    ActualizaDatosBuzonDiario();
  }

  /// <summary>
  /// Returns early unless at least one non-Scooter vehicle tagged Vehiculo has a CarTrigger with
  /// ESVEHICULODEPLAYER set. If one does, each non-Scooter vehicle with that tag, the player's or
  /// not, is raised to the terrain height at its x and z when it sits below it; x, z and rotation
  /// are kept.
  /// </summary>
  public static void CompruebaPosicionVehiculos() { // El jugador puede haber ido al cobertizo teniendo un vehículo distante que no quiere usar o tiene ya uno en uso y no quiere llevarlo encima al viaje
    GameObject[] vehiculos = GameObject.FindGameObjectsWithTag("Vehiculo"); // Son los GameObject vehiculo que tienen el script CarTrigger y comprueba si ESVEHICULODEPLAYER
    int numerodevehiculosdelplayer = 0;
    for (int i = 0; i < vehiculos.Length; i++) {
      if (!vehiculos[i].name.Contains("Scooter") && vehiculos[i].GetComponent<CarTrigger>() != null && vehiculos[i].GetComponent<CarTrigger>().ESVEHICULODEPLAYER == true)
        numerodevehiculosdelplayer++;
    }
    if (numerodevehiculosdelplayer == 0) {
      Debug.Log("no tienes vehículos del jugador en el escenario");
      return;
    }
    for (int i = 0; i < vehiculos.Length; i++) {
      if (!vehiculos[i].name.Contains("Scooter")) {
        // DevuelvePosicionYTerrain gives the terrain height at that position; a vehicle exactly at
        // or above it is left alone.
        float alturadelterreno = DevuelvePosicionYTerrain(vehiculos[i].transform.position, false);
        if (vehiculos[i].transform.position.y < alturadelterreno) {
          Debug.Log("Posiciona " + vehiculos[i].name + " en posicion suelo. Estaba enterrado o se habia ido por debajo del escenario");
          vehiculos[i].transform.position = new Vector3(vehiculos[i].transform.position.x, alturadelterreno, vehiculos[i].transform.position.z);
        }
      }
    }
  }

  /// <summary>
  /// Instantiates the prefab for animal ID 0..14 from Resources and returns it; for any other ID it
  /// logs and returns null. Each species except the horse also reports a mission task with a
  /// species number and name, and male IDs report the same pair as their female counterpart (8 and
  /// 1 both report 13 and "Cow"). Males, IDs 8 to 14, start young: crecimientobase 40, not adult, 7
  /// days to adulthood, DIASDECRECIMIENTO 3.
  /// </summary>
  public static GameObject InstanciaAnimal(int idAnimalSeleccionado) {
    Debug.Log("ejecuta InstanciaAnimal");
    GameObject animalAinstanciar = null;
    Debug.Log("idAnimalSeleccionado: " + idAnimalSeleccionado);
    switch (idAnimalSeleccionado) {
      case 0: // GALLINA
        animalAinstanciar = Instantiate(Resources.Load("Toon Chickenita")) as GameObject;
        IntentaCumplirTaskenMision(7, "Gallina");
        break;
      case 1: // VACA
        animalAinstanciar = Instantiate(Resources.Load("Vaquita")) as GameObject;
        IntentaCumplirTaskenMision(13, "Cow");
        break;
      case 2: // CABRA
        animalAinstanciar = Instantiate(Resources.Load("Cabrita")) as GameObject;
        IntentaCumplirTaskenMision(10, "Goat");
        break;
      case 3: // CONEJO
        animalAinstanciar = Instantiate(Resources.Load("Conejito")) as GameObject;
        IntentaCumplirTaskenMision(9, "Rabbit");
        break;
      case 4: // CABALLO
        // The horse needs VariablesGlobales.estructuraconsitiolibre set beforehand: its name
        // becomes "CABALLO-" plus that structure's name and is stored as the structure's
        // Gallinero.nombrecaballo. Mount input is switched off when a Mount component exists.
        animalAinstanciar = Instantiate(Resources.Load("CABALLOABUELO")) as GameObject;
        if (animalAinstanciar.GetComponent<Mount>() != null) {
          animalAinstanciar.GetComponent<Mount>().EnableInput(false);
        }
        animalAinstanciar.name = "CABALLO-" + VariablesGlobales.estructuraconsitiolibre.name;
        VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().nombrecaballo = animalAinstanciar.name;
        Debug.Log("Caballo renombrado a: " + animalAinstanciar.name);
        break;

      case 5: // OVEJA
        animalAinstanciar = Instantiate(Resources.Load("Ovejita")) as GameObject;
        IntentaCumplirTaskenMision(12, "Sheep");
        break;

      case 6: // CERDO
        animalAinstanciar = Instantiate(Resources.Load("Cerdito")) as GameObject;
        IntentaCumplirTaskenMision(14, "Pig");
        break;

      case 7: // CIERVO
        animalAinstanciar = Instantiate(Resources.Load("Ciervito")) as GameObject;
        IntentaCumplirTaskenMision(15, "Deer");
        break;

      case 8: // TORO
        animalAinstanciar = Instantiate(Resources.Load("Toro")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(13, "Cow");
        break;

      case 9: // GALLO
        Debug.Log("llega a gallo");
        animalAinstanciar = Instantiate(Resources.Load("Gallo")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;

        IntentaCumplirTaskenMision(7, "Gallina");
        Debug.Log("finaliza gallo");
        break;

      case 10: // CABRON
        animalAinstanciar = Instantiate(Resources.Load("Cabron")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(10, "Goat");
        break;
      case 11: // CONEJOMACHO
        animalAinstanciar = Instantiate(Resources.Load("ConejoMacho")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(9, "Rabbit");
        break;
      case 12: // CARNERO
        animalAinstanciar = Instantiate(Resources.Load("Carnero")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(12, "Sheep");
        break;
      case 13: // CERDOMACHO
        animalAinstanciar = Instantiate(Resources.Load("CerdoMacho")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(14, "Pig");
        break;
      case 14: // CIERVOMACHO
        animalAinstanciar = Instantiate(Resources.Load("CiervoMacho")) as GameObject;
        animalAinstanciar.GetComponent<Mascota>().crecimientobase = 40;
        animalAinstanciar.GetComponent<Mascota>().EdadAdulta = false;
        animalAinstanciar.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 7;
        animalAinstanciar.GetComponent<Mascota>().DIASDECRECIMIENTO = 3;
        IntentaCumplirTaskenMision(15, "Deer");
        break;

      default: Debug.Log("idAnimalSeleccionado: " + idAnimalSeleccionado + " no encuentra id animal"); break;
    }

    return animalAinstanciar;
  }

  /// <summary>
  /// Once a day, after three seconds, rolls 0..3 and continues only on 0. It then scans animales
  /// for the first male whose stable can hold one more animal and holds a fertile female, and
  /// breeds at most one baby there.
  /// </summary>
  private static IEnumerator CompruebaNacimientosAnimalesBebes() {
    yield return new WaitForSeconds(3);
    int numeroAleatorioEntre1al4 = UnityEngine.Random.Range(0, 4);
    if (numeroAleatorioEntre1al4 > 0) {   // PROBABILIDAD 3 DE 4 DE QUE NO HAYA NACIMIENTO HOY
      Debug.Log("hoy no comprueba nacimiento de bebes " + numeroAleatorioEntre1al4);
      yield break;
    } else {
      Debug.Log("hoy podria nacer un bebe " + numeroAleatorioEntre1al4);
      for (int i = 0; i < VariablesGlobales.animalesmaximos; i++) {
        if (VariablesGlobales.animales[i] != null) { //Primero compruebo que sea un macho
          if (VariablesGlobales.animales[i].GetComponent<Mascota>().sexo == 2) {
            Debug.Log("encontrado un macho: " + VariablesGlobales.animales[i].GetComponent<Mascota>().NOMBREMASCOTA);
            // A candidate father must be adult, have afinidad of at least 0.2, and have food and
            // water above zero; other males are skipped.
            if (VariablesGlobales.animales[i].GetComponent<Mascota>().EdadAdulta
              && VariablesGlobales.animales[i].GetComponent<Mascota>().afinidad >= 0.2f
              && VariablesGlobales.animales[i].GetComponent<Mascota>().Alimentacion > 0
              && VariablesGlobales.animales[i].GetComponent<Mascota>().hidratacion > 0) {
              // PAPA, PapaEspecie and estructuraconsitiolibre are written for each candidate, so
              // when no birth happens they hold the last candidate checked.
              VariablesGlobales.PAPA = VariablesGlobales.animales[i].GetComponent<Mascota>().NOMBREMASCOTA;
              VariablesGlobales.PapaEspecie = VariablesGlobales.animales[i].GetComponent<Mascota>().especie;
              Debug.Log("encontrado un posible PAPA: " + VariablesGlobales.PAPA + " de especie " + VariablesGlobales.PapaEspecie);
              VariablesGlobales.estructuraconsitiolibre = VariablesGlobales.animales[i].GetComponent<Mascota>().migallinero; //Busco espacio disponible para que nazca el bebe y compruebo si en su establo puede nacer el nuevo animal
              // The stable must have a free place (HABITANTES below CAPACIDADMAXIMA); if it has
              // one but no fertile female, the loop moves on to the next animal.
              if (VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES < VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().CAPACIDADMAXIMA) {
                Debug.Log("encontrado un posible PAPA con sitio en su establo: " + VariablesGlobales.PAPA);
                if (BuscaSiHayHembraFertilEnsuEstablo(VariablesGlobales.estructuraconsitiolibre)) {
                  Debug.Log("hoy hay nacimiento de animal");
                  Debug.Log("PADRE: " + VariablesGlobales.PAPA);
                  Debug.Log("ESTRUCTURA: " + VariablesGlobales.estructuraconsitiolibre);
                  // 0 means a male (1 in 4) and 1..3 a female (3 in 4); the same draw picks the
                  // branch in each species case below.
                  int numero1al4 = UnityEngine.Random.Range(0, 4);
                  if (numero1al4 == 0)
                    Debug.Log("nacimiento de un macho");
                  else
                    Debug.Log("nacimiento de una hembra");

                  // Maps the father's species to the baby's InstanciaAnimal ID and its display
                  // text; either name of a pair gives the same result, e.g. "TORO" with a draw of
                  // 2 gives ID 1 and TEXT[3023]. Horses ignore the draw and always give ID 4.
                  switch (VariablesGlobales.animales[i].GetComponent<Mascota>().especie) {
                    case "GALLINA":
                    case "GALLO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 0;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3021];
                      } else {
                        VariablesGlobales.BabyEspecie = 9;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3105];
                      }

                      break;
                    case "CERDO":
                    case "CERDOMACHO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 6;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3033];
                      } else {
                        VariablesGlobales.BabyEspecie = 13;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3410];
                      }
                      break;
                    case "CONEJO":
                    case "CONEJOMACHO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 3;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3027];
                      } else {
                        VariablesGlobales.BabyEspecie = 11;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3111];
                      }
                      break;
                    case "VACA":
                    case "TORO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 1;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3023];
                      } else {
                        VariablesGlobales.BabyEspecie = 8;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3107];
                      }
                      break;

                    case "CIERVO":
                    case "CIERVOMACHO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 7;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3035];
                      } else {
                        VariablesGlobales.BabyEspecie = 14;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3115];
                      }
                      break;

                    case "OVEJA":
                    case "CARNERO":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 5;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3031];
                      } else {
                        VariablesGlobales.BabyEspecie = 12;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3113];
                      }
                      break;

                    case "CABRA":
                    case "CABRON":
                      if (numero1al4 > 0) {
                        VariablesGlobales.BabyEspecie = 2;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3025];
                      } else {
                        VariablesGlobales.BabyEspecie = 10;
                        VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3109];
                      }

                      break;
                    case "CABALLO":
                      VariablesGlobales.BabyEspecie = 4;
                      VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3029];
                      break;

                    case "CABALLOABUELO":
                      VariablesGlobales.BabyEspecie = 4;
                      VariablesGlobales.BabyEspecieTexto = VariablesGlobales.TEXT[3029];
                      break;

                  }
                  // InstanciaAnimal reads estructuraconsitiolibre for a horse's name, which is why
                  // it was set to the father's stable above.
                  int idqueserlhizonacerHOY = VariablesGlobales.BabyEspecie;
                  GameObject nuevobebeq = InstanciaAnimal(idqueserlhizonacerHOY);
                  Debug.Log("instancia bebe nacido " + nuevobebeq.name);
                  VariablesGlobales.BEBE = nuevobebeq;
                  Vector3 posicionalaqueloley = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
                  nuevobebeq.transform.position = posicionalaqueloley;
                  // ID 4, the horse, skips these steps because InstanciaAnimal already named it.
                  // Other babies get the father's stable and the global NOMBREMASCOTA before
                  // RenombraAnimalNuevo.
                  if (idqueserlhizonacerHOY != 4) {
                    nuevobebeq.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
                    nuevobebeq.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
                    nuevobebeq.GetComponent<Mascota>().RenombraAnimalNuevo();
                  }

                  // The stable's occupant count is raised and the baby assigned to it before the
                  // baby is registered in the animal table.
                  VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
                  VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(nuevobebeq);
                  CreaAnimalCompradoenMatrizyLoOculta(nuevobebeq, false);

                  THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(MuestraInfoWindow(20));
                  // Ends the coroutine after the first birth, so at most one animal is born per
                  // day.
                  yield break;
                }
              } else {
                Debug.Log("encontrado un posible PAPA que no tiene sitio en su establo: " + VariablesGlobales.PAPA);
                continue;
              }
            }
          }
        }
      }
      // Reached when each animal was checked without a birth.
      Debug.Log("No hay nacimientos de animales hoy");
    }
  }

}
