/*
 * Casts, draws and reels a fishing line for the player character, and decides when a fish bites.
 * LanzaBoya detaches the float and throws it with a physics impulse. BoyaFlotandoActivaPesca pins
 * the float where it touches water and sets BOYAENELAGUA. While DESACTIVADO is false, Update rolls
 * for a bite each frame and draws the line as a quadratic Bézier curve from the rod tip (Point1)
 * through a control point (Point2) to the float (Point3). A bite runs PicaunPez, then HundelaBoya,
 * and can reach CreaPescado, which opens the fishing window. ReiniciDestruccionBoya returns the
 * float to the rod. AsignaVariablesaHilodePescar must run first because it fills the rod, float
 * and point references.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Devdog.InventoryPro;




public class hilodepescarPlayer : MonoBehaviour
{

    /// <summary>
    /// CreaPescado sets this true. Either true value blocks both the bite roll in Update and the
    /// bite handling in PicaunPez until ReiniciaPosibilidaddeCrearPescado clears it.
    /// </summary>
    public bool PESCADOPICADO;   //una vez picado solo lo reinicia cuando la boya cae o se rebobina y se destrulle

    /// <summary>
    /// While true, Update returns before reeling, rolling bites or drawing the line. LanzaBoya
    /// clears it and DesactivaLineRenderer sets it.
    /// </summary>
    public bool DESACTIVADO = true;  //para saber si hay sedal o no 

    public GameObject puntacaña;
    public GameObject boya;
    public float velocidadboya = 4.9f; //velocidad de la boya lanzamineto
    private LineRenderer line;


    public GameObject[] destinos;
    public GameObject destinoactual;  //destino al que se dirige la boya

    public GameObject hilodepescarcolgando;


    /// <summary>
    /// DestroyBoya resets the float only when this is false after its delay, so setting it true
    /// during that wait cancels a pending reset.
    /// </summary>
    public bool BOYAENELAGUA;   //solo calcula la pesca si la boya esta en el agua 


    public float grosorhilo = 0.02f;




    public bool useCurve = true;  //para calcular si se activa o no la curvatura del hilo

    /// <summary>
    /// Recomputed every frame in Update as the upper bound of the bite roll, so a bite chance per
    /// frame is about one in this value.
    /// </summary>
    private uint probabilidades;  //probabilidad de picar un pez

    /// <summary>
    /// Point1 follows the rod tip, Point2 is the curve's control point, savePoint2 is the resting
    /// reference for the sag, and Point3 follows the float.
    /// </summary>
    public Transform Point1;
    public Transform Point2;
    public Transform savePoint2;
    public Transform Point3;

    /// <summary>
    /// The Bézier loop steps its ratio by 1/vertexCount, so 12 gives roughly 13 line points; a
    /// smaller value draws a coarser curve.
    /// </summary>
    public float vertexCount = 12f;


   


    public GameObject FXrebobinasedal;
    public GameObject FXobjetosonidosedal;

    /// <summary>
    /// Starts at the 0.8 threshold, so the first reeling frame already exceeds it and plays a
    /// splash at once. DejadeRebobinar restores it for the next reel.
    /// </summary>
    private float contadorsedal = 0.8f;

    /// <summary>
    /// Reset to 0.5 on each cast and counted down in Update while the game is not paused.
    /// </summary>
    public float contadorlanzamiento=0.5f;

    // Use this for initialization
    void Start()
    {

        // The LineRenderer comes from puntacaña, so that reference must already be set when Start
        // runs.
        AsignaVariablesLineRenderer();


    }




    // Configura el LineRenderer del hilo de pescar.
    public void AsignaVariablesLineRenderer()
    {
        line = puntacaña.gameObject.GetComponent<LineRenderer>();
        line.material.color = Color.black;
        line.startWidth = grosorhilo;
        line.endWidth = grosorhilo;
    }

    // Para asignar las variables de referencia a la boya y el protagonista.
    public void AsignaVariablesaHilodePescar()
    {
        // transform.Find with a single name searches only direct children, so the rod tip must be
        // an immediate child of the active rod.
        puntacaña = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().canaactiva.transform.Find("puntacana").gameObject;


        // With no "boya" child under the active rod, the float was left detached somewhere in the
        // scene. The float is found by name and reset, which reparents it under the rod tip's
        // parent (the active rod), so the Find below can then succeed.
        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().canaactiva.transform.Find("boya") == null)
        {
            boya = GameObject.Find("boya");

            if (boya != null)
            {
                //Busca la boya para destruirla y que no genere bugs por encantarse en el suelo.
                Debug.Log("encontrada boya que se quedó en el agua");
                ReiniciDestruccionBoya();
            }
        }

            // Requires a direct child named "boya" under the active rod; Find returning null would
            // make .gameObject throw.
            boya = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().canaactiva.transform.Find("boya").gameObject;
          hilodepescarcolgando = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().canaactiva.transform.Find("RopeLineRenderer").gameObject;
      
        AsignaVariablesLineRenderer(); //Limpia la línea.
        // Hides the line and sets DESACTIVADO, so Update draws nothing until the next cast.
        DesactivaLineRenderer();




        Point1 = puntacaña.transform;
        Point3 = boya.transform;

    }


    public void LanzaBoya(float distanciadelanzamiento,int herramientaenmano)
    {
        Debug.Log("llega a LanzaBoya");

        // Casting only proceeds while the hanging line is shown, so a second cast while the float
        // is out is ignored.
        if(hilodepescarcolgando.activeInHierarchy)  //evita que lance la boya si no la ve activa
        {

            contadorlanzamiento = 0.5f;

            hilodepescarcolgando.SetActive(false);
            DESACTIVADO = false;
            // Unparenting and turning off kinematic mode hands the float to the physics engine for
            // its flight.
            boya.transform.SetParent(null);
            boya.GetComponent<Rigidbody>().isKinematic=false;

            // With useCurve false, Update moves Point2 onto the rod tip, so the line stays
            // straight during the flight.
            useCurve = false;

            float velocidadlanzamiento=1f;
            VariablesGlobales.IDTIPOCANADEPESCAR = herramientaenmano;   // the rod cast decides the catch's rarity

            // Only ids 438 and 439 cast faster; any other id keeps the factor of 1.
            switch (herramientaenmano)
            {
                case 0:

                    velocidadlanzamiento = 1f;

                    break;
                case 438:

                    velocidadlanzamiento = 1.3f;

                    break;

                case 439:

                    velocidadlanzamiento=1.6f;


                    break;
            }



           // Example: distance 1 with id 438 gives 5 + 5*1*1.3 = 11.5, applied as forward impulse
           // 11.5 plus upward impulse 8.05.
           float forcefactor = (5f + (5f*distanciadelanzamiento*velocidadlanzamiento));

          boya.GetComponent<Rigidbody>().AddForce(VariablesGlobales.protagonista.transform.forward * forcefactor + VariablesGlobales.protagonista.transform.up* forcefactor * 0.7f  , ForceMode.Impulse);

            StartCoroutine(CompruebaBoya());



        }

    }

    private void ActivaCurvatura()
    {
        useCurve = true;

        // Point2 is placed at savePoint2's x and z, with a height halfway between the rod tip and
        // savePoint2. Example: tip y 2 and savePoint2 y 0 give 2 - 1 = 1.
        float distancia = Point1.transform.position.y - savePoint2.transform.position.y;

        distancia = Point1.transform.position.y - (distancia * 0.5f);

        Point2.transform.position = new Vector3(savePoint2.transform.position.x, distancia, savePoint2.transform.position.z);
    }

    IEnumerator CompruebaBoya()  //si la boya esta parada 
    {


        //cuando este quieto llamar a activacurvatura pasados 2.5 segundos;
        yield return new WaitForSeconds(2.5f);

        //hace gastar estamina al protagonista.
        float estaminaagastar = VariablesGlobales.REDUCCIONSTAMINA_PESCAR + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex * 0.1f;

        if (estaminaagastar > 0f)
        {
            estaminaagastar = -5f;

        }
        Debug.Log("cansancio al pescar " + estaminaagastar);

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ReduceStatStaminaPlayer(estaminaagastar);









        // Yielding a bool only waits one frame, so the curve is set and a reset is scheduled
        // whether the float stopped or not. That reset happens only if the float has not landed in
        // water by then.
        bool Boya_parada = false;

        if (boya.GetComponent<Rigidbody>().velocity.sqrMagnitude < 0.0001f)  //cuando la velocidad es minima se considera parada
        {
            Boya_parada = true;
            Debug.Log("boya parada");
        }
        yield return Boya_parada;

        ActivaCurvatura();
        Debug.Log("destruye boya");

        StartCoroutine(DestroyBoya(0.5f));
    }


    /// <summary>
    /// Clearing the flag first makes the delayed DestroyBoya reset the float, unless it lands in
    /// water during the delay.
    /// </summary>
    public void DestruyeBoya(float retardo)
    {
        BOYAENELAGUA = false;

        StartCoroutine(DestroyBoya(retardo));

    }


    IEnumerator DestroyBoya(float retardo)  //destruye la boya
    {

        yield return new WaitForSeconds(retardo);


        if (BOYAENELAGUA == false)
        {
            ReiniciDestruccionBoya();
        }








    }


    /// <summary>
    /// Makes the float kinematic, parents it to the rod at the tip and hides the line. It reshows
    /// the hanging line after 1 s, allows bites again after 2 s and stops the reeling animation.
    /// </summary>
    public void ReiniciDestruccionBoya()
    {



            StartCoroutine(ReiniciaPosibilidaddeCrearPescado());
            DesactivaLineRenderer();

            boya.GetComponent<Rigidbody>().isKinematic = true;

            boya.transform.SetParent(puntacaña.transform.parent);

            boya.transform.position = puntacaña.transform.position;
            boya.transform.rotation = VariablesGlobales.protagonista.transform.rotation;
            StartCoroutine(ActivaHilodePescarColgando());

		    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("pescando", false);



            DetieneelRebobinar();



        Debug.Log("desactiva la pesca");



    }


    /// <summary>
    /// The 2-second wait keeps a bite from registering straight after a reset.
    /// </summary>
    IEnumerator ReiniciaPosibilidaddeCrearPescado()
    {
       



        yield return new WaitForSeconds(2);
        PESCADOPICADO = false;
    }








    /// <summary>
    /// Does the same as ActivaHilodePescarColgando without the 1-second wait.
    /// </summary>
    public void ActivaHilodePescarYa()
    {
       
        AsignaVariablesaHilodePescar();
        hilodepescarcolgando.SetActive(true);

    }




    public IEnumerator ActivaHilodePescarColgando()
    {

        yield return new WaitForSeconds(1);  //espera 1 segundos para activar el hilo 
 
        AsignaVariablesaHilodePescar();


        hilodepescarcolgando.SetActive(true);  //activa el hilodepesca.
    }



    void DesactivaLineRenderer()
    {
        DESACTIVADO = true;


        if (line != null)
        {
            // A position count of 0 makes the LineRenderer draw nothing.
            line.positionCount = 0;
        }
        else
        {
            Debug.Log("line es null");

        }


    }

    // Boya flotando en el agua: activa la pesca.
    public void BoyaFlotandoActivaPesca(Vector3 posicioncolision)
    {



        // Kinematic mode freezes the float at the contact point so it no longer sinks or drifts.
        boya.GetComponent<Rigidbody>().isKinematic = true;

        boya.transform.position = posicioncolision;

        // HundelaBoya later clamps the float to this height when it bobs back up.
        VariablesGlobales.posicionsuperficie = posicioncolision;

        BOYAENELAGUA = true;







        ActivaCurvatura();




        Debug.Log("inicia pesca");


        moduloscomunes.ParticulasdeWateryAudio3D(posicioncolision);


        
        VariablesGlobales.boya = boya;

        // Reads the component through the protagonist, which may be this same component, and hides
        // its hanging line.
        if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().hilodepescarcolgando.activeInHierarchy)
        {
            VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().hilodepescarcolgando.SetActive(false);
        }




    }







    public void RebobinandoSedal() //rebobina el sedal
    {




        // A reel only starts when the float is in water and PLAYERPESCANDO is false. Otherwise the
        // float is reset after 0.1 s, since BOYAENELAGUA is already false.
        if (BOYAENELAGUA)  //solo puede recoger el sedal si la boya esta en el agua 
        {

            if (!VariablesGlobales.PLAYERPESCANDO)
            {

                Debug.Log("rebobinando sedal");

                // The sound object is created once and reused until DejadeRebobinar destroys it.
                if (FXobjetosonidosedal == null)
                {
                    FXobjetosonidosedal = Instantiate(FXrebobinasedal, transform.position, Quaternion.identity);
                    VariablesGlobales.audiosourceFXrebobinarsedal = FXobjetosonidosedal.GetComponent<AudioSource>();
                }

                moduloscomunes.ActivaFXrebobinarsedal();

                // This animator bool is what makes Update call RebobinandoSedalContinuo every
                // frame.
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("pescandorebobinando", true);


                boya.GetComponent<Rigidbody>().isKinematic = true;
                useCurve = false;





                // A float that is still parented while counted as in water is cleared and reset.
                if (boya.transform.parent != null) //if para corregir error de boya padre de personaje en caso de causalidad con flecha
                {
                    Debug.Log("corrige error pescando de personaje inmóvil");

                    BOYAENELAGUA = false;
                    StartCoroutine(DestroyBoya(0.1f));
                }


            }




        }
        else
        {
            Debug.Log("destruye boya");
            StartCoroutine(DestroyBoya(0.1f));
        }




    }

    IEnumerator PicaunPez()
    {



        // The short wait and the recheck below drop the bite if the float was reeled in or reset
        // in the meantime.
        yield return new WaitForSeconds(0.2f);


        if (BOYAENELAGUA)
        {

            if (!PESCADOPICADO)
            {

                moduloscomunes.ParticulasdeWateryAudio3D(boya.transform.position);

                // Dips the float 0.1 below the surface; HundelaBoya raises it back.
                boya.transform.position = new Vector3(boya.transform.position.x, boya.transform.position.y - 0.1f, boya.transform.position.z);
                useCurve = false;

                StartCoroutine(HundelaBoya());

                // The quick-press window opens only when the button is not already held.
                if (!VariablesGlobales.PescandoPulsada)
                {
                    StartCoroutine(CompruebaPulsacionRapida());
                }

                moduloscomunes.CreaInterroganteFish(boya.transform.position);
            }




        }
    }






    /// <summary>
    /// Polls the fire flag each frame for up to 1 s and consumes it on success. Setting timePassed
    /// to 5 ends the loop, so the log after the loop runs on both paths, and a value above 5 means
    /// the press was caught.
    /// </summary>
    IEnumerator CompruebaPulsacionRapida()
    {


        float timePassed = 0f;

        while (timePassed < 1f)
        {

            if (VariablesGlobales.m_Fire1)
            {
                VariablesGlobales.m_Fire1 = false;
                CreaPescado();
                Debug.Log("crea pescado por pulsacion rapida");
                timePassed = 5f;
            }


            timePassed += Time.deltaTime;

            yield return null;

        }
        Debug.Log("fallas pulsacion rapida " + timePassed.ToString());





    }



    /// <summary>
    /// The float rises 0.2 units per second, so from 0.1 below the surface it reaches the clamp in
    /// about 0.5 s. The loop is capped at 2 s either way.
    /// </summary>
    IEnumerator HundelaBoya()
    {
        float timePassed = 0f;



        while (timePassed < 2f)
        {

            float movimiento = 0.2f * Time.deltaTime;
            boya.transform.position = new Vector3(boya.transform.position.x, boya.transform.position.y + movimiento, boya.transform.position.z);

            if (boya.transform.position.y > VariablesGlobales.posicionsuperficie.y)
            {
                boya.transform.position = new Vector3(boya.transform.position.x, VariablesGlobales.posicionsuperficie.y, boya.transform.position.z);
                timePassed = 5f;
            }


            timePassed += Time.deltaTime;
            yield return null;

        }



        // The integer Range excludes its upper bound, giving 0, 1 or 2, so a fish is created one
        // time in three; otherwise the sag curve is restored.
        int recompensa = UnityEngine.Random.Range(0, 3);



        if (recompensa != 0)
        {
            ActivaCurvatura();
        }
        else
        {

            // If a quick press already caught the fish, PESCADOPICADO is set and CreaPescado does
            // nothing.
            CreaPescado();


        }

    }

    void CreaPescado()
    {

        // With the window already open or a fish already hooked, the call does nothing, so the
        // quick-press and sinking paths cannot both open it.
        if (!VariablesGlobales.VENTANAPESCA.GetComponent<Devdog.General.UI.UIWindow>().isVisible && !PESCADOPICADO)
        {





            // Set before anything else so that any later call in the same bite is refused.
            PESCADOPICADO = true;




            if (!VariablesGlobales.VENTANAPESCA.GetComponent<FishingMiniGame>().DecideSiPescasBasura())  //comprueba si pesca basura
            {



                // The returned value is used directly as an index into the item database.
                int index = moduloscomunes.DevuelveTipodePescado();


                VariablesGlobales.itempescado = ItemManager.database.items[index];


                VariablesGlobales.itempescado.GetComponent<Rigidbody>().isKinematic = true;  //fija el pez en la posición actual.





                VariablesGlobales.VENTANAPESCA.GetComponent<Devdog.General.UI.UIWindow>().Show();


                moduloscomunes.ActivaMinijuegoPescaSegunPez(VariablesGlobales.itempescado);

                VariablesGlobales.VENTANAPESCA.GetComponent<FishingMiniGame>().fishImage.sprite = VariablesGlobales.itempescado.icon;


                moduloscomunes.PlaySoundAccept();





            }
            else //si decide que es basura pescada goodjob Win()
            {
                VariablesGlobales.itempescado.GetComponent<Rigidbody>().isKinematic = true;  //fija el pez en la posición actual.


                // A junk catch goes straight to Win(true) without showing the window here.
                VariablesGlobales.VENTANAPESCA.GetComponent<FishingMiniGame>().Win(true);  


            }




        }






    }



    void RebobinandoSedalContinuo()
    {
        // Moves the float 1 unit per second toward the player while keeping its height. At 60 fps
        // that is about 0.017 per frame.
        float movimiento = 1.0f * Time.deltaTime;

        float alturaboya = boya.transform.position.y;

        boya.transform.position = Vector3.MoveTowards(boya.transform.position, VariablesGlobales.protagonista.transform.position, movimiento);
        boya.transform.position = new Vector3(boya.transform.position.x, alturaboya, boya.transform.position.z);


        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("pescando", true);

        useCurve = false;







        // The distance is measured in 3D, so height difference counts toward the 3-unit limit.
        if (Vector3.Distance(boya.transform.position, VariablesGlobales.protagonista.transform.position) < 3f)
        {


            BOYAENELAGUA = false;
            Debug.Log("destruye boya");
            StartCoroutine(DestroyBoya(0f));


        }


        if (BOYAENELAGUA)
        {

            contadorsedal += Time.deltaTime;
            // Plays a splash and step sound roughly every 0.8 s while the float is still in water.
            if (contadorsedal > 0.8f)
            {


                contadorsedal = 0f;

                moduloscomunes.ParticulasdeWatersinAudio3D(boya.transform.position);
                moduloscomunes.PlaySoundWaterWalking(boya.transform.position);

            }




        }








    }







    /// <summary>
    /// A timed 3-second form of the continuous reel that ends by restoring the curve.
    /// </summary>
    IEnumerator RebobinaSedal()
    {
        float timePassed = 0f;


        while (timePassed < 3f)
        {
            float movimiento = 1.0f * Time.deltaTime;

            float alturaboya = boya.transform.position.y;

            boya.transform.position = Vector3.MoveTowards(boya.transform.position, VariablesGlobales.protagonista.transform.position, movimiento);
            boya.transform.position = new Vector3(boya.transform.position.x, alturaboya, boya.transform.position.z);


            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("pescando", true);





            timePassed += Time.deltaTime;









            if (Vector3.Distance(boya.transform.position, VariablesGlobales.protagonista.transform.position) < 3f)
            {

                BOYAENELAGUA = false;
                Debug.Log("destruye boya");
                StartCoroutine(DestroyBoya(0f));
                // Setting timePassed to 5 ends the loop after this pass; the extra yield adds one
                // frame.
                timePassed = 5f;
                yield return null;





            }




            if (BOYAENELAGUA)
            {

                // The integer Range 0..29 splashes on about one frame in 30.
                int probabilidadfish = UnityEngine.Random.Range(0, 30);

                if (probabilidadfish == 0)
                {
                    moduloscomunes.ParticulasdeWateryAudio3D(boya.transform.position);
                }


            }








            yield return null;


        }



        ActivaCurvatura();
        


    }



    public void DetieneelRebobinar()
    {


        StartCoroutine(DejadeRebobinar());




    }




    /// <summary>
    /// After 0.2 s it clears the reeling bool, which stops Update from reeling. It then stops the
    /// sound and destroys the sound object so the next reel creates a new one.
    /// </summary>
    IEnumerator DejadeRebobinar()
    {


        contadorsedal = 0.8f;

        yield return new WaitForSeconds(0.2f);

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.SetBool("pescandorebobinando", false);


        if (VariablesGlobales.audiosourceFXrebobinarsedal != null)
        {
            moduloscomunes.DesactivaFXrebobinarsedal();
        }


        if (FXobjetosonidosedal != null)
        {
            Destroy(FXobjetosonidosedal);

        }


        ActivaCurvatura();




    }







    // Update is called once per frame
    void Update()
    {


        // The pause return comes before everything else, so it also freezes the cast countdown.
        if (VariablesGlobales.PAUSAACTIVADA)
        {
            return;
        }


        if (contadorlanzamiento > 0)
        {
            contadorlanzamiento -= Time.deltaTime;

        }




        if (DESACTIVADO)
        {
            return;
        }

        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().m_Animator.GetBool("pescandorebobinando"))
        {


            RebobinandoSedalContinuo();
        }







        //si no esta pescando ni ha picado ya comprueba si pica el pez
        if (!VariablesGlobales.PLAYERPESCANDO && !PESCADOPICADO)    // no pesca mientras pesca
        {
           
            // Bait lowers the bound linearly. Example: a bait maximum of 10 and 5 bait left give
            // 500/10 = 50, then 100 + (500 - 250) = 350. Full bait gives 100.
            probabilidades =500;


            uint cebo = VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().contenidoactual;




            if (cebo > 0)
            {

                uint cebomaximo = VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().contenidomaximo;
                uint probabilidadpesca = probabilidades / cebomaximo;
                probabilidades = 100+(probabilidades - (probabilidadpesca * cebo));


            }


            // The float roll is truncated to 0 only for results below 1, so the chance is about 1
            // in probabilidades per frame. With 500 at 60 fps, that is about one bite every 8 s.
            if ((int)UnityEngine.Random.Range(0f, probabilidades) == 0)
            {


                StartCoroutine(PicaunPez());




            }



        }





        if (useCurve)
        {
            // Point2 only sinks toward savePoint2 and never rises. The factor 0.02*deltaTime moves
            // it about 2 percent of the remaining gap per second.
            if (Point2.position.y > savePoint2.position.y)
            {
                Point2.transform.position = Vector3.Lerp(Point2.transform.position, savePoint2.transform.position, 0.02f * Time.deltaTime);
            }

  

        }
        else
        {
            Point2.position = Point1.position;

        }




        Point3.position = boya.transform.position;



        var pointList = new List<Vector3>();

        // Each point is a quadratic Bézier built from nested lerps: the rod-tip-to-control line
        // and the control-to-float line, blended by the same ratio.
        for (float ratio = 0; ratio <= 1; ratio += 1f / vertexCount)
        {
            var tangentLineVertex1 = Vector3.Lerp(Point1.position, Point2.position, ratio);
            var tangentLineVertex2 = Vector3.Lerp(Point2.position, Point3.position, ratio);
            var bezierPoint = Vector3.Lerp(tangentLineVertex1, tangentLineVertex2, ratio);

            pointList.Add(bezierPoint);
        }


        line.positionCount = pointList.Count;
        line.SetPositions(pointList.ToArray());

        // The same parented-float check as in RebobinandoSedal, repeated every frame.
        if (boya.transform.parent != null && BOYAENELAGUA) //if para corregir error de boya padre de personaje en caso de causalidad con flecha
        {
            Debug.Log("corrige error pescando de personaje inmóvil");

            BOYAENELAGUA = false;
            StartCoroutine(DestroyBoya(0.1f));
        }




    }


    void AsignaNuevoDestino()
    {

        // The integer Range excludes destinos.Length, so any index it returns is valid; the array
        // needs at least one entry.
        int aleatorio = UnityEngine.Random.Range(0, (destinos.Length));

        destinoactual = destinos[aleatorio];  //asigna nuevo destino



    }
}
