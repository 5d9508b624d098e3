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
    public class ggCreateIFCProjectSS2 : ggGuidComp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ggCreateIFCProjectSS2()
            : base("06.05 Create IFC Project", "Project", "A entity IfcProject representing the project identifying the unique project", ModelBuilder.rootName, ModelBuilder.componentGroupRoot3)
        {
            // Hidden so existing definitions keep loading it while it stays off the toolbar.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure: reachable only through saved files via ComponentGuid.
                return (GH_Exposure.hidden);
            }
        }

        /// <summary>
        /// register input parameters
        /// </summary>
        /// <param name="pManager">Input Parameter Manager</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Default name keeps input 0 populated, so the build proceeds unless the wire supplies
            // no data.
            pManager.AddTextParameter("Name", "Name", "The name to be used within IfcProject. It is REQUIRED.", GH_ParamAccess.item, "MyProject");
            pManager.AddTextParameter("Description", "Description", "The description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("LongName", "LongName", "A longer term name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Phase", "Phase", "The current project phase", GH_ParamAccess.item, "");
            // OPTIONAL
            pManager.AddTextParameter("GUID", "GUID", "The GLOBAL ID of the project. (OPTIONAL) If no guid is specified, a new will be created", GH_ParamAccess.item, "");
            // Set before the Site input is added, so Site (index 5) stays required; the indices
            // here must match the GetData calls below.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
            // Sites are NOT OPTIONAL AS A SITE FUNCTION AS THE SPATIAL CONTAINER
            pManager.AddGeometryParameter("Site", "Site", "IfcSite which act as the \"aggregator\" for the sites.", GH_ParamAccess.item);
        }

        /// <summary>
        /// register output parameters
        /// </summary>
        /// <param name="pManager">Output Parameter Manager</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // One GH_IFCProject item is produced per solve.
            pManager.AddGeometryParameter("Output", "Output", "A IFC IfcProject entity represents the construction project identifying the unique project within the project context defined by IfcOwnerHistory.", GH_ParamAccess.item);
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
                // A project already registered in the model blocks creation; the component errors
                // and outputs nothing instead of updating it.
                if (ModelBuilder.ifcModel.Context != null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Initial Model Builder must be called (as root)");
                    return;
                }
                else
                {
                    base.SolveInstance(DA);
                    // name starts null so a failed read of input 0 skips construction entirely.
                    string name = null; string lname = ""; string phase = ""; string guid = "";
                    string description = "";
                    // Receives the ids used while building the project; passed to setData
                    // afterwards.
                    List<int> usedIDs = new List<int>();

                    GH_IFCSpatialStructureElement emplacement = null;
                    if (DA.GetData(0, ref name))
                    {
                        // Optionals
                        DA.GetData(1, ref description);
                        DA.GetData(2, ref lname);
                        DA.GetData(3, ref phase);
                        DA.GetData(4, ref guid);

                        // Without a site the solve ends silently with no output; past this line
                        // emplacement is non-null.
                        if (!DA.GetData(5, ref emplacement)) { return; }  // OK at this time, just to overruling other calls (spatial structures are not optional anymore)
                        
                        // Site and building are the only accepted parents; anything else gets an
                        // error and no project is registered.
                        if (emplacement.Value is IfcSite)
                        {
                            // Active Rhino units are read at solve time, so a unit change alters
                            // the project on the next solve.
                            YMProject = new IfcProject(emplacement.Value as IfcSite, name, GGRhino.ActiveUnits(), usedIDs) { Guid = getGuid(guid), Description = description, LongName = lname, Phase = phase };
                            // Publishing the project here makes every later solve stop at the
                            // non-null check until ClearData runs.
                            ModelBuilder.ifcModel.Context = YMProject;                // Let the overmind (Model Builder) know about it
                            GH_IFCProject model = new GH_IFCProject(YMProject);      // Init. data, new project no user data
                            setData(usedIDs);
                            DA.SetData(0, model);
                        }
                        else if (emplacement.Value is IfcBuilding)
                        {
                            // Mirrors the site branch apart from the constructor overload; keep
                            // both branches in step.
                            YMProject = new IfcProject(emplacement.Value as IfcBuilding, name, GGRhino.ActiveUnits(), usedIDs) { Guid = getGuid(guid), Description = description, LongName = lname, Phase = phase };
                            ModelBuilder.ifcModel.Context = YMProject;                // Let the overmind (Model Builder) know about it
                            GH_IFCProject model = new GH_IFCProject(YMProject);           // Init. data, new project no user data
                            setData(usedIDs);
                            DA.SetData(0, model);
                        }
                        else AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Spatial structure connections invalid");
                    }
                }
            }
            catch (Exception e) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "DALSALIO (#17) Project >> " + e.Message + e.StackTrace); }
        }

        /// <summary>
        /// clears all data
        /// </summary>
        public override void ClearData()
        {
            // Clearing Context lets the project be rebuilt on the next solve; otherwise the guard
            // above would reject it.
            base.ClearData();
            ModelBuilder.ifcModel.Context = null;        // When clearning all data (solution set to ZERO e.g. we clear everything, since project is re-created!)
        }

        /// <summary>
        /// callback function for generating a Unique ID for this object
        /// </summary>
        public override Guid ComponentGuid
        {
            // Persisted component id; must never change or saved definitions lose this component.
            get { return new Guid("444eb5c4-2b81-45c8-80da-208bbdfbae40"); }
        }

        /// <summary>
        /// callback function to provide an icon within grasshopper
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get {
                // Same icon as the other project components.
                return DALSALIO.Properties.Resources.qfk;
            }
        }
    }
}
