/*
 * Abstract base for sections described by a form and a ScaleFactor, which defaults to 1.0. Parse
 * picks the concrete subclass from a denomination string.
 */
using System;
using Rhino;
using Rhino.Geometry;
using DALSALIO.Structure.Props;
using DALSALIO.IFC;

internal abstract class StructFormProperties : StructBaseProperties
{
    public double ScaleFactor=1.0;

    #region constructors
    protected StructFormProperties()
    {
        ScaleFactor = 1.0;
    }
    protected StructFormProperties(StructFormProperties anEqA)
        : base(anEqA)
    {
        this.ScaleFactor = anEqA.ScaleFactor;
    }
    protected StructFormProperties(String name, double scaleFactor)
    {
        this.mName = name;
        this.ScaleFactor = scaleFactor;
    }
    #endregion
    #region public
    internal static StructFormProperties Parse(string denom, double scaleFactor)
    {
        // denom needs at least five characters. An 'L' at index 4 selects PolylineSection, and
        // anything else selects StructPolylineProperties.
        if (denom[4]=='L')
            return new PolylineSection(denom, scaleFactor);
        else
            return new StructPolylineProperties(denom, scaleFactor);
    }
    #endregion
    #region overrides public
    /// <summary>
    /// This class gives no scaled copy: the result is null.
    /// </summary>
    public override StructBaseProperties scale(double scale)
    {
        return null;
    }
    #endregion
}
