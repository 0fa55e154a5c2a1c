/*
 * Fills eighteen labels of a settings panel from VariablesGlobales.TEXT in a single call. Each
 * label takes a fixed entry index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class ActualizaMenuSettingsNuevo: MonoBehaviour{
	
    public Text textoI1;
    public Text textoI2;
    public Text textoI3;
    public Text textoI4;
    public Text textoI5;
    public Text FPS ;
    public Text FULLSCREEN ;
    public Text GAMEQUALITY ;
    public Text RESOLUTION ;
    public Text ANTIALIASING ;
    public Text ANISOTROPICTEXTURES ;
    public Text TEXTUREQUALITY ;
    public Text VSYNCCOUNT ;
    public Text BLENDWEIGHTS ;
    public Text REALTIMEREFLECTION ;
    public Text SHADOWENABLE ;
    public Text SHADOWPROJECTION ;
    public Text SHADOWCASCADES ;
    public Text SHADOWDISTANCE ;
    public Text LODBIAS ;
    public Text BRIGHTNESS ;
    public Text VOLUME ;
    public Text MOUSESENSITIVITY ;

	/// <summary>
	/// There are no null checks here, unlike ActualizaMenuSettings. Every one of the eighteen
	/// fields must be assigned, because a missing one throws and leaves all the labels after it
	/// unset.
	/// </summary>
	public void ActualizaDatosMenuSettings(){
        FPS.text = VariablesGlobales.TEXT[257];
        FULLSCREEN.text = VariablesGlobales.TEXT[258];
        GAMEQUALITY.text = VariablesGlobales.TEXT[259];
        RESOLUTION.text = VariablesGlobales.TEXT[260];
        ANTIALIASING.text = VariablesGlobales.TEXT[261];
        ANISOTROPICTEXTURES.text = VariablesGlobales.TEXT[262];
        TEXTUREQUALITY.text = VariablesGlobales.TEXT[263];
        VSYNCCOUNT.text = VariablesGlobales.TEXT[264];
        BLENDWEIGHTS.text = VariablesGlobales.TEXT[265];
        REALTIMEREFLECTION.text = VariablesGlobales.TEXT[266];
        SHADOWENABLE.text = VariablesGlobales.TEXT[267];
        SHADOWPROJECTION.text = VariablesGlobales.TEXT[268];
        SHADOWCASCADES.text = VariablesGlobales.TEXT[269];
        SHADOWDISTANCE.text = VariablesGlobales.TEXT[270];
        LODBIAS.text = VariablesGlobales.TEXT[271];
        BRIGHTNESS.text = VariablesGlobales.TEXT[272];
        // Reuses entry 116, the same entry ActualizaMenuSettings puts in its volume label, so both
        // panels show identical text for it.
        VOLUME.text = VariablesGlobales.TEXT[116];
        MOUSESENSITIVITY.text = VariablesGlobales.TEXT[325];
	}


}
