using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBeamSS : ggCreateIFCElementGeneric
	{
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCBeamSS class.
		/// </summary>
		public ggCreateIFCBeamSS()
		  : base("ggCreateIFCBeam", "prireVikBeam",
			  "Create an ifc Beam. Optionally, can add a predefined type, name, GUID and storey.",
			  "gg", "IFC")
		{
		}
		/// <summary>
		/// Hidden. It shares its name and nickname with the other beam components and is told apart
		/// only by ComponentGuid.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.hidden;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("shape", "sh", "Geometry shape of the IfcBeam", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "N", "Name of Ifc Beam", GH_ParamAccess.item);
			// *** <relation> ***
			pManager.AddGeometryParameter("Host", "H", "IfcSpatialStructureElement element is related to", GH_ParamAccess.item);
			pManager.AddParameter(new ParamIfcBeamType(), "Type", "T", "Type", GH_ParamAccess.item);
			
			// Name (1) and type (3) are optional. Shape (0) and host (2) are required.
			pManager[1].Optional = pManager[3].Optional = true;
		}

		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcBeam", "IfcBeam", "IfcBeam", GH_ParamAccess.item);
		}

		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

            GH_IFCRepresentationItem pItem = null;
			if (DA.GetData(0, ref pItem))
			{
				// Name defaults to an empty string when no name input is wired.
				GH_String pName = new GH_String("");
				DA.GetData(1, ref pName);

				GH_IFCSpatialStructureElement pSStruct = null;
				// With no host wired, no beam is produced.
				if (DA.GetData(2, ref pSStruct))
				{
					// The default here is BEAM, not NOTDEFINED as in the other beam components, so
					// an unwired type still yields a concrete predefined type.
					GH_IFCBeamTypeEnum pBeamType = new GH_IFCBeamTypeEnum(IfcBeamTypeEnum.BEAM);
					DA.GetData(3, ref pBeamType);

					List<int> entityIds = new List<int>();

					// The predefined type goes straight onto the beam. No IfcBeamType or material
					// relation is made, and the beam is not added to the host's containment.
					var tmpElem = new IfcBeam((IfcProduct)pSStruct.Value, null, (IfcRepresentationItem)pItem.Value, entityIds)
					{
						Guid = getGuid(""),
						//Element is related to IfcSpatialStructureElement
						Name = pName.Value,
						PredefinedType = pBeamType.Value
					};
					var tmpBeam = new GH_IFCBeam(tmpElem);
					setData(entityIds);
					DA.SetData(0, tmpBeam);
				}
			}   
		}

		public override Guid ComponentGuid => new Guid("a9b1047d-17bf-4788-ab2c-25ce06ce1a11");

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgg;
	}
}
