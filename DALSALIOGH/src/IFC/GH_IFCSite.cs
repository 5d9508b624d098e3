/*
 * Wraps a site and holds building wrappers, so drawing a site also draws each building and,
 * through it, each storey. Buildings are added and removed by reference and drawn in insertion
 * order before the site's own geometry.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class GH_IFCSite : GH_IFCSpatialStructureElement
	{
		/// <summary>
		/// Adding the same building twice keeps both entries; RemoveBuilding drops only the first
		/// equal one.
		/// </summary>
		internal List<GH_IFCBuilding> buildings = new List<GH_IFCBuilding>();

		public GH_IFCSite(IfcSite p)
			: base(p)
		{ }
		internal GH_IFCSite(GH_IFCSite a) : this((DALSALIO.IFC.IfcSite)a.Value) { }

		internal void AddBuilding(GH_IFCBuilding a) { buildings.Add(a); }
		internal  void RemoveBuilding(GH_IFCBuilding a) { buildings.Remove(a); }
		internal override void DrawVPMeshes(GH_PreviewMeshArgs args)
		{
			for (int i = 0; i < buildings.Count; i++)
				buildings[i].DrawVPMeshes(args);

			base.DrawVPMeshes(args);
		}
		internal override void DrawVPWires(GH_PreviewWireArgs args)
		{
			for (int i = 0; i < buildings.Count; i++)
				buildings[i].DrawVPWires(args);

			base.DrawVPWires(args);
		}
	}
}
