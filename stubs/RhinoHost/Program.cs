// Stand-in for the host program (see the README); it loads the plug-in and drives it.
namespace RhinoHost
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			return 0;
		}
	}
}
