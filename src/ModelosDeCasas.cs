/*
 * Holds one house model's price, rent, capacity, build days and up to three resource costs, and
 * orders models by price.
 */
using UnityEngine;

public class ModelosDeCasas : System.IComparable<ModelosDeCasas>
{
    public string nombre;
    public int precio;
    public int beneficiosalquiler;
    public int capacidad;
    public int diasnecesariosparaconstruirse;
    public int recurso1;
    public int recurso2;
    public int recurso3;
    public int cantidadrecurso1;
    public int cantidadrecurso2;
    public int cantidadrecurso3;
    

    /// <summary>
    /// The arguments pair each resource id with its amount, which differs from the field order.
    /// </summary>
    public ModelosDeCasas(string Nombre, int Precio, int BeneficioAlquiler, int Capacidad, int DiasConstruccion,int idRecurso1,int CantidadRecurso1, int idRecurso2,int CantidadRecurso2 , int idRecurso3,int CantidadRecurso3 )
    {
        nombre = Nombre;
        precio = Precio;
        beneficiosalquiler = BeneficioAlquiler;
        capacidad = Capacidad;
        diasnecesariosparaconstruirse = DiasConstruccion;
        recurso1=idRecurso1;
        cantidadrecurso1=CantidadRecurso1;
        recurso2=idRecurso2;
        cantidadrecurso2=CantidadRecurso2;
        recurso3=idRecurso3;
        cantidadrecurso3=CantidadRecurso3;
    }

    public int CompareTo(ModelosDeCasas other)
    {
        if (other == null)
        {
            return 1;
        }

        // Sorting is ascending by price, and a null other sorts first. For example, 300 against
        // 500 gives -200, so the cheaper model comes before.
        return this.precio - other.precio;
    }

}
