/*
 * Singleton tooltip panel. SetAndShowToolTip turns a message ID into text, activates this object
 * and starts a seconds counter at 0. HideToolTip deactivates the panel and sets the counter to -1.
 * While the panel is shown, Update places it beside VariablesGlobales.OBJETOTOOLTIP in controller
 * mode, or beside the mouse otherwise, and hides it after 20 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;

public class TooltipManager : MonoBehaviour
{
		public static TooltipManager _instance ;
		public Text texto;
   public float contadormismoitem = -1;
   void Awake(){
    // The first instance to wake becomes _instance; any later one destroys its whole GameObject.
    if (_instance != null && _instance != this){
     Destroy(this.gameObject);
      }
  else
   {
      _instance = this;
      }
    }
 void Start () {
  HideToolTip();
 }

 void Update () {
  if (contadormismoitem != -1)
  {
   contadormismoitem = contadormismoitem + Time.deltaTime;
   if (contadormismoitem > 20)
   {
    HideToolTip();
    Debug.Log("cierra forzosamente el tooltip");
   }
  }
  if (VariablesGlobales.CONTROLLERACTIVADO)
  {
   if (VariablesGlobales.OBJETOTOOLTIP != null)
   {
    Vector3 position = new Vector3(VariablesGlobales.OBJETOTOOLTIP.transform.position.x - 150, VariablesGlobales.OBJETOTOOLTIP.transform.position.y + 80, 0);
    InventoryUIUtility.PositionRectTransformAtPosition(this.GetComponent<RectTransform>(), position);
   }
                else
   {
                this.gameObject.transform.position = new Vector3(Screen.width*0.5f - 150, Screen.height*0.5f + 50, 0);
            }
  }
  else
  {
   // Within 300 pixels of the right edge the panel shifts 300 pixels left, e.g. cursor x 1700 on a
   // 1920-wide screen puts it at x 1400.
   if (Input.mousePosition.x>Screen.width-300)
   {
    this.gameObject.transform.position = Input.mousePosition+new Vector3(-300,0,0);
   }
   else
   {
    this.gameObject.transform.position = Input.mousePosition;
   }
  }
 }
 public void SetAndShowToolTip(int IDmensaje){
  string mensaje = "";
  // Three reserved IDs skip the text table: 99999 gives "?", 99998 gives
  // VariablesGlobales.FARMNAME, and 99997 gives stamina as rounded current over max, e.g. 42.6 of
  // 100 shows "43/100".
  if (IDmensaje == 99999)
  {
   mensaje = "?";
  }
  else if (IDmensaje == 99998)
  {
   mensaje = VariablesGlobales.FARMNAME;
  }
  else if (IDmensaje == 99997)
  {
   Debug.Log("stat " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue+"/"+VariablesGlobales.protagonista.GetComponent < ThirdPersonCharacter>().StaminaStat.currentMaxValue);
   mensaje = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue.ToString("F0") + "/" +VariablesGlobales.protagonista.GetComponent < ThirdPersonCharacter>().StaminaStat.currentMaxValue;
  }
  else
  {
   mensaje = VariablesGlobales.TEXT[IDmensaje];
   mensaje = moduloscomunes.SustituyeEtiquetasTextoCarta(mensaje,"",0,"",0,0);
  }
  Debug.Log("mensaje: " + mensaje);

  this.gameObject.SetActive (true);
		texto.text = mensaje;
  contadormismoitem = 0;
    }

 public void HideToolTip(){
  contadormismoitem = -1;
  this.gameObject.SetActive (false);
			texto.text = string.Empty;
    }


 public void SeleccionaObjetoParaTooltip(Button boton){
  VariablesGlobales.OBJETOTOOLTIP = EventSystem.current.currentSelectedGameObject;
 }

}
