/*
 * A Grasshopper component that groups an IFC product and a representation item into a geographic
 * element, with identity fields taken from an element-params input. The build depends on the
 * static schema setting. Under IFC2X3 it builds an IfcBuildingElementProxy, which carries no
 * geographic kind. Otherwise it builds an IfcGeographicElement whose GeographicKind comes from the
 * integer type input. Either result is wrapped in a GH_IFCElement, and the style id list filled
 * during construction goes to setData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using static DALSALIO.GH.ggGHBasic;
using DALSALIO.Properties;

using Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// See IFC4 documentation for details.
	/// Hidden.
	/// </summary>
	public class ggCreateIFCGeographicElement : ggCreateIFCElementGeneric
	{
		public ggCreateIFCGeographicElement () : base ("GG IFC Geographic Element", "ggGeoElem", "Geographic element which can be used for grouping prireVik geometry together with other prireVik components and also for free-form or terrain modeling.", "prireVik", "Buildingelement") 
		{
			// Switches off the geometry preview for this component.
			Hidden = true;
		}
		public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"IFC Element(s)", 
				"ggGeom", 
				"prireVik Geometry to group as an Ifc Geographic Element.", 
				GH_ParamAccess.item
				);

			pManager.AddGenericParameter("IFC Element Params", "ggElemParams", "prireVik Parameters to apply to the Ifc Element geometry.", GH_ParamAccess.item);
			pManager.AddGeometryParameter(
				"IFC Object Placement", 
				"ggPlace", 
				"IFC Object Placement", 
				GH_ParamAccess.item
				);

			var pts = System.Enum.GetNames(typeof(DALSALIO.IFC.IfcGeographicElementTypeEnum));
			pManager.AddIntegerParameter(
				"Element Type",
				"ggType",
				"Element Type.\n" + SolveInstance_HelpResourceString(pts),
				GH_ParamAccess.item,
				(int)(DALSALIO.IFC.IfcGeographicElementTypeEnum.TERRAIN)
			);
			
			// The value editor attaches to index 3, the element type input just added.
			SetupEditorInterface(pManager[3] as Param_Integer, pts);
			
			// Only the element params input is optional. Product, placement and type must supply
			// data or SolveInstance returns early.
			pManager[1].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFC Element", "ggElem", "IFC Element", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{ 
			base.SolveInstance(DA);

			GH_IFCProduct ifcProduct = null;
			if (!DA.GetData<GH_IFCProduct>(0, ref ifcProduct))
				return;
			// The params start as a fresh wrapper. With no input, only GlobalId is filled via
			// getGuid(""), and name, description, tag and object type keep the wrapper's own
			// defaults.
			GH_IFCElemParams ifcElemParams = new GH_IFCElemParams ();
			if (!DA.GetData<GH_IFCElemParams>(1, ref ifcElemParams))
				ifcElemParams.Value.GlobalId = getGuid ("");
			GH_IFCRepresentationItem ifcRepresentationItem = null;
			// Input 2 is read as a representation item and passed to the constructor as such.
			if (!DA.GetData<GH_IFCRepresentationItem>(2, ref ifcRepresentationItem))
				return;
	
			var etype = DALSALIO.IFC.IfcGeographicElementTypeEnum.NOTDEFINED;
			// The index is seeded from NOTDEFINED, but a failed read returns. In practice the
			// registered TERRAIN default is what arrives when the input is untouched.
			int eytpe = (int) etype;
			if (!DA.GetData (3, ref eytpe))
				return;
			try { etype = (DALSALIO.IFC.IfcGeographicElementTypeEnum)eytpe;
			} catch (Exception) { }
			
			List<int> styleIds = new List<int> ();
			DALSALIO.IFC.IfcGeographicElement ifcBuildingElement;
			// Schema choice: IFC2X3 takes the proxy branch, and any other schema builds a true
			// geographic element.
			if (StepFileBits.IfcSchemaVersion == DALSALIO.IFC.Schema.IFC2X3) {
				// The proxy copies the identity fields but not etype, so the chosen element type
				// is dropped under IFC2X3.
				var ifcBuildingElement_2x3 = new DALSALIO.IFC.IfcBuildingElementProxy (
					                         (DALSALIO.IFC.IfcProduct)ifcProduct.Value, 
						                     (DALSALIO.IFC.IfcRepresentationItem)ifcRepresentationItem.Value, 
						                     styleIds
					                     ) { GlobalId = ifcElemParams.Value.GlobalId, 
					Name = ifcElemParams.Value.Name, 
					Description = ifcElemParams.Value.Description, 
					Tag = ifcElemParams.Value.Tag, 
					ObjectType = ifcElemParams.Value.ObjectType };
				
				if (ifcBuildingElement_2x3 == null)
					return;
				
				var newIfcElem = new GH_IFCElement (ifcBuildingElement_2x3);
				// In this branch setData runs before the output is set, and the method returns so
				// the IFC4 code below is skipped.
				setData (styleIds);
				DA.SetData (0, newIfcElem);
				return;
			}
			else
			{
			// Same identity fields as the proxy branch, plus GeographicKind set from the cast type
			// index.
			ifcBuildingElement = new DALSALIO.IFC.IfcGeographicElement (
				(DALSALIO.IFC.IfcProduct)ifcProduct.Value, 
				(DALSALIO.IFC.IfcRepresentationItem)ifcRepresentationItem.Value, 
				styleIds
				){ GlobalId = ifcElemParams.Value.GlobalId, 
				Name = ifcElemParams.Value.Name, 
				Description = ifcElemParams.Value.Description, 
				Tag = ifcElemParams.Value.Tag, 
				ObjectType = ifcElemParams.Value.ObjectType,
				GeographicKind = etype
			}; }

			if (ifcBuildingElement == null)
				return;
	
			var newIfcElement = new GH_IFCElement (ifcBuildingElement);
			// setData follows construction so it sees the ids the constructor placed in styleIds.
			setData (styleIds);
			DA.SetData (0, newIfcElement);
		}

		/// <summary>
		/// Provides an Icon for the component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get { return Resources.qfl; }
		}

		/// <summary>
		/// Gets the unique ID for this component. Do not change this ID after release.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("{1c8c37ec-b6cd-46d0-8674-befd9a505652}"); }
		}
	}
}
