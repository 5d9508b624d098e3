using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

// Other names under which the reader reaches existing entity classes. Each adds nothing: its
// keyword and Parse are those of the class it names.

internal partial class FanDevice : Fan { }
internal partial class PumpDevice : Pump { }
internal partial class FilterDevice : IfcFilter { }
internal partial class FastenerElement : Fastener { }
internal partial class MechanicalFastener : Fastener { }
internal partial class PlaneClippedSolid : IfcBooleanClippingResult { }
internal partial class MedicalDevice : IfcMedicalDevice { }
internal partial class MemberVariant : IfcMechanicalFastener { }
internal partial class MemberVariantType : IfcMechanicalFastenerType { }
internal partial class ProductVariantType : IfcMedicalDeviceType { }
internal partial class SpecialProfileDef : IfcCompositeProfileDef { }
internal partial class ShadingDeviceType : IfcShadingDeviceType { }
internal partial class ClippingPlane : IfcHalfSpaceSolid { }
internal partial class CartesianTransform2D : IfcCartesianTransformationOperator2D
{
    internal CartesianTransform2D(STPModelData m, IfcDirection dir, IfcDirection nor, Point2d coo, double sc, List<int> genData)
        : base(m, dir, nor, coo, sc, genData) { }
}
internal partial class MechanicalMaterial : IfcMechanicalMaterialProperties { }
internal partial class TendonElement : TendonType
{
    internal static string TendonKeyWord { get { return TendonTypeKeyword; } }
}
internal partial class TendonAnchor : TendonAnchorType
{
    internal static string TendonAnchorKeyWord { get { return AnchorTypeKeyword; } }
}

// The flow and control element names the spatial containment sorts by.
internal partial class FlowElement : IfcDistributionFlowElement { }
internal partial class ControlElement : IfcDistributionControlElement { }
