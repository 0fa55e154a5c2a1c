/*
 * Drives an in-world mission board with two states: objetoMISION shows the current mission and
 * objetoNOMISION shows the empty board. Start sets the title and the empty state.
 * TablonActivaMision switches to the mission view and fills it from VariablesGlobales, and
 * TablonCompletaMision returns the board to empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;
using TMPro;

public class ActualizaTablonMisiones : MonoBehaviour {

    public TextMeshPro titulotext;
    public TextMeshPro misiontext;
    public TextMeshPro cantidadtext;
    public TextMeshPro nombrenpc;
    public TextMeshPro recompensa;

	public SpriteRenderer npcimagen;
    public SpriteRenderer itemimagen;

	public GameObject objetoMISION;
	public GameObject objetoNOMISION;

	/// <summary>
	/// Follows which state is shown and is kept in step by the two switch methods.
	/// </summary>
	public bool MISIONACTIVADA;



	void Start () {
	
			titulotext.text=VariablesGlobales.TEXT[203];
            
            TablonCompletaMision();
	}

	public void ActualizaTablon ()
	{
		titulotext.text=VariablesGlobales.TEXT[203];
		misiontext.text=VariablesGlobales.TEXTOMISIONTABLON;
		npcimagen.sprite=VariablesGlobales.NPCIMAGEN;
		itemimagen.sprite=VariablesGlobales.NPCitemaentregar.icon;
		// Progress reads delivered over required, for example "(2/5)".
		cantidadtext.text="("+VariablesGlobales.NPCNUMERODEITEMSENTREGADOS.ToString()+"/"+VariablesGlobales.NPCNUMERODEITEMS.ToString()+")";
		nombrenpc.text=VariablesGlobales.NPCNOMBRE;
		recompensa.text="x"+VariablesGlobales.NPCRECOMPENSA.ToString();
	}

	
	public void TablonCompletaMision ()
	{
        objetoMISION.SetActive(false);
        objetoNOMISION.SetActive(true);
        MISIONACTIVADA=false;
	}

	public void TablonActivaMision ()
	{
		objetoMISION.SetActive(true);
        objetoNOMISION.SetActive(false);
		ActualizaTablon();
		MISIONACTIVADA=true;
            
	}


}
