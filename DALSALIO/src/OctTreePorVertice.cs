using DALSALIO.Geometry;
using Rhino.Geometry;

/// <summary>
/// NodeOctTree es un sistema de clasificación espacial basado en 
/// la clasificación de 8 hojas por división de un cubo original 
/// que actúa como contenedor de todo.
/// </summary>
internal class OctTreePorVertice : NodeOctTree
{
    public OctTreePorVertice( double deltaTolerancia)
        : base(deltaTolerancia) { }

    public OctTreePorVertice(double deltaTolerancia, BoundingBox Bbox)
        : base(deltaTolerancia, Bbox) { }

    /// <summary>
    /// Creates a vertex item at the given position, inserts it, and returns it. No check is made
    /// for an existing item within tolerance.
    /// </summary>
    internal override TreeNode Add(int identificador, Point3d posición)
    {
        var nuevoNodo = new NodoOctTreePorVertice(identificador, posición);
        this.Insert(nuevoNodo);
        return nuevoNodo;
    }
}
