/*
 * Shows a context icon above a farm tile or resource while the player stands in its trigger, and
 * advertises this object through globals. On entry, outside build mode and when not in a vehicle,
 * it builds a screen-space icon from a Resources prefab. For axe, scythe and pick icons it claims
 * the matching CERCADEUNARBOL, CERCADEUNARBUSTO or CERCADEUNAROCA global when closer than the
 * current holder. While the player stays, ActualizaIcono3d repositions the icon and, unless
 * ICONOFIJO is set, calls ActualizaIcono to choose a tool icon or days-remaining text from the
 * parent CuadradoTerreno. On exit it destroys the icon and releases only the globals this object
 * holds.
 */
using DHDM;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Icono : MonoBehaviour
{


    public GUISkin customSkin;
    /// <summary>
    /// IMGUI box size; its width and height are saved in Start and restored by every
    /// ActualizaIcono, then tripled for the scythe case (50x50 becomes 150x150).
    /// </summary>
    public Rect BoxSize = new Rect(0, 0, 50, 50);

    /// <summary>
    /// When set, the icon is never recomputed and the inspector icon is shown as is.
    /// </summary>
    public bool ICONOFIJO;

    public Texture2D icon;

    /// <summary>
    /// Gate for OnTriggerStay updates and for drawing in GUIMethod.
    /// </summary>
    public bool guiON;

    public int nivelnecesario = 1;

    // variables de posición del texto del 3d
    public float distanciay;
    public Vector3 position;


    /// <summary>
    /// Days left before harvest, DIASNECESARIOSPARASEGAR minus DIASDECRECIMIENTO; a value above
    /// zero lets text show even without an icon.
    /// </summary>
    public float progress;

    public Texture2D emptyProgressBar;
    public Texture2D fullProgressBar;


    public string textoAccion;

    public string textoAccionContraria;

    /// <summary>
    /// White 18-point style built in Start and used for every label GUIMethod draws.
    /// </summary>
    GUIStyle guiStyleGreen;


    /// <summary>
    /// Original BoxSize dimensions, so the scythe enlargement can be undone.
    /// </summary>
    private float guardaBoxSizeX;
    private float guardaBoxSizeY;


    public int indicematrizONGUI;
    /// <summary>
    /// Starts at 5 and is only ever incremented, so the check against 2 passes from the first call.
    /// After that every update recomputes the icon.
    /// </summary>
    private float contadoricono = 5f;

    /// <summary>
    /// Icon instance plus cached children; background2 and mitexto2 form the secondary panel that
    /// shows a crop name.
    /// </summary>
    private GameObject miicono;
    private GameObject background2;
    private RawImage miicon;
    private TextMeshProUGUI mitexto;
    private TextMeshProUGUI mitexto2;


    void Start()
    {
        guiON = false;


        guiStyleGreen = new GUIStyle();

        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;



        guardaBoxSizeX = BoxSize.width;
        guardaBoxSizeY = BoxSize.height;

    }





    #region ICONOS 3D

    /// <summary>
    /// Builds the icon from the "IconoHarvestDays" prefab under the global 3D canvas. It caches its
    /// four named children and fills it at once.
    /// </summary>
    private void MuestraIcono3d()
    {


        if (miicono != null)
        {
            Destroy(miicono);
        }


        miicono = Instantiate(Resources.Load("IconoHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);

        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();

        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();

        background2 = miicono.transform.Find("Background2").gameObject;
        mitexto2 = miicono.transform.Find("Text2").GetComponent<TextMeshProUGUI>();

        ActualizaIcono3d();

    }



    /// <summary>
    /// Hides the crop-name panel first; IndicaTipodeCultivo re-shows it later in the same call for
    /// planted tiles, so the panel never outlives a state change.
    /// </summary>
    void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            background2.SetActive(false);
            mitexto2.text = "";

            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);
                return;
            }


            Vector3 position = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);

            if (miicono.transform.position != position)
                miicono.transform.position = position;


            // Refreshed on every call, so the last tile updated while the player stays is the one
            // published.
            VariablesGlobales.RECURSOCERCANO = this.gameObject;

            if (!ICONOFIJO)
            {
                contadoricono += Time.deltaTime;

                if (contadoricono > 2f)
                {
                    ActualizaIcono();
                    // Restarts the timer of a DestroyAfterSecondsHD on the image, when one is
                    // present.
                    if (miicon.GetComponent<DestroyAfterSecondsHD>() != null)
                    {
                        miicon.GetComponent<DestroyAfterSecondsHD>().ReiniciaTiempodeDestruccion();
                    }

                }

            }
            else
            {
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = icon;

                mitexto.text = "";
            }


            // A non-empty textoAccion overwrites any days text ActualizaIcono wrote into the same
            // label.
            if (icon != null || progress > 0f)
            {

                if (textoAccion != "")
                {

                    if (textoAccion.Contains("OPEN"))
                        textoAccion = VariablesGlobales.TEXT[70];

                    mitexto.text = textoAccion;

                }
            }



        }
    }




    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }

    }
    #endregion



    /// <summary>
    /// Chooses the icon and label from estadoTerreno on the parent, which must carry a
    /// CuadradoTerreno. A point behind the camera clears the icon instead.
    /// </summary>
    void ActualizaIcono()
    {

        position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up * distanciay);



        if (mitexto != null)
        {
            mitexto.text = "";
        }

        if (position.z < 0)
        {

            icon = null;
            guiON = true;

        }
        else
        {


            guiON = true;

            BoxSize.width = guardaBoxSizeX;
            BoxSize.height = guardaBoxSizeY;




            // 0 rake, 1 hoe, 2 seed icon, 3 watering can, 4 growth or harvest; other values keep
            // the previous icon.
            switch (transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno)
            {



                case 0:
                    icon = VariablesGlobales.iconorastrillo;

                    break;

                case 1:
                    icon = VariablesGlobales.iconohazada;

                    break;

                case 2:

                    // Greenhouse tiles use their own seed icon whatever the season.
                    if (transform.parent.GetComponent<CuadradoTerreno>().ESUNHIBERNADERO)
                    {
                        icon = VariablesGlobales.iconosemillaHIBERNADERO;
                        break;
                    }


                    // Seasons 1 to 4 pick a seed icon; any other value leaves icon unchanged.
                    switch (VariablesGlobales.ESTACIONGAME)
                    {
                        case 1: //SPRING
                            icon = VariablesGlobales.iconosemillaSPRING;
                            break;

                        case 2: //SUMMER
                            icon = VariablesGlobales.iconosemillaSUMMER;
                            break;

                        case 3: //FALL
                            icon = VariablesGlobales.iconosemillaFALL;
                            break;

                        case 4: //WINTER
                            icon = VariablesGlobales.iconosemillaWINTER;
                            break;

                    }

                    break;

                case 3:

                    icon = VariablesGlobales.iconoregadera;

                    var CuadradoTerreno = transform.parent.GetComponent<CuadradoTerreno>();

                    // Planted tiles also show the crop name on the secondary panel.
                    IndicaTipodeCultivo(CuadradoTerreno.tipoSemillaPlantada);

                    break;

                case 4:



                    var CuadradoTerrenoo = transform.parent.GetComponent<CuadradoTerreno>();

                    IndicaTipodeCultivo(CuadradoTerrenoo.tipoSemillaPlantada);


                    // Fruit trees show harvest text or days left rather than an icon, and enable
                    // or disable the image themselves.
                    if (CuadradoTerrenoo.ESUNARBOLFRUTAL)
                    {

                        if (CuadradoTerrenoo.ARBOLFRUTALCRECIDO)
                        {

                            if (CuadradoTerrenoo.DIASDECRECIMIENTO == CuadradoTerrenoo.DIASNECESARIOSPARASEGAR)
                            {
                                // Grown tree at its harvest count: outside its fruiting season
                                // (estacionfruto) the label reads TEXT[451], otherwise it is
                                // blank.
                                if (VariablesGlobales.ESTACIONGAME != transform.parent.GetComponent<CuadradoTerreno>().estacionfruto)
                                {

                                    icon = null;
                                    mitexto.text = VariablesGlobales.TEXT[451];
                                }
                                else
                                {

                                    icon = null;
                                    mitexto.text = "";
                                }


                            }

                        }
                        else
                        {

                            icon = null;
                            // Example: 7 needed minus 3 grown gives 4, shown as "4" above
                            // TEXT[136]; F0 formats with no decimals.
                            progress = CuadradoTerrenoo.DIASNECESARIOSPARASEGAR - CuadradoTerrenoo.DIASDECRECIMIENTO;
                            mitexto.text = progress.ToString("F0") + "\n" + VariablesGlobales.TEXT[136];

                        }


                        if (icon == null)
                        {
                            miicon.enabled = false;
                        }
                        else
                        {
                            miicon.enabled = true;
                            miicon.GetComponent<RawImage>().texture = icon;
                        }




                    }
                    else if (CuadradoTerrenoo.listoSegar)
                    {

                        icon = VariablesGlobales.iconoguadaña;
                        progress = 0;
                        BoxSize.width = guardaBoxSizeX * 3;
                        BoxSize.height = guardaBoxSizeY * 3;
                    }
                    else
                    {

                        // No days left without listoSegar: icon and text are removed and guiON is
                        // cleared, and the method returns before touching the image.
                        if ((CuadradoTerrenoo.DIASNECESARIOSPARASEGAR - CuadradoTerrenoo.DIASDECRECIMIENTO) <= 0)
                        {
                            icon = null;
                            mitexto.text = "";
                            guiON = false;

                            OcultaIcono3d();



                            Debug.Log("no muestra icono porque ya está recogido");
                            return;
                        }

                        // The tile counts as watered when the material on aradorendered has
                        // "Regado" in its name; it then shows the days left.
                        if (CuadradoTerrenoo.aradorendered.sharedMaterial.name.Contains("Regado"))
                        {

                            icon = null;
                            progress = CuadradoTerrenoo.DIASNECESARIOSPARASEGAR - CuadradoTerrenoo.DIASDECRECIMIENTO;
                            mitexto.text = progress.ToString("F0") + "\n" + VariablesGlobales.TEXT[136];
                        }
                        else if (CuadradoTerrenoo.DIASDECRECIMIENTO == 0)
                        {
                            icon = VariablesGlobales.iconoregadera;
                            mitexto.text = "";
                        }
                        else
                        {
                            icon = null;
                            progress = CuadradoTerrenoo.DIASNECESARIOSPARASEGAR - CuadradoTerrenoo.DIASDECRECIMIENTO;
                            mitexto.text = progress.ToString("F0") + "\n" + VariablesGlobales.TEXT[136];
                        }
                    }


                    break;


            }

        }

        // A null icon hides the image, and the return skips the texture assignment.
        if (icon == null)
        {
            miicon.enabled = false;
            return;
        }

        miicon.enabled = true;
        miicon.GetComponent<RawImage>().texture = icon;


    }


    /// <summary>
    /// Shows the secondary panel with the name of the object
    /// moduloscomunes.DevuelveFrutoSegunSemillaID returns for the seed id.
    /// </summary>
    void IndicaTipodeCultivo(uint tipodecultivo)
    {
        background2.SetActive(true);
        mitexto2.text = (moduloscomunes.DevuelveFrutoSegunSemillaID(tipodecultivo)).name;
    }


    /// <summary>
    /// Skipped while the start menu runs. Random.Range(0, 5) returns 0 to 4, so the check runs on
    /// about one call in five.
    /// </summary>
    void CompruebaDistanciaPlayer()
    {


        if (VariablesGlobales.MENUINICIALENMARCHA) return;

        if (Random.Range(0, 5) != 0) return;


        float dist = 0;

        // Measures to the ridden horse when one is set, otherwise to the protagonist.
        if (VariablesGlobales.protagonistamontadoacaballo != null)
        {




            dist = Vector3.Distance(transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
        }
        else
        {



            dist = Vector3.Distance(transform.position, VariablesGlobales.protagonista.transform.position);
        }


        // Beyond 25 units the icon stops drawing until guiON is set again.
        if (dist > 25)
        {

            guiON = false;
        }

    }


    /// <summary>
    /// IMGUI drawing path. It runs only in gameplay with a hidden cursor and guiON set, and draws
    /// when there is an icon or a positive progress.
    /// </summary>
    void GUIMethod()
    {


        if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            return;

        if (VariablesGlobales.CURSOROCULTO == false)
        {

            return;
        }


        if (guiON)
        {

            CompruebaDistanciaPlayer();


            VariablesGlobales.RECURSOCERCANO = this.gameObject;



            if (!ICONOFIJO)
            {
                contadoricono += Time.deltaTime;

                if (contadoricono > 2f)
                {
                    ActualizaIcono();
                }

            }



            if (icon != null || progress > 0)
            {

                if (customSkin != null)
                {
                    GUI.skin = customSkin;
                }



                position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up * distanciay);

                // Screen y grows upward but GUI y grows downward, so y is flipped and the box
                // centred. With a screen height of 1080, a point at (400, 300) and a 50x50 box,
                // the group starts at (375, 755).
                GUI.BeginGroup(new Rect(position.x-(BoxSize.width/2), Screen.height - position.y-(BoxSize.height/2), BoxSize.width, BoxSize.height));

                GUI.Box(BoxSize, new GUIContent("", icon));


                if (textoAccion != "")
                {

                    if (textoAccion.Contains("OPEN"))
                        textoAccion = VariablesGlobales.TEXT[70];
                    GUI.Label(new Rect(0f, BoxSize.height - 20f, BoxSize.width, BoxSize.height), textoAccion, guiStyleGreen);

                }


                // The days label is drawn only for growing tiles with progress between 0 and 100.
                if (progress > 0 && progress < 100 && transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 4)
                {
                    GUI.skin.label.fontSize = 8;
                    GUI.Label(new Rect(0, BoxSize.height / 2 - 15, BoxSize.width, 12), "   " + progress.ToString(), guiStyleGreen);
                    GUI.Label(new Rect(0, BoxSize.height / 2 + 5, BoxSize.width, 12), "DAYS", guiStyleGreen);
                }





                GUI.EndGroup();

            }




        }





    }



    /// <summary>
    /// Only updates while the player is on foot and the icon is active.
    /// </summary>
    void OnTriggerStay(Collider col)
    {


        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
            {
                if (guiON)
                {

                    ActualizaIcono3d();

                }


            }


        }


    }


    /// <summary>
    /// Ignored in any build mode. Entries while riding a vehicle are ignored too, and guiON is left
    /// unchanged.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {


        if (VariablesGlobales.modoconstruccion != "None")
        {
            return;
        }

        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
            {



                // For tiles whose icon is not a tool that works on stone-blocked ground, a
                // BLOQUEADOPORPIEDRA tile shows nothing.
                if (icon != VariablesGlobales.iconohacha && icon != VariablesGlobales.iconopico && icon != VariablesGlobales.iconoregadera && icon != VariablesGlobales.iconocubodeagua && transform.parent.GetComponent<CuadradoTerreno>() != null)
                {


                    CuadradoTerreno cuadroterrenoicono = transform.parent.GetComponent<CuadradoTerreno>();

                    if (cuadroterrenoicono != null)
                    {
                        if (cuadroterrenoicono.BLOQUEADOPORPIEDRA == true)
                        {
                            guiON = false;
                            return;
                        }
                    }
                }


                // Building the icon can refresh icon through ActualizaIcono3d, so the tool checks
                // below see the updated icon when the cursor is hidden and ICONOFIJO is false.
                MuestraIcono3d();


                guiON = true;


                // Temporary reference point 1.2 units ahead of and 0.5 above the player, facing
                // the player's way. It is used only to compare distances and destroyed at the end.
                GameObject aux = new GameObject();
                aux.transform.position = VariablesGlobales.protagonista.transform.position;
                aux.transform.rotation = VariablesGlobales.protagonista.transform.rotation;

                aux.transform.position += aux.transform.forward * 1.2f;
                aux.transform.position += aux.transform.up * 0.5f;



                // This object claims the slot when it is empty, or when it is closer to the
                // reference point than the current holder.
                if (icon == VariablesGlobales.iconohacha)
                {

                    if (VariablesGlobales.CERCADEUNARBOL == null)
                    {
                        VariablesGlobales.CERCADEUNARBOL = this.gameObject;

                    }
                    else
                    {

                        //si hay mas de un icono si has pulsado acción en un arbol que no estaba seleccionado lo selecciona
                        var distanciainicial = Vector3.Distance(VariablesGlobales.CERCADEUNARBOL.transform.position, aux.transform.position);
                        if (Vector3.Distance(this.gameObject.transform.position, aux.transform.position) < distanciainicial)
                        {
                            VariablesGlobales.CERCADEUNARBOL = this.gameObject;
                        }
                    }
                }

                if (icon == VariablesGlobales.iconoguadaña)
                {

                    if (VariablesGlobales.CERCADEUNARBUSTO == null)
                    {
                        VariablesGlobales.CERCADEUNARBUSTO = this.gameObject;
                    }
                    else
                    {
                        //si hay mas de un icono si has pulsado acción en un arbol que no estaba seleccionado lo selecciona
                        var distanciainicial = Vector3.Distance(VariablesGlobales.CERCADEUNARBUSTO.transform.position, aux.transform.position);
                        if (Vector3.Distance(this.gameObject.transform.position, aux.transform.position) < distanciainicial)
                        {
                            VariablesGlobales.CERCADEUNARBUSTO = this.gameObject;
                        }
                    }
                }
                if (icon == VariablesGlobales.iconopico)

                {


                    if (VariablesGlobales.CERCADEUNAROCA == null)
                    {
                        VariablesGlobales.CERCADEUNAROCA = this.gameObject;


                    }
                    else
                    {
                        //si hay mas de un icono si has pulsado acción en un arbol que no estaba seleccionado lo selecciona
                        var distanciainicial = Vector3.Distance(VariablesGlobales.CERCADEUNAROCA.transform.position, aux.transform.position);
                        if (Vector3.Distance(this.gameObject.transform.position, aux.transform.position) < distanciainicial)
                        {
                            VariablesGlobales.CERCADEUNAROCA = this.gameObject;
                        }
                    }
                }

                Destroy(aux);



            }

        }

    }


    /// <summary>
    /// Releases a global only when this object holds it, so leaving one tree does not clear
    /// another's claim.
    /// </summary>
    void OnTriggerExit(Collider col)
    {


        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {

            if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
            {


                OcultaIcono3d();


                guiON = false;


                if (icon == VariablesGlobales.iconohacha)
                {

                    if (VariablesGlobales.CERCADEUNARBOL == this.gameObject)
                    {
                        VariablesGlobales.CERCADEUNARBOL = null;
                    }




                }


                if (icon == VariablesGlobales.iconoguadaña)
                {

                    if (VariablesGlobales.CERCADEUNARBUSTO == this.gameObject)
                    {
                        VariablesGlobales.CERCADEUNARBUSTO = null;
                    }




                }

                if (icon == VariablesGlobales.iconopico)
                {

                    if (VariablesGlobales.CERCADEUNAROCA == this.gameObject)
                    {
                        VariablesGlobales.CERCADEUNAROCA = null;
                    }




                }


            }


        }





    }







}
