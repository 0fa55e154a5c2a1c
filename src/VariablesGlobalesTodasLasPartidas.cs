/*
 * A serializable snapshot of settings and lifetime counters, taken from the static
 * VariablesGlobales fields. Nothing is read from disk or elsewhere: the constructor copies each
 * current static value into a public field of the same meaning. Because the copy happens once, an
 * instance reflects the globals only as they were at the moment of construction, so it should be
 * created right before it is serialized.
 */
using System;
using UnityEngine;

/// <summary>
/// This class is for serialization
/// </summary>
[Serializable]
public class VariablesGlobalesTodasLasPartidas
{
    /// <summary>
    /// Each field mirrors one static in VariablesGlobales and is filled only by the constructor
    /// below. A new persisted setting needs both a field here and a matching assignment there.
    /// </summary>
    public float VOLUMEGLOBAL;
    public int IDIOMA;
    public float MOUSESENSITIVITY;
    public string SPACEINVADERSscore;
    public string SPACEINVADERSplayername;
    public float FactorEscalaCanvas;
    public bool EJEYINVERTIDO;
    public bool EJEXINVERTIDO;
    public bool EXCLUSIVEOUTFIT;
    public bool LEGENDARYPETS;
    public string versionactualdeljuego;
    public bool AUTODETECTCONTROLLER;
    public string ACHIEVEMENTS;
    public int MADERASRECOGIDAS;
    public int ROCASRECOGIDAS;
    public int CULTIVOSRECOGIDOS;
    public int FRUTASRECOGIDAS;
    public int BASURARECICLADA;
    public int PLATOSCOCINADOS;
    public int ITEMSCRAFTEADOS;
    public int PECESPESCADOS;

    /// <summary>
    /// General
    /// </summary>
    public bool LOCKCAMERA;


    /// <summary>
    /// Copies every global in one pass. Later changes to VariablesGlobales do not reach an existing
    /// instance.
    /// </summary>
    public VariablesGlobalesTodasLasPartidas()
    {

        this.VOLUMEGLOBAL = VariablesGlobales.VOLUMEGLOBAL;
        this.IDIOMA = VariablesGlobales.IDIOMA;
        this.MOUSESENSITIVITY = VariablesGlobales.MOUSESENSITIVITY;
        this.SPACEINVADERSscore = VariablesGlobales.SPACEINVADERSscore;
        this.SPACEINVADERSplayername = VariablesGlobales.SPACEINVADERSplayername;
        this.FactorEscalaCanvas = VariablesGlobales.FactorEscalaCanvas;
        this.EJEYINVERTIDO = VariablesGlobales.EJEYINVERTIDO;
        this.EJEXINVERTIDO = VariablesGlobales.EJEXINVERTIDO;
        this.EXCLUSIVEOUTFIT = VariablesGlobales.EXCLUSIVEOUTFIT;
        this.LEGENDARYPETS = VariablesGlobales.LEGENDARYPETS;
        // The field name differs from its source here: VariablesGlobales.VERSION is stored as
        // versionactualdeljuego.
        this.versionactualdeljuego = VariablesGlobales.VERSION;
        this.AUTODETECTCONTROLLER = VariablesGlobales.AUTODETECTCONTROLLER;
        this.ACHIEVEMENTS = VariablesGlobales.ACHIEVEMENTS;
        this.MADERASRECOGIDAS = VariablesGlobales.MADERASRECOGIDAS;
        this.ROCASRECOGIDAS = VariablesGlobales.ROCASRECOGIDAS;
        this.CULTIVOSRECOGIDOS = VariablesGlobales.CULTIVOSRECOGIDOS;
        this.FRUTASRECOGIDAS = VariablesGlobales.FRUTASRECOGIDAS;
        this.BASURARECICLADA = VariablesGlobales.BASURARECICLADA;
        this.PLATOSCOCINADOS = VariablesGlobales.PLATOSCOCINADOS;
        this.ITEMSCRAFTEADOS = VariablesGlobales.ITEMSCRAFTEADOS;
        this.PECESPESCADOS = VariablesGlobales.PECESPESCADOS;
        // LOCKCAMERA is filled from MODOCAMARAFIJA, not from a static of the same name, so any
        // code reading it back must use this pairing.
        this.LOCKCAMERA = VariablesGlobales.MODOCAMARAFIJA;

    }
}
