/*
 * Fills the calendar menu with the season label, two-letter weekday headers from the localized
 * text table, and the grid for the current season. When a controller is in use, it also moves UI
 * focus to that grid's first selectable element and records it as the tooltip target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

    public class ActualizaMenuCalendario : MonoBehaviour
    {
        public Text fecha;

        public Text lunes;

        public Text martes;

        public Text miercoles;

        public Text jueves;

        public Text viernes;

        public Text sabado;

        public Text domingo;

        public GameObject Spring;

        public GameObject Summer;

        public GameObject Fall;

        public GameObject Winter;

        /// <summary>
        /// These are the elements to focus first for each season in controller mode; only the
        /// current season's element is used.
        /// </summary>
        public GameObject SpringFirstSelectable;

        public GameObject SummerFirstSelectable;

        public GameObject FallFirstSelectable;

        public GameObject WinterFirstSelectable;

        public void ActualizaDatosMenu()
        {
            string seasonvalue = moduloscomunes.DevuelveEstacion();
            fecha.text = seasonvalue;
            // Substring(0, 2) keeps the first two characters, so a text such as "Lunes" would
            // become "Lu". Every entry from index 15 to 21 must have at least two characters, or
            // Substring throws.
            lunes.text = VariablesGlobales.TEXT[15].Substring(0, 2);
            martes.text = VariablesGlobales.TEXT[16].Substring(0, 2);
            miercoles.text = VariablesGlobales.TEXT[17].Substring(0, 2);
            jueves.text = VariablesGlobales.TEXT[18].Substring(0, 2);
            viernes.text = VariablesGlobales.TEXT[19].Substring(0, 2);
            sabado.text = VariablesGlobales.TEXT[20].Substring(0, 2);
            domingo.text = VariablesGlobales.TEXT[21].Substring(0, 2);
            // All four grids are hidden first, so only the season matched below ends up visible.
            Spring.SetActive(value: false);
            Summer.SetActive(value: false);
            Fall.SetActive(value: false);
            Winter.SetActive(value: false);
            switch (VariablesGlobales.ESTACIONGAME)
            {
                // Any ESTACIONGAME outside 1 to 4 leaves all four grids hidden and changes neither
                // the selection nor OBJETOTOOLTIP.
                default:
                    return;
                case 1:
                    Spring.SetActive(value: true);

                    if (VariablesGlobales.CONTROLLERACTIVADO == true)
                    {
                        // Selection is set only in controller mode; with a mouse, the EventSystem
                        // keeps whatever it had selected before.
                        EventSystem.current.SetSelectedGameObject(SpringFirstSelectable);
                        VariablesGlobales.OBJETOTOOLTIP = SpringFirstSelectable;
                    }
                    break;
                case 2:
                    Summer.SetActive(value: true);

                    if (VariablesGlobales.CONTROLLERACTIVADO == true)
                    {
                        EventSystem.current.SetSelectedGameObject(SummerFirstSelectable);
                        VariablesGlobales.OBJETOTOOLTIP = SummerFirstSelectable;
                    }
                    break;
                case 3:
                    Fall.SetActive(value: true);

                    if (VariablesGlobales.CONTROLLERACTIVADO == true)
                    {
                        EventSystem.current.SetSelectedGameObject(FallFirstSelectable);
                        VariablesGlobales.OBJETOTOOLTIP = FallFirstSelectable;
                    }
                    break;
                case 4:
                    Winter.SetActive(value: true);

                    if (VariablesGlobales.CONTROLLERACTIVADO == true)
                    {
                        EventSystem.current.SetSelectedGameObject(WinterFirstSelectable);
                        VariablesGlobales.OBJETOTOOLTIP = WinterFirstSelectable;
                    }
                    break;
            }
        }
    }
