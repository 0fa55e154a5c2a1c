/*
 * Day-start and interface helpers for the shared moduloscomunes component. It covers picking a
 * mother for breeding, rolling tomorrow's weather, the fade-out, ambient audio, restoring stamina,
 * showing and hiding the HUD, the bank and chest windows, and the horse-rider customization.
 * Nearly all state is read from and written to static fields of VariablesGlobales, so these
 * methods depend on other code having filled those references first. Static methods cannot start
 * coroutines themselves, so they borrow the moduloscomunes component on THISMODULOSCOMUNES; that
 * object must exist and stay active for the delayed steps to run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Devdog.InventoryPro;
using Devdog.General.UI;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Decides whether a female of the given species can pair with the current father, whose
    /// species is held in VariablesGlobales.PapaEspecie. Each female name accepts exactly one male
    /// name, for example "OVEJA" only with "CARNERO" and "VACA" only with "TORO". "CABALLO" and any
    /// unlisted string return false. The comparison is exact and case-sensitive, and every call
    /// writes two log lines.
    /// </summary>
    public static bool EsHembradeTuMismaEspecie(string especiemadre)
    {
        Debug.Log("especie de hembra que buscamos: " + especiemadre + ". Especie del padre: " + VariablesGlobales.PapaEspecie);

        switch (especiemadre)
        {
            case "GALLINA":
                if (VariablesGlobales.PapaEspecie == "GALLO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "CERDO":
                if (VariablesGlobales.PapaEspecie == "CERDOMACHO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "CONEJO":
                if (VariablesGlobales.PapaEspecie == "CONEJOMACHO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "VACA":
                if (VariablesGlobales.PapaEspecie == "TORO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "CIERVO":
                if (VariablesGlobales.PapaEspecie == "CIERVOMACHO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "OVEJA":
                if (VariablesGlobales.PapaEspecie == "CARNERO")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "CABRA":
                if (VariablesGlobales.PapaEspecie == "CABRON")
                {
                    Debug.Log("hembra de especie: " + especiemadre + " es de la misma especie del padre: " + VariablesGlobales.PapaEspecie);
                    return true;
                }
                else
                {
                    Debug.Log("hembra de especie: " + especiemadre + ", no es de la especie del padre: " + VariablesGlobales.PapaEspecie);
                    return false;
                }
            case "CABALLO":
                return false;
            default: return false;                
        }
    }

    /// <summary>
    /// Copies the name held in VariablesGlobales.NOMBREMASCOTA onto the newborn's Mascota component
    /// and then calls RenombraAnimalNuevo so the new name is applied. It does nothing while no baby
    /// object is set.
    /// </summary>
    public static void PoneNombreaBebe()
    {
        if (VariablesGlobales.BEBE != null)
        {
            VariablesGlobales.BEBE.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            VariablesGlobales.BEBE.GetComponent<Mascota>().RenombraAnimalNuevo();
        }
    }

    /// <summary>
    /// Chooses a mother uniformly at random from the eligible females in the father's pen and
    /// reports whether one was found. A female is eligible when she is female (sexo 1), lives in
    /// the given pen, is adult, has affinity of at least 0.2, has food and water above 0, and
    /// matches the father's species. The method makes two passes over the animals with identical
    /// filters: the first counts, the second walks to the chosen index. On success it stores the
    /// mother's name and object in VariablesGlobales.MAMA and MAMAobjeto.
    /// </summary>
    private static bool BuscaSiHayHembraFertilEnsuEstablo(GameObject gallineropadre)
    {
        int numerocandidatashembras = 0;
        for (int a = 0; a < VariablesGlobales.animalesmaximos; a++)
        {
            if ((VariablesGlobales.animales[a] != null)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().sexo == 1)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().migallinero == gallineropadre)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().EdadAdulta == true)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().afinidad >= 0.2f)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().Alimentacion > 0)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().hidratacion > 0)
                && (EsHembradeTuMismaEspecie(VariablesGlobales.animales[a].GetComponent<Mascota>().especie))
                )
            {
                numerocandidatashembras++;
            }
        }

        Debug.Log("hembras candidatas a tener bebes: " + numerocandidatashembras);
        // The integer Random.Range excludes its upper bound, so with 3 candidates the pick is 0, 1
        // or 2. With 0 candidates it returns 0, the second pass matches nothing, and the method
        // returns false.
        int candidatadevueltaporCampeonato = Random.Range(0, numerocandidatashembras);
        Debug.Log("candidata elegida (desde 0): " + candidatadevueltaporCampeonato);
        int contadordecandidatasaverificar = 0;
        // The filter here must stay identical to the counting pass above. Otherwise the chosen
        // index could point past the real candidates, or select an animal that was never counted.
        for (int a = 0; a < VariablesGlobales.animalesmaximos; a++)
        {
            if ((VariablesGlobales.animales[a] != null)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().sexo == 1)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().migallinero == gallineropadre)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().EdadAdulta == true)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().afinidad >= 0.2f)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().Alimentacion > 0)
                && (VariablesGlobales.animales[a].GetComponent<Mascota>().hidratacion > 0)
                && (EsHembradeTuMismaEspecie(VariablesGlobales.animales[a].GetComponent<Mascota>().especie))
                )
            {
                // The counter only advances on matching animals. With a pick of 1, the first match
                // is skipped and the second match becomes the mother.
                if (contadordecandidatasaverificar == candidatadevueltaporCampeonato)
                {
                    VariablesGlobales.MAMA = VariablesGlobales.animales[a].GetComponent<Mascota>().NOMBREMASCOTA;
                    VariablesGlobales.MAMAobjeto = VariablesGlobales.animales[a];
                    return true;
                }
                else
                {
                    Debug.Log("pasa a siguiente candidata " + contadordecandidatasaverificar);
                    contadordecandidatasaverificar++;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Moves each optional movable object to one of its preset positions chosen at random. An
    /// object left unassigned is skipped. Each position array must have at least one entry when its
    /// object is set.
    /// </summary>
    private void ActualizaObjetosMovibles()
    {
        if (objetomovible1 != null)
        {
            int random = Random.Range(0, posicionesobjetomovible1.Length);
            objetomovible1.transform.position = posicionesobjetomovible1[random];
            Debug.Log("actualiza posicion objetomovible: "+objetomovible1.name);
        }
        if (objetomovible2 != null)
        {
            int random = Random.Range(0, posicionesobjetomovible2.Length);
            objetomovible2.transform.position = posicionesobjetomovible2[random];
            Debug.Log("actualiza posicion objetomovible: " + objetomovible2.name);
        }
    }

    /// <summary>
    /// Must be run as a coroutine. It wakes the NPCs one second after it starts.
    /// </summary>
    private static IEnumerator DespiertaalosMadrugadores()
    {
        yield return new WaitForSeconds(1);
        DespiertaNPCs();
    }

    /// <summary>
    /// Finds the fade panel by path on first use, sets it to solid black at once, then starts the
    /// fade-out on the shared instance. This static method has no coroutine host of its own, so it
    /// borrows that instance.
    /// </summary>
    public static void EfectoFadeOut(float retraso)
    {
        if (VariablesGlobales.VENTANAFADE == null)
        {
            VariablesGlobales.VENTANAFADE = GameObject.Find("Canvas/FADE");
        }
        if (VariablesGlobales.VENTANAFADE != null)
        {
            VariablesGlobales.VENTANAFADE.GetComponent<FadeScreen>().ColorBlack();

        }
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(HazEfectoFadeOut(retraso));
    }

    /// <summary>
    /// Yields once before asking the fade panel to fade out over the given delay. It looks the
    /// panel up again in case the cached reference was lost.
    /// </summary>
    public static IEnumerator HazEfectoFadeOut(float retraso)
    {
        yield return new WaitForSeconds(0);
        Debug.Log("inicia efecto FadeOUT");
        if (VariablesGlobales.VENTANAFADE == null)
        {
            VariablesGlobales.VENTANAFADE = GameObject.Find("Canvas/FADE");
        }
        if (VariablesGlobales.VENTANAFADE != null)
        {
            VariablesGlobales.VENTANAFADE.GetComponent<FadeScreen>().EfectoFadeOut(retraso);
        }
    }

    /// <summary>
    /// Silences all three ambient sources by setting their volume to 0. Only the second ambient
    /// reference is also cleared to null; the main and props references are kept so later code can
    /// still reach them.
    /// </summary>
    public static void AnulaSonidosAmbiente()
    {
        if (VariablesGlobales.FXSONIDOAMBIENTE2 != null)
        {
            VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>().volume = 0;
            VariablesGlobales.FXSONIDOAMBIENTE2 = null;
        }
        if (VariablesGlobales.FXSONIDOAMBIENTE != null)
        {
            VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0;
        }
        if (VariablesGlobales.FXSONIDOAMBIENTEatrezzo != null)
        {
            VariablesGlobales.FXSONIDOAMBIENTEatrezzo.GetComponent<AudioSource>().volume = 0;
        }
    }

    /// <summary>
    /// Finds the given scooter in the global list by reference and calls UtilizaScooter on it. Null
    /// slots are skipped. If the same object appears in more than one slot, each of those slots
    /// triggers the call.
    /// </summary>
    public static void DesactivaScooterdeZonadeCarga(GameObject scoot)
    {
        for (int a = 0; a < VariablesGlobales.scooters.Length; a++)
        {
            if (VariablesGlobales.scooters[a] != null)
            {
                if (VariablesGlobales.scooters[a] == scoot)
                {
                    VariablesGlobales.scooters[a].GetComponent<ScooterZonadeCargaTrigger>().UtilizaScooter();
                    
                }
            }
        }
    }
    /// <summary>
    /// Any scooter still flagged as in use is placed back in its loading zone. No penalty is
    /// charged here, as the last log line notes.
    /// </summary>
    public static void CompruebaScooterSinEstacionar()
    {
        Debug.Log("Comprueba scooters sin estacionar");
        for (int a = 0; a < VariablesGlobales.scooters.Length; a++)
        {
            if (VariablesGlobales.scooters[a] != null)
            {
                if (VariablesGlobales.scooters[a].GetComponent<ScooterZonadeCargaTrigger>().ENUSO == true)
                {
                    Debug.Log("Scooters en uso sin estacionar " + VariablesGlobales.scooters[a].name);
                    VariablesGlobales.scooters[a].GetComponent<ScooterZonadeCargaTrigger>().ColocaScooterEnZonaDeCarga();
                    Debug.Log("Anulado provisionalmente la multa por no estacionar scooters");
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.6 seconds, then refills the protagonist's stamina. After fainting it becomes half
    /// the current maximum, so a maximum of 200 gives 100; otherwise it becomes the full maximum.
    /// Nothing happens while there is no protagonist.
    /// </summary>
    private static IEnumerator RestableceStaminaInicioDia()
    {
        yield return new WaitForSeconds(0.6f);

        if (VariablesGlobales.protagonista != null)
        {
            if (VariablesGlobales.PERSONAJEDESMAYADO == true)
            {
                Debug.Log("reestablece stamina tras desmayo a la mitad");
                float staminageneradaeneldesmayo = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentMaxValue * 0.5f;
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetCurrentValueRaw(staminageneradaeneldesmayo, true);
            }
            else
            {
                Debug.Log("reestablece stamina al máximo");
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetCurrentValueRaw(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentMaxValue, true);
            }

        }
    }

   

    /// <summary>
    /// Advances the weather by one day. Yesterday's forecast becomes today's weather, and a new
    /// forecast for tomorrow is rolled according to the season. The values run from 0 to 0.99; the
    /// case labels pair 0 with sun and the 0.9–0.99 band with rain, storm or snow. The seasons
    /// manager is then told to update the wind and change the climate. It also stops rain and snow
    /// and resets its progress counter and easing flag.
    /// </summary>
    public static void DecideTiempoParaMananayReiniciaTiempo()
    {
        VariablesGlobales.CLIMA = 0;
        // This copy must happen before TIEMPOPARAMANANA is overwritten below, or today would get
        // the new roll instead of yesterday's forecast.
        VariablesGlobales.TIEMPOPARAHOY = VariablesGlobales.TIEMPOPARAMANANA;

        switch (VariablesGlobales.ESTACIONGAME)
        {
            case 1://PRIMAVERA
                VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.01f, 0.89f);

                // Random.Range(0, 3) yields 0, 1 or 2, so rain, sun and clouds each have a
                // one-in-three chance. Whichever case runs replaces the value assigned just above.
                switch (Random.Range(0, 3))
                {
                    case 0://LLUVIA
                        VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.9f, 0.99f);
                        break;

                    case 1://SOLEADO
                        VariablesGlobales.TIEMPOPARAMANANA = 0;
                        break;

                    default: //NUBES
                        VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.8f, 0.99f);
                        break;

                }
                break;
            case 2://VERANO:: HAY POCAS PROBABILIDADES DE TORMENTAS DE VERANO SEGÚN LA ESPECIFICACIÓN
                // Random.Range(0, 5) yields 0 to 4. Only 0 gives a storm in the 0.9–0.99 band,
                // which is a 1-in-5 chance; the other four outcomes give 0.
                if (Random.Range(0, 5) == 0)//20% probabilidades de tormenta
                {
                    VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.9f, 0.99f);
                }
                else
                {
                    VariablesGlobales.TIEMPOPARAMANANA = 0;
                }

                break;
            case 3://OTOÑO
                VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.0f, 0.89f);
                break;
            case 4://INVIERNO
                // Random.Range(0, 2) yields 0 or 1, so snow and damp haze each have an even
                // chance. A season value outside 1–4 leaves tomorrow's forecast unchanged.
                int tipoclimainvierno = Random.Range(0, 2);//0 NIEVE, 1 HUMEDO BRUMOSO
                if (tipoclimainvierno == 0)
                {
                    VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.9f, 0.99f);
                }
                else
                {
                    VariablesGlobales.TIEMPOPARAMANANA = Random.Range(0.01f, 0.99f);
                }
                break;
        }

        // The first game day always starts with a value of 0, whatever was carried over.
        if (VariablesGlobales.DIAGAME == 1)
        {
            VariablesGlobales.TIEMPOPARAHOY = 0;
        }

        Debug.Log("TIEMPO HOY: " + VariablesGlobales.TIEMPOPARAHOY + " - Mañana: " + VariablesGlobales.TIEMPOPARAMANANA);

        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().ActualizaVientoenArboles();

        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().CambiarClima();
        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().DetieneLluvia();
        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().DetieneNieve();
        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().contadortiempoalcanzado = 0;
        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().amainando = false;
    }

    /// <summary>
    /// Deactivates every zone object and disables every renderer in the lists of things to unload
    /// at the start of the day. Each list entry must be assigned.
    /// </summary>
    public void OcultaZonasNoVisiblesDesdeTuCasa()
    {
        for (int a = 0; a < ZonasDescargablesalInicioDia.Length; a++)
        {
            ZonasDescargablesalInicioDia[a].SetActive(false);
        }
        for (int a = 0; a < RenderersDescargablesalInicioDia.Length; a++)
        {
            RenderersDescargablesalInicioDia[a].enabled = false;
        }

    }
    /// <summary>
    /// Reactivates every zone and renderer that should be visible from the house. When the flag is
    /// still false, the first zone is switched off and the flag is set, so this happens at most
    /// once per flag reset; every zone still ends active.
    /// </summary>
    public void MuestraZonasVisiblesDesdeTuCasa()
    {
        for (int a = 0; a < ZonasVisiblesalInicioDia.Length; a++)
        {
            if (VariablesGlobales.OCULTAYMUESTRACIUDADPRIMERDIA == false)
            {
                ZonasVisiblesalInicioDia[a].SetActive(false);//para que no aparezcan cositas raras en la ciudad o el camino ancho al empezar el juego
                VariablesGlobales.OCULTAYMUESTRACIUDADPRIMERDIA = true;
            }
            ZonasVisiblesalInicioDia[a].SetActive(true);
        }
        for (int a = 0; a < RenderersVisiblesalInicioDia.Length; a++)
        {
            RenderersVisiblesalInicioDia[a].enabled = true;
        }

    }

    /// <summary>
    /// Spawns one guano item near the given position, unless the scene already holds more
    /// Guano-tagged objects than the global maximum. The check uses &gt;, so with a maximum of 10,
    /// a scene with exactly 10 still spawns an eleventh. When the cap is exceeded, today's counter
    /// is pinned to the maximum and nothing is spawned.
    /// </summary>
    public static void CreaGuano(Vector3 posicion)
    {
        if (GameObject.FindGameObjectsWithTag("Guano").Length > VariablesGlobales.GUANOgeneradoMAXIMO)
        {
            VariablesGlobales.GUANOgeneradoHOY = VariablesGlobales.GUANOgeneradoMAXIMO;
            Debug.Log("no crea guano porque hay mucho en el escenario");
            return;
        }
        InventoryItemBase guano = Instantiate(VariablesGlobales.guano);
        // Scatters the drop up to 2 units along x and z and lifts it 0.3 to 0.6 units above the
        // given point.
        guano.transform.position = new Vector3(posicion.x + Random.Range(-2f, 2f), posicion.y + Random.Range(0.3f, 0.6f), posicion.z + Random.Range(-2f, 2f));
        VariablesGlobales.GUANOgeneradoHOY++;
        SaveItemCrafteadoenCraftMachine(guano);
    }
    /// <summary>
    /// Gets the protagonist out of bed after the given delay, which defaults to 1 second.
    /// </summary>
    private void TeLevantas(float segundos = 1)
    {
        StartCoroutine(TeLevantasConRetraso(segundos));
    }

    /// <summary>
    /// After the wait, clears the sleeping animator flag and turns physics back on by making the
    /// rigidbody non-kinematic. It then clears the flag that marks the character as being woken.
    /// </summary>
    private IEnumerator TeLevantasConRetraso(float segundos)
    {
        yield return new WaitForSeconds(segundos);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("durmiendo", false);
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO = false;
    }

    /// <summary>
    /// Must be started as a coroutine. It checks side missions for expiry 2.5 seconds after it
    /// starts.
    /// </summary>
    public static IEnumerator CaducaAlgunaMision()
    {
        yield return new WaitForSeconds(2.5f);
        CompruebaCaducidadMisionesSecundarias();
    }

    /// <summary>
    /// Stops the current ambient source, then switches the shared reference to the night town
    /// source and plays it. The current FXSONIDOAMBIENTE must be set before this is called.
    /// </summary>
    public static void CambiaAudioAmbienteaNoche()
    {
        VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().Stop();
        VariablesGlobales.FXSONIDOAMBIENTE = VariablesGlobales.FXSONIDOAMBIENTEpueblonoche;
        VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().Play();
        Debug.Log("cambia audio de ambiente a audio noche");
    }

    /// <summary>
    /// Points the ambient reference at the daytime town source and starts it at volume 0. It then
    /// starts the rooster crow and, 15 seconds later, the day music on the shared instance.
    /// </summary>
    public static void IniciaAudioNuevoDia()
    {
        VariablesGlobales.FXSONIDOAMBIENTE = VariablesGlobales.FXSONIDOAMBIENTEpueblo;
        VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().Play();
        VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0;
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CantaelGallo());
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(IniciaMusicaDia());

    }

    private static IEnumerator IniciaMusicaDia()
    {
        yield return new WaitForSeconds(15);
        THISMODULOSCOMUNES.GetComponent<MusicManager>().PlayMusic();
    }
    /// <summary>
    /// Shows the HUD windows. The skillbar is only reactivated, and its SkillbarUI component
    /// re-enabled, when it is not already active in the hierarchy. The time-accelerator and
    /// photo-mode windows are shown only when ACTIVAACELERADORDETIEMPO is true.
    /// </summary>
    public static void MuestraInterface()
    {
        if (!VariablesGlobales.VENTANASKILLBAR.activeInHierarchy)
        {
            VariablesGlobales.VENTANASKILLBAR.SetActive(true);
            VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().enabled = true;
        }
        VariablesGlobales.VENTANAICONOS.SetActive(true);
        VariablesGlobales.VENTANARELOJ.SetActive(true);
        VariablesGlobales.VENTANAALFA.SetActive(true);
        if (VariablesGlobales.ACTIVAACELERADORDETIEMPO)
        {
            VariablesGlobales.VENTANAaceleradortiempo.SetActive(true);
            VariablesGlobales.VENTANAMODOFOTO.SetActive(true);
        }
    }

    /// <summary>
    /// Has the same body as MuestraInterface, so the two must be kept in step when the HUD set
    /// changes.
    /// </summary>
    public static void MuestraInterfacesOcultos()
    {
        if (!VariablesGlobales.VENTANASKILLBAR.activeInHierarchy)
        {
            VariablesGlobales.VENTANASKILLBAR.SetActive(true);
            VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().enabled = true;
        }
        VariablesGlobales.VENTANAICONOS.SetActive(true);
        VariablesGlobales.VENTANARELOJ.SetActive(true);
        VariablesGlobales.VENTANAALFA.SetActive(true);
        if (VariablesGlobales.ACTIVAACELERADORDETIEMPO)
        {
            VariablesGlobales.VENTANAaceleradortiempo.SetActive(true);
            VariablesGlobales.VENTANAMODOFOTO.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the same set of windows that MuestraInterface shows, including the accelerator and
    /// photo-mode windows when that option is on.
    /// </summary>
    public static void OcultaInterface()
    {
        VariablesGlobales.VENTANASKILLBAR.SetActive(false);
        VariablesGlobales.VENTANAICONOS.SetActive(false);
        VariablesGlobales.VENTANARELOJ.SetActive(false);
        VariablesGlobales.VENTANAALFA.SetActive(false);
        if (VariablesGlobales.ACTIVAACELERADORDETIEMPO)
        {
            VariablesGlobales.VENTANAaceleradortiempo.SetActive(false);
            VariablesGlobales.VENTANAMODOFOTO.SetActive(false);
        }

    }

    /// <summary>
    /// Points the bank window at the collection named in coleccionabierta, then starts the content
    /// check on this instance.
    /// </summary>
    public void AsignaColeccionaBankWindow()
    {
        VariablesGlobales.VENTANABANK.GetComponent<BankUI>().collectionName = VariablesGlobales.coleccionabierta;
        Debug.Log("coleccion cargada en bank " + VariablesGlobales.coleccionabierta);
        StartCoroutine(CompruebaContenidoColeccionBank());
    }
    /// <summary>
    /// Static entry point that runs the bank content check on the shared instance.
    /// </summary>
    public static void ComprobarContenidoColeccionBank()
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(THISMODULOSCOMUNES.GetComponent<moduloscomunes>().CompruebaContenidoColeccionBank());
    }
    /// <summary>
    /// Waits 0.1 seconds, then reads the bank window and updates it. It counts slots whose amount
    /// label is active in the hierarchy. It hides the "ButtonAlInventario" button when the
    /// collection holds anything, and shows it only when the collection is empty and the window is
    /// visible. It also sets the window title and the button label.
    /// </summary>
    private IEnumerator CompruebaContenidoColeccionBank()
    {
        yield return new WaitForSeconds(0.1f);
        uint citemssize = VariablesGlobales.VENTANABANK.GetComponent<BankUI>().initialCollectionSize;
        uint cvacios = VariablesGlobales.VENTANABANK.GetComponent<BankUI>().GetEmptySlotsCount();
        float cpeso = VariablesGlobales.VENTANABANK.GetComponent<BankUI>().GetWeight();

        Debug.Log(VariablesGlobales.VENTANABANK.GetComponent<BankUI>().collectionName + " size: " + citemssize+" - vacíos: "+cvacios+" peso: "+cpeso);
        int contenido = 0;
        for (uint a = 0; a < VariablesGlobales.VENTANABANK.GetComponent<BankUI>().initialCollectionSize; a++)
        {
            var itemslot = VariablesGlobales.VENTANABANK.GetComponent<BankUI>().items[a];
            GameObject slot2=VariablesGlobales.VENTANABANK.GetComponent<BankUI>().container.transform.GetChild((int)a).gameObject;
            if (slot2.transform.Find("AmountTextImage/AmountText") != null)
            {
                if (slot2.transform.Find("AmountTextImage/AmountText").gameObject.activeInHierarchy == true)
                {
                    contenido++;
                }
            }
        }
        Debug.Log("slotsocupados: "+contenido);
        // The collection counts as non-empty if any slot shows an amount, or if fewer slots are
        // free than its initial size. For example, a size of 12 with 12 free slots and no labels
        // counts as empty.
        if ((contenido >0) || (cvacios<citemssize))
        {
            GameObject boton1 = VariablesGlobales.VENTANABANK.transform.Find("ButtonAlInventario").gameObject;
            if (boton1 != null)
            {
                boton1.SetActive(false);
            }
        }
        else
        {
            GameObject boton1 = VariablesGlobales.VENTANABANK.transform.Find("ButtonAlInventario").gameObject;
            if (boton1 != null)
            {
                if (VariablesGlobales.VENTANABANK.GetComponent<UIWindow>().isVisible == true)
                {
                    boton1.SetActive(true);
                }
            }
        }
        // The title defaults to item name 86. If the selected trigger's parent has a sign with
        // non-empty text, that text is used instead.
        Text titulo=VariablesGlobales.VENTANABANK.transform.Find("Title").GetComponent<Text>();
        titulo.text = VariablesGlobales.itemname[86];

        string devuelvedescripcion = "";
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
        {
            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<Cartel>() != null)
            {
                devuelvedescripcion = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<Cartel>().textocartel.text;
                if (devuelvedescripcion != "")
                {
                    titulo.text = devuelvedescripcion;
                }
            }
        }
        VariablesGlobales.VENTANABANK.transform.Find("ButtonAlInventario").GetComponentInChildren<Text>().text = VariablesGlobales.TEXT[174];
    }
    /// <summary>
    /// Adds one unit of the given item, by its ID, to the skillbar or the inventory and returns
    /// whether that succeeded.
    /// </summary>
    public static bool GuardaItemenInventario(InventoryItemBase ItemPrefabToInventory)
    {
        return AddItemSkillbaroInventariobyID(ItemPrefabToInventory.ID, 1);
    }

    /// <summary>
    /// Picks up the chest currently open in the bank window. It needs at least one free slot in
    /// either the inventory or the skillbar; otherwise it plays the failure sound and stops. It
    /// adds item 86, the same index that names the bank window's title. It then restores any hidden
    /// terrain squares, destroys the chest object and hides the window.
    /// </summary>
    public void ChestToInventory()
    {
        uint vacios = VariablesGlobales.COLECCIONINVENTARIO.GetEmptySlotsCount();
        uint vaciosS= VariablesGlobales.COLECCIONSKILLBAR.GetEmptySlotsCount();

        Debug.Log("vacios: "+vacios+" - vaciosS: "+vaciosS);
        if ((vacios == 0)&&(vaciosS==0))
        {
            PlaySoundFailed();
            Debug.Log("no ha sitio para guardar el chest en tus inventarios");
            return;
        }
        AddItemSkillbaroInventariobyID(86, 1);
        // Looks for the terrain-square restorer first on the trigger's children, then on its
        // parents, then among the children of its parent. Only the first one found is restored.
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();

        }
        else if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null)
        {
            Debug.Log("muestra cuadradosterreno ocultos");
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();

        }
        else if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent != null)
        {
            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
            {
                Debug.Log("muestra cuadradosterreno ocultos");
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
            }
        }

        // Destroys the trigger's parent, so SELECTEDTRIGGERRANGERHANDLER must still be set and
        // must have a parent at this point.
        Destroy(VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.parent.gameObject);
        VariablesGlobales.VENTANABANK.GetComponent<UIWindow>().Hide();
    }

    /// <summary>
    /// Caches the rider root object by name and then deactivates it. GameObject.Find does not
    /// return inactive objects, so this lookup only works while the rider is still active, and the
    /// cached reference is what later code relies on.
    /// </summary>
    public void CargaProtagonistasACaballo()
    {
        VariablesGlobales.protagonistaacaballoHOMBREMUJER = GameObject.Find("Protagonista Rider AC Riding Only HombreMujer");
        VariablesGlobales.protagonistaacaballoHOMBREMUJER.SetActive(false);

    }

    /// <summary>
    /// Applies the player's character customization to both rider models. The rider root is
    /// activated first so that GameObject.Find can reach the two child paths, and deactivated again
    /// once done. Each model is first passed to AsignaPersonajeaPersonalizar, with true for the
    /// male rider and false for the female, and only then is AsignaPersonalizacion applied.
    /// </summary>
    public static void AsignaPersonalizacionRider()
    {
        if (VariablesGlobales.protagonistaacaballoHOMBREMUJER == null)
        {
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().CargaProtagonistasACaballo();
        }
        VariablesGlobales.protagonistaacaballoHOMBREMUJER.SetActive(true);
        GameObject PROTAGONISTARIDER = GameObject.Find("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaRider");
       
        GameObject protagonistafemeninarider = GameObject.Find("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaFemeninaRider");

        //asigna la personalizacion al personaje humano
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(PROTAGONISTARIDER,true);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
        //asigna personalizacion al personaje femenino
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(protagonistafemeninarider, false);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();

        VariablesGlobales.protagonistaacaballoHOMBREMUJER.SetActive(false);

        Debug.Log("asigna personalización Rider");
    }

    /// <summary>
    /// Looks up the bank window under the Canvas and caches it in VENTANABANK. It logs only when
    /// the window is found; a failed lookup leaves the field null.
    /// </summary>
    public void CargaBank()
    {
        VariablesGlobales.VENTANABANK = GameObject.Find("Canvas/BankWindow");
        if (VariablesGlobales.VENTANABANK != null)
        {
            Debug.Log("VENTANABANK "+VariablesGlobales.VENTANABANK);
        }
    }
}
