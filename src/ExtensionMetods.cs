/*
 * Static helpers for UI transparency, turning transforms toward targets, terrain height, and
 * distance on the horizontal plane; only Distancia2d is an extension method.
 */
using UnityEngine;
using UnityEngine.UI;

public static class  ExtensionMetods {

	public static void SetAlphaImage(Image imagen, float alfita){
		// Color is a struct, so it is copied, changed and assigned back.
		Color tempColor = imagen.color;
		tempColor.a = alfita;
		imagen.color = tempColor;
	}

	public static void Orienta3D(Transform origen, Transform target, float angle=3f){
		Quaternion qTo = Quaternion.LookRotation(target.position - origen.position);
		qTo.x=0;
		qTo.z=0;
		origen.rotation =Quaternion.Slerp(origen.rotation, qTo, Mathf.Clamp01(angle * Time.maximumDeltaTime));
	}

	public static void Orienta2D(Transform origen, Transform destino)
	{
		// The direction comes from destino's local position, not from the offset between the two
		// transforms.
		Vector3 direction = destino.transform.localPosition.normalized;
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		Quaternion q;
		q = new Quaternion();
		q.eulerAngles = new Vector3(0, 0, angle);
		origen.transform.rotation = q;
	}

	public static void LookAt2D(Transform origen, Transform theTarget, float theSpeed, float anglefacing){
		Vector3 vectorToTarget = theTarget.position - origen.position;
		// anglefacing subtracts the sprite's own facing: a target straight above gives 90, so a
		// sprite drawn facing up passes 90 to end at 0.
		Quaternion q = Quaternion.AngleAxis(Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg - anglefacing, Vector3.forward);
		origen.rotation = Quaternion.Slerp(origen.rotation, q, Time.deltaTime * theSpeed);	
	}


	public static float DevuelveYTerrain(float x, float z){
		return Terrain.activeTerrain.SampleHeight(new Vector3(x, 0, z));
	}


	public static float Distancia2d(this Vector3 obj1, Vector3 obj2){
		return Vector2.Distance (new Vector2(obj1.x,obj1.z),new Vector2(obj2.x,obj2.z));
	}


}
