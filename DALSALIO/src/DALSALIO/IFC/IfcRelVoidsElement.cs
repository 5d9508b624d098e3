/*
 * Records one void relationship between a host element and a subtracting feature, held as two
 * indices into the model's shared entity list stp.STP and looked up again each time a property is
 * read. Building it from components, or calling LinkRelations on a parsed instance, ties it to
 * both ends: it is added to the host's voids list and set as the feature's voidsElement. STPData
 * writes both indices after the base fields, in the same order ParseVoidsFields reads them.
 * Tree-node requests, geometry requests and child destruction are passed on to the void feature.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
namespace DALSALIO.IFC
{
	/// <summary>
	/// Associates an IfcFeatureElementSubtraction (subtractive 3D geometric item) to an 'attached' IfcElement.
	/// </summary>
	public class IfcRelVoidsElement : IfcRelDecomposes
	{
		internal static string VoidsElementKeyword = "IFCRELVOIDSELEMENT";
		public override string KeyWord => VoidsElementKeyword;
		/// <summary>
		/// Position of the host element in stp.STP; only the index is stored, so the entity is
		/// found again on every access.
		/// </summary>
		int hostIndex;
		int voidIndex;
		/// <summary>
		/// The as-casts return null when the slot holds another entity type, so callers of these
		/// properties must check for null.
		/// </summary>
		internal IfcElement HostElement => stp.STP[hostIndex] as IfcElement;
		internal IfcFeatureElementSubtraction VoidElement => stp.STP[voidIndex] as IfcFeatureElementSubtraction;
		/// <summary>
		/// Same entity as VoidElement, under a second name.
		/// </summary>
		internal IfcFeatureElementSubtraction Opening => VoidElement;
		internal IfcRelVoidsElement() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a">IfcRelVoidsElement to duplicate</param>
		internal IfcRelVoidsElement(IfcRelVoidsElement a) : base(a)
		{
			hostIndex = a.hostIndex;
			voidIndex = a.voidIndex;
		}
		/// <summary>
		/// create from components
		/// </summary>
		/// <param name="buildingElement"></param>
		/// <param name="subtract"></param>
		/// <param name="genData"></param>
		internal IfcRelVoidsElement(IfcElement buildingElement, IfcFeatureElementSubtraction subtract, List<int> genData) : base(buildingElement.stp, genData)
		{
			hostIndex = buildingElement.index;
			// The relation is registered on the host and on the feature right away; parsed
			// instances get the same two links later, in LinkRelations.
			buildingElement.voids.Add(this);
			voidIndex = subtract.index;
			subtract.voidsElement = this;
		}
		/// <summary>
		/// create from STPData
		/// </summary>
		/// <param name="strDef"></param>
		/// <returns></returns>
		internal static IfcRelVoidsElement Parse(string strDef)
		{
			IfcRelVoidsElement ret = new IfcRelVoidsElement();
			int at = 0;
			// The parameterless constructor leaves the object unlinked; until LinkRelations runs
			// it holds only the two indices.
			ParseVoidsFields(ret, UtilityIFC.Options.SplitLineFields(strDef), ref at);
			return ret;
		}

		internal static void ParseVoidsFields(IfcRelVoidsElement c, List<string> arrFields, ref int ipos)
		{
			IfcRelationship.parseFields(c, arrFields, ref ipos);//skip IfcRelDecomposes
			// Host index first, then void index; STPData writes them in this same order, so the
			// two must change together.
			c.hostIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);
			c.voidIndex = UtilityIFC.Options.ParseIndex(arrFields[ipos++]);

		}
		internal override string STPData()
		{
			return base.STPData() + "," + UtilityIFC.Options.WriteIndex(hostIndex) + "," + UtilityIFC.Options.WriteIndex(voidIndex);
		}

		internal override void LinkRelations()
		{
			// Type-checked lookups: if a slot holds some other entity type, that end is skipped
			// without error.
			if(stp.STP[hostIndex] is IfcElement e)
				e.voids.Add(this);
			if(stp.STP[voidIndex] is IfcFeatureElementSubtraction ifcvoid)
				ifcvoid.voidsElement = this;
		}


		#region Operators
		internal List<GeometryBase> GetVoidGeometries(bool toRhino)
		{
			// Direct cast, unlike the guarded lookups above, so a slot of another type throws
			// InvalidCastException here.
			return ((IfcFeatureElementSubtraction)stp.STP[voidIndex]).GetGeometries(toRhino);
		}
		#endregion


		#region Node Functions

		public override void RequestNodes(Forms.TreeViewStrategy treeView, Forms.TreeNodeBase node)
		{
			// Node building is handed to the opening, so the relationship adds no tree node of its
			// own.
			if (VoidElement is IfcFeatureElementSubtraction ifcfe)
				ifcfe.RequestNodes(treeView, node);

		}
		public override void RequestRootNode(Forms.TreeNodeBase node, bool expand)
		{
			if (VoidElement is IfcFeatureElementSubtraction ifcfe)
				ifcfe.RequestRootNode(node, false);
		}

		public override bool Destruct(bool children)
		{
			// With children true, the void feature is destroyed first, and then the base
			// destruction of this relationship runs.
			if (children)
			{
				if (stp.STP[voidIndex] as IfcFeatureElementSubtraction is IfcFeatureElementSubtraction ifcfe)
					ifcfe.Destruct(true);
			}
			return base.Destruct(children);
		}
		#endregion
	}
}
