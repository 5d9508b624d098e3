using System;
using System.Collections.Generic;
using DALSALIO.DALSALIORhino;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component to create a new IFC-project. If a project exists this is not updated!
    /// A project contains sites and a project represents the container of an IFC-model
    /// </summary>
    public class ggCreateIFCProjectSS : ggGuidComp
    {
        internal IfcProject project;

        /// <summary>
        /// constructor
        /// </summary>
        public ggCreateIFCProjectSS()
            : base("06.05 Create IFC Project", "Project", "A entity IfcProject representing the project identifying the unique project", ModelBuilder.rootName, ModelBuilder.componentGroupRoot3)
        {
            // Kept hidden from the toolbar while still loadable from existing files.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return (GH_Exposure.hidden);
            }
        }

        /// <summary>
        /// register input parameters
        /// </summary>
        /// <param name="pManager">Input Parameter Manager</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // No default values here, unlike the other project components: an unconnected Name
            // gives no data and nothing is built.
            int input = pManager.AddTextParameter("Name", "Name", "The name to be used within IfcProject. It is REQUIRED.", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "The description", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LongName", "A longer term name", GH_ParamAccess.item);
            pManager.AddTextParameter("Phase", "Phase", "The current project phase", GH_ParamAccess.item);
            // OPTIONAL
            pManager.AddTextParameter("GUID", "GUID", "GUID", GH_ParamAccess.item);

            // Only Name (index 0) is required; reordering the inputs means updating these indices
            // and the GetData calls.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        /// <summary>
        /// register output parameters
        /// </summary>
        /// <param name="pManager">Output Parameter Manager</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Output", "Output", "Output", GH_ParamAccess.item);
        }

        /// <summary>
        /// solve for an instance of the output goo
        /// </summary>
        /// <param name="DA">IGH_DataAccess interface</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                IfcProject YMProject;    // used in scene
                // Refuses to create a second project while one is registered in the model; nothing
                // is output in that case.
                if (ModelBuilder.ifcModel.Context != null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Initial Model Builder must be called (as root)");
                    return;
                }
                else
                {
                    base.SolveInstance(DA);
                    // name starts null so construction only happens when input 0 supplies a value.
                    string name = null; string lname = ""; string phase = ""; string guid = "";
                    string description = "";
                    List<int> usedIDs = new List<int>();

                    if (DA.GetData(0, ref name))
                    {
                        // Optionals
                        DA.GetData(1, ref description);
                        DA.GetData(2, ref lname);
                        DA.GetData(3, ref phase);
                        // Optional reads leave their "" initial values when unconnected; an empty
                        // guid goes to getGuid, which creates a new one.
                        DA.GetData(4, ref guid);

                        // This variant has no site input, so the project is built around a fresh
                        // IfcSite created here.
                        IfcSite site = new IfcSite(ModelBuilder.ifcModel, "", usedIDs);
                        // Units come from the active Rhino document at the time of the solve.
                        YMProject = new IfcProject(site, name, GGRhino.ActiveUnits(), usedIDs) { Guid = getGuid(guid), Description = description, LongName = lname, Phase = phase };
                        // Registering the project makes later solves stop at the check above until
                        // ClearData resets it.
                        ModelBuilder.ifcModel.Context = project = YMProject;                // Let the overmind (Model Builder) know about it
                        GH_IFCProject model = new GH_IFCProject(YMProject);      // Init. data, new project no user data
                        // usedIDs is filled by the constructor call above, so setData must follow
                        // it.
                        setData(usedIDs);
                        DA.SetData(0, model);
                    }
                }
            }
            catch (Exception e) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "DALSALIO (#17) Project >> " + e.Message + e.StackTrace); }
        }

        /// <summary>
        /// Frees the model's context when this component made it, so the next solve can create the
        /// project again.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();
            if (project != null)
            {
                project = null;
                ModelBuilder.ifcModel.Context = null;
            }
        }

        /// <summary>
        /// callback function for generating a Unique ID for this object
        /// </summary>
        public override Guid ComponentGuid
        {
            // Persisted component id; changing it breaks saved definitions.
            get { return new Guid("de439ddf-3c11-400a-81d7-d152c8a202a4"); }
        }

        /// <summary>
        /// callback function to provide an icon within grasshopper
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get {
                return DALSALIO.Properties.Resources.qfk;
            }
        }
    }
}
