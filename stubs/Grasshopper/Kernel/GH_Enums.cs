// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
namespace Grasshopper.Kernel
{
	public enum GH_ParamAccess
	{
		item,
		list
	}

	/// <summary>Toolbar placement of an object; hidden objects show on no panel.</summary>
	public enum GH_Exposure
	{
		hidden = -1,
		primary = 2,
		secondary = 4,
		tertiary = 8,
		quarternary = 16,
		quinary = 32,
		senary = 64,
		septenary = 128,
		obscure = 65536
	}

	public enum GH_RuntimeMessageLevel
	{
		Blank,
		Remark,
		Warning,
		Error
	}

	public enum GH_GetterResult
	{
		success,
		cancel,
		accept
	}

	public enum GH_ParamData
	{
		local,
		remote
	}

	public enum GH_ParamKind
	{
		floating,
		input,
		output
	}

	public enum GH_LoadingInstruction
	{
		Proceed,
		Abort
	}

	public enum GH_DataMapping
	{
		None,
		Flatten
	}

	public enum GH_Conversion
	{
		Secondary,
		Both
	}
}
