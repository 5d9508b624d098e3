using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Windows.Forms;

namespace DALSALIO.GH.IFC
{

    /// <summary>
    /// Hidden variant that requires a site or project root at input 3 and attaches the building to
    /// it.
    /// </summary>
    public class ggCreateIFCBuildingSS2 : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCBuildingSS2 class.
        /// </summary>
        public ggCreateIFCBuildingSS2()
              : base("Create IFC Building", "CrtBldg", "Create an IfcBuilding",
                  CommandCatogory.Create, global::SubCategory.CreateIfcObject)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Building Name", "name", "one building only have one name", GH_ParamAccess.item);
            pManager.AddTextParameter("Building Description", "des", "one building only have one description, it's optional", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building Guid", "guid", "Building Guid", GH_ParamAccess.item);
            // Runs before the geometry input is added, so input 3 stays required.
            pManager[1].Optional = pManager[2].Optional = true;
            pManager.AddGeometryParameter("Site Geometry Representation", "geom", "Site Geometry Representation", GH_ParamAccess.item);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Building", "Bldg", "Building", GH_ParamAccess.item);
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string buildingName = "";
                if (DA.GetData(0, ref buildingName))
                {
                    string buildingDescription = "";
                    DA.GetData(1, ref buildingDescription);
                    GH_IFCRoot root = null;
                    // Without a root, no building is made even when a name is given.
                    if (DA.GetData(3, ref root))
                    {
                        List<int> lstTempId = new List<int>();
                        string buildingGuid = "";
                        // If the guid is unconnected it stays empty and goes to getGuid.
                        DA.GetData(2, ref buildingGuid);
                        IfcBuilding building = new IfcBuilding(pman.Model, buildingName, null, lstTempId)
                        {
                            Guid = getGuid(buildingGuid),
                            Description = buildingDescription
                        };
                        GH_IFCBuilding ghBuilding = new GH_IFCBuilding(building);

                        GH_IFCSite site = root as GH_IFCSite;
                        if (site != null)
                        {
                            // A site root aggregates the building.
                            ((IfcSpatialElement)site.Value).AddBuilding(building);
                        }
                        else
                        {
                            GH_IFCProject proj = root as GH_IFCProject;
                            if (proj != null)
                            {
                                // For a project, the building joins the first aggregation
                                // relation beside any earlier children, and a solve anew drops the
                                // building it replaces; a project without relations throws, which
                                // ends up in the catch.
                                IfcRelAggregates rel = ((IfcObjectDefinition)proj.Value).Aggregates[0];
                                rel.AddRelatedObject(building);
                            }
                            else
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "A wrong building was passed in");
                                return;
                            }
                        }
                        // Runs only after a successful attach, since the error path returns first.
                        setData(lstTempId);
                        DA.SetData(0, ghBuilding);
                    }
                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Something went wrong:" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("719ff94f-acd1-40d2-bca2-39be97c76af7"); }
        }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }
}
