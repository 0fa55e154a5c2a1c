/*
 * Clicking the button plays an optional click sound, switches the quest window from the main-quest
 * page to the secondary-quest page, and fills that page. The data comes from the secondary-quest
 * object at indiceMATRIZ in VariablesGlobales.MISIONESSEC and from this button's own fields. Text
 * is looked up by index in VariablesGlobales.TEXT. A red deadline note is appended when fewer than
 * 21 days remain.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.General;
using Devdog.QuestSystemPro;
using Devdog.General.UI;

public class ActualizaButtonUISecondaryQuest : MonoBehaviour
{
    [Header("UI Elements")]
    [Required] public int idMISIONSECUNDARIA;//identificador de misionsecundaria(MISIONSECUNDARIA) que corresponde penny. Para saber el identificador irse a COMPLETAMISIONSECUNDARIA que utiliza la variable misioncompletadapenny
    public int indiceMATRIZ;
    public Button button;
    public Text questName;
    public Text questDescription;

    public string NPCTEXTOMISION;
    public Sprite imagennpc;
    public Sprite imagenitem;
    public string npccantidad;
    public string npcrecompensa;
    public string recompensatext;
    public int NPCDIALIMITE;
    public int npccantidadentregada;
    [Header("Visuals & Audio")]
    public AudioClipInfo clickAudioClip;

    /// <summary>
    /// The listener is added only when a button is assigned; without one,
    /// ActualizaDatosSecondaryQuest has to be called from elsewhere.
    /// </summary>
    protected virtual void Start()
    {
        // Hook up events
        if (button != null)
        {
            button.onClick.AddListener(OnClicked);
        }
    }

    protected virtual void OnClicked()
    {
        // Sound effects

        if (clickAudioClip != null)
        {
            AudioManager.AudioPlayOneShot(clickAudioClip);
        }

		//AÑADIDO PARA ACTUALIZAR TEXTO
		Debug.Log("pulsas boton mision secundaria " + questName);
		// Both pages live in the same quest window, so the main-quest page is hidden before the
		// secondary page is shown and filled.
		VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().DatosQuest.GetComponent<UIWindowPage>().Hide();
		VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().DatosSecondaryQuest.GetComponent<UIWindowPage>().Show();
		ActualizaDatosSecondaryQuest();
    }

	public void ActualizaDatosSecondaryQuest()
	{
		//AÑADIDO PARA ACTUALIZAR TEXTO
		ActualizaUIWindowSecondaryQuest secondaryquest = VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().DatosSecondaryQuest.GetComponent<ActualizaUIWindowSecondaryQuest>();
		// indiceMATRIZ picks which secondary-quest object supplies the deadline, text IDs, NPC
		// name and delivered count.
		MISIONSECUNDARIA comp2 = VariablesGlobales.MISIONESSEC[this.indiceMATRIZ].GetComponent<MISIONSECUNDARIA>();
		secondaryquest.questName.text = questName.text;
		
		// Days left are the deadline day minus the current game day, for example 30 - 25 = 5; the
		// result goes negative once the deadline has passed.
		int diasdeplazorestantes = comp2.NPCDIALIMITE - VariablesGlobales.DIAGAME;

		// The lookup text is uppercased and wrapped in a red rich-text colour tag, so the
		// placeholder only matches if it is written in capitals, which it is.
		string cadenaplazoterminacion = "<color=#d9534f> (" + VariablesGlobales.TEXT[3185].ToUpper() + ")</color>";
		if (cadenaplazoterminacion.Contains("[DIAS DE PLAZO]"))
		{
			cadenaplazoterminacion = cadenaplazoterminacion.Replace("[DIAS DE PLAZO]", diasdeplazorestantes.ToString());
		}
		Debug.Log("expira en: " + cadenaplazoterminacion);

		Debug.Log("IDTextoMisionSecundaria: " + comp2.IDTextoMisionSecundaria);
		// Only a positive text ID replaces NPCTEXTOMISION; otherwise the value set on this
		// component is used as it is.
		if (comp2.IDTextoMisionSecundaria > 0)
		{
			NPCTEXTOMISION = VariablesGlobales.TEXT[comp2.IDTextoMisionSecundaria];
            Debug.Log("NPCTEXTOMISION: " + NPCTEXTOMISION);
        }
		// The tags in the letter text are replaced with the NPC name, the item count, the item's
		// name and the reward.
		string textomision = moduloscomunes.SustituyeEtiquetasTextoCarta(NPCTEXTOMISION, comp2.NPCNOMBRE, comp2.NPCNUMERODEITEMS, comp2.NPCitemaentregar.name, comp2.NPCRECOMPENSA, 0); ;

		// With 5 days left the red note is appended; with 21 or more the description stays without
		// it.
		if (diasdeplazorestantes < 21)
		{
			textomision = textomision + " " + cadenaplazoterminacion;
			Debug.Log("texto expira: " + textomision);
		}

		secondaryquest.questDescription.text = textomision;

		// The portraits come from this button's own sprites, not from the quest object.
		secondaryquest.imagennpc.GetComponent<Image>().sprite = imagennpc;
		secondaryquest.imagenitem.GetComponent<Image>().sprite = imagenitem;
		npccantidadentregada = comp2.NPCNUMERODEITEMSENTREGADOS;
		// npccantidad is a string parsed as a float, so it must hold a number; for example 3
		// delivered of "8" gives 37.5, shown as "3/8 (38%)" because F0 rounds.
		float progresstemp = (npccantidadentregada * 100f) / float.Parse(npccantidad);
		secondaryquest.npccantidad.text = npccantidadentregada.ToString();
		secondaryquest.npccantidad.text = secondaryquest.npccantidad.text + "/" + npccantidad + " (" + progresstemp.ToString("F0") + "%)";
		secondaryquest.npcrecompensa.text = npcrecompensa;
		secondaryquest.recompensatext.text = VariablesGlobales.TEXT[131];
        // [EMISOR] in the text is replaced by the requesting NPC's name.
        string wantedby = VariablesGlobales.TEXT[3423].Replace("[EMISOR]", comp2.NPCNOMBRE);
        secondaryquest.TIP.text = wantedby;		
		// Only the 99999 ID gets the TEXT[204] label; any other ID clears it, so the label from a
		// quest shown earlier does not stay on the page.
		if (comp2.idMISIONSECUNDARIA == 99999)
		{
			secondaryquest.HELPWANTED.text = VariablesGlobales.TEXT[204];
		}
		else
		{secondaryquest.HELPWANTED.text = "";}
	}
}
