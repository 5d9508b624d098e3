using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBeamSS2 : ggCreateIFCElementGeneric
	{
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCBeamSS2 class.
		/// </summary>
		public ggCreateIFCBeamSS2()
		  : base("ggCreateIFCBeam", "prireVikBeam",
			  "Create an ifc Beam. Optionally, can add a predefined type, name, GUID and storey.",
			  "gg", "IFC")
		{
		}
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("shape", "sh", "Geometry shape of the IfcBeam", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "N", "Name of Ifc Beam", GH_ParamAccess.item);
			// *** <relation> ***
			pManager.AddGeometryParameter("Host", "H", "IfcSpatialStructureElement element is related to", GH_ParamAccess.item);
			pManager.AddParameter(new ParamIfcBeamType(), "Type", "T", "Type", GH_ParamAccess.item);
			// Build IfcRelAssociatesMaterial
			pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
			
			// Name, type and material are optional. Shape and host must be given or nothing is
			// output.
			pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;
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

            GH_IFCRepresentationItem shape = null;
			if (DA.GetData(0, ref shape))
			{
				GH_String name = new GH_String("");
				DA.GetData(1, ref name);

				GH_IFCSpatialStructureElement host = null;
				if (DA.GetData(2, ref host))
				{
					// NOTDEFINED together with no material means no type object is created.
					GH_IFCBeamTypeEnum pBeamType = new GH_IFCBeamTypeEnum(IfcBeamTypeEnum.NOTDEFINED);
					DA.GetData(3, ref pBeamType);
					
					GH_IFCMaterial pMat = null;
					IfcMaterial mat = null;
					// A direct cast, so a non-IfcMaterial value on this input throws.
					if (DA.GetData(4, ref pMat)) mat = (IfcMaterial)pMat.Value; // Element may have material without Type

					List<int> entityIds = new List<int>();

					var nBeam = new IfcBeam((IfcProduct)host.Value, null, (IfcRepresentationItem)shape.Value, entityIds)
					{
						Guid = getGuid(""),
						//Element is related to IfcSpatialStructureElement
						Name = name.Value,
					};
					// A material alone still creates an IfcBeamType with NOTDEFINED, because the
					// material is associated with the type object.
					if (!(pBeamType.Value == IfcBeamTypeEnum.NOTDEFINED && mat == null)) // Type (to associate) & material is optional for beam
					{
						// Build relation
						var beamType = new IfcBeamType(GHConstants.ifcModel, name.Value, pBeamType.Value, entityIds);
						if (mat != null) mat.Associates.Add(beamType); // Has material
						beamType.ObjectTypeOf.Add(nBeam);
					}

					var beam = new GH_IFCBeam(nBeam);
					setData(entityIds);
					// Unlike ggCreateIFCBeamSS, the beam is also registered in the host's spatial
					// containment. This happens after setData and before output.
					host.AddRelContainedInSpatialStructure(beam);
					DA.SetData(0, beam);
				}
			}   
		}

		public override Guid ComponentGuid => new Guid("f52a566c-2e86-40db-9b16-686def619dae");

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgg;
	}
}
