using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Verlet rope: each point keeps its current and previous position, and its velocity is the
/// difference between them rather than a stored value.
/// </summary>
public class RopeLineRenderer : MonoBehaviour
{
    [Header("---------------anclajes pesca----------------------------------------------")]
    public GameObject ANCLAJE;      //puntos donde caera la cuerda

    private LineRenderer lineRenderer;      //lo usaremos para dibujar la cuerda
    private List<RopeSegment> ropeSegments = new List<RopeSegment>();     //el punto de la cuerda que estamos calculando
    public float ropeSegLen = 0.25f;          //longitud de segmento
    public int segmentLength = 15;      //cuantas segmentos se crean
    public float lineWidth = 0.05f;        //grosor del lapiz que dibuja la cuerda

    public struct RopeSegment
    {
        public Vector2 posNow;
        public Vector2 posOld;

        public RopeSegment(Vector2 pos)
        {
            this.posNow = pos;
            this.posOld = pos;
        }
    }

    void Start()
    {
        this.lineRenderer = this.GetComponent<LineRenderer>();

        Vector3 ropeStartPoint = ANCLAJE.transform.position;
        // Points start stacked straight down, ropeSegLen apart. With 15 points and 0.25, that
        // gives 14 gaps, so the rope hangs 3.5 units long.
        for (int i = 0; i < segmentLength; i++)
        {
            this.ropeSegments.Add(new RopeSegment(ropeStartPoint));
            ropeStartPoint.y -= ropeSegLen;
        }
    }

    void Update()
    {
        this.DrawRope(); //dibuja nuestra cuerda con la función DrawRope
    }

    void FixedUpdate()
    {
        this.Simulate(); //simula nuestra cuerda con la función Simulate
    }

    private void Simulate()
    {
        // SIMULAR FÍSICAS
        Vector2 forceGravity = new Vector2(0f, -1.5f);       //forceGravity será la fuerza de la gravedad en 2D.  y el grado de elasticidad a la caida

        // Starts at 1 because point 0 is pinned to the anchor in ApplyConstraint and must not
        // fall.
        for (int i = 1; i < segmentLength; i++)
        {
            RopeSegment firstSegment = this.ropeSegments[i];
            Vector2 velocity = firstSegment.posNow - firstSegment.posOld;
            firstSegment.posOld = firstSegment.posNow;
            firstSegment.posNow += velocity;
            // Gravity adds -1.5 * fixedDeltaTime per step, for example -0.03 on y at 0.02 s.
            firstSegment.posNow += forceGravity * Time.fixedDeltaTime;
            this.ropeSegments[i] = firstSegment;
        }

        //CONSTRINGIDO
        for (int i = 0; i < 50; i++)
        {
            // Many relaxation passes per physics step. Each pass only partly restores the lengths,
            // so fewer passes leave the rope stretching under gravity.
            this.ApplyConstraint();	//Ejecuta ApplyConstraint()
        }
    }

    private void ApplyConstraint()
    {
        //Parte fija
        RopeSegment firstSegment = this.ropeSegments[0];
        // The first point is re-pinned on every pass so corrections always pull the rest of the
        // rope toward the anchor.
        firstSegment.posNow = Camera.main.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(ANCLAJE.transform.position));
        this.ropeSegments[0] = firstSegment;

        for (int i = 0; i < segmentLength - 1; i++)
        {
            RopeSegment firstSeg = ropeSegments[i];
            RopeSegment secondSeg = ropeSegments[i + 1];

            float dist = (firstSeg.posNow - secondSeg.posNow).magnitude;
            // error is never negative. changeDir carries the sign: it points toward the first
            // point when the pair is stretched and away from it when compressed.
            float error = Mathf.Abs(dist - ropeSegLen);
            Vector2 changeDir = Vector2.zero;

            if (dist > ropeSegLen)
            {
                changeDir = (firstSeg.posNow - secondSeg.posNow).normalized;
            }
            else if (dist < ropeSegLen)
            {
                changeDir = (secondSeg.posNow - firstSeg.posNow).normalized;
            }

            Vector2 changeAmount = changeDir * error;
            // The pair touching the pinned point moves only its free end, by the full correction,
            // so the anchor never drifts. Other pairs split it half and half.
            if (i != 0)
            {
                firstSeg.posNow -= changeAmount * 0.5f;
                this.ropeSegments[i] = firstSeg;
                secondSeg.posNow += changeAmount * 0.5f;
                this.ropeSegments[i + 1] = secondSeg;
            }
            else
            {
                secondSeg.posNow += changeAmount;
                this.ropeSegments[i + 1] = secondSeg;
            }
        }
    }

    private void DrawRope()
    {
        float lineWidth = this.lineWidth;
        this.lineRenderer.startWidth = lineWidth;
        this.lineRenderer.endWidth = lineWidth;

        Vector3[] ropePositions = new Vector3[this.segmentLength];
        for (int i = 0; i < this.segmentLength; i++)
        {           //llama a cada punto
            ropePositions[i] = this.ropeSegments[i].posNow;      //y le asigna la posición en vector3 a cada segmento
            // The simulation is 2D, so z is taken from the anchor to keep the whole line in its
            // plane.
            ropePositions[i] = new Vector3(ropePositions[i].x, ropePositions[i].y, ANCLAJE.transform.position.z);
        }

        this.lineRenderer.positionCount = ropePositions.Length;     //le da informacion al lineRenderer para dibujar, en este caso la cantidad de segemntos que sacará
        this.lineRenderer.SetPositions(ropePositions);      //dibuja la posición de cada segmento
    }
}
