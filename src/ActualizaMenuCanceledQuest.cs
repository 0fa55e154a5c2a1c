/*
 * Fills the canceled-quest notice with localized text entry 138 and a line such as "Item x3 (NPC)"
 * from global request state.
 */
using UnityEngine;
using UnityEngine.UI;

    public class ActualizaMenuCanceledQuest : MonoBehaviour
    {
        public Text texto1;

        public Text texto2;

    public void ActualizaDatosMenu()
    {
        texto1.text = VariablesGlobales.TEXT[138];
        texto2.text = VariablesGlobales.NPCitemaentregar.name + " x" + VariablesGlobales.NPCNUMERODEITEMS + " (" + VariablesGlobales.NPCNOMBRE + ")";
    }
}
