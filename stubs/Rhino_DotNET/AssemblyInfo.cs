// Stand-in for the Rhino 4 .NET SDK: the newer API's stand-in builds these types directly (Rhino.Runtime.Interop).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RhinoCommon")]
