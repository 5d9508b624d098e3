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
    public class ggCreateIFCProjectSS3 : ggGuidComp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ggCreateIFCProjectSS3()
            : base("06.05 Create IFC Project", "Project", "A entity IfcProject representing the project identifying the unique project", ModelBuilder.rootName, ModelBuilder.componentGroupRoot3)
        {
        // Hidden keeps the component off the toolbar panels while files that already contain it
        // still load it.
        this.Hidden = true;
        }

        /// <summary>
        /// Hidden exposure, so the component cannot be placed from the ribbon; ComponentGuid still
        /// lets saved definitions find it.
        /// </summary>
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
            // The default "MyProject" means input 0 normally yields a value, so the name check
            // below only fails if the default is removed or the wire carries no data.
            pManager.AddTextParameter("Name", "Name", "The name to be used within IfcProject. It is REQUIRED.", GH_ParamAccess.item, "MyProject");
            pManager.AddTextParameter("Description", "Description", "The description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("LongName", "LongName", "A longer term name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Phase", "Phase", "The current project phase", GH_ParamAccess.item, "");
            // OPTIONAL
            pManager.AddTextParameter("GUID", "GUID", "The GLOBAL ID of the project. (OPTIONAL) If no guid is specified, a new will be created", GH_ParamAccess.item, "");
            // Sites are NOT OPTIONAL AS A SITE FUNCTION AS THE SPATIAL CONTAINER
            pManager.AddGeometryParameter("Site", "Site", "IfcSite which act as the \"aggregator\" for the sites.", GH_ParamAccess.item);
            // Geometric representation contexts are OPTIONAL
            pManager.AddGenericParameter("3dContext", "3dContext", "3dContext", GH_ParamAccess.item);

            // Index 5 (Site) is the only input left required; the order of the Add calls above
            // sets these indices, so reordering inputs means updating this line and every
            // DA.GetData index in SolveInstance.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[6].Optional = true;
        }

        /// <summary>
        /// register output parameters
        /// </summary>
        /// <param name="pManager">Output Parameter Manager</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Output is a single GH_IFCProject item per solve, registered as geometry so it can
            // wire into geometry-typed inputs.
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
                // Only one project may be registered at a time: if the model already holds a
                // context, the component reports an error and outputs nothing rather than
                // replacing it.
                if (ModelBuilder.ifcModel.Context != null)
                {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Initial Model Builder must be called (as root)");
                    return;
                }
                else
                {
                    // Base solve runs before inputs are read; setData(usedIDs) from the base class
                    // is called after the project is built.
                    base.SolveInstance(DA);
                    // name starts as null so that a failed read of input 0 skips the whole build
                    // instead of creating an unnamed project.
                    string name = null; string lname = ""; string phase = ""; string guid = "";
                    string description = "";
                    // Collects the ids the IfcProject constructor assigns, so they can be handed
                    // to setData after construction.
                    List<int> usedIDs = new List<int>();

                    GH_IFCSpatialStructureElement emplacement = null;
                    if (DA.GetData(0, ref name))
                    {
                        // Optionals
                        DA.GetData(1, ref description);
                        DA.GetData(2, ref lname);
                        DA.GetData(3, ref phase);
                        // Empty guid is passed to getGuid below, which per the input description
                        // creates a new id.
                        DA.GetData(4, ref guid);

                        // A missing site leaves the solve with no output and no runtime message;
                        // emplacement is never null past this line.
                        if (!DA.GetData(5, ref emplacement)) { return; }  // OK at this time, just to overruling other calls (spatial structures are not optional anymore)
                        // Pre-constructed so GetData has a target; geomCon stays null when input 6
                        // is unconnected, and then no 3D context is added.
                        GH_IFCGeometricRepresentationContext geomContext = new GH_IFCGeometricRepresentationContext();
                        IfcRepresentationContext geomCon = null;
                        if (DA.GetData(6, ref geomContext)) { geomCon = (IfcRepresentationContext)geomContext.Value; }

                        // The project can hang off either an IfcSite or an IfcBuilding; any other
                        // spatial element falls to the error branch and registers no project.
                        if (emplacement.Value is IfcSite)
                        {
                            // Units come from the active Rhino document at solve time, so changing
                            // document units changes the project built on the next solve.
                            YMProject = new IfcProject(emplacement.Value as IfcSite, name, GGRhino.ActiveUnits(), usedIDs) { Guid = getGuid(guid), Description = description, LongName = lname, Phase = phase };
                            // The 3D context is attached before the project is published to the
                            // model builder, so readers of Context see it complete.
                            if (geomCon != null) { YMProject.AddRepresentationContext(geomCon); }
                            // From here on every later solve of any project component hits the
                            // non-null check above until ClearData resets it.
                            ModelBuilder.ifcModel.Context = YMProject;                // Let the overmind (Model Builder) know about it
                            GH_IFCProject model = new GH_IFCProject(YMProject);      // Init. data, new project no user data
                            setData(usedIDs);
                            DA.SetData(0, model);
                        }
                        else if (emplacement.Value is IfcBuilding)
                        {
                            // Same sequence as the site branch; the two must stay in step because
                            // only the constructor overload differs.
                            YMProject = new IfcProject(emplacement.Value as IfcBuilding, name, GGRhino.ActiveUnits(), usedIDs) { Guid = getGuid(guid), Description = description, LongName = lname, Phase = phase };
                            if (geomCon != null) { YMProject.AddRepresentationContext(geomCon); }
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
            // Resetting Context here is what allows the next solve to create the project again;
            // without it the non-null check would block every re-solve.
            base.ClearData();
            ModelBuilder.ifcModel.Context = null;        // When clearning all data (solution set to ZERO e.g. we clear everything, since project is re-created!)
        }

        /// <summary>
        /// callback function for generating a Unique ID for this object
        /// </summary>
        public override Guid ComponentGuid
        {
            // Fixed id that saved definitions use to find this component; changing it orphans
            // existing files.
            get { return new Guid("6ed1a5d3-08d0-401a-b14c-45d1b3af72c3"); }
        }

        /// <summary>
        /// callback function to provide an icon within grasshopper
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // Shares its icon with the other project components.
                return DALSALIO.Properties.Resources.qfk;
            }
        }
    }
}
