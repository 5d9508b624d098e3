/*
 * Builds an IfcSite from Grasshopper inputs. It takes a single representation item and passes it
 * straight into the site's constructor, and when no item is given it creates the site directly in
 * the shared ModelBuilder.ifcModel instead. Latitude, longitude and elevation are applied after
 * construction. The usedIDs list given to the constructor goes to setData, and the wrapped site is
 * output. A value on input 8 is read as a GH_IFCProject only after the output has been set and
 * produces nothing but a warning.
 */
using System;
using System.Collections.Generic;
using DALSALIO.DALSALIORhino;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Represents a Ggasshopper component for IFC export. This is the creation of
    /// an IfcSite IFC which manages the project site. NO admin of sites yet
    /// </summary>
    public class ggCreateIFCSiteSS2 : ggGuidComp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ggCreateIFCSiteSS2()
            : base("06.05 Create IFC Site", "Site", "A construction site, potentially covering several buildings, and serving as the geographic focus for land acquisition, construction, operation, maintenance, repair(including limited renovation), and removal (including demolition) of a building. This class is atempering space class for a building. LifeCycles and space boundaries can be defined", ModelBuilder.rootName, ModelBuilder.componentGroupRoot3)
        {
            // Hidden turns off the viewport preview of this component's output.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps this component off the toolbar while existing instances
                // still load.
                return (GH_Exposure.hidden);
            }
        }
        /// <summary>
        /// register input parameters
        /// </summary>
        /// <param name="pManager">Input Parameter Manager</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Index 0 uses item access here, so at most one representation item reaches the site
            // per solve.
            var geometry = pManager.AddGeometryParameter("Representation (item)", "Rep(item)", "A(#34) IfcPropertDefinition which represents a unit of geometric representation for this building site. In this sense a building site could consist of different kinds of representations (Box, Mesh etc.)", GH_ParamAccess.item);
            // The default "MySite" lets the name read in SolveInstance succeed without a wire, so
            // the site is always built unless the input holds no data.
            int input = pManager.AddTextParameter("Name", "Name", "The name to be used for the attribute name in this specific context. It is REQUIRED.", GH_ParamAccess.item, "MySite");
            pManager.AddTextParameter("Description", "Description", "Descript the product and it's intended use in words...", GH_ParamAccess.item, "");
            pManager.AddNumberParameter("Latitude", "Latitude", "Latitude of construction location given in compound plane angular value (internally represented by a list of four integer values). The first three values are the degrees of latitude (-90/90) , minutes and seconds, while the fourth value represents fraction of seconds in millionth (10-6) part of degree. Default (zero) is for assignment to the equator", GH_ParamAccess.item);
            pManager.AddNumberParameter("Longitude", "Longitude", "Longitude of construction location given as compound plane angular value (internally represented by a list of four integer values). The first three values are the degrees of longitude (-90/90) , minutes and seconds, while the fourth value represents fraction of seconds in millionth (10-6) part of degree. Default (zero) is for assignment to the Greenwich Observatory in UK.", GH_ParamAccess.item);
            // The default 0 means elevation is always assigned when this input is left
            // unconnected.
            pManager.AddNumberParameter("Elevation", "Elevation", "Elevation of construction location. The elevation is the height above mean sea level, usually given in terms of meter.", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("GUID", "GUID", "The GLOBAL ID of the project. (OPTIONAL) If no guid is specified, a new will be created", GH_ParamAccess.item, "");
            // OPTIONAL
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;

            // The appended GH_IFCElementCompositionEnum gives input 7 a value without a wire.
            ParamIfcElementCompositionEnum composition = new ParamIfcElementCompositionEnum();
            composition.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(composition, "IfcElementCompositionEnum", "Composition", "Composition type of this entity as given in \"IfcElementCompositionEnum\" [.ELEMENT., .COMPLEX.]. Optional. Defaults to .ELEMENT.", GH_ParamAccess.item);

            // Index 8 is optional; SolveInstance reads it as a GH_IFCProject, not as a site.
            pManager.AddGeometryParameter("Product", "Product", "IfcSite which act as the \"aggregator\" for the sites.", GH_ParamAccess.item);
            pManager[8].Optional = true;
        }

        /// <summary>
        /// register output parameters
        /// </summary>
        /// <param name="pManager">Output Parameter Manager</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Site", "Site", "Site", GH_ParamAccess.item);
        }

        /// <summary>
        /// solve for an instance of the output goo
        /// </summary>
        /// <param name="DA">IGH_DataAccess interface</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string name = null; string lname = ""; 
                string guid="";
                double gElevation = 0; double gLatitude=0; double gLongitude=0;
                // Stays null unless input 0 supplies an item, and that result selects the
                // constructor below.
                GH_IFCRepresentationItem repr =null;
                // Project creation
                if (DA.GetData(1, ref name))
                {
                    // Optionals
                    DA.GetData(2, ref lname);
                    DA.GetData(6, ref guid);
                    // Filled only by the final check on input 8, after the site has been output.
                    GH_IFCProject master = null;
                    
                    GH_IFCElementCompositionEnum comp = new GH_IFCElementCompositionEnum();
                    DA.GetData(7, ref comp);
                    List<int> usedIDs = new List<int>();
                    IfcSite mySite = null;
                    // With an item, the site is built from the name and that item and is not given
                    // ModelBuilder.ifcModel; without one, it is created in the shared model.
                    if (DA.GetData(0, ref repr))
                        mySite = new IfcSite(name, repr.Value as IfcRepresentationItem, usedIDs) { Guid = getGuid(guid), Description = lname };
                    else
                    {
                        mySite = new IfcSite(ModelBuilder.ifcModel, name,usedIDs) { Guid = getGuid(guid), Description = lname };
                    }
                    // Latitude and longitude have no default, so they are set only when supplied;
                    // each double is converted by IfcCompoundPlaneAngle.
                    if (DA.GetData(3, ref gLatitude)) { mySite.RefLatitude = new IfcCompoundPlaneAngle(gLatitude); }
                    if (DA.GetData(4, ref gLongitude)) { mySite.RefLongitude = new IfcCompoundPlaneAngle(gLongitude); }
                    if (DA.GetData(5, ref gElevation)) { mySite.ElevationOfRefHeight = gElevation; }
                    GH_IFCSite site = new GH_IFCSite(mySite);
                    // setData receives the ids list after the constructor has been given it and
                    // before the site is output.
                    setData(usedIDs);
                    DA.SetData(0, site);
                    // Runs after SetData, so a connected value only adds a warning and leaves the
                    // site already output unchanged.
                    if (DA.GetData(8, ref master)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Based on site - IfcProject not used!"); }
                }
            }
            catch (Exception e) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "DALSALIO (#17) Project >> " + e.Message + e.StackTrace); }
        }

        /// <summary>
        /// Callback function for generating a Unique ID for this object
        /// </summary>
        public override Guid ComponentGuid
        {
            // Fixed id by which Grasshopper recognises this component in saved definitions;
            // changing it detaches existing instances.
            get { return new Guid("ab4f8331-9474-48a0-aefd-2224078db136"); }
        }

        /// <summary>
        /// Callback function to provide an icon within grasshopper
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qfx;
            }
        }
    }
}
