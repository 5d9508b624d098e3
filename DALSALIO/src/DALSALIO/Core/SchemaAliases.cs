// Other names of the schema and model-view enums used by callers.
global using Release = DALSALIO.IFC.Schema;
global using IfcSPFFSchema = DALSALIO.IFC.Schema;
global using IFC2x3Confomance = DALSALIO.IFC.ModelView;
global using eIFCversion = DALSALIO.IFC.Schema;
global using IfcSchemaStatus = DALSALIO.IFC.Schema;
global using SchemaVersion = DALSALIO.IFC.Schema;
global using IfcSchemaVersion = DALSALIO.IFC.Schema;
global using FileSchema = DALSALIO.IFC.Schema;
global using STPWriteOptions = DALSALIO.IFC.Schema;
global using ReleaseVersion = DALSALIO.IFC.Schema;
