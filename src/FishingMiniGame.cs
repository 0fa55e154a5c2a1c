/*
 * Runs a vertical catch-bar fishing minigame. ActivaMinijuegoPesca sets the difficulty, resets
 * progress and unpauses. Each frame, Update then moves the fish toward random targets between the
 * two pivots and moves the hook by a velocity driven by the global held-input flag. It also raises
 * or lowers hookProgress depending on whether the fish lies inside the hook span. Progress
 * reaching 1 calls Win, and dropping to 0 calls Lose. Both go through DesactivaMinijuegoPesca,
 * which pauses, clears the global fishing flag, hides the window and removes the float.
 */
using UnityEngine;
using Devdog.InventoryPro;
using Aura2API;
using Devdog.General;
using UnityEngine.UI;
using Shapes;

public class FishingMiniGame : MonoBehaviour
{
    [SerializeField]
    public float timeMultiplicator = 3f;
    [SerializeField]
    public float smoothMotion= 1f;
    [SerializeField]
    public float hookSize = 60f;
    [SerializeField]
    private float hookPower = 0.2f;
    [SerializeField]
    private float hookPullPower = 0.01f;
    [SerializeField]
    private float hookGravityPower = 0.005f;
    [SerializeField]
    private float hookProgressDegradationPower = 0.1f;

    /// <summary>
    /// Caps hookPullVelocity in both directions, in UI units per frame.
    /// </summary>
    public float aceleracionmaximazonasegura = 4f;
   

    [SerializeField]
    private float failTimer = 1f;
    [SerializeField]
    private Transform topPivot;
    [SerializeField]
    private Transform bottomPivot;
    [SerializeField]
    public Transform fish;
    public Image fishImage;
    
    /// <summary>
    /// The SmoothDamp result, which ProgressCheck tests against the hook span.
    /// </summary>
    private float fishPosition;
    private float fishDestination;
    private float fishTimer;
    /// <summary>
    /// Velocity state that SmoothDamp carries between frames through its ref parameter.
    /// </summary>
    private float fishSpeed;

    private float hookPosition;
    private float hookProgress;
    /// <summary>
    /// Vertical offset added to the hook's y each frame. It is set while input is held and decays
    /// under gravity otherwise.
    /// </summary>
    private float hookPullVelocity;

    
    public Text info1;
    public Text info2;
    public Text info3;
    public Text title;


    [SerializeField]
    private Transform hook;
    [SerializeField]
    private Image hookSpriteRenderer;
    [SerializeField]
    private Image progressBarContainer; 
    [SerializeField]
    private Image TimeBarContainer;
    private float savefailTimer;

    /// <summary>
    /// Starts true, so Update does nothing until ActivaMinijuegoPesca runs.
    /// </summary>
    public bool pause = true;

    

    /// <summary>
    /// Pool for junk catches. It must hold at least one item whenever a junk roll succeeds, or
    /// indexing fails.
    /// </summary>
    public InventoryItemBase[] itemsbasura;

    
    void Start()
    {
        savefailTimer = failTimer;
        VariablesGlobales.PLAYERPESCANDO = false;
        

    }

    private void Update()
    {
              

        if (pause) return;
       

        // Fish and Hook move first, so ProgressCheck compares this frame's positions.
        Fish();
        Hook();
        ProgressCheck();   

        
        
    }

    /// <summary>
    /// tamanoanzuelo is the hook height in UI units and also resizes the hook image. velocidadpez
    /// is the SmoothDamp smooth time, so larger values give a slower fish.
    /// frecuenciacambiotrayectoria is the maximum number of seconds before a new fish target is
    /// picked. velocidaddecaptura is the progress gained per second of overlap.
    /// </summary>
    public void ActivaMinijuegoPesca(float tamanoanzuelo, float velocidadpez, float frecuenciacambiotrayectoria, float velocidaddecaptura)
    {
        timeMultiplicator = frecuenciacambiotrayectoria;
        hookSize = tamanoanzuelo;
        smoothMotion = velocidadpez;
        hookPower = velocidaddecaptura;

        pause = false;
        VariablesGlobales.PLAYERPESCANDO = true;
        failTimer = 0;
        // Starting at 0.2 gives headroom. With the default degradation of 0.1 per second, about 2
        // seconds off the fish loses.
        hookProgress = 0.2f;
        hookPullVelocity = 0;
        progressBarContainer.fillAmount = 0f;
        TimeBarContainer.fillAmount = 0f;
        hookSpriteRenderer.GetComponent<RectTransform>().sizeDelta = new Vector2(hookSpriteRenderer.GetComponent<RectTransform>().sizeDelta.x, tamanoanzuelo);
        Debug.Log("inicial minijuego pesca");


        info1.text = VariablesGlobales.TEXT[322];
        info2.text = VariablesGlobales.TEXT[323];
        info3.text = VariablesGlobales.TEXT[324];
        title.text = VariablesGlobales.TEXT[11];
    }

    public void DesactivaMinijuegoPesca()
    {
        pause = true;
        VariablesGlobales.PLAYERPESCANDO = false;

        Debug.Log("desactiva minijuego pesca");
        VariablesGlobales.VENTANAPESCA.GetComponent<Devdog.General.UI.UIWindow>().Hide();

        VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().DestruyeBoya(0.3f);

        
    }

    private void ProgressCheck()
    {
        progressBarContainer.fillAmount = hookProgress;

        // Colour bands: below 0.2 red, below 0.6 yellow, otherwise green.
        if (hookProgress < 0.2f)
        {
            progressBarContainer.GetComponent<UnityEngine.UI.Image>().color = Color.red;
        }
        else if (hookProgress < 0.6f)
        {
            progressBarContainer.GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
        }
        else
            progressBarContainer.GetComponent<UnityEngine.UI.Image>().color = Color.green;


        // Despite the names, hookMaxY is the lower edge and hookMinY the upper edge. For example,
        // a hook at y=100 with size 60 spans 70 to 130, and a fish at 80 gains
        // hookPower*deltaTime.
        float hookMaxY = hook.localPosition.y - (hookSize / 2);
        float hookMinY = hook.localPosition.y + (hookSize / 2);

        if (hookMaxY < fishPosition && fishPosition < hookMinY)
        {
            hookProgress += hookPower * Time.deltaTime;
        }
        else
        {
            hookProgress -= hookProgressDegradationPower * Time.deltaTime;

            // Loss is only checked in the outside branch, and progress is not clamped here.
            if (hookProgress <= 0)
            {
                Lose();
            }
        }

        // The Win call here always counts as a real fish, never junk.
        if (hookProgress>=1f)
        {
            Win(false);
        }

    }


    

    public void Lose()
    {
        Debug.Log("LO SIENTO, SE TE ESCAPÓ!");
        DesactivaMinijuegoPesca();
        moduloscomunes.PlaySoundFailed();

        // Bait is used up on a loss as well as on a win.
        VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().ComeTodoelCebo();
    }

    /// <summary>
    /// With bait left, the roll is 0 to 19, so junk is 1 in 20. Without bait, the roll is 14 to 19,
    /// so junk is 1 in 6. SOLOBASURA forces the junk value 15. On junk, the chosen item is stored
    /// in itempescado and true is returned; otherwise itempescado is left unchanged.
    /// </summary>
    public bool DecideSiPescasBasura()
    {
        int rando = 0;

        if (VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().contenidoactual>0) {

            rando = UnityEngine.Random.Range(0, 20);

        }
        else
            rando = UnityEngine.Random.Range(14, 20);

        if (VariablesGlobales.SOLOBASURA)
        {
            rando = 15;

        }

        if (rando == 15)
        { 
           //pescas basura, ROCADITA
            int i= UnityEngine.Random.Range(0, itemsbasura.Length);
            VariablesGlobales.itempescado = itemsbasura[i];
            Debug.Log("pescas basura");
            return true;
        }

        return false;

        
    }
    /// <summary>
    /// Spawns the "pescado" resource at the float's position, shows the catch window, plays a
    /// sound, consumes the bait and grants 10 fishing experience. When basura is true, it skips the
    /// mission task and the fish counter with its achievement check.
    /// </summary>
    public void Win(bool basura = false)
    {
        
        Debug.Log("ENHORABUENA, HAS PESCADO!");

        
        DesactivaMinijuegoPesca();
        Instantiate(Resources.Load("pescado"), VariablesGlobales.boya.transform.position, Quaternion.identity);
      

        VariablesGlobales.VENTANAHASPESCADO.GetComponent<Devdog.General.UI.UIWindow>().Show();
        moduloscomunes.PlaySoundHasPescado();
        VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<DropItemCebo>().ComeTodoelCebo();

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.ChangeExperience(10,true);

        if (!basura)
        {
            moduloscomunes.IntentaCumplirTaskenMision(20, "Fish"); //el aprendiz debe pescar su primer pescado

            VariablesGlobales.PECESPESCADOS++;
            moduloscomunes.CompruebaACHIEVEMENTpescados(VariablesGlobales.PECESPESCADOS);
        }
    }

    private void Hook()
    {
        // Holding sets, rather than adds, a small upward velocity. Releasing subtracts
        // hookGravityPower*deltaTime every frame, so the fall speeds up the longer input is
        // released.
        if (VariablesGlobales.PescandoPulsada)
        {
            hookPullVelocity = hookPullPower * Time.deltaTime;
        }
        else
        {
            hookPullVelocity -= hookGravityPower * Time.deltaTime;
        }

        // Edge stops: velocity is zeroed when the hook's bottom edge is at or below bottomPivot
        // while moving down, or its top edge is at or above topPivot while moving up.
        if (hook.localPosition.y - (hookSize / 2) <= bottomPivot.GetComponent<RectTransform>().localPosition.y && hookPullVelocity < 0)
        {
            hookPullVelocity = 0;
        }

        if (hook.localPosition.y + (hookSize / 2) >= topPivot.GetComponent<RectTransform>().localPosition.y && hookPullVelocity > 0)
        {
            hookPullVelocity = 0;
        }

        if (hookPullVelocity >aceleracionmaximazonasegura)
        {
            hookPullVelocity = aceleracionmaximazonasegura;
        }

        if (hookPullVelocity < -aceleracionmaximazonasegura)
        {
            hookPullVelocity = -aceleracionmaximazonasegura;
        }

        // The target is the current y plus the velocity.
        hookPosition = hookPullVelocity;
        hookPosition = hook.GetComponent<RectTransform>().localPosition.y + hookPosition;

        Vector3 pos = new Vector3(hook.GetComponent<RectTransform>().localPosition.x, hookPosition, hook.GetComponent<RectTransform>().localPosition.z);
        // The Lerp factor hookPullPower*deltaTime moves the hook only that fraction of the way
        // toward the target each frame.
        hook.GetComponent<RectTransform>().localPosition = Vector3.Lerp(hook.localPosition, pos, hookPullPower * Time.deltaTime);

    }

    /// <summary>
    /// When the timer runs out, it picks a new wait of up to timeMultiplicator seconds and a new
    /// target y between the pivots.
    /// </summary>
    private void Fish()
    {
        fishTimer -= Time.deltaTime;
        if (fishTimer < 0)
        {
            fishTimer = Random.value * timeMultiplicator;
            fishDestination = Random.Range(bottomPivot.GetComponent<RectTransform>().localPosition.y, topPivot.GetComponent<RectTransform>().localPosition.y);

        }
        fishPosition = Mathf.SmoothDamp(fish.GetComponent<RectTransform>().localPosition.y, fishDestination, ref fishSpeed, smoothMotion);
        Vector3 pos =new Vector3(fish.GetComponent<RectTransform>().localPosition.x,fishPosition,fish.GetComponent<RectTransform>().localPosition.z);
        // Vector3.Lerp clamps its factor to 1, so a smoothMotion of 1 or more snaps the fish to
        // the SmoothDamp result.
        fish.GetComponent<RectTransform>().localPosition = Vector3.Lerp(fish.localPosition, pos, smoothMotion);
    }

}
