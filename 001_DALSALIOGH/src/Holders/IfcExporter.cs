namespace DALSALIO.IFC
{
	/// <summary>
	/// Holder the Revit components import statically; its members are added where they are used.
	/// </summary>
	internal static partial class IfcExporter
	{
	}
}
