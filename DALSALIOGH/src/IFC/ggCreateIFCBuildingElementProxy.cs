using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBuildingElementProxy : ggCreateIFCElementGeneric
    {
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCBuildingElementProxy class.
		/// </summary>
		public ggCreateIFCBuildingElementProxy()
		  : base("ggCreateIFCBuildingElementProxy", "prireVikBuildingElementProxy",
			  "Create an IfcBuildingElementProxy. Optionally, can add name",
			  "gg", "IFC")
		{
		}
        public override GH_Exposure Exposure => Exposures.Element;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("Body", "B", "geometry shape of the IfcBeam", GH_ParamAccess.item);
			pManager.AddGenericParameter("Params", "IP", "additional IfcBeam parameters", GH_ParamAccess.item);
			pManager.AddGeometryParameter("Placement", "sh", "Placement", GH_ParamAccess.item);
			// Build IfcRelAssociatesMaterial
			pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
			
			// Params (1) and material (3) are optional. Body (0) and placement (2) are required.
			pManager[1].Optional = pManager[3].Optional = true;
		}

		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcBuildingElementProxy", "IP", "IfcBuildingElementProxy", GH_ParamAccess.item);
		}

		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCProduct pProd = null;
            if (DA.GetData(0, ref pProd))
			{
				GH_IFCElemParams pPar = new GH_IFCElemParams();
				// Unwired params leave defaults apart from a generated GUID.
				if (!DA.GetData(1, ref pPar))
				{
					pPar.Value.Guid = getGuid("");
				}
			
				GH_IFCMaterial pMat = null;
				IfcMaterial mat = null;
				// The 'as' cast makes a non-IfcMaterial value null. The proxy is then built
				// without a material and no error is raised.
				if (DA.GetData(3, ref pMat)) mat = (pMat.Value as IfcMaterial); // Element may have material without Type


				GH_IFCRepresentationItem pItem = null;
                // The material is read before this check, but nothing is output unless the
                // placement input is present.
                if (DA.GetData(2, ref pItem))
				{
					List<int> entityIds = new List<int>();
					// Build IfcBuildingElementProxy instance (Supertype)
					var tmpProxy = new IfcBuildingElementProxy((IfcProduct)pProd.Value, (IfcRepresentationItem)pItem.Value, entityIds)
					{
						GlobalId = pPar.Value.GlobalId,
						Name = pPar.Value.Name,
						Description = pPar.Value.Description,
						ObjectType = pPar.Value.ObjectType,
						Tag = pPar.Value.Tag,
						MaterialSelect = mat
					};

					// The proxy is wrapped as a generic building element, not as a beam-specific
					// type.
					var tmpElem = new GH_IFCBuildingElement(tmpProxy);
					setData(entityIds);
					DA.SetData(0, tmpElem);
				}
			}
		}

		public override Guid ComponentGuid => new Guid("cbe96656-c253-4b8a-9808-aaf6b5299f0c");

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qdo;
	}
}
