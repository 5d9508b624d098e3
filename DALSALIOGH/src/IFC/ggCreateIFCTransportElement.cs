/*
 * A hidden, work-in-progress Grasshopper component that builds an IFC transport element under a
 * spatial structure element. It first creates an IfcTransportElementType from the name and chosen
 * type, then an IfcTransportElement from the spatial element, the representation item and that
 * type. Both get a fresh id from getGuid(""), and both constructors share one style id list that
 * is passed on to setData. Any property sets supplied are linked to the new element. The wrapped
 * element is registered on the spatial element via AddElm and then sent to the output.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using DALSALIO.Properties;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// This is WiP. Use only with confidence.
	/// </summary>
	public class ggCreateIFCTransportElement : ggGuidComp
	{
		public ggCreateIFCTransportElement () : base ("GG IFC WiP TransportElement", "ggTransport", "Group prireVik geometry together to create a distinct element that has prireVik properties and forms part of the prireVik project, which can be used to create individual schedules, costings, analyses, etc but as part of a larger project.","prireVik", "Distribution" )
		{
			Hidden = true;
		} 
		public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter(
				"Spatial Structure Element",
				"ggGeom",
				"The IFC Spatial Structure Element which the IFC element should be a child of.",
				GH_ParamAccess.item
			);

			pManager.AddGeometryParameter(
				"IFC Element", 
				"ggElem", 
				"prireVik Geometry to group as an IFC element.", 
				GH_ParamAccess.item
				);

			pManager.AddTextParameter(
				"Name",
				"ggName",
				"Optional name of the prireVik element.",
				GH_ParamAccess.item
			);
			// The transport type input uses the custom parameter with its picker menu.
			pManager.AddParameter(new ParamIfcTransportElementType(), "Transport Element Type", "ggType", "Transport Element Type", GH_ParamAccess.item);
			
			pManager.AddGenericParameter("IFC Property Set(s)", "ggPropSet", "Additional prireVik Property Sets for the Transport element.", GH_ParamAccess.list);

			// Name, transport type and property sets are optional. The spatial structure element
			// and the geometry are required.
			pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IFC Element", "ggElem", "IFC Element", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCRepresentationItem ifcRepresentationItem = null;
			
			// The geometry is read first. If it is missing the component returns before touching
			// any other input.
			if (!DA.GetData<GH_IFCRepresentationItem>(1, ref ifcRepresentationItem))
				return;
			// The name starts as an empty GH_String and stays empty when input 2 has no data. That
			// empty value is used for both the type and the element.
			GH_String ifcName = new GH_String("");
			DA.GetData<GH_String>(2, ref ifcName);
			
			GH_IFCSpatialStructureElement ifcSpatialStructureElement = null;
			if (!DA.GetData(0, ref ifcSpatialStructureElement))
				return;
			// A default-constructed type is used when input 3 gives nothing.
			GH_IFCTransportElementType transportelementtype = new GH_IFCTransportElementType();
			DA.GetData<GH_IFCTransportElementType>(3, ref transportelementtype);
			
			// One list is shared by the type and element constructors, so setData receives the ids
			// from both.
			List<int> styleIds = new List<int>();
			
			// The type is built against IFCSettings.Database and gets its own id, separate from
			// the element's.
			var transportElementType = new IfcTransportElementType(
					IFCSettings.Database,
					ifcName.Value,
					transportelementtype.Value,
					styleIds
					){
					Guid = getGuid("")
				};

			var ge =
				new IfcTransportElement(
					(IfcProduct)ifcSpatialStructureElement.Value,
					(IfcRepresentationItem)ifcRepresentationItem.Value,
					transportElementType,
					styleIds
					){
					Guid = getGuid(""),
					Name = ifcName.Value
				};

			GH_IFCElement fe = new GH_IFCElement (ge);
		
			List<GH_IFCPropertySet> ifcPropertySets = new List<GH_IFCPropertySet>();
			
			// GetDataList returns false when no sets are connected, and then no links are made.
			// Each set's Value must be an IfcPropertySetDefinition for the cast to succeed. That
			// set's DefinesByProperties relationship then gains the new element.
			if (DA.GetDataList(4, ifcPropertySets))
			{
				for (int i = 0; i < ifcPropertySets.Count; i++)
				{
					((IfcPropertySetDefinition)ifcPropertySets[i].Value).DefinesByProperties.AddRelatedObject(ge);
				}
			}
			
			setData(styleIds);
			
			// Adds the output wrapper to the incoming spatial element's own wrapper before
			// emitting it, so the spatial element's wrapper is modified as a side effect.
			ifcSpatialStructureElement.AddElm(fe);
			DA.SetData(0, fe);
		}

		/// <summary>
		/// Provides an Icon for the component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get { return Resources.qex; }
		}

		/// <summary>
		/// Gets the unique ID for this component. Do not change this ID after release.
		/// </summary>
		public override Guid ComponentGuid
		{
			get { return new Guid("{c1eb3352-f726-4b17-9839-9ab2bf3ae3ec}"); }
		}
	}
}
