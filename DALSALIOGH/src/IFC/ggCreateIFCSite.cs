/*
 * Builds an IfcSite entity from Grasshopper inputs and outputs it wrapped in a GH_IFCSite.
 * SolveInstance reads the representation items, name, description, GUID text and composition, then
 * creates the site either beneath a connected parent site or directly in the shared
 * ModelBuilder.ifcModel. Geometry, latitude, longitude and elevation are attached after
 * construction. The usedIDs list handed to the constructor is passed to setData from the base
 * ggGuidComp before the output is set. The input indices registered in RegisterInputParams are the
 * ones SolveInstance reads by number, so reordering parameters must be mirrored in both methods.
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
    public class ggCreateIFCSite : ggGuidComp
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ggCreateIFCSite()
            : base("06.05 Create IFC Site", "Site", "A construction site, potentially covering several buildings, and serving as the geographic focus for land acquisition, construction, operation, maintenance, repair(including limited renovation), and removal (including demolition) of a building. This class is atempering space class for a building. LifeCycles and space boundaries can be defined", ModelBuilder.rootName, ModelBuilder.componentGroupRoot3)
        {
            // Hidden turns off the viewport preview of this component's output.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Secondary exposure lists the component in the toolbar's second section instead
                // of hiding it.
                return (GH_Exposure.secondary);
            }
        }
        /// <summary>
        /// register input parameters
        /// </summary>
        /// <param name="pManager">Input Parameter Manager</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Index 0 uses list access so several representation items can be merged into one
            // shape, and it is optional so a site may have no geometry.
            var geometry = pManager.AddGeometryParameter("Representation (item)", "Rep(item)", "A(#34) IfcPropertDefinition which represents a unit of geometric representation for this building site. In this sense a building site could consist of different kinds of representations (Box, Mesh etc.)", GH_ParamAccess.list);
            // Index 1 has the default "MySite", so the name read that gates all of SolveInstance
            // succeeds even with nothing connected.
            int input = pManager.AddTextParameter("Name", "Name", "The name to be used for the attribute name in this specific context. It is REQUIRED.", GH_ParamAccess.item,"MySite");
            pManager.AddTextParameter("Description", "Description", "Descript the product and it's intended use in words...", GH_ParamAccess.item, "");
            pManager.AddNumberParameter("Latitude", "Latitude", "Latitude of construction location given in compound plane angular value (internally represented by a list of four integer values). The first three values are the degrees of latitude (-90/90) , minutes and seconds, while the fourth value represents fraction of seconds in millionth (10-6) part of degree. Default (zero) is for assignment to the equator", GH_ParamAccess.item);
            pManager.AddNumberParameter("Longitude", "Longitude", "Longitude of construction location given as compound plane angular value (internally represented by a list of four integer values). The first three values are the degrees of longitude (-90/90) , minutes and seconds, while the fourth value represents fraction of seconds in millionth (10-6) part of degree. Default (zero) is for assignment to the Greenwich Observatory in UK.", GH_ParamAccess.item);
            // Index 5 has a default of 0, so unlike latitude and longitude its GetData succeeds
            // when unconnected and ElevationOfRefHeight is then set to 0.
            pManager.AddNumberParameter("Elevation", "Elevation", "Elevation of construction location. The elevation is the height above mean sea level, usually given in terms of meter.", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("GUID", "GUID", "The GLOBAL ID of the project. (OPTIONAL) If no guid is specified, a new will be created", GH_ParamAccess.item, "");
            // OPTIONAL
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;

            // The GH_IFCElementCompositionEnum appended as persistent data gives input 7 a value
            // without any wire, which is what the component description calls the default.
            ParamIfcElementCompositionEnum composition = new ParamIfcElementCompositionEnum();
            composition.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(composition, "IfcElementCompositionEnum", "Composition", "Composition type of this entity as given in \"IfcElementCompositionEnum\" [.ELEMENT., .COMPLEX.]. Optional. Defaults to .ELEMENT.", GH_ParamAccess.item);

            // Index 8: a site connected here becomes the parent of the new site in SolveInstance.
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
                string guid = ""; 
                double gElevation = 0; double gLatitude = 0; double gLongitude = 0;
                List<GH_IFCRepresentationItem> tmpRepr = new List<GH_IFCRepresentationItem>();
                // When input 0 is unconnected the list stays empty, so Count is 0 and no
                // representation is attached further down.
                DA.GetDataList(0, tmpRepr);
                // Project creation
                if (DA.GetData(1, ref name))
                {
                    // Optionals
                    DA.GetData(2, ref lname);
                    // The GUID text is turned into the site's id by getGuid from the base class.
                    DA.GetData(6, ref guid);

                    GH_IFCElementCompositionEnum comp = new GH_IFCElementCompositionEnum();
                    DA.GetData(7, ref comp);

                    List<int> usedIDs = new List<int>();

                    GH_IFCSite master = null; IfcSite mySite;
                    // With a parent site connected, the new site is built from it, with null as
                    // the third argument; otherwise it is created directly in the shared model.
                    if (DA.GetData(8, ref master))
                        mySite = new IfcSite(master.Value as IfcSite, name, null, usedIDs) { Guid = getGuid(guid), Description = lname };
                    else
                    {
                        mySite = new IfcSite(ModelBuilder.ifcModel, name, usedIDs) { Guid = getGuid(guid), Description = lname };
                    }
                    // The composition from input 7 is applied whichever constructor was used.
                    mySite.CompositionType = comp.Value;
                    if (tmpRepr.Count > 0)
                    {
                        // For example, three connected items become one IfcShapeRepresentation
                        // holding all three, wrapped in a product definition shape with empty name
                        // and description.
                        mySite.Representation = new IfcProductDefinitionShape("", "", new IfcShapeRepresentation(tmpRepr.ConvertAll(a => a.Value as IfcRepresentationItem)));
                    }
                    // Latitude and longitude have no default, so they are set only when a value is
                    // supplied; each double is converted by IfcCompoundPlaneAngle.
                    if (DA.GetData(3, ref gLatitude)) { mySite.RefLatitude = new IfcCompoundPlaneAngle(gLatitude); }
                    if (DA.GetData(4, ref gLongitude)) { mySite.RefLongitude = new IfcCompoundPlaneAngle(gLongitude); }
                    if (DA.GetData(5, ref gElevation)) { mySite.ElevationOfRefHeight = gElevation; }

                    GH_IFCSite site = new GH_IFCSite(mySite);
                    // setData gets the ids list after the constructor has received it and before
                    // the output is published.
                    setData(usedIDs);
                    DA.SetData(0, site);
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
            get { return new Guid("3dc8cda2-86c1-492a-a361-f1c34afa137d"); }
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
