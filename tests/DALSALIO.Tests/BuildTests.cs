using Xunit;

namespace DALSALIO.Tests
{
	public class BuildTests
	{
		[Fact]
		public void CoreAssemblyIsTheOneThePluginsReference()
		{
			Assert.Equal("DALSALIO", typeof(DALSALIO.BCF.BcfTopicStatus).Assembly.GetName().Name);
		}
	}
}
