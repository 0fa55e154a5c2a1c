/*
 * Manages the quest window's list of secondary missions. Each list entry is a prefab instance
 * under one container, and its ActualizaButtonUISecondaryQuest component carries the mission's id
 * and its index into VariablesGlobales.MISIONESSEC. InsertaBotonMisionSecundariaenMenuQuest
 * creates an entry at the top of the list and copies the mission's data into it.
 * EliminaBotonMisionSecundariaenMenuQuest destroys entries by id, and ActualizaDatos rewrites the
 * headings and each entry's description from the current mission state. When a controller is
 * active, ActualizaDatos also gives focus to an entry if nothing is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuQuestWindow : MonoBehaviour
{

    [SerializeField]
    public Text texto1; //text en menu Quest
    [SerializeField]
    public Text texto2; //text en menu Quest
    [SerializeField]
    public Text npcnombre; //text en menu Quest
    [SerializeField]
    public Text npccantidad; //text en menu Quest
    [SerializeField]
    public Text npcrecompensa; //text en menu Quest
    [SerializeField]
    public Text recompensatext; //text en menu Quest
    [SerializeField]
    public GameObject ObjetoMisionesdelTablon;
    [SerializeField]
    public Image imagennpc;
    [SerializeField]
    public Image imagenitem;

    [SerializeField]
    public GameObject DatosQuest;
    [SerializeField]
    public GameObject DatosSecondaryQuest;
    //para lista de misiones secundarias
    [SerializeField]
    public GameObject MisionSecundariaUIPrefab;
    /// <summary>
    /// Parent of the entries; child order is display order, and new entries are inserted at index
    /// 0.
    /// </summary>
    [SerializeField]
    public RectTransform containermisionsecundaria;
    /// <summary>
    /// Optional; when it or its vertical scrollbar is unassigned, inserting an entry leaves the
    /// scroll position alone.
    /// </summary>
    [SerializeField]
    public ScrollRect scrollRectmisionsecundaria;
    [SerializeField]
    public Text questtip; //text en menu Quest

    /// <summary>
    /// Every child of the container must have an ActualizaButtonUISecondaryQuest whose indiceMATRIZ
    /// is a valid index into MISIONESSEC, because each entry's mission is looked up there on every
    /// call.
    /// </summary>
    public void ActualizaDatos()
    {
       	texto1.text =  VariablesGlobales.TEXT[128] +":"; // "128	Descripciones de misiones (acepta todos los tablones)";
        texto2.text =   VariablesGlobales.TEXT[202] +":";	//"203	Información de la misión";
        // Recorrer todos los hijos
        for (int i = 0; i < containermisionsecundaria.transform.childCount; i++)
        {
		 int index = containermisionsecundaria.transform.GetChild(i).gameObject.GetComponent<ActualizaButtonUISecondaryQuest>().indiceMATRIZ;
                 Debug.Log("identificador quest: "+ index);
                 MISIONSECUNDARIA misionsecund = VariablesGlobales.MISIONESSEC[index].GetComponent<MISIONSECUNDARIA>();
                //actualizar texto de la lista de misiones secundarias
                string questDescription = "";


                 // Float division gives the delivered share as a percentage; for example, 3 of 4
                 // gives 75, and 1 of 3 gives 33.33, which F0 later prints as 33.
                 float porentregafinal = ((float)misionsecund.NPCNUMERODEITEMSENTREGADOS * 100) / ((float)misionsecund.NPCNUMERODEITEMS);


                // Days left are the limit day minus the current game day; for example, 30 - 12 =
                // 18. avisadiario keeps values below 20 and stays 0 otherwise, so 25 days left
                // yields 0.
                int diasdeplazoMS = misionsecund.NPCDIALIMITE - VariablesGlobales.DIAGAME;
                Debug.Log("diasdeplazo= " + diasdeplazoMS);
		        Debug.Log("dialimite: " + misionsecund.NPCDIALIMITE + " - diagame: "+  VariablesGlobales.DIAGAME);
                int avisadiario = 0;
               if (diasdeplazoMS < 20) { avisadiario = diasdeplazoMS; }

                // Multi-item missions show the count and the delivered percentage, such as "name
                // x4 (75%)". Single-item missions show only "name x1".
                if (misionsecund.NPCNUMERODEITEMS > 1)
                {
                    if (avisadiario > 0)
                    {
                        questDescription = misionsecund.NPCitemaentregar.name + " x" + misionsecund.NPCNUMERODEITEMS.ToString() + " (" + porentregafinal.ToString("F0") + "%)";
                    }
                    else
                    {
                          questDescription = misionsecund.NPCitemaentregar.name + " x" + misionsecund.NPCNUMERODEITEMS.ToString() +" (" + porentregafinal.ToString("F0") + "%)";
                    }
                }
                else
                {
                    if (avisadiario > 0)
                    {
                        questDescription = misionsecund.NPCitemaentregar.name + " x" + misionsecund.NPCNUMERODEITEMS.ToString();
                    }
                    else
                    {
                        questDescription = misionsecund.NPCitemaentregar.name + " x" + misionsecund.NPCNUMERODEITEMS.ToString();
                    }
                }

                // Tag substitution runs with empty strings and zeros in place of mission values,
                // so only the description text itself is processed.
                questDescription = moduloscomunes.SustituyeEtiquetasTextoCarta(questDescription, "", 0, "", 0, 0);
                
                containermisionsecundaria.transform.GetChild(i).gameObject.GetComponent<ActualizaButtonUISecondaryQuest>().questDescription.text = questDescription;
                //aqui cambiar el status acerca de la entrega al npc emisor desde mision global
                 string textparaquest = VariablesGlobales.TEXT[3423].Replace("[EMISOR]",misionsecund.NPCNOMBRE);
                 questtip.text = textparaquest;

               // The selection only happens while nothing is selected, so in practice the first
               // child gets focus and later iterations only log.
               SeleccionaBotonSecundarioSiNoHaySeleccion(i);
        }
        recompensatext.text = VariablesGlobales.TEXT[131]; //Recompensa
    }

    /// <summary>
    /// With a controller active and no current EventSystem selection, the Button inside child i is
    /// focused through both the EventSystem and Button.Select. i must be below the container's
    /// childCount, or GetChild fails.
    /// </summary>
    public void SeleccionaBotonSecundarioSiNoHaySeleccion(int i=0)
    {
       

       if(VariablesGlobales.CONTROLLERACTIVADO)
       {
        if(EventSystem.current.currentSelectedGameObject == null)
        {
        Debug.Log("selecciona boton mision secundaria porque no debe haber principales: "+containermisionsecundaria.transform.GetChild(i).gameObject.GetComponent<ActualizaButtonUISecondaryQuest>().questDescription.text);
           EventSystem.current.SetSelectedGameObject(containermisionsecundaria.transform.GetChild(i).gameObject.GetComponentInChildren<Button>().gameObject);
          containermisionsecundaria.transform.GetChild(i).gameObject.GetComponentInChildren<Button>().Select();
        }
        else
        {
        Debug.Log("seleccionado boton "+EventSystem.current.currentSelectedGameObject );

        }
       }
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so childCount and the child indices stay stable
    /// during the loop, and every entry whose id matches is removed.
    /// </summary>
    public void EliminaBotonMisionSecundariaenMenuQuest(MISIONSECUNDARIA misionsecund)
    {

        Debug.Log("llega a EliminaBotonMisionSecundariaenMenuQuest");
        Debug.Log("idMISIONSECUNDARIA: "+misionsecund.idMISIONSECUNDARIA);

        for (int i = 0; i < containermisionsecundaria.transform.childCount; i++)
        {
            if(containermisionsecundaria.transform.GetChild(i).gameObject.GetComponent<ActualizaButtonUISecondaryQuest>().idMISIONSECUNDARIA == misionsecund.idMISIONSECUNDARIA)
            {
            Debug.Log("destruye boton "+containermisionsecundaria.transform.GetChild(i).gameObject.name);
            Destroy(containermisionsecundaria.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Builds one list entry from a mission. The scroll state is read before the entry is added, so
    /// it can be restored afterwards.
    /// </summary>
    public void InsertaBotonMisionSecundariaenMenuQuest(MISIONSECUNDARIA misionsecund)
    {
        Debug.Log("crea registro MisionSecundaria en menu QUEST ");
        // Verificamos si el slider está en la parte superior
        bool wasTop = false;
        if (scrollRectmisionsecundaria != null && scrollRectmisionsecundaria.verticalScrollbar != null)
        {
            // Si la posición está en la parte superior (0 o casi 0), consideramos que es la posición superior
            if (scrollRectmisionsecundaria.verticalScrollbar.value < 0.05f)
            {
                wasTop = true;
            }
        }
        // Instanciar el GameObject
        GameObject misionsecundariaUI = GameObject.Instantiate(MisionSecundariaUIPrefab);

        // Asignar los cambios, en este caso un SetPArent que es la manera que le hemos dado aquí para que no tengamos
        // que grabar un nuevo objeto, simplemente coger e instanciarlo en el parent
        misionsecundariaUI.transform.SetParent(containermisionsecundaria);

        // Poner el objeto en la base para que quede como el primero, le damos la dirección que queremos al objeto
        misionsecundariaUI.transform.SetSiblingIndex(0);

        // Aquí pondríamos que los objetos por enchufar los ponga a cero (position, rotation y scale)
        misionsecundariaUI.transform.localPosition = Vector3.zero;
        // Rotation and scale are reset along with position because SetParent without a second
        // argument keeps world values, which could leave canvas-scaled local transforms.
        misionsecundariaUI.transform.localRotation = Quaternion.identity;
        misionsecundariaUI.transform.localScale = Vector3.one;

        // rt is null only if the prefab root has no RectTransform; the offset is then skipped.
        RectTransform rt = misionsecundariaUI.transform.GetComponent<RectTransform>();
        if (rt != null)
        {
            // This moves the rect of the new entry.
            rt.anchoredPosition = new Vector2(0, -190.0f);
        }

        // Both ids are copied so that EliminaBotonMisionSecundariaenMenuQuest can match the entry
        // by id and ActualizaDatos can find its mission in MISIONESSEC.
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().idMISIONSECUNDARIA = misionsecund.idMISIONSECUNDARIA;
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().indiceMATRIZ = misionsecund.indiceMATRIZ;
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().questName.text = misionsecund.NPCNOMBRE;
        // This starts as the bare item name; ActualizaDatos later replaces it with the count and
        // percentage form.
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().questDescription.text = misionsecund.NPCitemaentregar.name; 
        // Same days-left rule as in ActualizaDatos: the limit day minus the game day, with
        // avisadiario set only when the result is below 20.
        int diasdeplazo = misionsecund.NPCDIALIMITE - VariablesGlobales.DIAGAME;
        Debug.Log("diasdeplazo: "+misionsecund.NPCDIALIMITE+" - "+VariablesGlobales.DIAGAME+" = "+diasdeplazo);
        int avisadiario = 0;
        if(diasdeplazo < 20) {avisadiario = diasdeplazo;}

        if(avisadiario>0)
        {
          misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().NPCTEXTOMISION = misionsecund.NPCTEXTOMISION;
        }
        else
        {
            misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().NPCTEXTOMISION = misionsecund.NPCTEXTOMISION;
        }

	// A positive text id makes the TEXT entry, with its tags filled from the mission's name,
	// count, item, reward and limit day, replace the raw mission text copied above. Zero or
	// negative keeps the raw text.
	if(misionsecund.IDTextoMisionSecundaria > 0) 
        {
            Debug.Log("IDTextoMisionSecundaria: "+misionsecund.IDTextoMisionSecundaria);
             string text1parte = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[misionsecund.IDTextoMisionSecundaria], misionsecund.NPCNOMBRE, misionsecund.NPCNUMERODEITEMS, misionsecund.NPCitemaentregar.name, misionsecund.NPCRECOMPENSA, misionsecund.NPCDIALIMITE);
              misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().NPCTEXTOMISION = text1parte;
        }



        // These values are copied onto the entry when it is inserted. ActualizaDatos rewrites only
        // questDescription, so fields such as npccantidadentregada keep their insert-time values.
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().imagennpc = misionsecund.NPCOBJETO.GetComponent<NPC>().imagen;
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().imagenitem = misionsecund.NPCitemaentregar.icon;
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().npccantidad = misionsecund.NPCNUMERODEITEMS.ToString();
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().npccantidadentregada = misionsecund.NPCNUMERODEITEMSENTREGADOS;
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().npcrecompensa = misionsecund.NPCRECOMPENSA.ToString();
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().recompensatext = VariablesGlobales.TEXT[131]; ; //Recompensa
        misionsecundariaUI.GetComponent<ActualizaButtonUISecondaryQuest>().NPCDIALIMITE = misionsecund.NPCDIALIMITE;

        // The scroll position is reset to normalized 0 only when the scrollbar value was below
        // 0.05 before the insert, so a view the player had scrolled elsewhere is left where it
        // was.
        if(wasTop) scrollRectmisionsecundaria.verticalNormalizedPosition = 0;
    }


}
