// Other names of the goo interfaces (GH_IfcEntities.cs), as the components call them: a component
// reading one takes any goo that implements it.
global using GH_IFCValue = DALSALIO.GH.IFC.IGH_IFCValue;
global using GH_IFCDoubleSemantic = DALSALIO.GH.IFC.IGH_IFCValue;
global using GH_IFCUnit = DALSALIO.GH.IFC.IGH_IfcUnit;
global using GH_IFCMaterialSelect = DALSALIO.GH.IFC.IGH_IFC_IfcMaterialSelectWrapper;
global using GH_IFCStyleAssignment = DALSALIO.GH.IFC.IGH_IfcStyleAssignment;
