namespace DALSALIO.IFC
{
    /// <summary>
    /// A measure value that can stand where a measure is selected.
    /// </summary>
    public partial interface IMeasureSelect { }

    /// <summary>
    /// SELECT IfcSpecularHighlightSelect: a specular exponent or a specular roughness.
    /// </summary>
    public partial interface IfcSpecularHighlightSelect { }

    /// <summary>
    /// A value that can serve as a bending parameter of a reinforcing bar.
    /// </summary>
    public partial interface IfcBendingParameterSelect { }

    /// <summary>
    /// The geometry a structural or space connection is made at (a point or a vertex).
    /// </summary>
    public partial interface ConnectionGeometry
    {
        int Index { get; }
    }

    /// <summary>
    /// An entity that a pair or list node refers to by its id.
    /// </summary>
    public partial interface IndexedNode
    {
        int Index { get; }
    }
}
