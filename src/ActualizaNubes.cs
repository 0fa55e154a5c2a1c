using UnityEngine;

public class ActualizaNubes : MonoBehaviour {

    //al construir la nube, la anado a la matriz del mundo


    Vector3 escalainicial;

void Start()
{
    moduloscomunes.CreaNubeenMatriz(this.gameObject);

    // The scale is captured after registering in the matrix, and it is the base for every later
    // rescale.
    escalainicial=this.transform.localScale;

}


    public void ActualizaSegunLluvia()
    {
        // The scale is the initial scale times CLIMA*3, e.g. CLIMA 0.5 gives 1.5x. A CLIMA of 0
        // collapses the cloud to zero size.
        this.transform.localScale = new Vector3 ((escalainicial.x * (VariablesGlobales.CLIMA*3)), (escalainicial.y * (VariablesGlobales.CLIMA*3)), (escalainicial.z * (VariablesGlobales.CLIMA*3)));
    }


    

}
