/*
 * Drives the scene's seasonal look and its weather from shared values in VariablesGlobales. Start
 * caches the terrain layers and the full rain emission rates, stops rain and snow, and applies the
 * current season through CambiardeEstacion. CambiardeEstacion swaps the terrain texture, prefab
 * materials, shader colours, snow amount, sun limits and UI selector, then rebuilds the GPU
 * Instancer detail data. Each frame Update raises CLIMA toward TIEMPOPARAHOY from hour 6 on, later
 * lets it fall back to 0 at random, and passes most changes through CambiarClima, which shades the
 * cloud material and calls ActualizaLluvia. ActualizaLluvia starts or stops rain, or snow in
 * season 4, as CLIMA crosses 0.8; rain fades in and out through two coroutines that share the var1
 * flag. During rain Update also spawns lightning, and rain or snow can schedule a single watering
 * of all fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.PostProcessing;
using GPUInstancer;

public class GestordeEstaciones : MonoBehaviour
{
    public GPUInstancerManager manager;
    public GPUInstancerDetailManager detailmanager;
    public Material material;
    public GPUInstancerPrototype prototype;

    /// <summary>
    /// Only entries 0 and 1 are used here: CambiardeEstacion gives both the material whose index is
    /// the season number minus one.
    /// </summary>
    public GameObject[] Prefabs;
    /// <summary>
    /// Indexed by fixed position: 0 to 3 are given to Prefabs by season, 0 is also recoloured, 0,
    /// 1, 4, 5 and 7 to 9 take wind values, 6 is the cloud material, and 7 to 13 take season
    /// colours and snow, so the array needs at least 14 entries.
    /// </summary>
    public Material[] Materials;
    /// <summary>
    /// One texture per season: entry n - 1 becomes the first terrain layer's diffuse texture for
    /// season n, so four entries are needed.
    /// </summary>
    public Texture2D[] Texturas;

    /// <summary>
    /// Layers of the active terrain, read once in Start; CambiardeEstacion replaces the diffuse
    /// texture of layer 0 only.
    /// </summary>
    private TerrainLayer[] tlayers;

    /// <summary>
    /// Falling rain and rain hitting the ground; their rates are ramped by ActivaLluvia and
    /// DesactivaLluvia and set to CLIMA * 2000 while rain continues.
    /// </summary>
    public ParticleSystem lluvia;
    public ParticleSystem lluviaensuelo;
    /// <summary>
    /// Used instead of rain when ESTACIONGAME is 4; its rate follows CLIMA * 3000.
    /// </summary>
    public ParticleSystem nieve;

    public AudioSource lluviasonido;
    public AudioSource truenosonido;

    /// <summary>
    /// Spawned by Update for each lightning strike; the light prefab is skipped when
    /// MODOEPILECTICOS is set, and lluviarayo supplies the strike's position and rotation.
    /// </summary>
    public GameObject LUZRAYOprefab;
    public GameObject RAYOprefab;
    public GameObject lluviarayo;

    /// <summary>
    /// Directional light recoloured for each season.
    /// </summary>
    public Light SOL;

    /// <summary>
    /// Seconds counted in Update once CLIMA has reached the day's target; after 120 of them the
    /// weather may start to ease.
    /// </summary>
    public float contadortiempoalcanzado;
    /// <summary>
    /// Set at random in Update once the counter passes 120; while true, CLIMA falls by 0.01 per
    /// second instead of rising.
    /// </summary>
    public bool amainando;

    /// <summary>
    /// Full emission rates read in Start; ActivaLluvia ramps toward these and sets them exactly
    /// when it finishes.
    /// </summary>
    private int lluviaParticulasMaximas;
    private int lluviaensueloParticulasMaximas;

    /// <summary>
    /// Completion flag for ActivaLluvia and DesactivaLluvia: each caller clears it before starting
    /// a coroutine, and the coroutine sets it when its volume target is reached. Because the flag
    /// is shared, setting it ends the loop of whichever of the two is running.
    /// </summary>
    private bool var1;
    
    /// <summary>
    /// Sets up state in the order later calls rely on: terrain layers and maximum rates first, then
    /// rain and snow stopped, then the UI selector that CambiardeEstacion moves.
    /// </summary>
    void Start()
    {
        // Publishes this object so other scripts can reach it through VariablesGlobales.
        VariablesGlobales.GestordeEstaciones = this.gameObject;
        tlayers = Terrain.activeTerrain.terrainData.terrainLayers;

        // Weather starts clear; every effect below scales with CLIMA, which rises from 0.
        VariablesGlobales.CLIMA = 0f;

        // The rates are read before DetieneLluvia. Its coroutine lowers these same rates on its
        // first step, so reading them afterwards would capture reduced values.
        lluviaParticulasMaximas = (int)lluvia.emission.rateOverTime.constantMax;
        lluviaensueloParticulasMaximas = (int)lluviaensuelo.emission.rateOverTime.constantMax;
       
        // Forces a known stopped state: the rain coroutine fades the sound to 0 and disables
        // emission, and pets leave shelter.
        DetieneLluvia();
        DetieneNieve();
        
        // Must be found before CambiardeEstacion, which sets its local position for seasons 1 to
        // 4.
        VariablesGlobales.estacionselector=GameObject.Find("Canvas/UI/MARCADOR/estaciones/estacionesselector");
        CambiardeEstacion(); //primero

    }

    /// <summary>
    /// Switches rain or snow on and off around CLIMA 0.8 and, while either is active, keeps its
    /// intensity in step with CLIMA. The first call above the threshold only starts the effect;
    /// later calls set the rate.
    /// </summary>
    void ActualizaLluvia()
    {
        if (VariablesGlobales.CLIMA>0.8)
        {
            // Season 4 gets snow instead of rain; no other season snows.
            if (VariablesGlobales.ESTACIONGAME == 4) 
            {
                //esta nevando
                if (!VariablesGlobales.NEVANDO)
                {
                    // First call above the threshold: play the system, mark it as snowing and send
                    // pets to shelter.
                    nieve.Play();
                    VariablesGlobales.NEVANDO = true;
                    moduloscomunes.MascotasaResguardo();
                    var em2 = nieve.emission;
                    em2.enabled = true;
                }
                else
                {
                    var em2 = nieve.emission;
                    // The rate scales with CLIMA; for example, 0.9 * 3000 gives 2700 particles per
                    // second.
                    em2.rateOverTime = VariablesGlobales.CLIMA * 3000;
                }
            }
            else
            {

                if (!VariablesGlobales.LLOVIENDO)
                {
                    Debug.Log("activa emisores lluvia");
                    // Clears the shared flag so the fade-in loop runs until its volume target is
                    // reached.
                    var1 = false;
                    StartCoroutine(ActivaLluvia());
                    VariablesGlobales.LLOVIENDO = true;
                    moduloscomunes.MascotasaResguardo();
                    // In seasons 1 and 2 the season emitters are stopped during rain and restarted
                    // in the branch below when it ends.
                    if (VariablesGlobales.ESTACIONGAME == 1)
                    {
                        moduloscomunes.DetieneEstacionEmisorEstacionenMatriz();
                    }
                    if (VariablesGlobales.ESTACIONGAME == 2)
                    {
                        moduloscomunes.DetieneEstacionEmisorEstacionenMatriz();
                    }
                    // If the player is already under a roof when rain starts, both emitters are
                    // moved to local z -25 and the quieter indoor volume is applied.
                    if (VariablesGlobales.PLAYERBAJOTECHO > 0)
                    {

                        Debug.Log("empieza a llover cuando estás bajo techo");
                        VariablesGlobales.EMISORdelluvia.transform.localPosition = new Vector3(0, 0, -25);
                        VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, -25);
                        AjustaVolumenLluvia();

                    }
                }
                else
                {
                    var em = lluvia.emission;
                    // Example: CLIMA 0.85 gives 1700 particles per second on both systems,
                    // replacing whatever rate the fade-in coroutine had reached.
                    em.rateOverTime = VariablesGlobales.CLIMA * 2000;
                    var em2 = lluviaensuelo.emission;
                    em2.rateOverTime = VariablesGlobales.CLIMA * 2000;
                    AjustaVolumenLluvia();
                }
            }
        }
        else
        {
            // At or below 0.8, active rain fades out and the season emitters of seasons 1 and 2
            // come back; snow stops at once.
            if (VariablesGlobales.LLOVIENDO)
            {
                DetieneLluvia();
                if (VariablesGlobales.ESTACIONGAME == 1)
                {
                    moduloscomunes.ActualizaEstacionEmisorEstacionenMatriz();
                }
                if (VariablesGlobales.ESTACIONGAME == 2)
                {
                    moduloscomunes.ActualizaEstacionEmisorEstacionenMatriz();
                }
            }
            if (VariablesGlobales.NEVANDO)
            {
                DetieneNieve();
            }
        }
    }
    /// <summary>
    /// Starts the fade-out but marks rain as stopped right away, so LLOVIENDO is false while the
    /// sound and particles are still fading.
    /// </summary>
    public void DetieneLluvia()
    {
        var1 = false;
        StartCoroutine(DesactivaLluvia());

        VariablesGlobales.LLOVIENDO = false;
        moduloscomunes.MascotasSalendeResguardo();
    }
    /// <summary>
    /// Snow stops at once, with no fade, unlike rain.
    /// </summary>
    public void DetieneNieve()
    {
        nieve.Stop();
        VariablesGlobales.NEVANDO = false;
        moduloscomunes.MascotasSalendeResguardo();
    }
    /// <summary>
    /// Gives the Renderer on Prefabs[prefabIndex] the entry Materials[materialIndex]; the prefab
    /// must carry a Renderer.
    /// </summary>
    void SetMaterial(int prefabIndex, int materialIndex)
    {
        Prefabs[prefabIndex].GetComponent<Renderer>().material = Materials[materialIndex];
    }
    /// <summary>
    /// Applies the season in ESTACIONGAME (1 to 4, as the case comments name them) to the roofs, UI
    /// selector, sun, terrain, materials and grass. Any other value matches no case, but grass and
    /// trees are still refreshed.
    /// </summary>
    public void CambiardeEstacion()
    {
        // Season emitters are refreshed first on every call, including the one from Start.
        moduloscomunes.ActualizaEstacionEmisorEstacionenMatriz();


        switch (VariablesGlobales.ESTACIONGAME)
        {
            case 1: //primavera
                // Roofs are hidden in seasons 1 to 3 and shown only in winter.
                moduloscomunes.OcultaTejadosEstacionesenMatriz();
                // The selector slides along x: -56, -19, 19 and 56 for seasons 1 to 4, always at y
                // 15.
                VariablesGlobales.estacionselector.GetComponent<RectTransform>().localPosition= new Vector3(-56,15,0);

                // LUZSOLAR may be absent, so the sun limits are set only when it exists; SOL is
                // recoloured in every case.
                if (VariablesGlobales.LUZSOLAR != null)
                {
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximasol = 1.3f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().densidadmaxima = 1f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximaenvironmentlight = 0f;
                }

                SOL.color = new Color(0.9811f, 0.9699f, 0.7358f, 0);
                VariablesGlobales.COLORBASEr = 1f;
                VariablesGlobales.COLORBASEg = 1f;
                VariablesGlobales.COLORBASEb = 0.7f;
                // Season n uses Texturas[n - 1] for the first terrain layer.
                tlayers[0].diffuseTexture = Texturas[0];

                //cambia el material de master al 0 (primavera) en matriz y hojas
                SetMaterial(0, 0);
                SetMaterial(1, 0);

                //Selvapack_LeafsMaterial
                Materials[0].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                // Channels are written as 0-255 values divided by 255, so 50/255 is about 0.196;
                // every colour in this method has alpha 0.
                Materials[0].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //Selvapack_LeafsSmallMaterial
                Materials[7].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[7].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //MagicLightning
                Materials[8].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[8].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //puff
                Materials[9].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[9].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                // Every season writes _SnowAmount on materials 0 and 7 to 13, so the snow that
                // winter adds is cleared again in the other seasons.
                Materials[0].SetFloat("_SnowAmount", 0);
                Materials[7].SetFloat("_SnowAmount", 0);
                Materials[8].SetFloat("_SnowAmount", 0);
                Materials[9].SetFloat("_SnowAmount", 0);
                Materials[10].SetFloat("_SnowAmount", 0);
                Materials[11].SetFloat("_SnowAmount", 0);

                //terreno SelvaPackTerrain
                Materials[10].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[10].SetColor("_Color2", new Color(77f / 255f, 136f / 255f, 78f / 255f, 0));

                //terreno SelvaPackTerrain_Details
                Materials[11].SetColor("_Color1", new Color(233f / 255f, 105f / 255f, 44f / 255f, 0));
                // Materials[11] gets the same two colours in all four seasons.
                Materials[11].SetColor("_Color2", new Color(1f, 212f / 255f, 58f / 255f, 0));

                //Selvapack_TrunkMaterial
                Materials[12].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[12].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));
                Materials[12].SetFloat("_SnowAmount", 0);
                //Selvapack_TrunkSmallMaterial
                Materials[13].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[13].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));
                Materials[13].SetFloat("_SnowAmount", 0);

                break;
            // Summer differs from spring in a higher densidadmaxima and
            // intensidadmaximaenvironmentlight, a warmer sun, the warm _Color2 on leaves and
            // trunks, and a paler second terrain colour.
            case 2: //verano
                moduloscomunes.OcultaTejadosEstacionesenMatriz();
                VariablesGlobales.estacionselector.GetComponent<RectTransform>().localPosition = new Vector3(-19, 15, 0);
                if (VariablesGlobales.LUZSOLAR != null)
                {
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximasol = 1.3f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().densidadmaxima = 1.3f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximaenvironmentlight = 0.3f;
                }
                SOL.color = new Color(251f / 255f, 226f / 255f, 159f / 255f, 0);
                VariablesGlobales.COLORBASEr = 1f;
                VariablesGlobales.COLORBASEg = 1f;
                VariablesGlobales.COLORBASEb = 0.7f;
                tlayers[0].diffuseTexture = Texturas[1];

                //cambia el material de master al 1 (verano) en matriz y hojas
                SetMaterial(0, 1);
                SetMaterial(1, 1);

                //Selvapack_LeafsMaterial
                Materials[0].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[0].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));

                //Selvapack_LeafsSmallMaterial
                Materials[7].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[7].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));

                //MagicLightning
                Materials[8].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[8].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));

                //puff
                Materials[9].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[9].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));

                


                Materials[0].SetFloat("_SnowAmount", 0);
                Materials[7].SetFloat("_SnowAmount", 0);
                Materials[8].SetFloat("_SnowAmount", 0);
                Materials[9].SetFloat("_SnowAmount", 0);
                Materials[10].SetFloat("_SnowAmount", 0);
                Materials[11].SetFloat("_SnowAmount", 0);

                //terreno SelvaPackTerrain
                Materials[10].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f/ 255f, 0));
                Materials[10].SetColor("_Color2", new Color(112f / 255f, 138f / 255f, 113f / 255f, 0));

                //terreno SelvaPackTerrain_Details
                Materials[11].SetColor("_Color1", new Color(233f / 255f, 105f / 255f, 44f / 255f, 0));
                Materials[11].SetColor("_Color2", new Color(1f, 212f / 255f, 58f / 255f, 0));

                //Selvapack_TrunkMaterial
                Materials[12].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[12].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));
                Materials[12].SetFloat("_SnowAmount", 0);
                //Selvapack_TrunkSmallMaterial
                Materials[13].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[13].SetColor("_Color2", new Color(251f / 255f, 226f / 255f, 159f / 255f, 0));
                Materials[13].SetFloat("_SnowAmount", 0);
                
                break;
            // Autumn lowers the sun limits to 1, uses a white sun with COLORBASEb at 1 instead of
            // 0.7, and moves to brown and orange tones.
            case 3: //otoño
                moduloscomunes.OcultaTejadosEstacionesenMatriz();
                VariablesGlobales.estacionselector.GetComponent<RectTransform>().localPosition = new Vector3(19, 15, 0);

                if (VariablesGlobales.LUZSOLAR != null)
                {
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximasol = 1f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().densidadmaxima = 1f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximaenvironmentlight = 0f;
                }

                SOL.color = new Color(255f / 255f, 1, 1, 0);
                VariablesGlobales.COLORBASEr = 1f;
                VariablesGlobales.COLORBASEg = 1f;
                VariablesGlobales.COLORBASEb = 1f;
                tlayers[0].diffuseTexture = Texturas[2];
                //cambia el material de master al 2 (otoño) en matriz y hojas
                SetMaterial( 0 ,  2);
                SetMaterial( 1 ,  2);


                //hojasverde
                Materials[0].SetColor("_Color1", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));
                // Materials 0, 12 and 13 take brown as _Color1 and orange as _Color2, while 7 to
                // 10 take the same two in the opposite order.
                Materials[0].SetColor("_Color2", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));

                //Selvapack_LeafsSmallMaterial
                Materials[7].SetColor("_Color1", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[7].SetColor("_Color2", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));

                //MagicLightning
                Materials[8].SetColor("_Color1", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[8].SetColor("_Color2", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));

                //puff
                Materials[9].SetColor("_Color1", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[9].SetColor("_Color2", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));

               


                Materials[0].SetFloat("_SnowAmount", 0);
                Materials[7].SetFloat("_SnowAmount", 0);
                Materials[8].SetFloat("_SnowAmount", 0);
                Materials[9].SetFloat("_SnowAmount", 0);
                Materials[10].SetFloat("_SnowAmount", 0);
                Materials[11].SetFloat("_SnowAmount", 0);

                //terreno SelvaPackTerrain
                Materials[10].SetColor("_Color1", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[10].SetColor("_Color2", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));

                //terreno SelvaPackTerrain_Details
                Materials[11].SetColor("_Color1", new Color(233f / 255f, 105f / 255f, 44f / 255f, 0));
                Materials[11].SetColor("_Color2", new Color(1f, 212f / 255f, 58f / 255f, 0));

                //Selvapack_TrunkMaterial
                Materials[12].SetColor("_Color1", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));
                Materials[12].SetColor("_Color2", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[12].SetFloat("_SnowAmount", 0);
                //Selvapack_TrunkSmallMaterial
                Materials[13].SetColor("_Color1", new Color(127f / 255f, 85f / 255f, 57f / 255f, 0));
                Materials[13].SetColor("_Color2", new Color(241f / 255f, 160f / 255f, 45f / 255f, 0));
                Materials[13].SetFloat("_SnowAmount", 0);
                break;
            // Winter reuses the spring greens but sets _SnowAmount to 0.6 on materials 0 and 7 to
            // 13, and shows the roofs.
            case 4: //invierno
                moduloscomunes.MuestraTejadosEstacionesenMatriz();
                VariablesGlobales.estacionselector.GetComponent<RectTransform>().localPosition = new Vector3(56, 15, 0);
                if (VariablesGlobales.LUZSOLAR != null)
                {
                    // These are the lowest sun limits of the four seasons: 0.7 intensity and 0.8
                    // density.
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximasol = 0.7f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().densidadmaxima = 0.8f;
                    VariablesGlobales.LUZSOLAR.GetComponent<sunrotation>().intensidadmaximaenvironmentlight = 0f;
                }
                SOL.color = new Color(255f / 255f, 1, 1, 0);
                VariablesGlobales.COLORBASEr = 1f;
                VariablesGlobales.COLORBASEg = 1f;
                VariablesGlobales.COLORBASEb = 1f;
                tlayers[0].diffuseTexture = Texturas[3];
                //cambia el material de master al 3 (invierno) en matriz y hojas
                SetMaterial( 0 ,  3);
                SetMaterial( 1 ,  3);

                //Selvapack_LeafsMaterial
                Materials[0].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[0].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));
                Materials[0].SetFloat("_SnowAmount", 0.6f);

                //Selvapack_LeafsSmallMaterial
                Materials[7].SetFloat("_SnowAmount", 0.6f);
                Materials[8].SetFloat("_SnowAmount", 0.6f);
                Materials[9].SetFloat("_SnowAmount", 0.6f);
                Materials[10].SetFloat("_SnowAmount", 0.6f);
                Materials[11].SetFloat("_SnowAmount", 0.6f);

                Materials[7].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[7].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //MagicLightning
                Materials[8].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[8].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //puff
                Materials[9].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[9].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));

                //terreno SelvaPackTerrain
                Materials[10].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[10].SetColor("_Color2", new Color(77f / 255f, 136f / 255f, 78f / 255f, 0));
                

                //terreno SelvaPackTerrain_Details
                Materials[11].SetColor("_Color1", new Color(233f / 255f, 105f / 255f, 44f / 255f, 0));
                Materials[11].SetColor("_Color2", new Color(1f, 212f / 255f, 58f / 255f, 0));

                //Selvapack_TrunkMaterial
                Materials[12].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[12].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));
                Materials[12].SetFloat("_SnowAmount", 0.6f);

                //Selvapack_TrunkSmallMaterial
                Materials[13].SetColor("_Color1", new Color(50f / 255f, 89f / 255f, 51f / 255f, 0));
                Materials[13].SetColor("_Color2", new Color(152f / 255f, 198f / 255f, 169f / 255f, 0));
                Materials[13].SetFloat("_SnowAmount", 0.6f);
                break;

        }
        //actualizar la hierba
        GPUInstancerAPI.UpdateDetailInstances(detailmanager, false);
        // The detail manager is updated and then reinitialized so the grass picks up the changed
        // material values; the same pair runs after wind changes.
        GPUInstancerAPI.InitializeGPUInstancer(detailmanager, true);
        
        Debug.Log("cambiada hierba y terreno estación " + VariablesGlobales.ESTACIONGAME);
        // Trees are switched last, using the season already stored in ESTACIONGAME.
        moduloscomunes.ActualizaEstacionArbolEstacionenMatriz();
        Debug.Log("cambiados arboles estación " + VariablesGlobales.ESTACIONGAME);
       
    }
    /// <summary>
    /// Maps CLIMA linearly onto wind values. As CLIMA goes from 0 to 1, big wind on 4 and 5 goes
    /// from 0.4 to 1.0 and small wind from 0.1 to 0.6. Force on 0 and 1 goes from 0.4 to 0.7 and
    /// speed from 0.2 to 0.6; force on 7 to 9 goes from 0.15 to 0.65 and speed from 0.5 to 0.9.
    /// </summary>
    public void ActualizaVientoenArboles() //los arboles y hierba hacen todos lo mismo con el viento
    {
        Materials[4].SetFloat("_Big_WindAmount", .4f+ VariablesGlobales.CLIMA * .6f);
        Materials[5].SetFloat("_Big_WindAmount", .4f + VariablesGlobales.CLIMA * .6f);
        Materials[4].SetFloat("_Small_WindAmount", .1f + VariablesGlobales.CLIMA * 0.5f);
        Materials[5].SetFloat("_Small_WindAmount", .1f + VariablesGlobales.CLIMA * 0.5f);

        Materials[0].SetFloat("_WindForce", .4f+VariablesGlobales.CLIMA * .3f);
        Materials[0].SetFloat("_WindSpeed", .2f + VariablesGlobales.CLIMA * .4f);
        Materials[1].SetFloat("_WindForce", .4f + VariablesGlobales.CLIMA * .3f);
        Materials[1].SetFloat("_WindSpeed", .2f + VariablesGlobales.CLIMA * .4f);

        Materials[7].SetFloat("_WindForce", .15f+VariablesGlobales.CLIMA * .5f);
        Materials[8].SetFloat("_WindForce", .15f + VariablesGlobales.CLIMA * .5f);
        Materials[9].SetFloat("_WindForce", .15f + VariablesGlobales.CLIMA * .5f);

        Materials[7].SetFloat("_WindSpeed", .5f + VariablesGlobales.CLIMA * .4f);
        Materials[8].SetFloat("_WindSpeed", .5f + VariablesGlobales.CLIMA * .4f);
        Materials[9].SetFloat("_WindSpeed", .5f + VariablesGlobales.CLIMA * .4f);
        GPUInstancerAPI.UpdateDetailInstances(detailmanager, false);
        GPUInstancerAPI.InitializeGPUInstancer(detailmanager, true);
        Debug.Log("Actualizado viento en hojas y hierba");
    }
    /// <summary>
    /// Applies the current CLIMA to the clouds and to precipitation; Update calls it on each frame
    /// in which CLIMA changes and stays above 0.
    /// </summary>
    public void CambiarClima()
    {
        // Cloud brightness is 1.1 - CLIMA, capped at 1, and depends only on CLIMA. CLIMA 0.05
        // gives 1.05, capped to 1; CLIMA 0.95 gives 0.15; CLIMA 1 gives 0.1.
        float randomvalue = 1 - VariablesGlobales.CLIMA;
        randomvalue = randomvalue+0.1F;
        if (randomvalue > 1) { randomvalue = 1; }

        // The same grey goes to the material's main colour, _Color and _EmissionColor.
        Materials[6].color = new Color(randomvalue, randomvalue, randomvalue);
        Materials[6].SetColor("_Color", new Color(randomvalue, randomvalue, randomvalue));
        Materials[6].SetColor("_EmissionColor", new Color(randomvalue, randomvalue, randomvalue));
        moduloscomunes.ActualizaNubesenMatriz();
        // Precipitation is checked right after the clouds, so it starts or stops on the same frame
        // as the cloud change that crosses 0.8.
        ActualizaLluvia();
    }

    /// <summary>
    /// Lightning flash on the sky: writes _Exposure 2 to the RenderSettings skybox material, then
    /// writes 2 again 0.1 seconds later.
    /// </summary>
    IEnumerator CreaRayo()
    {
        RenderSettings.skybox.SetFloat("_Exposure", 2f);
        yield return new WaitForSeconds(.1f);
        RenderSettings.skybox.SetFloat("_Exposure", 2f);
    }
    /// <summary>
    /// Restarts falling snow and clears the particles already in the air, so snow reappears from
    /// the emitter's current place; does nothing when it is not snowing.
    /// </summary>
    public void AjustaNieveBajoTecho()
    {
        if (VariablesGlobales.NEVANDO)
        {
            nieve.Stop();
            nieve.Clear();
            nieve.Play();
        }
    }
    /// <summary>
    /// Sets the rain volume from CLIMA: 0.1 times CLIMA under a roof and 0.7 times outside, so
    /// CLIMA 0.9 gives 0.09 or 0.63. Does nothing when it is not raining.
    /// </summary>
    public void AjustaVolumenLluvia()
    {
        if (VariablesGlobales.LLOVIENDO )
            {
            if (VariablesGlobales.PLAYERBAJOTECHO > 0)
            {
                lluviasonido.volume = VariablesGlobales.CLIMA*0.1f;
            }
            else
            {
                lluviasonido.volume = (VariablesGlobales.CLIMA * 0.7f);
            }
        }
    }

    /// <summary>
    /// Fades rain in. Each frame it raises both rates by 20 per second until they reach the maxima
    /// read in Start, and raises the volume by 0.05 per second. It ends at volume 0.1 under a roof
    /// or 0.7 outside, which takes 2 or 14 seconds from silence, then sets both rates to their
    /// maxima.
    /// </summary>
    IEnumerator ActivaLluvia()
    {

        var em = lluvia.emission;
        em.enabled = true;
        var em2 = lluviaensuelo.emission;
        em2.enabled = true;
        lluvia.Play();
        lluviaensuelo.Play();
        lluviasonido.Play();

        // Loops until var1 is set, either here or by the fade-out coroutine that shares it.
        while (!var1)
        {

            if (lluvia.emission.rateOverTime.constantMax < lluviaParticulasMaximas)
            {
                var em2a = lluvia.emission;
                em2a.rateOverTime = lluvia.emission.rateOverTime.constantMax + 20 * Time.deltaTime;
            }
            if (lluviaensuelo.emission.rateOverTime.constantMax < lluviaensueloParticulasMaximas)
            {
                var em2b = lluviaensuelo.emission;
                em2b.rateOverTime = lluviaensuelo.emission.rateOverTime.constantMax + 20 * Time.deltaTime;
            }
            lluviasonido.volume = lluviasonido.volume + 0.05F * Time.deltaTime;
            // The roof is checked on every frame, so moving indoors during the fade ends it at the
            // lower target.
            if (VariablesGlobales.PLAYERBAJOTECHO > 0)
            {
                if (lluviasonido.volume >= 0.1F)
                {

                    var1 = true;
                }
            }
            else
            {
                if (lluviasonido.volume >= 0.7F)
                {

                    var1 = true;
                }
            }

            yield return null;
        }
        yield return new WaitWhile(() => !var1);
        // Whatever level the ramp reached, both rates jump to their full values on exit.
        var em2a1 = lluvia.emission;
        em2a1.rateOverTime = lluviaParticulasMaximas;
        var em2b1 = lluviaensuelo.emission;
        em2b1.rateOverTime = lluviaensueloParticulasMaximas;      
    }
    /// <summary>
    /// Fades rain out. It lowers both rates by 20 per second while they are above 0 and lowers the
    /// volume by 0.1 per second, so a volume of 0.7 takes 7 seconds to fade. At volume 0 it stops
    /// the systems and sound and disables emission; the rates keep whatever value they had reached.
    /// </summary>
    IEnumerator DesactivaLluvia()
    {

        while (!var1)
        {

            
            if (lluvia.emission.rateOverTime.constantMax > 0)
            {
                var em2a = lluvia.emission;
                em2a.rateOverTime = lluvia.emission.rateOverTime.constantMax -20* Time.deltaTime;
            }

            if (lluviaensuelo.emission.rateOverTime.constantMax > 0)
            {
                
                var em2b = lluviaensuelo.emission;
                em2b.rateOverTime = lluviaensuelo.emission.rateOverTime.constantMax - 20 * Time.deltaTime;
            }

            lluviasonido.volume = lluviasonido.volume - 0.1F * Time.deltaTime;
            if (lluviasonido.volume <= 0)
            {
                var1 = true;
            }

            yield return null;
        }
        yield return new WaitWhile(() => !var1);
        lluvia.Stop();
        lluviaensuelo.Stop();
        lluviasonido.Stop();
        lluviasonido.volume = 0;
        var em2 = lluvia.emission;
        em2.enabled = false;
        var em3 = lluviaensuelo.emission;
        em3.enabled = false;
    }

    /// <summary>
    /// Waits 5 seconds, then waters every field. Update sets REGADOSCAMPOSHOY before starting it,
    /// so later frames queue no second run while the flag stays set.
    /// </summary>
    IEnumerator RiegaTodo()
    {
        yield return new WaitForSeconds(5);
        moduloscomunes.RiegaTodoslosCampos();
    }
    /// <summary>
    /// Advances the weather over time once TIEMPOPARAHOY holds the day's target for CLIMA: fog,
    /// CLIMA rising and easing, lightning and field watering.
    /// </summary>
    void Update()
    {
        if (VariablesGlobales.TIEMPOPARAHOY != 0) //Si no hay valor de tiempo, para hoy de tiempo anticipado para hoy, no se ha generado el tiempo todavia
        {
            RenderSettings.fog = true;
            // Fog density follows CLIMA and reaches 0.003 at CLIMA 1. After CLIMA has eased to 0,
            // fog is switched on again on the next frame, but with density 0.
            RenderSettings.fogDensity = (VariablesGlobales.CLIMA * 0.003f);
            RenderSettings.fogColor = new Color(0.27f, 0.4f, 0.54f, 1);

            //actualizacion de los clima con el paso del tiempo
            if (VariablesGlobales.HORAGAME >= 6)
            {
                // Before hour 6, CLIMA stays where it is. From then on it climbs by 0.01 per
                // second toward the target, for example from 0 to 0.8 in about 80 seconds, calling
                // CambiarClima on each step.
                if (VariablesGlobales.TIEMPOPARAHOY > VariablesGlobales.CLIMA && amainando==false)
                {
                    VariablesGlobales.CLIMA = VariablesGlobales.CLIMA + Time.deltaTime * 0.01f;
                    CambiarClima();

                }
                else
                {
                    // Once the target is reached, or while easing, time is counted; for the first
                    // 120 seconds nothing else changes.
                    contadortiempoalcanzado = contadortiempoalcanzado + Time.deltaTime;
                    if (contadortiempoalcanzado > 120)
                    {

                        if (amainando == false)
                        {
                            // Random.Range with int arguments excludes the upper bound, so this is
                            // a 1 in 300 chance per frame of starting to ease.
                            float rdnz = Random.Range(0, 300);
                            if (rdnz == 0)
                            {
                                amainando = true;
                            }
                        }
                        else
                        {
                            // Easing lowers CLIMA by 0.01 per second. At or below 0, CLIMA is set
                            // to 0 and fog is switched off, without a last CambiarClima call.
                            VariablesGlobales.CLIMA = VariablesGlobales.CLIMA - Time.deltaTime * 0.01f;

                            if (VariablesGlobales.CLIMA > 0)
                            {
                                CambiarClima();
                            }
                            else
                            {
                                RenderSettings.fog = false;
                                VariablesGlobales.CLIMA = 0;
                            }
                        }
                    }
                }
            }
            //crea los rayos
            if (VariablesGlobales.LLOVIENDO == true)
            {
                if (VariablesGlobales.CLIMA > 0.9F)
                {
                    // During rain with CLIMA above 0.9, each frame has a 1 in 400 chance of a
                    // lightning strike.
                    float rdnz = Random.Range(0, 400);//random chungo
                    if (rdnz == 0)
                    {
                        // The strike effect takes lluviarayo's position and rotation and is
                        // played; the skybox flash runs even when the light prefab is skipped.
                        var skyevento = Instantiate(RAYOprefab, lluviarayo.transform.position, Quaternion.identity);
                        skyevento.transform.position = lluviarayo.transform.position;
                        skyevento.transform.rotation = lluviarayo.transform.rotation;
                        skyevento.GetComponent<ParticleSystem>().Play();
                        if (VariablesGlobales.MODOEPILECTICOS == false)//opcion
                        {
                            var rayo = Instantiate(LUZRAYOprefab, lluviarayo.transform.position, Quaternion.identity);
                        }
                        else
                        {
                            Debug.Log("no emite luz del rayo por ser epilectico");
                        }
                        StartCoroutine(CreaRayo());
                    }
                }
                // While it rains, fields not yet watered get a 1 in 50 chance per frame; the flag
                // is set at once so the 5 second delay cannot be queued twice.
                if (VariablesGlobales.REGADOSCAMPOSHOY == false)
                {
                    float rdnz = Random.Range(0, 50);//random chungo
                    if (rdnz == 0)
                    {
                        VariablesGlobales.REGADOSCAMPOSHOY = true;
                        StartCoroutine(RiegaTodo());
                    }
                }
            }
            // Snow gives the same watering chance as rain.
            if (VariablesGlobales.NEVANDO == true)
            {
                if (VariablesGlobales.REGADOSCAMPOSHOY == false)
                {
                    float rdnz = Random.Range(0, 50);//random chungo
                    if (rdnz == 0)
                    {
                        VariablesGlobales.REGADOSCAMPOSHOY = true;
                        StartCoroutine(RiegaTodo());
                    }
                }

            }
        }
    }
}
