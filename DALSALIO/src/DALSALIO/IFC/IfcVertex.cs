/*
 * Base topological vertex with no fields of its own, so parsing and writing go through
 * IfcTopologicalRepresentationItem.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
	public class IfcVertex: IfcTopologicalRepresentationItem
	{
		internal static string _keyWord = "IFCVERTEX";

		public override string KeyWord => _keyWord;

		internal IfcVertex() { }
		internal IfcVertex(IfcVertex obj) : base(obj) { }
		internal IfcVertex(
				STPModelData m,
				List<int> aliasIDs) : base(m, aliasIDs) { }

		internal static IfcVertex Parse(string strDef)
		{
			IfcVertex vertex = new IfcVertex();
			int fieldIndex = 0;
			parseFields(vertex, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
			return vertex;
		}

		internal static void parseFields(IfcVertex vertex, List<string> x, ref int fieldIndex)
		{
			IfcTopologicalRepresentationItem.parseFields(vertex, x, ref fieldIndex);
		}

		/// <summary>
		/// Unset here; subclasses that reference a point, such as IfcVertexPoint, override it with
		/// a real location.
		/// </summary>
		internal virtual Point3d _Pt3d => Point3d.Unset;

		public override bool Destruct(bool children)
		{
			return base.Destruct(children);
		}

	}
}
