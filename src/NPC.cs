/*
 * Holds one NPC's state and rules: dialogue progression, affinity hearts, weekly gift limits, gift
 * preference checks and mission markers. Start registers the NPC and its current dialogue id with
 * moduloscomunes under nombre and hides the child "exclamacion" marker. It then clears the main
 * mission and starts two coroutines, one reading the known-NPC list and one aiming the head at the
 * player. Gifts go through PuedesEntregaRegalo, the CompruebaSi checks and SumaRegaloEntregado.
 * Affinity changes run through a delayed coroutine that announces them and handles heart
 * level-ups, reading day and week counters from VariablesGlobales.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class NPC : MonoBehaviour
{
    
    public int idDIALOGOINICIAL;
    public int idDIALOGOFINAL;
    public int idDIALOGOENCURSO;
    public int idDIALOGOESPECIAL = -1;
    private const float PUNTOSPORCORAZON = 150;
    /// <summary>
    /// afinidad is a fraction where each 0.1 is one heart, because the level is floor(afinidad *
    /// 10).
    /// </summary>
    private const float NUMERODECORAZONES = 10;


    



    public string nombre;
    public GameObject NPCobjecto;
    public Sprite imagen;
    public Sprite imagencara;
    public bool conocido;
    public int idTextoPresentacion;

    /// <summary>
    /// Heart level is floor(afinidad * NUMERODECORAZONES), so 0.35 means 3 hearts.
    /// </summary>
    public float afinidad;

    public GameObject interrogantemision;
    public bool MISIONACTIVADA;
    public bool MISIONPRINCIPALACTIVADA;

    
//aqui regalos por semana
    public bool regalosemanal1;
    /// <summary>
    /// With regalosemanal1 this counts the current week's gifts: the first gift sets regalosemanal1
    /// and the second sets this flag, which PuedesEntregaRegalo treats as the weekly cap.
    /// </summary>
    public bool regalosemanal2;
    /// <summary>
    /// Game day of the last gift; PuedesEntregaRegalo only allows a gift on a later day, so at most
    /// one per day.
    /// </summary>
    public int diaultimoregalo;

    public bool HASHABLADOHOY;

    private Vector3 posicioninicial;
    private Quaternion rotacioninicial;


    //tags de la base de datos para reconocimiento/comparativas
    public string ITEMSquenolegustan;
    public string ITEMSqueleencantan;
    public string ITEMSquetegustan;
    public string ITEMSqueodias;
    public string ITEMSotros;
    public string categoria;

    //soporte para poder poner items sin utilizar tags

    public Devdog.InventoryPro.InventoryItemBase[] itemsmeencantan;
    /// <summary>
    /// The CompruebaSi methods read these arrays through .Length before any database fallback, so
    /// each needs an array, even an empty one.
    /// </summary>
    public Devdog.InventoryPro.InventoryItemBase[] itemsmegustan;
    public Devdog.InventoryPro.InventoryItemBase[] itemsnomegustan;
    public Devdog.InventoryPro.InventoryItemBase[] itemsodiados;

    void Start()
    {
        // Dialogue restarts at the initial id whenever this component starts, and the id is
        // registered under nombre, the key also used by ActualizaNPCiddialogos.
        idDIALOGOENCURSO = idDIALOGOINICIAL;
        moduloscomunes.CreaNPCiddialogo(nombre, idDIALOGOENCURSO);

        NPCobjecto = gameObject; 
        moduloscomunes.CreaNPCenMatriz(NPCobjecto);
        
        // Needs a direct child named "exclamacion"; Find returns null otherwise, and reading
        // .gameObject then throws.
        interrogantemision = NPCobjecto.transform.Find("exclamacion").gameObject;
        interrogantemision.SetActive(false);
        MISIONACTIVADA = false;
        MISIONPRINCIPALACTIVADA = false;

        StartCoroutine(DetectaSiesConocido());

        posicioninicial = NPCobjecto.transform.position;
        rotacioninicial = NPCobjecto.transform.rotation;
        // Run at start to hide the marker again and disable any DialogueOwner on this object.
        CompletarMisionPrincipal();

        StartCoroutine( OrientaCabezaaPlayer() );
    }

    IEnumerator OrientaCabezaaPlayer()
    {

        // Waits a fixed 5 seconds, then until VariablesGlobales.protagonista exists, before
        // setting the look target; an NPC without an FLookAnimator does nothing.
        yield return new WaitForSeconds(5f);

        yield return new WaitWhile(() => VariablesGlobales.protagonista == null);

        if (GetComponent<FIMSpace.FLook.FLookAnimator>() != null)
        {
            GetComponent<FIMSpace.FLook.FLookAnimator>().SetLookTarget(VariablesGlobales.protagonista.transform);
        }

    }


            public void NPCaumentaidDialogo()
            {
                // Moves one step forward, and for the NPC named "Anne" skips some ids. The tests
                // run in order on the updated value, so 1327 becomes 1329 and 1339 becomes 1340,
                // then 1343.
                idDIALOGOENCURSO++;

                if (nombre == "Anne")
                { 
                    if (idDIALOGOENCURSO == 1328)
                    {
                        idDIALOGOENCURSO++;
                    }
                    if (idDIALOGOENCURSO == 1332)
                    {
                        idDIALOGOENCURSO++;
                    }

                    if(idDIALOGOENCURSO == 1338)
                    {
                        idDIALOGOENCURSO++;
                    }

                    if (idDIALOGOENCURSO == 1340)
                {
                    idDIALOGOENCURSO = 1343;
                }

                
                if (idDIALOGOENCURSO == 1344)
                {
                    idDIALOGOENCURSO++;
                }

                if (idDIALOGOENCURSO == 1346)
                {
                    idDIALOGOENCURSO++;
                }
            }

                // The wrap test runs after the skips, so any id past idDIALOGOFINAL, skipped or
                // not, goes back to idDIALOGOINICIAL before the new id is published.
                if (idDIALOGOENCURSO > idDIALOGOFINAL)
                {
                    idDIALOGOENCURSO = idDIALOGOINICIAL;
                }

                moduloscomunes.ActualizaNPCiddialogos(nombre, idDIALOGOENCURSO);
            }

            public void NPCsubealcoche(bool sube)
            {
                // Boarding hides the whole NPC object; leaving shows it again.
                if (sube)
                {
                    NPCobjecto.SetActive(false);
                }
                else
                {
                    NPCobjecto.SetActive(true);
                }
            }


  IEnumerator DetectaSiesConocido()
   {
      // Reads VariablesGlobales.NPCsCONOCIDOS once after 0.4 seconds; later changes to that list
      // don't reach conocido through this coroutine.
      yield return new WaitForSeconds(0.4f);

    if (VariablesGlobales.NPCsCONOCIDOS.Contains(nombre) )
    {
        conocido = true;
    }
    else
    {
        conocido = false;
    }

   }    

        
   public void ReiniciaPosicionInicialNPC()
   {
        // Daily reset: clears the talked-today flag and reactivates the object if it was hidden,
        // for example by NPCsubealcoche(true). For NPCs with a WaypointCharacter it then puts them
        // to sleep, moves them to their start-of-day position and has their assigned door closed.
        HASHABLADOHOY = false;
        

        if ( !NPCobjecto.activeInHierarchy)
        {
            Debug.Log("NPC estaba inactivo");
            NPCobjecto.SetActive(true);
        }

        if (NPCobjecto.GetComponent<Devdog.QuestSystemPro.WaypointCharacter>() != null)
        {

           NPCobjecto.GetComponent<Devdog.QuestSystemPro.WaypointCharacter>().DuermeNPC();  

            NPCobjecto.GetComponent<Devdog.QuestSystemPro.WaypointCharacter>().ColocaenPosicionInicioDia();  

            if (NPCobjecto.GetComponent<Devdog.QuestSystemPro.WaypointCharacter>().puertaareiniciar != null)
            {
                NPCobjecto.GetComponent<Devdog.QuestSystemPro.WaypointCharacter>().puertaareiniciar.GetComponent<ActivateDoor>().NPCcerrandopuerta(1f);
                Debug.Log("NPC: " + NPCobjecto.name + " cierra la puerta");

            }
            Debug.Log("NPC: " + NPCobjecto.name + " en su posicion inicial");
            
        }
      }
   
    
    public void SumaPuntosdeAfinidad(float puntos, float retraso = 0 )
    {

        // The delay and the change both run in the coroutine, so afinidad is still unchanged when
        // this returns.
        StartCoroutine (  SumaPuntosdeAfinidadNotificacion( puntos, retraso ) );

    }


    IEnumerator SumaPuntosdeAfinidadNotificacion(float puntos, float retraso )
    {
        
        yield return new WaitForSeconds(retraso);
        
        Debug.Log("suma puntos de afinidad " + puntos);


        // Heart level before the change, compared after the update to detect a level-up.
        int nivelacorazonesactual = (int)System.Math.Floor(afinidad * NUMERODECORAZONES);
        Debug.Log("nivel actual NPC" + nivelacorazonesactual);

        // Points are divided by the global points-per-heart times the heart count. If that product
        // is 1500, 150 points add 0.1, which is one heart. Nothing clamps afinidad, so it can drop
        // below 0 or rise above 1.
        afinidad = afinidad + (puntos / (VariablesGlobales.PUNTOSPORCORAZON * VariablesGlobales.NUMERODECORAZONES) );   

        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconocorazon;
        VariablesGlobales.itemrecogido = null;

       

        // Positive amounts get an explicit "+"; negative ones already carry their minus sign, and
        // zero shows as " 0".
        if (puntos > 0 )
        {
            Devdog.InventoryPro.InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(nombre + ": " + VariablesGlobales.TEXT[2875].ToUpper() + " +" + puntos, "");
        }
        else
        {
            Devdog.InventoryPro.InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(nombre + ": " + VariablesGlobales.TEXT[2875].ToUpper() + " " + puntos,  "");
        }

            int nivelactual = (int)System.Math.Floor(afinidad * NUMERODECORAZONES);
            // A jump of several hearts at once still gives a single level-up notice, and the
            // recipe and achievement checks receive only the new level.
            if (nivelactual > nivelacorazonesactual )
            {

                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconocorazon;
                Devdog.InventoryPro.InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show( VariablesGlobales.TEXT[2875].ToUpper() + " - " + nombre + ": " + VariablesGlobales.TEXT[298].ToUpper()  , "");


                Debug.Log("has subido 1 corazón con este NPC - corazones: " + nivelactual);

                //comprueba si desbloquea recetas al subir el corazón
                moduloscomunes.CompruebaDesbloqueodeRecetasNPC(nombre, nivelactual);


                // Shows the recipe-unlock window only when VariablesGlobales.bpnpc is non-null
                // after the unlock check.
                if (VariablesGlobales.bpnpc != null)
                {
                    VariablesGlobales.VENTANAdesbloqueorecetaNPC.GetComponent<Devdog.General.UI.UIWindow>().Show();
                }


                Debug.Log("comprueba achievement subida de corazon con NPC. Corazones: " + nivelactual );
                moduloscomunes.CompruebaACHIEVEMENTafinidad(nivelactual);
            }

    }


    public bool ReiniciaSemanadeRegalos(float retraso)
    {
        // The weekly reset only happens on week day 1. Two gifts last week earn a bonus of
        // NUMERODECORAZONES, that is 10 affinity points, delayed by retraso, and return true;
        // fewer gifts just clear the flags. On any other day nothing changes and the result is
        // false.
        if (VariablesGlobales.DIASEMANAGAME == 1)
        {
            if (regalosemanal2 == true)
            {
                Debug.Log("10 puntos de afinidad extra con " + nombre);
                SumaPuntosdeAfinidad(NUMERODECORAZONES, retraso );
                regalosemanal1 = false;
                regalosemanal2 = false;
                return true;
            }
            else
            {
                regalosemanal1 = false;
                regalosemanal2 = false;                
            }

        }

        return false;

    }

    public void SumaRegaloEntregado()
    {
        // The first gift of the week sets regalosemanal1 and any later one sets regalosemanal2;
        // further gifts leave both set.
        if (regalosemanal1)
        {
            regalosemanal2 = true;
        }
        else
        {
            regalosemanal1 = true;
        }

        diaultimoregalo = VariablesGlobales.DIAGAME;

    }

    public bool PuedesEntregaRegalo()
    {

    // Needs a day later than the last gift and fewer than two gifts this week. Example: last gift
    // on day 4 with one weekly gift, so day 5 gives true and day 4 gives false.
    if (VariablesGlobales.DIAGAME > diaultimoregalo)
        {
          if (regalosemanal2 == true)
          {
            return false;
          }
          else
          {
              return true;
          }
        }

        return false;
    }

    public void EntregaRegaloyCompruebaLimite()
    {
        // Records only the day and leaves the weekly flags alone, so it blocks more gifts today
        // without counting toward the weekly limit.
        diaultimoregalo = VariablesGlobales.DIAGAME;
  
    }


    public bool CompruebaSiTeEncanta(int idItemRegalo)
    {
        // Loved items come only from the explicit array; unlike the other checks, there is no
        // database fallback.
        for (int a = 0; a < itemsmeencantan.Length; a++)
        {
            if (itemsmeencantan[a].ID == idItemRegalo)
            {
                return true;
            }
        }
        return false;
    }

    public bool CompruebaSiTeGusta(int idItemRegalo)
    {
        for (int a = 0; a < itemsmegustan.Length; a++)
        {
            if (itemsmegustan[a].ID == idItemRegalo)
            {
                return true;
            }
        }

        // The fallback indexes the item database directly with idItemRegalo, so it must be a valid
        // index. Category names match by substring, and for "ecursos" categories var3 of 11 or
        // above 12 counts as liked.
        Devdog.InventoryPro.InventoryItemBase objeto = Devdog.InventoryPro.ItemManager.database.items[idItemRegalo];

        if (objeto.category.name.Contains("estibles") && objeto.var3 < 6  )
        {
            return true ;
        }

        if (objeto.category.name.Contains("ecursos") )
        {
            if (objeto.var3 > 12 ||  objeto.var3 == 11 )
            {
                 return true ;
            }
        }



        return false;
    }


    public bool CompruebaSiNoTeGustan(int idItemRegalo)
    {
        for (int a = 0; a < itemsnomegustan.Length; a++)
        {
            if (itemsnomegustan[a].ID == idItemRegalo)
            {
                return true;
            }
        }

        Devdog.InventoryPro.InventoryItemBase objeto = Devdog.InventoryPro.ItemManager.database.items[idItemRegalo];

        // In "ecursos" categories var3 0 or 10 is disliked, 11 or above 12 liked and 12 hated, so
        // those bands don't overlap. In "estibles" categories any nonzero var5 counts as disliked,
        // even when var3 < 6 also makes it liked.
        if (objeto.category.name.Contains("ecursos") )
        {
            if (objeto.var3 == 0 || objeto.var3 == 10 )
            {
                 return true ;
            }
        }

        if (objeto.category.name.Contains("estibles") && objeto.var5 != 0  )
        {
            return true ;
        }
       
        return false;
    }


     public bool CompruebaSiLoOdias(int idItemRegalo)
     {
        for (int a = 0; a < itemsodiados.Length; a++)
        {
            if (itemsodiados[a].ID == idItemRegalo)
            {
                return true;
            }
        }

        Devdog.InventoryPro.InventoryItemBase objeto = Devdog.InventoryPro.ItemManager.database.items[idItemRegalo];

        if (objeto.category.name.Contains("ecursos")  && objeto.var3 == 12 )
        {
                 return true ;
        }

        // This one item id is hated whatever its category or the arrays say.
        if (objeto.ID == 542)
        {
            Debug.Log("Regalas guano" );
            return true;
        }

        return false;
     }

     public void ActivarMision(int recompensa, Devdog.InventoryPro.InventoryItemBase prefabitem, int numerodeitemsaentregar, int idQuestSecondary)
     {
        interrogantemision.SetActive(true);
        // Mission settings live on the ActivaTriggeroEntregadeItems of the same object, which must
        // exist; delivery progress restarts at 0 with numerodeitemsaentregar as the target.
        ActivaTriggeroEntregadeItems comandos = NPCobjecto.GetComponent<ActivaTriggeroEntregadeItems>();
        comandos.Recompensa = recompensa;
        comandos.PrefabItemQuest = prefabitem;
        comandos.PrefabItemContenido = 0; //este lo dejamos a 0 
        comandos.PrefabItemContenidoMAX = numerodeitemsaentregar; //en max numero de items a entregar
        comandos.idQuestSecondary = idQuestSecondary;
        MISIONACTIVADA = true;
     }

     public void ActivarMisionPrincipal()
     {
        // The main mission only shows the shared exclamation marker and sets its flag; it sets up
        // no delivery component.
        interrogantemision.SetActive(true);

        MISIONPRINCIPALACTIVADA = true;
     }

         public void CompletarMision()
         {
            interrogantemision.SetActive(false);
            ActivaTriggeroEntregadeItems comandos = NPCobjecto.GetComponent<ActivaTriggeroEntregadeItems>();
            comandos.Recompensa = 0;
            comandos.PrefabItemQuest = null;
            comandos.PrefabItemContenido = 0;
            comandos.PrefabItemContenidoMAX = 0;
            MISIONACTIVADA = false;
        
         }

         public void CompletarMisionPrincipal()
         {
            interrogantemision.SetActive(false);

            MISIONPRINCIPALACTIVADA = false;

            // Turns off any DialogueOwner on this object; because Start calls this method, such a
            // component begins disabled.
            if ( GetComponent<Devdog.QuestSystemPro.Dialogue.DialogueOwner>() != null )
            {
            GetComponent<Devdog.QuestSystemPro.Dialogue.DialogueOwner>().enabled = false;
            }

            Debug.Log("NPC completa mision principal");
        
         }



}
