/*
 * Creates a building together with a site and a project of its own, instead of taking a parent
 * from an input. When a name is present, SolveInstance builds a site named "Site Outside Project"
 * in pman.Model and a project from that site in metres. It then creates the building from the site
 * with no geometry. All three share one temporary id list, which goes to setData before the
 * building is output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBuildingSS : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCBuildingSS class.
        /// </summary>
        public ggCreateIFCBuildingSS()
              : base("Create IFC Building", "CrtBldg", "Create an IfcBuilding",
                  CommandCatogory.Create, global::SubCategory.CreateIfcObject)
        { Hidden = true; }
        /// <summary>
        /// Hidden exposure keeps this variant off the ribbon, while saved definitions that
        /// reference its ComponentGuid still load it.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The name has no default and is not optional, so without it the solve produces
            // nothing.
            pManager.AddTextParameter("Building Name", "name", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Building Description", "des", "one building only have one description, it's optional", GH_ParamAccess.item, "");
            pManager[1].Optional = true;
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
                    List<int> lstTempId = new List<int>();
                    // A new site and project are made on every solve, each with the fixed names
                    // given here.
                    IfcSite site = new IfcSite(pman.Model, "Site Outside Project", lstTempId);
                    // The returned project is not stored in a variable; it is built from the site
                    // with metres as the length unit.
                    new IfcProject(site, "Root Hell Project Quarters", Units.Length.m, lstTempId);
                    // Built from the site rather than from pman.Model, with null geometry and only
                    // the description set beyond the name.
                    IfcBuilding building = new IfcBuilding(site, buildingName, null, lstTempId)
                    {
                        Description = buildingDescription
                    };
                    GH_IFCBuilding ghBuilding = new GH_IFCBuilding(building);
                    // setData receives the list after the site, project and building constructors
                    // have all been given it.
                    setData(lstTempId);
                    DA.SetData(0, ghBuilding);
                }
            }
            catch (Exception ex)
            {
                // Errors show only as a runtime message here, with no dialog.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Something went wrong:" + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("4df176d3-d4b0-49d2-9235-4c1d3f420767"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }

}
