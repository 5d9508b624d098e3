using DALSALIO.Structure.Props;
using Xunit;

namespace DALSALIO.Tests
{
	public class CoreStructureTests
	{
		[Fact]
		public void CopiedSectionKeepsItsCappedMeshes()
		{
			StructIProperties hea200 = new StructIProperties("HEA200", 0.19, 0.2, 0.0065, 0.01, 0.018);
			hea200.genGeomXSect(0.0001);
			// A capped request gives more faces than the open one, with or without fillets.
			Assert.True(hea200.getMesh(InsertPoint.DEFAULT, true, true).Faces.Count > hea200.getMesh(InsertPoint.DEFAULT, false, true).Faces.Count);
			Assert.True(hea200.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count > hea200.getMesh(InsertPoint.DEFAULT, false, false).Faces.Count);
			StructIProperties copy = new StructIProperties(hea200);
			Assert.Equal(hea200.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count, copy.getMesh(InsertPoint.DEFAULT, true, false).Faces.Count);
		}
	}
}
