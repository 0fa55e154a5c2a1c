/*
 * Holds the data for one letter or package: when it arrived, its text id and sender, up to four
 * gift item and quantity pairs, display flags, and the settings for an NPC delivery task that it
 * can start. CartaGuardadaTarjeta loads a prefab carrying this component, reads idTextoCarta,
 * remitente and the NPC fields, and builds the shown text from them.
 */
using Devdog.InventoryPro;
using UnityEngine;

public class Carta : MonoBehaviour
{
    public int idCARTA;
    public int dialeida;
    public int diarecepcion;
    public int yearcarta;
    public string diasemanarecepcion;
    public string estacionrecepcion;
    /// <summary>
    /// Index into VariablesGlobales.TEXT. CartaGuardadaTarjeta writes the looked-up string into
    /// textocarta1linea on its temporary copy.
    /// </summary>
    public int idTextoCarta;
    public string textocarta;
    public string textocarta1linea;
    public string remitente;
    public int iditemregalo1;
    public int cantidadregalo1;
    public int iditemregalo2;
    public int cantidadregalo2;
    public int iditemregalo3;
    public int cantidadregalo3;
    public int iditemregalo4;
    public int cantidadregalo4;
    public string nombredelrecurso = "";
    public int tipocarta;
    public bool misionautoaceptable;
    public bool itemsrecogidos;
    public Color colorsobre;
    public bool LEIDA;
    public bool MOSTRADA;
    public bool esunSOBRE = true;
    public bool esunaCAJA;
    public bool BORRADA;
    public bool creamisionsecundaria;
    /// <summary>
    /// Only this item's name is passed to the text substitution, and an empty name is passed when
    /// it is not set.
    /// </summary>
    public Devdog.InventoryPro.InventoryItemBase NPCitemaentregar;
    public int NPCDIASDEPLAZO;
    public int NPCNUMERODEITEMS;
    public int NPCRECOMPENSA;
    public int idTextoMisionSecundaria = -1;
    public int idquestqueactiva = -1;
    public bool NPCCREAAFINIDAD = true;
    public int IDitemregaloalcumplirmision = -1;
    public int cantidaditemregaloalcumplirmision;
    public int IDdialogoalcumplirmisionsecundaria = -1;

    private void Start()
    {
    }
}
