/*
 * Draws a fishing line from Point1 through the control point Point2 to Point3 as a quadratic
 * Bézier, using a LineRenderer that Start adds to puntacaña. Update rebuilds the whole polyline
 * every frame unless the game is paused. When useCurve is off, the control point collapses onto
 * Point1 and the line runs straight.
 */
using System.Collections.Generic;
using UnityEngine;

public class hilodepescar : MonoBehaviour {

	public GameObject puntacaña;
	public GameObject boya;
	LineRenderer line;
	public GameObject[] destinos;
	public GameObject destinoactual;
		//POSICIONES PARA HILOS
	public Transform Point1;
	public Transform Point2;
	/// <summary>
	/// Holds the original control Transform (a reference, not a position) so that turning useCurve
	/// back on restores it.
	/// </summary>
	Transform savePoint2;
	public Transform Point3;
	public float velocidadboya = 4.9f;
	public float grosorhilo = 0.02f;
	public bool useCurve = true;
	public float vertexCount = 12f;
	public float Point2Ypositio = 2f;

	// Use this for initialization
	void Start () {


		savePoint2 =  Point2;

		line = puntacaña.gameObject.AddComponent<LineRenderer>();
		line.startWidth= 0.05f;
		line.endWidth= 0.05f;
		line.positionCount= 2;
		line.material.color= Color.black;
		line.startWidth= 0.05f;
		line.endWidth= 0.05f;
	}
	
	// Update is called once per frame
	void Update () {
		if (VariablesGlobales.PAUSAACTIVADA)
		{
			return;
		}
		// Overwrites the 0.05 width set in Start on every frame, so grosorhilo is what actually
		// shows.
		line.startWidth = grosorhilo;
		line.endWidth= grosorhilo;
		var P1 = Point1.position;
		var P3 = Point3.position;

		if (useCurve)
		{
			Point2 = savePoint2;
		}else
		{
			Point2 = Point1;
		}

		List<Vector3> pointsHilo = new List<Vector3>();

		// The ratio steps by 1/vertexCount, giving about 13 points when vertexCount is 12. Because
		// the ratio accumulates in a float, the endpoint at exactly 1 may or may not be reached.
		for(float ratioHilo=0; ratioHilo <=1; ratioHilo+= 1 /vertexCount) {

			var temPoint1 = Vector3.Lerp(Point1.position, Point2.position, ratioHilo);
			var temPoint2 = Vector3.Lerp(Point2.position, Point3.position, ratioHilo);
			// A lerp of two lerps is de Casteljau's form of a quadratic Bézier. At ratio 0.5 the
			// point is 0.25·P1 + 0.5·P2 + 0.25·P3.
			var endPointHilo = Vector3.Lerp(temPoint1, temPoint2, ratioHilo);

			pointsHilo.Add(endPointHilo);
		}
		
		// The position count is set to the new point count before SetPositions copies the points
		// in.
		line.positionCount = pointsHilo.Count;
		line.SetPositions(pointsHilo.ToArray());

	}

	void AsignaNuevoDestino()
	{
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Length −
		// 1. With an empty array the index is 0, and the lookup throws.
		int randomdestino = Random.Range(0,destinos.Length);
		destinoactual = destinos[randomdestino];
	}

}
