/*
 * Builds a mechanical fastener from one shape representation, wrapped in an unnamed product
 * definition shape.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal partial class IfcMechanicalFastener
{
    internal IfcMechanicalFastener(IfcProduct container, IfcObjectPlacement plc, IfcShapeRepresentation rep, IfcMechanicalFastenerType type, List<int> owners) :
        base(container, type, plc, new IfcProductDefinitionShape("", "", rep, null, owners), owners) { }
}
