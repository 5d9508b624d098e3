using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCBeam : ggCreateIFCElementGeneric
	{
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCBeam class.
		/// </summary>
		public ggCreateIFCBeam()
		  : base("ggCreateIFCBeam", "prireVikBeam",
			  "Create an ifc Beam. Optionally, can add a predefined type, name, GUID and storey.",
			  "gg", "IFC")
		{
		}
        public override GH_Exposure Exposure => Exposures.Element;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("Body", "B", "geometry shape of the IfcBeam", GH_ParamAccess.item);
			pManager.AddGenericParameter("IfcElemParams", "IP", "additional IfcBeam parameters", GH_ParamAccess.item);
			pManager.AddGeometryParameter("shape", "sh", "Geometry shape of the IfcBeam", GH_ParamAccess.item);
			var typeParam = new ParamIfcBeamType();
			typeParam.PersistentData.Append(new GH_IFCBeamTypeEnum());
			pManager.AddParameter(typeParam, "Type", "T", "Type", GH_ParamAccess.item);
			// Handles IfcRelAssociatesMaterial on creation
			pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
			
			// Indices follow registration order: 1 is the element params, 3 the type and 4 the
			// material. Body (0) and shape (2) are required.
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
			GH_IFCProduct pProd = null;
			// Without a body input no output is set at all.
			if (DA.GetData(0, ref pProd))
			{	
				GH_IFCElemParams pPar = new GH_IFCElemParams();
				// With no params wired, the default params object only gets a generated GUID.
				// GlobalId, Name and the other fields are taken from it as they stand.
				if (!DA.GetData(1, ref pPar))
				{
					pPar.Value.Guid = getGuid("");
				}
				
				GH_IFCRepresentationItem pItem = null;
				if (DA.GetData(2, ref pItem))
				{
					List<int> entityIds = new List<int>();
					
					// NOTDEFINED together with no material is the signal to skip creating an
					// IfcBeamType.
					GH_IFCBeamTypeEnum pBeamType = new GH_IFCBeamTypeEnum(IfcBeamTypeEnum.NOTDEFINED);
					DA.GetData(3, ref pBeamType);
					
					GH_IFCMaterial pMat = null;
					IfcMaterial mat = null;
					// A direct cast, so a material input holding a value that is not an
					// IfcMaterial throws here instead of becoming null.
					if (DA.GetData(4, ref pMat)) mat = (IfcMaterial)pMat.Value; // Element may have material without Type

					var tmpElem = new IfcBeam((IfcProduct)pProd.Value, null, (IfcRepresentationItem)pItem.Value, entityIds)
					{
						GlobalId = pPar.Value.GlobalId,
						Name = pPar.Value.Name,
						Description = pPar.Value.Description,
						ObjectType = pPar.Value.ObjectType,
						Tag = pPar.Value.Tag,
					};
					if (tmpElem != null)
					{
						// A type object is made when either a predefined type or a material is
						// present. A material alone still gets a type carrying NOTDEFINED, and the
						// material is attached to the type, not to the beam.
						if (!(pBeamType.Value == IfcBeamTypeEnum.NOTDEFINED && mat == null)) // Type (to associate) & material is optional for beam
						{
							// Build relation
							var sType = new IfcBeamType(GHConstants.ifcModel, pPar.Value.Name, pBeamType.Value, entityIds);
							if (mat != null) mat.Associates.Add(sType); // Has material
							sType.ObjectTypeOf.Add(tmpElem);
						}	
					}
					var tmpBeam = new GH_IFCBeam(tmpElem);
					// Relationship ids collected by the constructors are handed to the base class
					// before the output is set.
					setData(entityIds);
					DA.SetData(0, tmpBeam);
				}
			}
		}


		public override System.Guid ComponentGuid
		{
			get { return new Guid("77481a31-11fc-4518-b4a3-798652ed67ce"); }
		}

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgg;
	}
}
