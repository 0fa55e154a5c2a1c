/*
 * Drives a camera rig that follows the player character and turns it from look input, with
 * separate handling for photo mode, a fixed follow mode, vehicles, horses, fishing and build mode.
 * Update moves the rig by keypad in photo mode, then, when no conversation is running and the
 * cursor is hidden, either eases the rig toward the target's rotation or turns it by yaw and pitch
 * from VariablesGlobales.Lx and Ly. FollowTarget moves the rig toward the target and, in fixed
 * mode, places the pivot at a height that depends on what the player rides. Pause, menu and mode
 * flags read from VariablesGlobales decide which of these steps run each frame.
 */
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCamRancher : PivotBasedCameraRig
    {
        // This script is designed to be placed on the root object of a camera rig,
        // comprising 3 gameobjects, each parented to the next:

        // 	Camera Rig
        // 		Pivot
        // 			Camera

        //Controles de la camara para rancher tras el touch2 en builder 

        [SerializeField]
        private float m_MoveSpeed = 1f;                      // How fast the rig will move to keep up with target's position.
        /// <summary>
        /// Limits the value to 0..10 in the Inspector; it scales both yaw and pitch input in
        /// HandleRotationMovement.
        /// </summary>
        [Range(0f, 10f)][SerializeField]
        private float m_TurnSpeed = 1.5f;                    // How fast the rig will rotate from user input.
        [SerializeField]
        private float m_TurnSmoothing = 0.0f;                // How much smoothing to apply to the turn input, to reduce mouse-turn jerkiness
        [SerializeField]
        private float m_TiltMax = 75f;                       // The maximum value of the x axis rotation of the pivot.
        [SerializeField]
        private float m_TiltMin = 45f;                       // The minimum value of the x axis rotation of the pivot.
        [SerializeField]
        private bool m_LockCursor = false;                   // Whether the cursor should be hidden and locked.
        [SerializeField]
        private bool m_VerticalAutoReturn = false;           // set wether or not the vertical axis should auto return


        [SerializeField]
        public Vector3 mPositionOffset = new Vector3(0, 2f, -2.5f);

        [SerializeField]
        public Vector3 mAngleOffset = new Vector3(0, 0, 0);

        /// <summary>
        /// Used as the Lerp rate and the RotateTowards step in CameraMove_Follow, scaled by
        /// Time.deltaTime.
        /// </summary>
        [Tooltip("The damping factor to smooth the changes in position and rotation of the camera."), SerializeField]
        public float mDamping = 1f;        // smoothing value


        /// <summary>
        /// Caps the yaw added in one call to ±MaxRotationY degrees, whatever the input size.
        /// </summary>
        [SerializeField]
        public float MaxRotationY = 10f;

        /// <summary>
        /// Accumulates yaw across frames and is not wrapped, so it can grow past 360.
        /// </summary>
        private float m_LookAngle;                    // The rig's y axis rotation.
        private float m_TiltAngle;                    // The pivot's x axis rotation.
        private const float k_LookDistance = 100f;      // How far in front of the pivot the character's look target is.
        /// <summary>
        /// Cached in Awake; its y and z are kept when pitch is rebuilt, so only x changes.
        /// </summary>
        private Vector3 m_PivotEulers;
        private Quaternion m_PivotTargetRot;
        private Quaternion m_TransformTargetRot;
        private float Lx;
        private float Ly;



        [SerializeField]
        public bool ROTACONJUGADOR;


        private float currentYAngle;
        private float targetYAngle;

        public bool ActivaBuilderMode;

        protected override void Awake()
        {
            base.Awake();
            // Lock or unlock the cursor.
            Cursor.lockState = m_LockCursor ? CursorLockMode.Locked : CursorLockMode.None;
            Cursor.visible = !m_LockCursor;
            // Target rotations start from the rig's current pose, so the first free-look frame
            // does not snap the camera.
            m_PivotEulers = m_Pivot.rotation.eulerAngles;
            m_PivotTargetRot = m_Pivot.transform.localRotation;
            m_TransformTargetRot = transform.localRotation;


            // Keeps the Inspector tilt limit so the build-mode override to -25 can be undone
            // later.
            SAVEm_TiltMin = m_TiltMin;

        }
        float SAVEm_TiltMin;

        /// <summary>
        /// Replaces the transform used by FollowTarget and CameraMove_Follow; a null target makes
        /// FollowTarget return early.
        /// </summary>
        public void SetTarget(Transform newTransform)
        {
            m_Target = newTransform;
        }


        protected void Update()
        {


            if (VariablesGlobales.PAUSAACTIVADA)
            {
                return;
            }

            if (VariablesGlobales.MENUINICIALENMARCHA)
            {
                return;
            }

            // Photo-mode flying moves the rig in its own local axes, so the keys follow the rig's
            // heading.
            if (VariablesGlobales.MODOFOTO == true)
            {

                float velocidadMovCamera = 2.5f;

                if (Input.GetKey(KeyCode.RightShift))
                {
                    velocidadMovCamera = 5;
                }

                // Checked after RightShift, so holding both keys gives 10, not 5.
                if (Input.GetKey(KeyCode.RightControl))
                {
                    velocidadMovCamera = 10;
                }


                if (Input.GetKey(KeyCode.Keypad6)) { transform.Translate(Vector3.left * Time.deltaTime * velocidadMovCamera); }
                if (Input.GetKey(KeyCode.Keypad4)) { transform.Translate(Vector3.right * Time.deltaTime * velocidadMovCamera); }
                if (Input.GetKey(KeyCode.Keypad2)) { transform.Translate(Vector3.forward * Time.deltaTime * velocidadMovCamera); }
                if (Input.GetKey(KeyCode.Keypad8)) { transform.Translate(Vector3.back * Time.deltaTime * velocidadMovCamera); }

                // These two keys move along the main camera's local z axis rather than the rig's,
                // so pitch affects the direction.
                if (Input.GetKey(KeyCode.Keypad1)) { transform.Translate(0, 0, Time.deltaTime * velocidadMovCamera, Camera.main.transform); }
                if (Input.GetKey(KeyCode.Keypad7)) { transform.Translate(0, 0, Time.deltaTime * -velocidadMovCamera, Camera.main.transform); }

                if (Input.GetKey(KeyCode.KeypadMinus)) { transform.Translate(Vector3.up * Time.deltaTime * velocidadMovCamera); }
                if (Input.GetKey(KeyCode.KeypadPlus)) { transform.Translate(Vector3.down * Time.deltaTime * velocidadMovCamera); }

            }


            if (!VariablesGlobales.CONVERSANDO)
            {


                // Rotation only runs while the cursor is hidden, so a visible cursor freezes the
                // view.
                if (!Cursor.visible)
                {

                    if (ROTACONJUGADOR == true)
                    {
                        CameraMove_Follow(true);
                    }
                    else
                    {
                        HandleRotationMovement();
                    }


                    // On a mouse release while locking is on, this re-hides and re-locks the
                    // cursor, turning rotation back on next frame.
                    if (m_LockCursor && Input.GetMouseButtonUp(0))
                    {
                        Cursor.lockState = m_LockCursor ? CursorLockMode.Locked : CursorLockMode.None;
                        Cursor.visible = !m_LockCursor;
                    }
                    
                }

            }



            // In a vehicle the camera can drop below ground; it is lifted to the height
            // DevuelvePosicionYTerrain returns at its x,z, keeping x and z.
            if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado != null)
            {
                float alturaterrainponerjugador = moduloscomunes.DevuelvePosicionYTerrain(
                            Camera.main.transform.position,
                            false                           //problema con los hierbajos que te ponen encima de todo
                            );
                if (Camera.main.transform.position.y < alturaterrainponerjugador)
                {
                    Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, alturaterrainponerjugador, Camera.main.transform.position.z);
                    Debug.Log("corregida altura cámara debajo del suelo");
                }
            }                                   //CONTROL CAMERA UNDERTERRAIN

        }


        /// <summary>
        /// Gives the cursor back when the rig is turned off, whatever m_LockCursor held.
        /// </summary>
        private void OnDisable()
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        /// <summary>
        /// Overrides the base follow step; deltaTime scales the position Lerp.
        /// </summary>
        protected override void FollowTarget(float deltaTime)
        {


            if (VariablesGlobales.MENUINICIALENMARCHA)
            {
                return;
            }


            if (m_Target == null || VariablesGlobales.MODOFOTO)
            {
                return;
            }


            // Outside fixed mode the rig only eases toward the target; with deltaTime 0.02 and
            // m_MoveSpeed 1, it closes 2% of the gap per call.
            if (VariablesGlobales.MODOCAMARAFIJA == false)
            {
                // Move the rig towards target position.
                transform.position = Vector3.Lerp(transform.position, m_Target.position, deltaTime * m_MoveSpeed);
                return;
            } 


            // Signed distance along the followed object's forward axis; negative values put the
            // rig behind it.
            float lejaneria;

            //en coche extraño----
            GameObject vehiculoenelquevasmontado = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado;
            if (vehiculoenelquevasmontado != null)
            {
                lejaneria = -1f; //Acercamiento vehículo
                // Vehicles whose name contains that text get a higher pivot with no back offset.
                if (vehiculoenelquevasmontado.name.Contains("arvester") == true)
                {
                    VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 5f, 0);  //Camera height
                }
                else
                {
                    VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 4, -2);  //Camera height
                }
                // The rig aims one unit behind the target; the pivot offset set just above adds
                // the height.
                Vector3 posicion = AbstractTargetFollower.m_Target.position + AbstractTargetFollower.m_Target.forward * lejaneria;
                transform.position = Vector3.Lerp(transform.position, posicion, deltaTime * m_MoveSpeed);
            }
            else if (VariablesGlobales.protagonistamontadoacaballo != null)
            {
                lejaneria = -3f;                                                                     //Acercamiento caballo
                VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 2f, 0);  //Height
                Vector3 posicion = VariablesGlobales.protagonistamontadoacaballo.transform.position + VariablesGlobales.protagonistamontadoacaballo.transform.forward * lejaneria;

                transform.position = Vector3.Lerp(transform.position, posicion, deltaTime * m_MoveSpeed);
                // After the Lerp, the rig's height is set to the horse object's y, so only x and z
                // are smoothed.
                transform.position = new Vector3(transform.position.x, VariablesGlobales.CABALLO.transform.position.y, transform.position.z);
            }
            else
            {
                lejaneria = -1;                 //Acercamiento andando
                VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 2f, 0);  //Height

                // Under a roof the rig sits 0.1 behind the player instead of 1.
                if (VariablesGlobales.PLAYERBAJOTECHO > 0)
                {
                    lejaneria = -0.1f;
                    VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 2f, 0);  //Height   en tu silo no bajes tanto la altura
                }

                Vector3 posicion = VariablesGlobales.protagonista.transform.position + VariablesGlobales.protagonista.transform.forward * lejaneria;

                transform.position = Vector3.Lerp(transform.position, posicion, deltaTime * m_MoveSpeed);
            }



            // Runs last, so while the animator's fishing bool is set this pivot offset wins over
            // every branch above.
            if (VariablesGlobales.protagonista.gameObject.GetComponent<Animator>().GetBool("pescando") == true)
            {
                VariablesGlobales.PIVOT.transform.localPosition = new Vector3(2f, 3f, -1f);  //Height
            }
        }


        private void HandleRotationMovement()
        {
            // A timeScale of zero stops all rotation, including the photo-mode keys below.
            if (Time.timeScale < float.Epsilon)                                     //DESACTIVA ROTACION ENTRE MENUS
                return;




            if (VariablesGlobales.MODOFOTO == true)
            {

                // Changes the shared Ly value itself, so the pitch code below and anything else
                // reading it see the change.
                float rotspeed = 2;

                if (Input.GetKey(KeyCode.Keypad0))
                    VariablesGlobales.Ly += Time.deltaTime * rotspeed;
                if (Input.GetKey(KeyCode.KeypadPeriod))
                    VariablesGlobales.Ly -= Time.deltaTime * rotspeed;
            }




            // Fixed mode copies yaw from the vehicle, horse or player and sets a fixed pivot
            // pitch, then returns so free-look input is ignored.
            if (VariablesGlobales.MODOCAMARAFIJA == true)
            {

                if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado != null)
                {
                    transform.eulerAngles = new Vector3(0, AbstractTargetFollower.m_Target.transform.eulerAngles.y, 0);
                }
                else if (VariablesGlobales.protagonistamontadoacaballo != null)
                {
                    transform.eulerAngles = new Vector3(0, VariablesGlobales.protagonistamontadoacaballo.transform.eulerAngles.y, 0);
                }
                else
                {

                    transform.localRotation = VariablesGlobales.protagonista.transform.localRotation;

                }


                // Pitch is 25 degrees normally and 35 whenever modoconstruccion holds anything but
                // "None".
                VariablesGlobales.PIVOT.transform.localEulerAngles = new Vector3(25, 0, 0);

                if (VariablesGlobales.modoconstruccion != "None")
                {
                    VariablesGlobales.PIVOT.transform.localEulerAngles = new Vector3(35, 0, 0);
                }
                return;

            }


            // With m_TurnSpeed 1.5, an Lx of 10 gives 15, which the caps below cut to
            // MaxRotationY, 10 by default.
            var turnSpeed = VariablesGlobales.Lx * m_TurnSpeed;




            if (turnSpeed > MaxRotationY)
            {
                turnSpeed = MaxRotationY;
            }
            if (turnSpeed < -MaxRotationY)
            {
                turnSpeed = -MaxRotationY;
            }

            m_LookAngle += turnSpeed;


            m_TransformTargetRot = Quaternion.Euler(0f, m_LookAngle, 0f);



            // In build mode, away from a roof, m_TiltMin becomes -25, so the pitch range shifts
            // from -45..75 to 25..75 with the defaults.
            if (VariablesGlobales.modoconstruccion == "None")
            {
                m_TiltMin = SAVEm_TiltMin;
            }
            else
            {
                if (VariablesGlobales.PLAYERBAJOTECHO > 0)
                {
                    m_TiltMin = SAVEm_TiltMin;
                }
                else
                {
                    m_TiltMin = -25;
                }
            }





            if (m_VerticalAutoReturn)
            {
                // Pitch follows the stick position instead of adding up; Lerp limits t to 0..1, so
                // Ly 0.5 with m_TiltMin 45 gives -22.5 degrees.
                m_TiltAngle = VariablesGlobales.Ly > 0 ? Mathf.Lerp(0, -m_TiltMin, VariablesGlobales.Ly) : Mathf.Lerp(0, m_TiltMax, -VariablesGlobales.Ly);
            }
            else
            {
                // Adds input to the stored pitch, then clamps; an Ly of 2 at speed 1.5 lowers the
                // pitch by 3 degrees before the clamp.
                m_TiltAngle -= VariablesGlobales.Ly * m_TurnSpeed;
                m_TiltAngle = Mathf.Clamp(m_TiltAngle, -m_TiltMin, m_TiltMax);
            }



            m_PivotTargetRot = Quaternion.Euler(m_TiltAngle, m_PivotEulers.y, m_PivotEulers.z);



            // With the default of 0 the rotations are set directly; a positive value gives a Slerp
            // fraction of m_TurnSmoothing times deltaTime each frame.
            if (m_TurnSmoothing > 0)
            {
                m_Pivot.localRotation = Quaternion.Slerp(m_Pivot.localRotation, m_PivotTargetRot, m_TurnSmoothing * Time.deltaTime);
                transform.localRotation = Quaternion.Slerp(transform.localRotation, m_TransformTargetRot, m_TurnSmoothing * Time.deltaTime);
            }
            else
            {
                m_Pivot.localRotation = m_PivotTargetRot;
                transform.localRotation = m_TransformTargetRot;
            }





        }




        /// <summary>
        /// With tracking on, the rig eases toward the target's rotation times mAngleOffset;
        /// otherwise it turns toward mAngleOffset alone at mDamping degrees per second.
        /// </summary>
        private void CameraMove_Follow(bool allowRotationTracking = false)
        {
            Transform targetToChaseTmat = m_Target; //Es el jugador
            Quaternion angleOffSetQuatmaT = Quaternion.Euler(mAngleOffset);
            if (allowRotationTracking)
            {
                // Lerp rather than a fixed step, so the rig turns fast when far off and slows as
                // it closes in; it needs a non-null m_Target.
                Quaternion rotTMaT = Quaternion.Lerp(transform.rotation, targetToChaseTmat.rotation * angleOffSetQuatmaT, Time.deltaTime * mDamping);
                transform.rotation = rotTMaT;
                return;
            }
            transform.rotation = Quaternion.RotateTowards(transform.rotation, angleOffSetQuatmaT, mDamping * Time.deltaTime);
        }





    }
}
