/*
 * Builds an IfcBuilding from optional geometry, names, guid and composition type, outputs it, and
 * then tries to attach it under a connected spatial element. SolveInstance unwraps the geometry
 * before reading anything else. It creates the building only when a name arrives at index 1, and
 * hands the shared temporary id list to setData. It sets the output before checking the parent at
 * index 7. A parent building must have a compatible composition type and a project is refused,
 * while other spatial elements receive the building through AddBuilding. There are no elevation
 * inputs, so neither elevation property is assigned.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Uses the base class's solve step, pman model, getGuid and setData in the same way as the
    /// building component with elevations.
    /// </summary>
    public class ggCreateIFCBuildingSS3 : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCBuildingSS3 class.
        /// </summary>
        public ggCreateIFCBuildingSS3()
              : base("Create IFC Building", "CrtBldg", "Create an IfcBuilding",
                  CommandCatogory.Create, global::SubCategory.CreateIfcObject)
        { Hidden = true; }
        /// <summary>
        /// Hidden exposure keeps this variant off the ribbon, while its ComponentGuid still
        /// resolves in saved definitions.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The indexes differ from the building component with elevations: geometry is input 0,
            // the name is 1 and the parent is input 7.
            pManager.AddGeometryParameter("Geometry Representation", "geom", "IfcRepresentationItem (geometry or cartesian transformation operator) or an IfcRepresentationMap (collection of geometry)", GH_ParamAccess.item);
            pManager.AddTextParameter("Building Name", "name", "one building only have one name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building Long Name", "longName", "one site only have one long name, it's optional", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building Description", "des", "one site only have one description, it's optional", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building ObjectType", "objType", "", GH_ParamAccess.item, "");
            // The empty default means getGuid receives empty text when nothing is wired.
            pManager.AddTextParameter("Building Guid", "guid", "if no guid inputted here, it will generate a guid randomly", GH_ParamAccess.item, "");
            ParamIfcElementCompositionEnum compositionParam = new ParamIfcElementCompositionEnum();
            // The persistent default gives index 6 a value even when it is unconnected, so the
            // read in SolveInstance does not leave the default goo untouched for lack of data.
            compositionParam.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(compositionParam, "Composition Type", "compos", "Must be connected to a SS Alt but SS IfcBuilding can provide the same fincation as SS alt", GH_ParamAccess.item);
            pManager.AddGeometryParameter("SpatialStructureElement", "SS", "a site ( from IFC standard) or a project or another building", GH_ParamAccess.item);
            // Only the name at index 1 and the composition at index 6 are left non-optional, and
            // the composition has its persistent default.
            pManager[0].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[7].Optional = true;
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // One output, holding the building as GH_IFCBuilding goo.
            pManager.AddGeometryParameter("Building", "Bldg", "Building", GH_ParamAccess.item);
        }
        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Exceptions, including a parent that cannot be cast to IfcSpatialElement, end in the
            // catch as an error message.
            try
            {
                // The base solve step runs first, before geometry or names are read.
                base.SolveInstance(DA);
                IGH_Goo geomInput = null;
                DA.GetData(0, ref geomInput);
                IfcRepresentationItem geom = null;
                List<int> lstTempId = new List<int>();
                // The geometry is unwrapped here and passed to the building below, together with
                // the ids that a map wrapper adds to lstTempId.
                if (geomInput != null)
                {
                    // A representation item is used directly as the building's geometry.
                    GH_IFCRepresentationItem shapeGH = geomInput as GH_IFCRepresentationItem;
                    if (shapeGH != null)
                    {
                        geom = (IfcRepresentationItem)shapeGH.Value;
                    }
                    else
                    {
                        GH_IFCRepresentationMap mapGH = geomInput as GH_IFCRepresentationMap;
                        if (mapGH != null)
                        {
                            // A map is wrapped in an IfcMappedItem, so the building always gets an
                            // item, never a map.
                            geom = new IfcMappedItem((IfcRepresentationMap)mapGH.Value, lstTempId);
                        }
                        else
                        {
                            // Goo of any other type only warns, and the building is still made
                            // with null geometry.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "An invalid geometry input was included!");
                        }
                    }
                }
                string buildingName = "";
                // With no name read, the solve ends here with an empty output, and any mapped item
                // made above is never passed to setData.
                if (DA.GetData(1, ref buildingName))
                {
                    string longName = "", buildingDescription = "", buildingGuid = "", objectType = "";
                    DA.GetData(2, ref longName);
                    DA.GetData(3, ref buildingDescription);
                    DA.GetData(5, ref buildingGuid);
                    DA.GetData(4, ref objectType);
                    // Pre-constructed so that the composition variable is never null, even if
                    // GetData fails.
                    GH_IFCElementCompositionEnum buildingCompositionType = new GH_IFCElementCompositionEnum();
                    DA.GetData(6, ref buildingCompositionType);
                    // Created in pman.Model; getGuid turns the possibly empty guid text into the
                    // building's Guid.
                    IfcBuilding building = new IfcBuilding(pman.Model, buildingName, geom, lstTempId)
                    {
                        Guid = getGuid(buildingGuid),
                        Description = buildingDescription,
                        ObjectType = objectType,
                        LongName = longName,
                        CompositionType = buildingCompositionType.Value
                    };
                    // The id list is complete here because both constructors that take it have
                    // already run.
                    setData(lstTempId);
                    // The output is already set, so a composition error below leaves the building
                    // output but not attached.
                    DA.SetData(0, new GH_IFCBuilding(building));

                    GH_IFCSpatialStructureElement GH_temp = null;
                    // If nothing arrives at index 7, the building is output without any parent.
                    if (DA.GetData(7, ref GH_temp))
                    {
                        IfcBuilding ifcBuilding = GH_temp.Value as IfcBuilding;
                        if (ifcBuilding != null)  //connect to building
                        {
                            // Under any parent building, a child type of NA is refused before the
                            // parent's own type is looked at.
                            if (buildingCompositionType.Value == IfcElementCompositionEnum.NA)
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the type of current selection is NA, incorrect!");
                                return;
                            }
                            // A parent of type NA or PARTIAL rejects every child: each of the
                            // three branches returns with an error.
                            if (ifcBuilding.CompositionType == IfcElementCompositionEnum.NA || ifcBuilding.CompositionType == IfcElementCompositionEnum.PARTIAL)
                            {
                                if (buildingCompositionType.Value == IfcElementCompositionEnum.PARTIAL)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the site type is NA or PARTIAL, cannot be PARTIAL!");
                                    return;
                                }
                                else if (buildingCompositionType.Value == IfcElementCompositionEnum.ELEMENT)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the site type is, NA or PARTIAL that cannot be ELEMENT!");
                                    return;
                                }
                                else
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the site type is NA or PARTIAL that cannot be ELEMENT or PARTIAL!");
                                    return;
                                }
                            }
                            else if (ifcBuilding.CompositionType == IfcElementCompositionEnum.COMPLEX)
                            {
                                // A COMPLEX parent refuses only a COMPLEX child, so for example an
                                // ELEMENT or PARTIAL child falls through to AddBuilding.
                                if (buildingCompositionType.Value == IfcElementCompositionEnum.COMPLEX)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the type of current selection is NA, incorrect!");
                                    return;
                                }
                            }
                            else if (ifcBuilding.CompositionType == IfcElementCompositionEnum.ELEMENT)
                            {
                                // An ELEMENT parent lets only a PARTIAL child through.
                                if (buildingCompositionType.Value != IfcElementCompositionEnum.PARTIAL)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the site type is ELEMENT, that cannot be PARTIAL!");
                                    return;
                                }
                            }
                        }
                        // Parents that are sites, or buildings that passed the checks above, reach
                        // AddBuilding; a project is refused first.
                        IfcSite ifcSite = GH_temp.Value as IfcSite;
                        if (ifcSite == null)
                        {
                            IfcProject ifcProject = GH_temp.Value as IfcProject;
                            if (ifcProject != null)
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a project, that cannot be PARTIAL!");
                                return;
                            }
                        }
                        ((IfcSpatialElement)GH_temp.Value).AddBuilding(building);
                    }
                }
            }
            catch (Exception ex)
            {
                // Message and stack trace are joined into a single runtime error; nothing is shown
                // in a dialog.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Something went wrong:" + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("C1061C4A-0A9F-4C66-83BC-8113FCB60014"); } }
        /// <summary>
        /// Shares the icon resource with the other building components.
        /// </summary>
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }
}
