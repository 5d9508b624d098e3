// Another name of the value goo interface (GH_IfcEntities.cs), as ggCreateIFCMeasureWithUnit calls it.
global using GH_IFCDoubleSemantic = DALSALIO.GH.IFC.IGH_IFCValue;
