using Xunit;

// The plug-ins keep one model and one document each, as their hosts do: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALSALIO.Tests
{
	internal static class TestModel
	{
		// A storey of a building on a site, the place the element tests put their elements.
		internal static DALSALIO.IFC.IfcBuildingStorey Storey(DALSALIO.IFC.STPModelData m)
		{
			return new DALSALIO.IFC.IfcBuildingStorey(new DALSALIO.IFC.IfcBuilding(new DALSALIO.IFC.IfcSite(m, "Site", new System.Collections.Generic.List<int>()), "Building"), "Level 1", 0.0);
		}
	}
}
