// Stand-in for the host's Grasshopper API. The plug-in imports these namespaces but calls
// nothing in them; each holds one empty internal type so that the imports resolve.
namespace Grasshopper.GUI.Base
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.GUI.Canvas.Interaction
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.GUI.Gradient
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.Kernel.Attributes
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.Kernel.Expressions
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.Kernel.Parameters.Hints
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.Kernel.Special
{
	internal static class NamespaceAnchor { }
}

namespace Grasshopper.Kernel.Utility
{
	internal static class NamespaceAnchor { }
}
