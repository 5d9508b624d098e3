using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class ggCreateIFCColumn : ggCreateIFCElementGeneric
	{
		/// <summary>
		/// Initializes a new instance of the ggCreateIFCColumn class.
		/// </summary>
		public ggCreateIFCColumn()
		  : base("ggCreateIFCColumn", "prireVikColumn",
			  "Create an IfcColumn. Optionally, can add a predefined type and name.",
			  "gg", "IFC")
		{
		}
        public override GH_Exposure Exposure => Exposures.Element;
		// Description of a storey input, shared with other components.
		internal const string BuildingStoreyDescription = "IfcBuildingStorey the element is related to";
		
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter("shape", "sh", "Geometry shape of the IfcBeam", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "N", "Name of IfcColumn", GH_ParamAccess.item);
			// *** <relation> ***
			pManager.AddGeometryParameter("Host", "H", "IfcSpatialStructureElement element is related to", GH_ParamAccess.item);
			// *** </relation> ***
			pManager.AddParameter(new ParamIfcColumnType(), "Type", "T", "Type", GH_ParamAccess.item);
			// Name (1) and type (3) are optional. Shape (0) and host (2) are required.
			pManager[1].Optional = pManager[3].Optional = true;
		}

		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("IfcColumn", "B", "IfcColumn", GH_ParamAccess.item);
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
				GH_String pName = new GH_String("");
				// The name stays empty when no name input is wired.
				DA.GetData(1, ref pName);
				
				GH_IFCSpatialStructureElement pSStruct = null;
				// No host means no column is built and no output is set.
				if (DA.GetData(2, ref pSStruct))
				{
					// *** Build params from GH inputs
					GH_IFCColumnTypeEnum pColumnType = new GH_IFCColumnTypeEnum(IfcColumnTypeEnum.NOTDEFINED);
					// An unwired type leaves the column with NOTDEFINED.
					DA.GetData(3, ref pColumnType);
					List<int> entityIds = new List<int>();
					// *** Build IfcColumn supertype object
					var tmpElem = new IfcColumn((IfcProduct)pSStruct.Value, null, (IfcRepresentationItem)pItem.Value, entityIds)
					{
						Guid = getGuid(""),
						//Element is related to IfcSpatialStructureElement
						Name = pName.Value,
						PredefinedType = pColumnType.Value
					};

					var tmpColumn = new GH_IFCBuildingElement(tmpElem);
					setData(entityIds);
					// The column is added to the host's spatial containment after setData and
					// before output, as in ggCreateIFCBeamSS2.
					pSStruct.AddRelContainedInSpatialStructure(tmpColumn);
					DA.SetData(0, tmpColumn); 
				}
			}
		}

		public override System.Guid ComponentGuid
		{
			get { return new Guid("e7ede2ec-8e04-49a6-ba0a-35bf0aac8d95"); }
		}

		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgj;
	}
}
