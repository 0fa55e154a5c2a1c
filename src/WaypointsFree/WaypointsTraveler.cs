/*
 * Moves a GameObject along the points of a WaypointsGroup, one target at a time, from Update.
 * ActivaRuta selects a route and starts travel. ResetTraveler restores the starting pose and
 * speeds captured in Start, places the object at the start index, picks the first target with
 * SetNextPosition and chooses a movement function. Each frame, Update runs that function and calls
 * SetNextPosition when it reports arrival. Trigger contacts with players, NPCs and vehicles set
 * the FRENANDO and ACELERANDO flags, and Update uses them to ramp MoveSpeed down or back up. Cars
 * also drive wheel spin, engine audio and random horn sounds, and humans drive an Animator and any
 * followers listed in objetosmovidosconjuntamente.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WaypointsFree
{
    public class WaypointsTraveler : MonoBehaviour
    {
        public GameObject conductor;
        public GameObject puertaconductor;
        public GameObject puertapasajero;

        //por aqui empieza la movida de los caminos
        [Tooltip("WaypointsGroup gameobject containing the waypoints to travel.")]
        public WaypointsGroup Waypoints;

        //rotas que puede seguir
        public WaypointsGroup WaypointsRuta1;
        public WaypointsGroup WaypointsRuta2;
        public WaypointsGroup WaypointsRuta3;
        public WaypointsGroup WaypointsRuta4;

        //movimientos
        [Tooltip("Movement and look-at constraints.")]
        public PositionConstraint XYZConstraint;
        public float MoveSpeed = 5f;
        public float LookAtSpeed = 3f;

        [Tooltip("Auto-start movement if true.")]
        public bool AutoStart;
        [Tooltip("Starts movement from the position vector at this index. Dependent upon StartTravelDirection!")]
        public int StartIndex = 0;
        [Tooltip("Initial direction of travel through the positions list.")]
        public TravelDirection StartTravelDirection;
        [Tooltip("Immediately move starting position to postion at StartIndex.")]
        public bool AutoPositionAtStart = true;

        [Tooltip("Movement function type")]
        public MoveType StartingMovementType = MoveType.LERP_SIMPLE;
        [Tooltip("Movement behavior to apply when last postion reached.")]
        public EndpointBehavior EndReachedBehavior = EndpointBehavior.LOOP;

        /// <summary>
        /// World offset applied to every target along Vector3.left, so a positive value shifts
        /// targets toward world -X. For example, a waypoint at x=10 with 2 here becomes x=8.
        /// </summary>
        public float DesplazamientoX = 0;

        public bool ERESunHUMANO = false;
        public bool ERESunHUMANOnoNPC = false;

        public bool ERESunCOCHE = false;
        public bool OCULTACONDUCTORenparado = false;

        Animator animator;
        private Rigidbody rb;
        public GameObject[] objetosmovidosconjuntamente;
        public float velocidaddeanimacion;
        public AudioSource audiomotor;

        public float velocidadruedas = 10;
        public GameObject rueda1, rueda2, rueda3, rueda4;
        int actua = 1;

        /// <summary>
        /// Index of the current target in waypointsList; -1 until StartAtIndex sets it one step
        /// behind the start point.
        /// </summary>
        int positionIndex = -1;
        /// <summary>
        /// Step added to positionIndex for each new target: +1 forward, -1 reverse. PINGPONG
        /// negates it at the ends.
        /// </summary>
        int travelIndexCounter = 1;

        /// <summary>
        /// Seconds counted toward a horn; a horn sounds once this passes 10. Starting at 9 means a
        /// stalled car first honks after about one second.
        /// </summary>
        float contadorpitadas = 9;

        public bool IsMoving
        {
            get { return isMoving; }
        }

        /// <summary>
        /// Entry point that starts travel on route 1 to 4. Any other number keeps the current
        /// Waypoints group. It also clears the parked flag for cars and restarts from the start
        /// pose.
        /// </summary>
        public void ActivaRuta(int ruta)
        {
            switch (ruta)
            {
                case 1:
                    // Without a route 1 group, the group already assigned in Waypoints stays in
                    // use.
                    if (WaypointsRuta1 == null) { waypointsList = Waypoints.waypoints; }
                    else
                    {
                        Waypoints = WaypointsRuta1;
                    }
                    break;
                case 2:
                    Waypoints = WaypointsRuta2;
                    break;
                case 3:
                    Waypoints = WaypointsRuta3;
                    break;
                case 4:
                    Waypoints = WaypointsRuta4;
                    break;
            }

            if(ERESunCOCHE) { COCHEESTACIONADO = false; }
            waypointsList = Waypoints.waypoints;
            isMoving = true;
            ResetTraveler();
        }

        /// <summary>
        /// Start must already have run, because this restores positionOriginal, rotationOriginal
        /// and the original speeds that Start captures.
        /// </summary>
        public void ResetTraveler()
        {
            this.transform.position = positionOriginal;
            this.transform.rotation = rotationOriginal;
            MoveSpeed = moveSpeedOriginal;
            LookAtSpeed = lookAtSpeedOriginal;
            StartAtIndex(StartIndex, AutoPositionAtStart);
            // The first target is chosen while travelIndexCounter still holds its earlier value;
            // the direction is only set on the following line.
            SetNextPosition();
            travelIndexCounter = StartTravelDirection == TravelDirection.REVERSE ? -1 : 1;
            if (StartingMovementType == MoveType.LERP_SIMPLE)
            {
                moveFunc = MoveLerpSimple;
            }
            else if (StartingMovementType == MoveType.FORWARD_TRANSLATE)
            {
                moveFunc = MoveForwardToNext;
            }

        }
        /// <summary>
        /// Captures the original pose and speeds before anything can reset them. A car that does
        /// not auto-start is parked with its engine and wheels stopped and its Rigidbody kinematic.
        /// </summary>
        private void Start()
        {
            moveSpeedOriginal = MoveSpeed;
            lookAtSpeedOriginal = LookAtSpeed;
            positionOriginal = transform.position;
            rotationOriginal = transform.rotation;
                if (ERESunCOCHE)
                {
                rb = GetComponent<Rigidbody>();
                audiomotor= GetComponent<AudioSource>();
                if (!AutoStart)
                {
                    DetieneelCoche();
                    COCHEESTACIONADO = true;
                    rb.isKinematic = true;
                }
                else { COCHEESTACIONADO = false; ResetTraveler(); }
                
                }

            // Move(AutoStart) only sets the flag; ActivaRuta(1) then starts route 1 when
            // auto-starting.
            Move(AutoStart);
            if (AutoStart) { ActivaRuta(1); }
            if (animator == null)
            {
                animator = GetComponent<Animator>();

                if (isMoving)
                {
                    ActivaAnimacionWalking();
                }
                if (ERESunHUMANOnoNPC)
                {
                    // Remembers the Animator's normal playback speed, so Update can restore it
                    // after a trigger has set it to 0.
                    velocidaddeanimacion = animator.speed;
                }

            }
            if (OCULTACONDUCTORenparado && !isMoving) { MuestraConductor(false); }
        }
        public void ArrancaCoche()
        {
            audiomotor.Play();
            moduloscomunes.PlaySoundCarStart3D(gameObject.transform.position);
            ArrancaRuedas();
        }

        public void DetieneelCoche()
        {
            audiomotor.Stop();
            DetieneRuedas();
        }
        /// <summary>
        /// Each wheel is expected to carry a RotateGameObject; setting anglex to 0 stops its spin.
        /// All four wheels are handled whenever rueda1 is set.
        /// </summary>
        public void DetieneRuedas()
        {
            if (rueda1 != null)
            {
                Debug.Log("detiene las ruedas " + gameObject.name);
                rueda1.GetComponent<RotateGameObject>().anglex = 0;
                rueda2.GetComponent<RotateGameObject>().anglex = 0;
                rueda3.GetComponent<RotateGameObject>().anglex = 0;
                rueda4.GetComponent<RotateGameObject>().anglex = 0;
            }
        }
        public void ArrancaRuedas()
        {
            if (rueda1 != null)
            {
                Debug.Log("Arranca las ruedas " + gameObject.name);
                rueda1.GetComponent<RotateGameObject>().anglex = velocidadruedas;
                rueda2.GetComponent<RotateGameObject>().anglex = velocidadruedas;
                rueda3.GetComponent<RotateGameObject>().anglex = velocidadruedas;
                rueda4.GetComponent<RotateGameObject>().anglex = velocidadruedas;
            }
        }
        
        public void MuestraConductor(bool lomuestra)
        {
            if (conductor != null) {conductor.SetActive(lomuestra); }
        }
        void ActivaAnimacionWalking()
        {
            if (animator !=null) { if(isMoving) { animator.SetFloat("Forward", MoveSpeed *0.5f); } } //0.5 de 3.2 =0.15625
            // Every follower must have both a WaypointsTraveler and an Animator, because the
            // GetComponent results are used without checks. Followers get this object's original
            // speed, not their own.
            if (objetosmovidosconjuntamente.Length !=0)
            {
                for (int i=0; i<objetosmovidosconjuntamente.Length; i++)
                {
                    objetosmovidosconjuntamente[i].GetComponent<WaypointsTraveler>().MoveSpeed = moveSpeedOriginal;
                    objetosmovidosconjuntamente[i].GetComponent<Animator>().enabled = true;
                }
            }
        }
        void DesactivaAnimacionWalking()
        {
            if (animator !=null) { animator.SetFloat("Forward", 0); }
            if (objetosmovidosconjuntamente.Length != 0)
            {
                for (int i = 0; i < objetosmovidosconjuntamente.Length; i++)
                {
                    objetosmovidosconjuntamente[i].GetComponent<WaypointsTraveler>().MoveSpeed = 0;
                    objetosmovidosconjuntamente[i].GetComponent<Animator>().enabled = false;
                }
            }
        }
        /// <summary>
        /// Contact only starts braking here; the speed ramp happens in Update. Parked cars ignore
        /// triggers.
        /// </summary>
        void OnTriggerEnter(Collider col)
        {
            //no hago nada si no me he movido
            if (COCHEESTACIONADO) { return; }

            //para coches y para NPCs
            if (col.gameObject.tag == "Player" || col.gameObject.tag=="NPC")
            {
                FRENANDO = true;
                ACELERANDO = false;

                if (ERESunHUMANO && animator != null) { DesactivaAnimacionWalking(); }
                if (ERESunHUMANOnoNPC && animator != null) { animator.speed=0; }
            }

                // Only cars brake for vehicles, and the check covers both the "Vehiculo" tag and
                // layer 31.
                if (ERESunCOCHE)
            {
                if (col.gameObject.tag == "Vehiculo" || col.gameObject.layer == 31)
                {
                    FRENANDO = true;
                    ACELERANDO = false;
                    // This adds a single frame's delta, so a horn sounds here only when the
                    // counter is already close to 10.
                    contadorpitadas += Time.deltaTime;
                    if (contadorpitadas > 10) { Pita(true); contadorpitadas = 0; }
                }
            }
        }
        /// <summary>
        /// Any exit that matches one of the three cases below starts acceleration and wheel spin
        /// again. The vehicle and layer checks also run for objects that are not cars.
        /// </summary>
        void OnTriggerExit(Collider col)
        {
            //no hago nada si no me he movido
            if (COCHEESTACIONADO) { return; }

            if (col.gameObject.tag == "Player" || col.gameObject.tag == "NPC")
            {
                FRENANDO = false;
                ACELERANDO = true;
                ArrancaRuedas();
                // Setting the counter to 8 delays the next stall horn to about two seconds.
                contadorpitadas = 8;
            }
            //solo lo hacen si no soy yo mismo
            if (col.gameObject.tag=="Vehiculo" && col.gameObject.name!=gameObject.name)
            {
                FRENANDO = false;
                ACELERANDO = true;
                ArrancaRuedas();
            }
            if (col.gameObject.layer==31)
            {
                FRENANDO = false;
                ACELERANDO = true;
                ArrancaRuedas();
            }
            
            if (ERESunHUMANO && animator != null) { ActivaAnimacionWalking(); }//vuelve a caminar
        }

        /// <summary>
        /// Random.Range with ints excludes the upper bound. A normal call picks 0–11, so three
        /// values in twelve play a horn. With pitaseguro it picks 0–2, so a horn always plays.
        /// </summary>
        void Pita(bool pitaseguro=false)
        {
            int escoje = Random.Range(0, 12);
            if(pitaseguro) { escoje = Random.Range(0, 3); }

            switch (escoje)
            {
                case 0:
                    GameObject snd0;
                    // The prefab is loaded from Resources and instantiated at the car's position;
                    // this method does not destroy the copy.
                    snd0 = Instantiate(Resources.Load("FX_CarHorn1"), transform.position, Quaternion.identity) as GameObject;
                    snd0.GetComponent<AudioSource>().Play();
                    break;
                case 1:
                    GameObject snd1;
                    snd1 = Instantiate(Resources.Load("FX_CarHorn2"), transform.position, Quaternion.identity) as GameObject;
                    snd1.GetComponent<AudioSource>().Play();
                    break;
                case 2:
                    GameObject snd2;
                    snd2 = Instantiate(Resources.Load("FX_CarHorn3"), transform.position, Quaternion.identity) as GameObject;
                    snd2.GetComponent<AudioSource>().Play();
                    break;
                default:
                    break;
            }
        }

        public void Move(bool tf)
        {
            isMoving = tf;
        }

        /// <summary>
        /// Fills the list from the group assigned in the Inspector early, so routing code has
        /// points before Start.
        /// </summary>
        void Awake()
        {
            if (Waypoints != null) { waypointsList = Waypoints.waypoints; }
        }

        /// <summary>
        /// Returns true once the current target has been reached, which tells Update to pick the
        /// next target.
        /// </summary>
        delegate bool MovementFunction();

        bool isMoving = false;
        Vector3 positionOriginal;
        Quaternion rotationOriginal;
        float moveSpeedOriginal;
        float lookAtSpeedOriginal;
        MovementFunction moveFunc = null;
        List<Waypoint> waypointsList;
        Vector3 nextPosition;
        Vector3 startPosition;
        Vector3 destinationPosition;
        float distanceToNextWaypoint;
        float distanceTraveled;
        float timeTraveled;

       
        /// <summary>
        /// Tests a sphere of radius 2 centred distancia ahead of the object. It only ever resumes
        /// driving, when no player, NPC or other vehicle is inside; a blocked path leaves the flags
        /// unchanged.
        /// </summary>
        public void CompruebaObstaculosDelante(float distancia)
        {
            Collider[] hitColliders = Physics.OverlapSphere(transform.position + transform.forward*distancia, 2);
            bool hayplayeroVehiculo = false;
            for (int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].gameObject.tag=="Player") { hayplayeroVehiculo = true; }
                if (hitColliders[i].gameObject.tag == "Vehiculo" && hitColliders[i].gameObject.name != gameObject.name) { hayplayeroVehiculo = true; }
                if (hitColliders[i].gameObject.tag == "NPC" && hitColliders[i].gameObject.name != gameObject.name) { hayplayeroVehiculo = true; }
            }
            Debug.Log("colisiones con coche: "+ hayplayeroVehiculo);
            if (!hayplayeroVehiculo)
            {
                FRENANDO = false;
                ACELERANDO = true;
                ArrancaRuedas();
            }

        }

        private bool FRENANDO = false;
        private bool ACELERANDO = false;
        public bool COCHEESTACIONADO = false;
        /// <summary>
        /// Global pause and the start menu freeze all travellers, and a parked car skips its frame
        /// entirely.
        /// </summary>
        void Update()
        {
            if (VariablesGlobales.PAUSAACTIVADA) { return; }
            if (VariablesGlobales.MENUINICIALENMARCHA) { return; }

            if (COCHEESTACIONADO) { return; }

            if (ACELERANDO) {
                if(ERESunHUMANOnoNPC && animator!=null) { animator.speed = velocidaddeanimacion;  }
                // Acceleration is 10.2 units per second squared, capped at the original speed. For
                // example, going from 0 back to 5 takes about 0.49 s.
                MoveSpeed += 10.2f * Time.deltaTime;
                if(MoveSpeed> moveSpeedOriginal) { MoveSpeed = moveSpeedOriginal;  ACELERANDO = false; }

            }
            if (FRENANDO) {
                // Braking at 20.2 units per second squared stops a speed of 5 in about 0.25 s.
                // Clamping to exactly 0 is what lets the equality test below work.
                MoveSpeed -= 20.2f * Time.deltaTime;
                if (MoveSpeed <0)
                {
                    MoveSpeed = 0;
                    FRENANDO = false;
                    DetieneRuedas();
                    
                }
            }
            if(MoveSpeed==0)
            {
                if (ERESunCOCHE)
                {
                    contadorpitadas += Time.deltaTime;
                    if (contadorpitadas > 10) { Pita(true); contadorpitadas = 0; }
                }
                if (ERESunHUMANOnoNPC)
                {
                    // For non-NPC humans the counter only cycles and plays no sound.
                    contadorpitadas += Time.deltaTime;
                    if (contadorpitadas > 10) {  contadorpitadas = 0; }
                }
            }
            if (isMoving && moveFunc != null)
            {
                if (moveFunc())
                {
                    SetNextPosition();
                }
            }

        }

        /// <summary>
        /// Swaps the group and its list but does not reset the traveler or change isMoving. A null
        /// group leaves waypointsList null.
        /// </summary>
        public void SetWaypointsGroup(WaypointsGroup newGroup)
        {
            Waypoints = newGroup;
            waypointsList = null;
            if (newGroup != null)
            {
                waypointsList = newGroup.waypoints;
            }
        }

        /// <summary>
        /// In REVERSE the index is mirrored: with 5 points, StartIndex 0 becomes 4. It is then
        /// clamped into range.
        /// </summary>
        void StartAtIndex(int ndx, bool autoUpdatePosition=true)
        {
            if (StartTravelDirection == TravelDirection.REVERSE)
            {
                ndx = waypointsList.Count - ndx - 1;
            }

            ndx = Mathf.Clamp(ndx, 0, waypointsList.Count - 1);
            // Keeps positionIndex one step behind the start, so the forward step in
            // SetNextPosition lands on it. For example, ndx 2 gives 1, and 1 + 1 = 2.
            positionIndex = ndx - 1;

            if (autoUpdatePosition)
            {
                this.transform.position = waypointsList[ndx].GetPosition(PositionConstraint.XYZ);

                if (LookAtSpeed > 0)
                {
                    if (StartTravelDirection == TravelDirection.REVERSE)
                    {
                        ndx--;
                        if (ndx < 0)
                        {
                            ndx = waypointsList.Count - 1;
                        }
                    }
                    else
                    {
                        ndx++;
                        if (ndx >= waypointsList.Count)
                        {
                            ndx = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the next target and resets the interpolation state. An empty list leaves
        /// everything unchanged.
        /// </summary>
        void SetNextPosition()
        {
            int cnt = waypointsList.Count;

            if (cnt > 0)
            {
                // True at an end of the list when moving toward that end: index 0 in reverse, or
                // the last index going forward.
                if ((positionIndex == 0 && travelIndexCounter < 0) || (positionIndex == cnt - 1 && travelIndexCounter > 0))
                {
                    // For STOP it returns before advancing the index or resetting the movement
                    // values.
                    if (EndReachedBehavior == EndpointBehavior.STOP)
                    {
                        isMoving = true;
                        return;
                    }
                    else if (EndReachedBehavior == EndpointBehavior.PINGPONG)
                    {
                        // With 4 points at index 3 going forward, the step becomes -1 and the next
                        // target is index 2.
                        travelIndexCounter = -travelIndexCounter;
                    }
                    else if (EndReachedBehavior == EndpointBehavior.LOOP)
                    {
                        /* continue normally */
                    }
                }

                positionIndex += travelIndexCounter;

                // Wraparound makes LOOP work. With 4 points, index 3 + 1 becomes 0, and 0 - 1
                // becomes 3.
                if (positionIndex >= cnt)
                {
                    positionIndex = 0;
                }
                else if (positionIndex < 0)
                {
                    positionIndex = cnt - 1;
                }

                nextPosition = waypointsList[positionIndex].GetPosition(PositionConstraint.XYZ);
                if (DesplazamientoX != 0) {  nextPosition = nextPosition + Vector3.left* DesplazamientoX; }
                // XY keeps the object's current z and XZ its current y, so travel stays in that
                // plane.
                if (XYZConstraint == PositionConstraint.XY)
                {
  
                    nextPosition.z = transform.position.z;
                }
                else if (XYZConstraint == PositionConstraint.XZ)
                {
                    nextPosition.y = transform.position.y;
                }

                ResetMovementValues();
            }
        }

        /// <summary>
        /// Each leg starts from the object's actual position, not from the previous waypoint.
        /// </summary>
        void ResetMovementValues()
        {
            startPosition = transform.position;
            destinationPosition = nextPosition;
            distanceToNextWaypoint = Vector3.Distance(startPosition, destinationPosition);
            distanceTraveled = 0;
            timeTraveled = 0;
        }

        /// <summary>
        /// Progress is distance covered divided by the leg length. For example, a 10-unit leg at
        /// speed 5 reaches t = 1 after 2 s. Vector3.Lerp clamps t, so overshoot stays on the
        /// target.
        /// </summary>
        bool MoveLerpSimple()
        {
            if (MoveSpeed < 0) { MoveSpeed = 0; }

            timeTraveled += Time.deltaTime;
            distanceTraveled += Time.deltaTime * MoveSpeed;
            float t = distanceTraveled / distanceToNextWaypoint;
            this.transform.position = Vector3.Lerp(startPosition, destinationPosition, t);

            UpdateLookAtRotation();
            OrientayPosicionahaciaTerrain();
            return (t >= 1f);
        }

        public bool POSICIONAYORIENTAENTERRAIN = false;
        /// <summary>
        /// Optional ground following: it snaps y to the terrain height from moduloscomunes, then
        /// tilts the object so its up axis matches the surface normal hit by a ray cast down from 2
        /// units above.
        /// </summary>
        public void OrientayPosicionahaciaTerrain()
        {
            if (!POSICIONAYORIENTAENTERRAIN) { return; }
            //posiciona
            transform.position = new Vector3(transform.position.x, moduloscomunes.DevuelvePosicionYTerrain(transform.position, false), transform.position.z);
            //orienta
            actua = 1 - actua;
            if (actua >= 0)
            {
                Ray ray = new Ray(transform.position + Vector3.up * 2f, Vector3.down); RaycastHit hit;
                if (Physics.Raycast(ray, out hit)) { transform.rotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation; }
            }
        }

        /// <summary>
        /// Walks along the object's own axis toward the target and snaps onto it once the remaining
        /// distance is smaller than this frame's step, so it never overshoots.
        /// </summary>
        bool MoveForwardToNext()
        {

            if (MoveSpeed < 0) { MoveSpeed = 0; }
     
            float step = Time.deltaTime * MoveSpeed;
            if (Vector3.Distance(transform.position, destinationPosition) < step)
            {
                transform.position = destinationPosition;
                return true;
            }
            else
            {
                // This movement depends on facing the target, so a turn speed of zero or less
                // becomes instant turning.
                if (LookAtSpeed <= 0)
                {
                    LookAtSpeed = float.MaxValue;
                }

                UpdateLookAtRotation();

                // Translate uses local space, so motion follows the facing set by
                // UpdateLookAtRotation: forward, or local up in XY mode.
                Vector3 moveAxis = Vector3.forward;
                if (XYZConstraint == PositionConstraint.XY) { moveAxis = Vector3.up; }
                this.transform.Translate(moveAxis * step);
                OrientayPosicionahaciaTerrain();
                return false;
            
            }
        }

        /// <summary>
        /// Turns toward nextPosition by at most LookAtSpeed times deltaTime.
        /// Quaternion.RotateTowards takes degrees, so the XY and XZ modes use degrees per second.
        /// Vector3.RotateTowards takes radians, so the XYZ mode uses radians per second.
        /// </summary>
        void UpdateLookAtRotation()
        {
            if (LookAtSpeed <= 0f){ return; }

            float rotStep = LookAtSpeed * Time.deltaTime;

            if (XYZConstraint == PositionConstraint.XY)
            {
                Vector3 diff = (nextPosition - transform.position);
                // Subtracting 90° aims the local up axis at the target, matching the up-axis
                // movement in XY mode.
                Quaternion rot = Quaternion.AngleAxis((Mathf.Atan2(diff.y, diff.x) * 180.0f / Mathf.PI) - 90.0f, Vector3.forward);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rot, rotStep);
            }
            else if (XYZConstraint == PositionConstraint.XZ)
            {
                Vector3 diff = (nextPosition - transform.position);
                // Atan2(x, z) gives the heading about Y with 0° along +Z, so forward faces the
                // target.
                Quaternion rot = Quaternion.AngleAxis((Mathf.Atan2(diff.x, diff.z) * 180.0f / Mathf.PI), Vector3.up);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rot, rotStep);
            }
            else
            {
                Vector3 look = Vector3.RotateTowards(transform.forward, (nextPosition - transform.position), rotStep, 0f);
                transform.rotation = Quaternion.LookRotation(look);
            }
           
        }
    }
}
