/*
 * Loop record that appends one entity reference, LoopIndex, after the IfcLoop fields, reading and
 * writing it in that same position.
 */
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

internal class EdgeLoop: IfcLoop
{
	internal static string LoopKeyword = "IFCLOOP";

	public override string KeyWord => LoopKeyword;
	internal int LoopIndex;
	internal EdgeLoop() { }
	internal EdgeLoop(EdgeLoop obj) : base(obj) { this.LoopIndex = obj.LoopIndex; }

	internal static EdgeLoop Parse(string strDef)
	{
		EdgeLoop me = new EdgeLoop();
		int sIndex = 0;
		ParseLoopFields(me, UtilityIFC.Options.parseFields(strDef), ref sIndex);
		return me;
	}

	internal static void ParseLoopFields(EdgeLoop me, List<string> x, ref int sIndex)
	{
		IfcLoop.ReadFields(me, x, ref sIndex);
		// The reference is kept as a raw id; nothing resolves it here.
		me.LoopIndex = UtilityIFC.Options.parseInt(x[sIndex++]);
	}

	internal override string STPData()
	{
		return base.STPData() + "," + UtilityIFC.Options.getReference(this.LoopIndex);
	}
}
