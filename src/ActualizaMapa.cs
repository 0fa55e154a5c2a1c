using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActualizaMapa : MonoBehaviour
{
    public GameObject posicionPlayer;
    public GameObject FirstSelectable;
    public float coordmapaXmin;//coordenadas del mapa
    public float coordmapaXmax;
    public float coordmapaYmin;
    public float coordmapaYmax;
    public float tamanymapax = 1000f;//tamaño del mapa en el menú
    public float tamanymapay=1000f;
    float esquinax;//este valor esquina x e y se pasa a la variable gloabl menuarriba para guardar la posición del menu del mapa en el juego, guarda el centro del bitmap no la esquina
    float esquinay;
    float centrox;
    float centroy;
    float diferenciayacentro;
    float relacx;//Relación de escala entre la imagen del mapa y las coordenadas del mapa del mundo del juego
    float relacy;
    float propx;
    float propy;
    float centroMx;//Centro de las coordenadas del mapa
    float centroMy;
    float diferenciayMacentro;


    public GameObject Rachel;


    public RectTransform imagenrect;
    public RectTransform centrotransform;

    /// <summary>
    /// The screen centre is read only once here, so later resolution changes are not reflected in
    /// esquinax and esquinay.
    /// </summary>
    void Start()
    {
        centrox = Screen.width * 0.5f;
        centroy = Screen.height * 0.5f;
        diferenciayacentro = 120;

        esquinax = centrox - (tamanymapax * 0.5f);
        esquinay = centroy - (tamanymapay * 0.5f);

        propx = tamanymapax * (Mathf.Abs(coordmapaXmin) + coordmapaXmax);
        propy = tamanymapay * (Mathf.Abs(coordmapaYmin) + coordmapaYmax);
        // Map pixels per world unit, e.g. X from -500 to 500 on a 1000 px map gives 1. Abs plus
        // max only equals the span when the minimum is zero or negative.
        relacx = tamanymapax / (Mathf.Abs(coordmapaXmin) + coordmapaXmax);
        relacy = tamanymapay / (Mathf.Abs(coordmapaYmin) + coordmapaYmax);

        centroMy = (Mathf.Abs(coordmapaYmin) + coordmapaYmax) * 0.5f;//los valores de coordmapaYmin vienen el negativos pero en realidad desde abajo son los mismos, para resumir let lo abs y sumo
        centroMy = coordmapaYmin + centroMy;
        Debug.Log("centroMy: " + centroMy);
        // World centre on X, e.g. Xmin -200 and Xmax 600 gives half 400 and centre 200.
        centroMx = (Mathf.Abs(coordmapaXmin) + coordmapaXmax) * 0.5f;
        centroMx = coordmapaXmin + centroMx;
    }

    public void ActualizaMapaHarvestDays()
    {
        // World z drives the map's vertical axis. The offsets are negated when applied, so a
        // player east of the centre moves the marker right.
        float posYjugador = (centroMy - VariablesGlobales.protagonista.transform.position.z) * relacy;
        float posXjugador = (centroMx - VariablesGlobales.protagonista.transform.position.x) * relacx;
        posicionPlayer.GetComponent<RectTransform>().localPosition = new Vector3(-posXjugador, -posYjugador, 0);//Nos aseguramos que la posición y rotación sea la del mapa, ya que DOTween crea conflictos de posición y rotación
        Vector3 rotQ = posicionPlayer.GetComponent<RectTransform>().transform.eulerAngles;
        // The marker's z rotation is set to the opposite of the player's yaw so that it turns the
        // same way on the map.
        rotQ.z = -VariablesGlobales.protagonista.transform.eulerAngles.y;
        posicionPlayer.GetComponent<RectTransform>().transform.eulerAngles = rotQ;
        if (VariablesGlobales.CONTROLLERACTIVADO)
            EventSystem.current.SetSelectedGameObject(FirstSelectable);//selecciona el botón de volver al juego
    }

    public void ActualizaMapaHarvestDaysScalado(Vector3 scalemapa)
    {
        relacx = tamanymapax *scalemapa.x/ (Mathf.Abs(coordmapaXmin) + coordmapaXmax);
        relacy = tamanymapay *scalemapa.y / (Mathf.Abs(coordmapaYmin) + coordmapaYmax);
        Debug.Log("relacx "+relacx+" relacy "+relacy);

        // The scaled version takes the centre from centrotransform instead of from the map bounds,
        // multiplied by the scale.
        centroMy = centrotransform.localPosition.y;
        Debug.Log("centrotransform.position.x " + centrotransform.position.x + " centrotransform.position.y " + centrotransform.position.y);
        centroMy = coordmapaYmin + centroMy * scalemapa.y;

        centroMx = centrotransform.localPosition.x;
        centroMx = coordmapaXmin + centroMx * scalemapa.x;
        Debug.Log("centroX " + centroMx + " centroY " + centroMy);
        Debug.Log("coordmapaXmin+centroMx*scalemapa.x " + centroMx + " coordmapaYmin+centroMy*scalemapa.y " + centroMy);

        float posYjugador = (centroMy - VariablesGlobales.protagonista.transform.position.z) * relacy;
        float posXjugador = (centroMx - VariablesGlobales.protagonista.transform.position.x) * relacx;

        posicionPlayer.GetComponent<RectTransform>().localPosition = new Vector3(-posXjugador, -posYjugador, 0);//Nos aseguramos que la posición y rotación sea la del mapa, ya que DOTween crea conflictos de posición y rotación
        Vector3 rotQ = posicionPlayer.GetComponent<RectTransform>().transform.eulerAngles;
        rotQ.z = -VariablesGlobales.protagonista.transform.eulerAngles.y;
        posicionPlayer.GetComponent<RectTransform>().transform.eulerAngles = rotQ;
        if (VariablesGlobales.CONTROLLERACTIVADO)
            EventSystem.current.SetSelectedGameObject(FirstSelectable);//selecciona el botón de volver al juego

    }

}
