/*
 * Declares the interfaces through which IFC classes expose their owning STPModelData, their
 * placement as a Rhino Transform and Plane, their geometry as Rhino Breps and their association
 * lists, plus the B-spline curve and surface form enums.
 */
namespace DALSALIO.IFC {
using System.Xml.Serialization;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;

    #region interfaces
    public interface IfcActorSelect : IfcInterface
    {
        STPModelData Model { get; }
    }

    public interface IfcAxis2Placement : IfcInterface
    {
        Transform Transform { get; }
        Plane Plane { get; }
    }

    /// <summary>
    /// Shares GetBrep(bool) and SetAtts with IfcCsgSelect, so a class that implements both fulfils
    /// them with one method each; only this interface adds GetBoundingBox.
    /// </summary>
    public interface IfcBooleanOperand : IfcInterface
    {
        Brep GetBrep(bool precise);
        BoundingBox GetBoundingBox(bool precise);
        void SetAtts(ObjectAttributes atts);
    }

    public interface IfcCsgSelect : IfcInterface
    {
        Brep GetBrep(bool precise);
        void SetAtts(ObjectAttributes atts);
    }

    public interface IfcDefinitionSelect : IfcInterface
    {
        IfcRelDeclares HasContext { get; set; }
        List<IfcRelAssociates> HasAssociations { get; }

        STPModelData Model { get; }
    }

    public interface IfcDerivedMeasureValue : IfcValue
    {
        double Measure { get; }
    }

    public interface IfcDocumentSelect : IfcInterface
    {
        STPModelData Model { get; }
        List<IfcRelAssociatesDocument> Associates { get; set; }
    }
    #endregion

    #region enums
    /// <summary>
    /// UNSPECIFIED is declared last (5 here, 10 in the surface form), so an unset value of either
    /// enum is the first form listed.
    /// </summary>
    public enum IfcBSplineCurveForm
    {
        POLYLINE_FORM,

        CIRCULAR_ARC,

        ELLIPTIC_ARC,

        PARABOLIC_ARC,

        HYPERBOLIC_ARC,

        UNSPECIFIED,
    }

    public enum IfcBSplineSurfaceForm
    {
        PLANE_SURF,

        CYLINDRICAL_SURF,

        CONICAL_SURF,

        SPHERICAL_SURF,

        TOROIDAL_SURF,

        SURF_OF_REVOLUTION,

        RULED_SURF,

        GENERALISED_CONE,

        QUADRIC_SURF,

        SURF_OF_LINEAR_EXTRUSION,

        UNSPECIFIED,
    }
    #endregion

}
