/*
 * Fills a mission-offer panel from the current NPC request stored in VariablesGlobales and passes
 * acceptance on to moduloscomunes. ActualizaMenuTablon sets the labels, the NPC name, the
 * "x"-prefixed item count, the reward and both images, and has the mission text built before it
 * shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuTablonMisiones : MonoBehaviour {

    public Text titulotext;
    public Text misiontext;
	public Text npcnombre;
    public Text npccantidad;
    public Text npcrecompensa;
	public Text textoaceptar;
	public Text recompensatext;
	public Image imagennpc;
	public Image imagenitem;
	public GameObject boton;


	
	public void ActualizaMenuTablon () {		
		titulotext.text=VariablesGlobales.TEXT[127];
		textoaceptar.text=VariablesGlobales.TEXT[130];
		recompensatext.text=VariablesGlobales.TEXT[131];
		npcnombre.text=VariablesGlobales.NPCNOMBRE;
		npccantidad.text="x"+VariablesGlobales.NPCNUMERODEITEMS.ToString();
		npcrecompensa.text=VariablesGlobales.NPCRECOMPENSA.ToString();
		imagennpc.sprite=VariablesGlobales.NPCIMAGEN;
		imagenitem.sprite=VariablesGlobales.NPCitemaentregar.icon;
		// This runs before misiontext is filled, so the panel shows whatever this call leaves in
		// TEXTOMISIONTABLON.
		moduloscomunes.CreaTextoMisionTablon();
		misiontext.text=VariablesGlobales.TEXTOMISIONTABLON;
	}

	public void AceptarMision()
	{
		moduloscomunes.AceptarMisionTablon();
	}
}
