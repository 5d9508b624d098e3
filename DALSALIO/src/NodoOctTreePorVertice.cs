/*
 * Tree item that collects every point accepted by its distance test and keeps its Position at
 * their average, so lookups through the tree merge nearby points into one vertex.
 */
using DALSALIO.Geometry;
using Rhino.Geometry;

using System.Collections.Generic;

internal class NodoOctTreePorVertice : TreeNode
{
    internal List<Point3d> Points = new List<Point3d>();

    internal NodoOctTreePorVertice() { }

    internal NodoOctTreePorVertice(int identificador, Point3d posición)
        : base(identificador, posición)
    {
        this.Points.Add(posición);
    }  

    internal void AddPoint(Point3d posiciónNueva)
    {
        this.Points.Add(posiciónNueva);
        // Actualizar
        double sumX = 0, sumY = 0, sumZ = 0;
        for (int i = 0; i < this.Points.Count; i++)
        {
            sumX += this.Points[i].X;
            sumY += this.Points[i].Y;
            sumZ += this.Points[i].Z;
        }

        // Position is recomputed from all stored points: (0,0,0) and (2,0,0) give (1,0,0).
        this.Position =
            new Point3d(
                sumX / this.Points.Count,
                sumY / this.Points.Count,
                sumZ / this.Points.Count);
    }

    /// <summary>
    /// A successful check is not read-only: it appends the queried point and moves Position, so
    /// each FindNode hit on this item grows Points.
    /// </summary>
    internal override bool IsWithinDistance(Point3d posiciónNueva, double deltaTolerancia)
    {
        bool isWithin = base.IsWithinDistance(posiciónNueva, deltaTolerancia);
        if (isWithin)
        {
            this.AddPoint(posiciónNueva);
            return true;
        }
        else
        { return false; }
    }
}
