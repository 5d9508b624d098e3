namespace DALSALIO.IFC
{
	/// <summary>
	/// Holder the Revit components import statically.
	/// </summary>
	internal static partial class IfcExporter
	{
		// The model the Revit components build into (GHConstants.rvtModel).
		internal static STPModelData Context { get { return GHConstants.rvtModel; } }
	}
}
