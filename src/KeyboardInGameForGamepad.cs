/*
 * Public handlers recolor the keys of an on-screen keyboard used with gamepads, switching each key
 * or its label between a highlight color and its resting color.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyboardInGameForGamepad : MonoBehaviour
{

        /// <summary>
        /// GetComponentInChildren checks the object itself before its children, so a key with its
        /// own Image is recolored directly.
        /// </summary>
        public void CambiarColorEnterOriginal(GameObject go)
        {
            go.GetComponentInChildren<Image>().color = new Color32(92, 184, 92, 255);
        }

        public void CambiarColorBackspaceOriginal(GameObject go)
        {
            go.GetComponentInChildren<Image>().color = new Color32(217, 83, 79, 255);
        }

        public void CambiarColorTextoDeTeclaDelTecladoParaMandosResaltado(GameObject go)
        {
            go.GetComponentInChildren<Text>().color = new Color32(48, 47, 55, 255);
        }

        public void CambiarColorTextoDeTeclaDelTecladoParaMandosOriginal(GameObject go)
        {
            go.GetComponentInChildren<Text>().color = Color.white;
        }

        /// <summary>
        /// The highlight is a mostly transparent blue, and the resting color of 442 matches the
        /// label highlight color of 427.
        /// </summary>
        public void CambiarColorTeclaDelTecladoParaMandosResaltado(GameObject go)
        {
            go.GetComponent<Image>().color = new Color32(8, 148, 247, 60);
        }

        public void CambiarColorTeclaDelTecladoParaMandosOriginal(GameObject go)
        {
            go.GetComponent<Image>().color = new Color32(48, 47, 55, 255);
        }
}
