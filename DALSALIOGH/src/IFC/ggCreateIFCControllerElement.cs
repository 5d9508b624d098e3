/*
 * Grasshopper component that creates an IfcController inside a spatial container from a
 * representation item and an optional name. It outputs the controller wrapped as GH_IFCElement,
 * and the entity id list given to the IfcController constructor is passed to setData afterwards.
 */
using DALSALIO.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DALSALIO.IFC;
using System.Runtime.InteropServices;
using Grasshopper.GUI;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using Grasshopper.Kernel.Data;
using Grasshopper;
using Rhino.Geometry;
using Rhino;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCControllerElement : ggGuidComp
	{
		public ggCreateIFCControllerElement() : base("CreateIFCControllerElement", "Controller", "Controller.", "IFC", "")
		{
			Hidden = true;
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.hidden;
			}
		}

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("Representation", "R", "", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "N", "", GH_ParamAccess.item);
			pManager.AddGeometryParameter("Container", "C", "", GH_ParamAccess.item);
			ParamIfcControllerType v = new ParamIfcControllerType();
			pManager.AddParameter(v, "Type", "T", "", GH_ParamAccess.item);
			// Name and Type become optional in one assignment, while Representation and Container
			// must be supplied.
			pManager[1].Optional = (pManager[3].Optional = true);
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("Element", "E", "", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			GH_IFCRepresentationItem representation_select = null;
			// Solving stops without output when the representation item is missing.
			if (!DA.GetData<GH_IFCRepresentationItem>(0, ref representation_select))
			{
				return;
			}
			string name = "";
			// Name keeps the empty string when nothing is connected.
			DA.GetData<string>(1, ref name);
			GH_IFCSpatialStructureElement container_select = null;
			// A missing container also stops the solve, because the controller is constructed with
			// the container as its first argument.
			if (!DA.GetData<GH_IFCSpatialStructureElement>(2, ref container_select))
			{
				return;
			}
			GH_IFCControllerType element_type = new GH_IFCControllerType();
			DA.GetData<GH_IFCControllerType>(3, ref element_type);
			List<int> entityIds = new List<int>();
			// The constructor receives only the container product and the representation item; its
			// second and fourth arguments are null.
			IfcController ifc_element = new IfcController((IfcProduct)container_select.Value, null, (IfcRepresentationItem)representation_select.Value, null, entityIds)
			{
				Guid = getGuid(""),
				Name = name
			};
			GH_IFCElement element = new GH_IFCElement(ifc_element);
			setData(entityIds);
			DA.SetData(0, element);
		}

		public override Guid ComponentGuid
		{
			get
			{
				// Saved definitions find this component by this fixed id, so it must stay
				// unchanged.
				return new Guid("82f44577-e9d0-4763-88d9-1dfab8976c8d");
			}
		}

		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return DALSALIO.Properties.Resources.qfp;
			}
		}
	}
}
