using UnityEngine;




/// <summary>
/// Trailer that attaches to any collider tagged Enganche and follows it at offset. An icon is drawn
/// over it while the player on foot is inside its trigger.
/// </summary>
public class RemolqueTrigger : MonoBehaviour {

 /// <summary>
 /// Slerp rate factor. Lower values make the trailer's heading lag further behind the tractor.
 /// </summary>
 private float damping = 0.8f;
 public bool REMOLQUEFIJO;
 public Transform objectToFollow; //remolque provoca que siga el tractor (objeto al que se engancha)
 private Vector3 oldposition;
 public Vector3 offset;

 public bool ENGANCHADO;
 public GUISkin customSkin;

public bool ICONOFIJO; 
public Rect BoxSize = new Rect(0,0,50,50);
public Texture2D icon; //texture to load

public Texture2D iconoenganchado;
public Texture2D iconodesenganchado;

 public bool guiON;
 
 public float distanciay;//distancia que se eleva sobre el terreno.....
 float contadoricono;
 public Vector3 position;
 
	
	
void OnTriggerEnter(Collider col)
{
if (col.gameObject.tag == "Enganche") {//player tractor
//enganchamos remolque
Debug.Log("enganchado");
objectToFollow=col.gameObject.transform;
 ENGANCHADO=true;
 }

 if (col.gameObject.tag == "Player") {//player a pie
 		guiON=true;
 }
 
}

 void OnTriggerExit(Collider col)
 {
 if (col.gameObject.tag == "Player") {//player a pie
	guiON=false;
 }
 
}
	

 void Update () {
 if (ENGANCHADO) {
  transform.position = objectToFollow.position + offset;
  if (oldposition!=transform.position) {
  // REMOLQUEFIJO copies the tractor's rotation exactly; otherwise the trailer eases toward it each
  // frame.
  if (REMOLQUEFIJO) {
  transform.rotation = objectToFollow.rotation;
  }
  else transform.rotation = Quaternion.Slerp(transform.rotation, objectToFollow.rotation, Time.deltaTime * damping);
  }

   oldposition=objectToFollow.position;
   }
 }
 
 
 	void ActualizaIcono() {
 	position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
	// WorldToScreenPoint gives negative z for points behind the camera.
	if (position.z < 0) // if its true then object is behind the camera.....
	{
	icon=null;
	guiON=true;
	}
	else {
	guiON=true;
	}

 }
 	
 void OnGUI() 
{
	if ((guiON)) {
		if (ENGANCHADO) {
		icon=iconodesenganchado;
		}
		else 	icon=iconoenganchado;
	
	
	if (!ICONOFIJO) {
	contadoricono+=Time.deltaTime;
	if (contadoricono>2) ActualizaIcono();
	}
	
	
	if (icon!=null) {
	if(customSkin != null) // check if the variable is null or not
	{
	GUI.skin = customSkin; // copy all the styles you've made on the custom GUI skin
	}

	position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

	// IMGUI y grows downward, hence Screen.height - y, and the box is centred on the point.
	// Example: height 1080, y 300, box 50 gives top 1080-300-25 = 755.
	GUI.BeginGroup(new Rect (position.x-BoxSize.width/2, Screen.height - position.y-BoxSize.height/2, BoxSize.width,BoxSize.height));
	GUI.Box(BoxSize, new GUIContent("", icon)); // using the defined BoxSize box place.

	GUI.EndGroup();
 	}

	}
 
}//fin OnGUI
 	

}
