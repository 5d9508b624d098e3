// Older names that files outside the IFC entities still use; each is the IFC class itself.
global using CableCarrierSegment = global::IfcFlowSegment;
global using CompositeProfileDef = global::IfcCompositeProfileDef;
global using LShapeProfileDef = global::IfcLShapeProfileDef;
global using SectionProfileDef = global::IfcTShapeProfileDef;
