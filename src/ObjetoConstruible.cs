/*
 * Runs a building site that the player finishes in one or more phases by using a hammer. Start
 * counts the phases from OBJETOSINCONSTRUIR and hides their pieces. After 5 s it reads the saved
 * phase count from one character of VariablesGlobales.OBJETOSCONSTRUIDOS, then shows either the
 * finished OBJETOCONSTRUIDO or the pieces of the phases already done. While the player stands in
 * the trigger on foot, a floating icon lists the current phase's required items. Pressing with the
 * hammer first takes those items, then raises progress on each stay call; at 100
 * AumentaFasedeConstruccion saves the new count and reveals the next pieces.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;
using System.Collections;
using TMPro;

public class ObjetoConstruible : MonoBehaviour
{

    /// <summary>
    /// Index of this site's character in VariablesGlobales.OBJETOSCONSTRUIDOS; -1 means progress is
    /// neither loaded from nor written to that string.
    /// </summary>
    public int IDCONSTRUCCION = -1;
    public bool CONSTRUIDO;
    /// <summary>
    /// Set once the current phase's items have been taken from the player; cleared when a phase
    /// ends, so the next phase asks for its own items.
    /// </summary>
    public bool RECURSOSENTREGADOS;
    /// <summary>
    /// Indexed by fasesconstruidas, so each array needs one entry per phase; a null slot in
    /// PrefabNecesario2 means that phase needs only one kind of item.
    /// </summary>
    public InventoryItemBase[] PrefabNecesario;
    public InventoryItemBase[] PrefabNecesario2;
    /// <summary>
    /// Amounts for PrefabNecesario and PrefabNecesario2 at the same phase index.
    /// </summary>
    public int[] cantidadnecesaria;
    public int[] cantidadnecesaria2;
    /// <summary>
    /// Added to progress, together with Time.deltaTime, on each stay call while hammering: with 0.1
    /// and a 0.02 step each call adds 0.12, so 100 is reached after 834 calls.
    /// </summary>
    public float velocidaddeconstruccion = 0.1f;

    public bool ICONOFIJO;
    public bool guiON;
    private float contadoricono = 5;
    GUIStyle guiStyleGreen;
    public Texture2D icon;
    public Vector3 position;
    public Rect BoxSize = new Rect(0, 0, 50, 50);
    /// <summary>
    /// Height above this object's position at which the icon is projected to the screen.
    /// </summary>
    public float distanciay;
    /// <summary>
    /// Percentage of the current phase, from 0 to 100; reset to 0 when a phase that is not the last
    /// one completes.
    /// </summary>
    public float progress;
    public GameObject OBJETOCONSTRUIDO; //en proceso de construccion, el 2º obj es este, en 1º construido despues como minimo
    public GameObject[] OBJETOSINCONSTRUIR; //los muestra en orden secuencial
    public int fasesnecesarias = 1;
    /// <summary>
    /// Count of finished phases, which is also the index of the phase being worked on and of its
    /// required items.
    /// </summary>
    public int fasesconstruidas = 0;

    public GUISkin guiSkin;
    public Texture2D fullProgressBar;

    public string textoAccion;

    void Start()
    {
        guiON = false;
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;



        // Overwrites any Inspector value, so the number of phases is always the number of phase
        // objects.
        fasesnecesarias = OBJETOSINCONSTRUIR.Length;
        Debug.Log("fasesnecesarias " + fasesnecesarias);

        // Hides the child pieces of every phase, not the phase objects themselves, so they can be
        // revealed one by one later.
        OcultaObjetosSinConstruir();

        StartCoroutine(ActualizaEstadoConstruccion());
        // Red tint used for required-item amounts the player does not yet have.
        ColorUtility.TryParseHtmlString("#d9534f", out colored);
    }

    IEnumerator ActualizaEstadoConstruccion()
    {
        // Until this wait ends, the phase pieces stay hidden and the saved count has not been
        // applied.
        yield return new WaitForSeconds(5);

        Debug.Log("IDCONSTRU " + IDCONSTRUCCION);
        if (IDCONSTRUCCION > -1)
        {
            // One digit per site: with the string "0203" and IDCONSTRUCCION 1 this reads "2",
            // meaning two phases done.
            string id = VariablesGlobales.OBJETOSCONSTRUIDOS.Substring(IDCONSTRUCCION, 1);
            Debug.Log("construid " + id);
            if (int.Parse(id) > 0)
            {
                fasesconstruidas = int.Parse(id);
                Debug.Log("fases construidas " + fasesconstruidas + " fases necesarias " + fasesnecesarias);
                if (fasesconstruidas >= fasesnecesarias)
                {
                    CONSTRUIDO = true;
                }
                else
                {
                    CONSTRUIDO = false;
                    //no esta construido todavia, hay mas fases que construir
                }
            }
            else
            {
                CONSTRUIDO = false;
            }
        }

        // Debug builds mark every phase as complete, ignoring the saved value.
        if (VariablesGlobales.DEBUGVERSION)
        {
            fasesconstruidas = fasesnecesarias;
            CONSTRUIDO = true;
        }


        // An unfinished site hides the final object and reveals the pieces of every finished
        // phase; a finished site shows the final object and hides all phase pieces.
        if (!CONSTRUIDO)
        {
            OBJETOCONSTRUIDO.SetActive(false);
            StartCoroutine(MuestraObjetoNoConstruidoHastaSuFase());
        }
        else
        {
            StartCoroutine(MuestraObjetoConstruido());
            OcultaObjetosSinConstruir();
        }
    }

    /// <summary>
    /// Called from OnTriggerStay when progress reaches 100. It counts the phase, writes the count
    /// into the saved string, and then either prepares the next phase or shows the finished object.
    /// </summary>
    void AumentaFasedeConstruccion()
    {
        fasesconstruidas++;

        Debug.Log("old: " + VariablesGlobales.OBJETOSCONSTRUIDOS);
        if (IDCONSTRUCCION > -1)
        {
            // Replaces this site's single character with the new count: "0203" at index 1 with a
            // count of 3 becomes "0303".
            VariablesGlobales.OBJETOSCONSTRUIDOS = VariablesGlobales.OBJETOSCONSTRUIDOS.Remove(IDCONSTRUCCION, 1);
            VariablesGlobales.OBJETOSCONSTRUIDOS = VariablesGlobales.OBJETOSCONSTRUIDOS.Insert(IDCONSTRUCCION, fasesconstruidas.ToString());
        }
        Debug.Log("new: " + VariablesGlobales.OBJETOSCONSTRUIDOS);

        if (fasesconstruidas >= fasesnecesarias)
        {
            CONSTRUIDO = true;
        }
        else
        {
            CONSTRUIDO = false;
        }
        if (!CONSTRUIDO)
        {
            // Resetting progress and RECURSOSENTREGADOS makes the next phase start from 0 and ask
            // again for items, now taken from the next array slot.
            progress = 0;
            RECURSOSENTREGADOS = false;
            OBJETOCONSTRUIDO.SetActive(false);
            StartCoroutine(MuestraObjetoNoConstruidoHastaSuFase(true));
        }
        else
        {
            StartCoroutine(MuestraObjetoConstruido());
            OcultaObjetosSinConstruir();
        }
    }

    /// <summary>
    /// Deactivates each child of every phase object, leaving the phase roots active.
    /// </summary>
    void OcultaObjetosSinConstruir()
    {
        for (int j = 0; j < OBJETOSINCONSTRUIR.Length; j++) //numero de fases
        {
            for (int i = 0; i < OBJETOSINCONSTRUIR[j].transform.childCount; i++) //numero de objetos por fase
            {
                OBJETOSINCONSTRUIR[j].transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reveals phase pieces one every 0.25 s, with smoke and a placement sound. With
    /// soloultimafaseconstruida only the phase just finished is revealed; otherwise every phase
    /// below fasesconstruidas is revealed.
    /// </summary>
    IEnumerator MuestraObjetoNoConstruidoHastaSuFase(bool soloultimafaseconstruida = false)
    {
        if (soloultimafaseconstruida)
        {
            // fasesconstruidas has already been incremented, so the phase just finished is one
            // below it.
            int _fase = fasesconstruidas - 1;
            for (int i = 0; i < OBJETOSINCONSTRUIR[_fase].transform.childCount; i++) //numero de objetos por fase
            {
                yield return new WaitForSeconds(0.25f);
                OBJETOSINCONSTRUIR[_fase].transform.GetChild(i).gameObject.SetActive(true);
                // Smoke is placed at OBJETOCONSTRUIDO's child with the same index, so that object
                // needs at least as many children as the largest phase.
                Vector3 poshumo = OBJETOCONSTRUIDO.transform.GetChild(i).gameObject.transform.position;
                GameObject miObjeto3 = Instantiate(Resources.Load("Humo MalasHierbas"), poshumo, Quaternion.identity) as GameObject;
                moduloscomunes.PlaySoundPlacement(poshumo);
            }
        }
        else
        {
            for (int j = 0; j < fasesconstruidas; j++) //numero de fases
            {
                for (int i = 0; i < OBJETOSINCONSTRUIR[j].transform.childCount; i++) //numero de objetos por fase
                {
                    yield return new WaitForSeconds(0.25f);
                    OBJETOSINCONSTRUIR[j].transform.GetChild(i).gameObject.SetActive(true);

                    Vector3 poshumo = OBJETOCONSTRUIDO.transform.GetChild(i).gameObject.transform.position;
                    // During the initial menu the pieces still appear, but without smoke or sound.
                    if (!VariablesGlobales.MENUINICIALENMARCHA)
                    {
                        GameObject miObjeto4 = Instantiate(Resources.Load("Humo MalasHierbas"), poshumo, Quaternion.identity) as GameObject;
                        moduloscomunes.PlaySoundPlacement(poshumo);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Shows the finished object after 0.05 s and plays smoke and a placement sound at its
    /// position.
    /// </summary>
    IEnumerator MuestraObjetoConstruido()
    {
        yield return new WaitForSeconds(0.05f);
        OBJETOCONSTRUIDO.SetActive(true);

        Vector3 poshumo = OBJETOCONSTRUIDO.transform.position;
        GameObject miObjeto4 = Instantiate(Resources.Load("Humo MalasHierbas"), poshumo, Quaternion.identity) as GameObject;
        moduloscomunes.PlaySoundPlacement(poshumo);

    }

    /// <summary>
    /// Hides the children of the finished object while leaving the object itself active.
    /// </summary>
    public void OcultaObjetoConstruible()
    {
        for (int i = 0; i < OBJETOCONSTRUIDO.transform.childCount; i++)
        {
            OBJETOCONSTRUIDO.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    void OnTriggerEnter(Collider col)
    {
        //mostrar el icono de accion
        //desmotar icono y texto al salir del trigger
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.protagonistamontadoacaballo == null)
        {
            // guiON only becomes true here for an unfinished site; a finished site shows no icon
            // on entry.
            if (!CONSTRUIDO)
            {
                guiON = true;
            }
            if (guiON)
            {
                // Chooses the button icon that matches the connected controller.
                icon = moduloscomunes.ActualizaIconoSegunController("X");
                MuestraIcono3d();

                Debug.Log("Cerca de: " + gameObject.name);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // The icon is hidden now and again after 1.1 s, so one recreated in the meantime is
            // also removed.
            guiON = false;
            OcultaIcono3d();
            StartCoroutine(Seaseguradeborraricono());
            Debug.Log("Te alejas de " + gameObject.name + " y oculta icono");
        }
    }

    IEnumerator Seaseguradeborraricono()
    {
        yield return new WaitForSeconds(1.1f);
        OcultaIcono3d();
    }

    IEnumerator Actualizaiconocontroller()
    {
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }
    /// <summary>
    /// Rebuilds the floating icon from scratch: any previous icon is destroyed first, so only one
    /// exists per site, and a finished site ends with no icon. The icon is parented to the shared
    /// 3D canvas, and its children are looked up by name.
    /// </summary>
    private void MuestraIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }

        if (CONSTRUIDO)
        {
            return;
        }


        miicono = Instantiate(Resources.Load("IconoHarvestDaysObjetoConstruible"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        mitexto.text = "";
        mitextoporc = miicono.transform.Find("TextPorc").GetComponent<TextMeshProUGUI>();
        mitextoporc.text = "";

        // Before the items are delivered, the panels show the current phase's items and amounts,
        // in black when the player has enough and in red otherwise.
        if (!RECURSOSENTREGADOS)
        {
            miicono.transform.Find("recurso1").gameObject.SetActive(true);
            miiconrecurso1 = miicono.transform.Find("recurso1/R1Icono").GetComponent<RawImage>();
            mitextorecurso1 = miicono.transform.Find("recurso1/R1Text").GetComponent<TextMeshProUGUI>();
            miiconrecurso1.GetComponent<RawImage>().texture = PrefabNecesario[fasesconstruidas].icon.texture;
            mitextorecurso1.text = "x" + cantidadnecesaria[fasesconstruidas];
            if (TieneslosItemsNecesarios(PrefabNecesario[fasesconstruidas], cantidadnecesaria[fasesconstruidas]))
            {
                mitextorecurso1.color = Color.black;
            }
            else
            {
                mitextorecurso1.color = colored;
            }

            // A null second item hides the second panel.
            if (PrefabNecesario2[fasesconstruidas] != null)
            {
                miicono.transform.Find("recurso2").gameObject.SetActive(true);

                miiconrecurso2 = miicono.transform.Find("recurso2/R2Icono").GetComponent<RawImage>();
                mitextorecurso2 = miicono.transform.Find("recurso2/R2Text").GetComponent<TextMeshProUGUI>();
                miiconrecurso2.GetComponent<RawImage>().texture = PrefabNecesario2[fasesconstruidas].icon.texture;
                mitextorecurso2.text = "x" + cantidadnecesaria2[fasesconstruidas];
                if (TieneslosItemsNecesarios(PrefabNecesario2[fasesconstruidas], cantidadnecesaria2[fasesconstruidas]))
                {
                    mitextorecurso2.color = Color.black;
                }
                else
                {
                    mitextorecurso2.color = colored;
                }
            }
            else
            {
                miicono.transform.Find("recurso2").gameObject.SetActive(false);
            }
        }
        else
        {
            // After delivery both item panels are hidden, leaving only the progress text.
            recurso1 = miicono.transform.Find("recurso1").gameObject;
            recurso1.SetActive(false);

            miicono.transform.Find("recurso2").gameObject.SetActive(false);
        }


        ActualizaIcono3d();

        // If the icon image carries a DestroyAfterSecondsHD, its countdown is restarted so a
        // rebuilt icon is not removed early.
        if (miicon.GetComponent<DestroyAfterSecondsHD>() != null)
        {
            miicon.GetComponent<DestroyAfterSecondsHD>().ReiniciaTiempodeDestruccion();
        }
    }

    //mi cicono
    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto, mitextoporc;
    GameObject recurso1, recurso2, miiconorecurso1, miiconorecurso2;
    RawImage miiconrecurso1, miiconrecurso2;
    TextMeshProUGUI mitextorecurso1, mitextorecurso2;
    Color colored;

    /// <summary>
    /// Strips carriage returns from the text in place.
    /// </summary>
    public void RemoveR(TMP_Text pText)
    {
        pText.text = pText.text.Replace("\r", "");
    }

    /// <summary>
    /// Moves the icon to the screen point above this object and refreshes its action text and
    /// percentage. It does nothing if there is no icon, and destroys the icon while
    /// VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR is set.
    /// </summary>
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            //desactiva el icono cuando se podan los arboles
            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);
                return;
            }

            Vector3 pos = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);

            if (miicono.transform.position != pos)
            {
                miicono.transform.position = pos;
            }
            miicon.enabled = true;
            mitexto.text = "";
            if (icon != null && textoAccion != "")
            {
                // An action text containing "HOLD" is replaced by the localized entry 59 in upper
                // case; the field keeps the new value.
                if (textoAccion.Contains("HOLD"))
                {
                    textoAccion = VariablesGlobales.TEXT[59].ToUpper();
                }
                mitexto.text = textoAccion;
            }

            // N0 rounds to whole numbers: progress 42.6 with 1 of 3 phases done shows "43% (1/3)".
            // The count is finished phases, so work on the second phase shows 1.
            if (progress >= 0 && progress < 100)
            {
                if (fasesnecesarias > 1)
                {
                    mitextoporc.text = string.Format("{0:N0}%", progress) + " (" + fasesconstruidas.ToString() + "/" + fasesnecesarias.ToString() + ")";
                }
                else
                {
                    mitextoporc.text = string.Format("{0:N0}%", progress);
                }
                RemoveR(mitextoporc);
            }
        }
    }

    /// <summary>
    /// Runs every physics step while the player stays inside on foot, and drives the whole
    /// hammering sequence.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null && VariablesGlobales.protagonistamontadoacaballo == null)
        {
            if (CONSTRUIDO)
            {
                //si esta construido al 100% no puede darle golpes
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("martilleando", false);
                return;
            }
            ActualizaIcono3d();

            // Input is ignored while BLOQUEADO is set after a phase completes.
            if (VariablesGlobales.m_MangueraPulsada && !BLOQUEADO)
            {
                if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().TieneselMartilloenlaMano())
                {
                    Debug.Log("GOLPEAS CON EL MARTILLO");
                    if (!RECURSOSENTREGADOS)
                    {
                        // Both checks must pass before anything is taken, so the player never pays
                        // for only one item; a null second item counts as available.
                        bool tien1 = TieneslosItemsNecesarios(PrefabNecesario[fasesconstruidas], cantidadnecesaria[fasesconstruidas]);
                        bool tien2 = TieneslosItemsNecesarios(PrefabNecesario2[fasesconstruidas], cantidadnecesaria2[fasesconstruidas]);
                        if (tien1 && tien2)
                        {
                            // Each call sets RECURSOSENTREGADOS when its items are taken, which
                            // moves the following stay calls to the hammering branch.
                            RestalosItemsNecesarios(PrefabNecesario[fasesconstruidas], cantidadnecesaria[fasesconstruidas]);
                            RestalosItemsNecesarios(PrefabNecesario2[fasesconstruidas], cantidadnecesaria2[fasesconstruidas]);
                        }

                    }
                    else
                    {
                        //si se mantiene el boton pulsado, activa animacion
                        if (!VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.GetBool("martilleando"))
                        {
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("martilleando", true);
                        }

                        // Stamina is drained in proportion to the frame time for as long as the
                        // hammering continues.
                        progress += velocidaddeconstruccion + Time.deltaTime;
                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_MARTILLEAR * Time.deltaTime);


                        if (progress >= 100)
                        {
                            // AumentaFasedeConstruccion runs first, so progress is already reset
                            // for an unfinished site by the time Desbloquear checks it.
                            AumentaFasedeConstruccion();

                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("martilleando", false);
                            guiON = false;
                            // Blocks further hammering for 2 s until Desbloquear runs.
                            BLOQUEADO = true;
                            OcultaIcono3d();
                            StartCoroutine(Desbloquear());
                        }
                    }
                }
            }
            else
            {
                //si deja de pulsar el boton vartilleo, se desactiva animacion
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("martilleando", false);
            }
        }
    }
    bool BLOQUEADO = false;

    /// <summary>
    /// Destroys the icon and repeats the check after 0.4 s.
    /// </summary>
    public void OcultaIcono3d()
    {

        if (miicono != null)
        {
            Destroy(miicono);
            StartCoroutine(OcultaIcono3ddoble());
        }
    }

    IEnumerator OcultaIcono3ddoble()
    {
        yield return new WaitForSeconds(0.4f);
        // miicono may by now refer to an icon created during the wait, which is then destroyed as
        // well.
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }

    /// <summary>
    /// After 2 s it allows hammering again, clears the item delivery flag and, while the site is
    /// unfinished, shows the icon for the next phase.
    /// </summary>
    IEnumerator Desbloquear()
    {
        yield return new WaitForSeconds(2);
        BLOQUEADO = false;
        if (progress < 100)
        {
            guiON = true;
        }

        RECURSOSENTREGADOS = false;
        if (!CONSTRUIDO)
        {
            MuestraIcono3d();
        }
    }

    /// <summary>
    /// Returns true when a null item is passed, when the inventory alone holds the amount, or when
    /// the skill bar alone holds it. The two sources are not added: needing 5 with 3 in each
    /// returns false.
    /// </summary>
    bool TieneslosItemsNecesarios(InventoryItemBase item, int cantidad)
    {
        if (item == null)
        {
            return true; //no necesita recurso 2
        }
        if (InventoryManager.GetItemCount(item.ID, true) >= cantidad)
        {
            return true;
        }
        else
        {
            if (VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(item.ID) >= cantidad)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Takes the amount from the inventory if it alone holds enough, otherwise from the skill bar.
    /// It sets RECURSOSENTREGADOS only when items are removed or no item is required.
    /// </summary>
    void RestalosItemsNecesarios(InventoryItemBase item, int cantidad)
    {
        if (item == null)
        {
            RECURSOSENTREGADOS = true;
            return; //no necesita recurso 2
        }
        if (InventoryManager.GetItemCount(item.ID, true) >= cantidad)
        {
            InventoryManager.RemoveItem(item.ID, (uint)cantidad, true);
            RECURSOSENTREGADOS = true;
        }
        else
        {
            if (VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(item.ID) >= cantidad)
            {
                VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(item.ID, (uint)cantidad);
                RECURSOSENTREGADOS = true;
            }
        }
    }
}
