/*
 * Builds an IfcBuilding in the model held by the base component from text, geometry, composition
 * and elevation inputs, outputs it, and then tries to attach it under a connected spatial element.
 * SolveInstance first unwraps the optional geometry. It reads the other inputs only when a
 * building name arrives, and creates the building with a temporary id list that goes to setData.
 * It sets the output before any parent check. The parent check compares composition types when the
 * parent is another building, refuses a project, and otherwise calls AddBuilding on the parent.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Relies on ggGuidComp for the base solve step, the pman model holder, getGuid and setData,
    /// all used in SolveInstance.
    /// </summary>
    public class ggCreateIFCBuilding : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCBuilding class.
        /// </summary>
        public ggCreateIFCBuilding()
              : base("Create IFC Building", "CrtBldg", "Create an IfcBuilding",
                  CommandCatogory.Create, global::SubCategory.CreateIfcObject)
        { Hidden = true; }
        /// <summary>
        /// Secondary exposure places this component in the lower tier of its ribbon panel, while
        /// the same-named variants below are hidden.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input 0 is what SolveInstance reads, as a GH_IFCSpatialStructureElement, to find the
            // parent the building is attached to.
            pManager.AddGeometryParameter("SpatialStructureElement", "SS", "a site ( from IFC standard) or a project or another building", GH_ParamAccess.item);
            // The empty default means getGuid receives empty text when nothing is wired here.
            pManager.AddTextParameter("Building Guid", "guid", "if no guid inputted here, it will generate a guid randomly", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building Name", "name", "one building only have one name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building Description", "des", "one site only have one description, it's optional", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Building ObjectType", "objType", "", GH_ParamAccess.item, "");
            // Index 5 is unwrapped in SolveInstance: an item is used as is, and a map is wrapped
            // in an IfcMappedItem.
            pManager.AddGeometryParameter("Geometry Representation", "geom", "IfcRepresentationItem (geometry or cartesian transformation operator) or an IfcRepresentationMap (collection of geometry)", GH_ParamAccess.item);
            pManager.AddTextParameter("Building Long Name", "longName", "one site only have one long name, it's optional", GH_ParamAccess.item, "");
            ParamIfcElementCompositionEnum compositionParam = new ParamIfcElementCompositionEnum();
            // Appending a freshly constructed enum goo as persistent data gives the composition
            // input a default, so reading index 7 still yields a value when nothing is connected.
            compositionParam.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(compositionParam, "Composition Type", "compos", "Must be connected to a SS Alt but SS IfcBuilding can provide the same fincation as SS alt", GH_ParamAccess.item);
            // The two elevation inputs have no default, so an unconnected one leaves its variable
            // at 0 in SolveInstance.
            pManager.AddNumberParameter("Elevation at the project", "elevation", "Elevation at the project", GH_ParamAccess.item);
            pManager.AddNumberParameter("Elevation of the refrence point", "refElevation", "Elevation of the refrence point", GH_ParamAccess.item);
            pManager.AddGenericParameter("SpatialStructureElement", "SS", "a site ( from IFC standard) or a project or another building", GH_ParamAccess.item);
            // Every input except the name at index 2 is marked optional, so a name alone is enough
            // for the solve to build a building.
            pManager[0].Optional = pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = pManager[10].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The single output carries the new building wrapped as GH_IFCBuilding.
            pManager.AddGeometryParameter("Building", "Bldg", "Building", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Any exception, including a failed cast of the parent near the end, is caught below
            // and reported both in a dialog and as an error message.
            try
            {
                // The base solve step runs before any input is read.
                base.SolveInstance(DA);
                IGH_Goo geomInput = null;
                IfcRepresentationItem geom = null;
                DA.GetData(5, ref geomInput);
                // Ids gathered while creating the mapped item and the building go into this one
                // list, which is handed to setData after the building exists.
                List<int> lstTempId = new List<int>();
                // With no geometry wired, geom stays null and the building is still created, only
                // without a representation.
                if (geomInput != null)
                {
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
                            // A representation map is not an item itself, so it is wrapped in an
                            // IfcMappedItem that receives the same id list as the building.
                            geom = new IfcMappedItem((IfcRepresentationMap)mapGH.Value, lstTempId);
                        }
                        else
                        {
                            // Unrecognised goo only raises a warning; geom stays null and the
                            // solve goes on.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "An invalid geometry input was included!");
                        }
                    }
                }
                string buildingName = "";
                string longName = "", buildingDescription = "", objectType = "", buildingGuid = "";
                // Without a name nothing else is read and no building is made, so the output stays
                // empty.
                if (DA.GetData(2, ref buildingName))
                {
                    DA.GetData(6, ref longName);
                    DA.GetData(3, ref buildingDescription);
                    DA.GetData(4, ref objectType);

                    DA.GetData(1, ref buildingGuid);
                    // Constructed before GetData so the variable holds a value even if the read
                    // fails.
                    GH_IFCElementCompositionEnum buildingCompositionType = new GH_IFCElementCompositionEnum();
                    DA.GetData(7, ref buildingCompositionType);
                    // Input 8 ends up in ElevationOfRefHeight and input 9 in ElevationOfTerrain;
                    // for example, with only input 8 set to 3.5, the building gets 3.5 and 0.
                    double prd = 0, pre = 0;
                    DA.GetData(8, ref prd);
                    DA.GetData(9, ref pre);
                    // The building is created in pman.Model with geometry that may be null, and
                    // getGuid is given the guid text, which is empty by default.
                    IfcBuilding building = new IfcBuilding(pman.Model, buildingName, geom, lstTempId)
                    {
                        Guid = getGuid(buildingGuid),
                        Description = buildingDescription,
                        ObjectType = objectType,
                        LongName = longName,
                        CompositionType = buildingCompositionType.Value,
                        ElevationOfRefHeight = prd,
                        ElevationOfTerrain = pre
                    };
                    // setData is called only after both the mapped item and the building have
                    // received the list.
                    setData(lstTempId);
                    // The output is set before the parent checks, so an error returned below still
                    // leaves the building on the output, just unattached.
                    DA.SetData(0, new GH_IFCBuilding(building));

                    GH_IFCSpatialStructureElement GH_temp = null;
                    // If GetData on index 0 fails, the attach step is skipped and the building
                    // stays as output only.
                    if (DA.GetData(0, ref GH_temp))
                    {
                        // When the parent is itself a building, the two composition types must
                        // fit. For example, a COMPLEX parent with an ELEMENT child passes every
                        // check and reaches AddBuilding.
                        IfcBuilding ifcBuilding = GH_temp.Value as IfcBuilding;
                        if (ifcBuilding != null)
                        {
                            // A child type of NA is refused under any parent building.
                            if (buildingCompositionType.Value == IfcElementCompositionEnum.NA)
                            {
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the type of current selection is NA, incorrect!");
                                return;
                            }
                            // Under a parent of type NA or PARTIAL, each of the three branches
                            // below returns, so no child type is accepted.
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
                                // Under a COMPLEX parent, only a COMPLEX child is refused.
                                if (buildingCompositionType.Value == IfcElementCompositionEnum.COMPLEX)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the type of current selection is NA, incorrect!");
                                    return;
                                }
                            }
                            else if (ifcBuilding.CompositionType == IfcElementCompositionEnum.ELEMENT)
                            {
                                // Under an ELEMENT parent, only a PARTIAL child gets through.
                                if (buildingCompositionType.Value != IfcElementCompositionEnum.PARTIAL)
                                {
                                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "This building is connected from a site, but the site type is ELEMENT, that cannot be PARTIAL!");
                                    return;
                                }
                            }
                        }
                        // A project parent is refused. A site, or a building that passed the
                        // checks, falls through to AddBuilding. Any value that is not an
                        // IfcSpatialElement makes that cast throw into the catch.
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
                // The dialog blocks until it is dismissed, and the same text then becomes a
                // runtime error on the component.
                MessageBox.Show("Something went wrong:" + ex.Message + ex.StackTrace);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Something went wrong:" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("B886A5DF-6BEE-423E-B1CD-92D551E2544A"); } }
        /// <summary>
        /// The icon is the same resource used by the other building components here.
        /// </summary>
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }
}
