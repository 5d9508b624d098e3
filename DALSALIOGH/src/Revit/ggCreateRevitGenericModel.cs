/*
 * Two Grasshopper components, one architectural and one structural, turn a list of geometry plus
 * tag, material and property inputs into an IFC element type object that is wrapped for Revit
 * output. Each SolveInstance reads its inputs by index, gathers Revit parameters into one property
 * set and calls its class's static Create. Create first turns the geometry into a single
 * representation map through ProcessRepresentationMap, then picks an IFC type class from the
 * chosen category. Both paths work against ComponentDefaults.ModelToBuildWith: incoming IFC items
 * must belong to it, and after a successful build setData receives that model together with the
 * log list that was passed to every IFC constructor call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;

using Microsoft.Win32;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Expressions;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Utility;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;

using Rhino;
using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using child = System.Collections.Generic.List<Grasshopper.Kernel.IGH_Param>;
using grandchild = System.Collections.Generic.List<Grasshopper.Kernel.Types.IGH_Goo>;

using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Architectural variant: its category enum covers building-content categories such as
    /// casework, doors, furniture and planting, and its default category index is 8.
    /// </summary>
    public class ggCreateRevitArchGenericModel : ggCreateRevitElementGeneric
    {
        #region Constructor
        public ggCreateRevitArchGenericModel()
            : base(string.Concat(ComponentDefaults.ComponentNamePrefix, "35 Create Revit Generic Model: Architectural"), "RvtGenArchModel", "Representation for a generic model in Revit [CORBEL].", ComponentDefaults.ComponentCategory, string.Concat(ComponentDefaults.SubCategoryPrefix, "07 Revit"))
        {
        }
        #endregion
        /// <summary>
        /// SolveInstance reads inputs by position, so this order (Type 0, Tag 1, Geometry 2,
        /// Material 3, Description 4, Type Name 5, Properties 6, Source 7) must stay in step with
        /// the indices used there.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            string[] categoryNames = Enum.GetNames(typeof(RevitArchGenericModelCategories));
            // Integer input with default 8; its description is built from the enum names, and
            // AddNamedValues on parameter 0 attaches those names so the integer can be chosen by
            // name.
            int dropdownIndex = pManager.AddIntegerParameter("Type", "I", "Generic Model Category" + ggGHBasic.EnumNamesDescription(categoryNames), GH_ParamAccess.item, 8);
            ggGHBasic.AddNamedValues(pManager[0] as Param_Integer, categoryNames);
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "Generic Architectural Model");
            pManager.AddGeometryParameter("Geometry", "G", "Geometry", GH_ParamAccess.list);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Type Name", "TN", "Type Name", GH_ParamAccess.item);
            pManager.AddGenericParameter("Properties", "P", "Properties", GH_ParamAccess.list);
            pManager.AddGenericParameter("Source", "S", "Source object, you can safely ignore this", GH_ParamAccess.item);
            // Indices 3 to 7 become optional, so Type, Tag and Geometry are the only inputs the
            // component needs before it solves.
            for (int i = 3; i < 8; i++)
            {
                pManager[i].Optional = true;
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Generic Model", "R", "Generic Model", GH_ParamAccess.item);
        }
        /// <summary>
        /// Produces either one wrapped type product or a null output. Null is written when the tag
        /// is empty, the geometry list cannot be read, Create returns null, or any exception is
        /// raised, and exceptions also add an error message to the component.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                // Starts from index 8. GetData overwrites it only when input 0 yields a value, and
                // an out-of-range integer still casts to the enum without error, so it reaches the
                // final else branch in Create.
                int modelCategoryIndex = 8;
                var modelCategory = (RevitArchGenericModelCategories)modelCategoryIndex;
                if (DA.GetData(0, ref modelCategoryIndex))
                {
                    try
                    {
                        modelCategory = (RevitArchGenericModelCategories)modelCategoryIndex;
                    }
                    catch (Exception)
                    {
                    }
                }
                string tag = "";
                if (DA.GetData(1, ref tag))
                {
                    // An empty tag stops the solve at once with a null output, before any geometry
                    // or property work is done.
                    if (string.IsNullOrEmpty(tag))
                    {
                        DA.SetData(0, null);
                        return;
                    }
                    var buffer = new List<IGH_GeometricGoo>();
                    // If the geometry list cannot be read, control skips to the null output after
                    // this block.
                    if (DA.GetDataList(2, buffer))
                    {
                        GH_RvtMaterial rvtMat = null;
                        IfcMaterial material = null;
                        // Material is optional. Its wrapped value goes through an as-cast, so
                        // anything that is not an IfcMaterial leaves material null.
                        if (DA.GetData(3, ref rvtMat))
                            material = rvtMat.Value as IfcMaterial;
                        String description = "";
                        // Description and type name keep their empty-string starting values when
                        // their inputs are absent. An empty type name later selects the ELEMENT
                        // proxy type in Create's final branch.
                        DA.GetData(4, ref description);
                        String typeName = "";
                        DA.GetData(5, ref typeName);

                        #region LoadProperties
                        List<GH_RvtParameter> buffer_properties = new List<GH_RvtParameter>();
                        List<IfcPropertySetDefinition> properties = new List<IfcPropertySetDefinition>();
                        // Integer log shared by the property set, every IFC constructor in Create
                        // and the final setData call; it has to be the same list through the whole
                        // solve.
                        List<int> log = new List<int>();
                        if (DA.GetDataList<GH_RvtParameter>(6, buffer_properties))
                        {
                            // All supplied parameters go into one property set named
                            // "RevitElementParameters". If the Properties input gives nothing, the
                            // list stays empty and no set is attached.
                            properties.Add(new IfcPropertySet("RevitElementParameters", buffer_properties.ConvertAll(new Converter<GH_RvtParameter, IfcProperty>(ConvertGHRvtParameterToIfcProperty)), log));
                        }
                        #endregion

                        try
                        {
                            // The id from getGuid may be replaced inside ProcessRepresentationMap
                            // when the geometry is referenced from the Rhino document, so the type
                            // may end up with the referenced object's id.
                            var rep = Create(getGuid(""), tag, description, typeName, buffer, material, modelCategory, properties, log);
                            if (rep != null)
                            {
                                // setData runs only after a non-null result, so the model and log
                                // are handed on only for successful builds.
                                setData(ComponentDefaults.ModelToBuildWith, log);
                                DA.SetData(0, new GH_RvtTypeProduct(rep));
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors from Create or the geometry conversion are reported with
                            // their message only; control then reaches the null output below.
                            base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                        }
                    }
                }
                DA.SetData(0, null);
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                // Outer catch for failures outside Create, such as reading inputs; the message
                // includes the stack trace.
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solving Failed: " + e.Message + e.StackTrace);
            }
        }
        /// <summary>
        /// Unwraps a Revit parameter with an as-cast, so a wrapped value that is not an IfcProperty
        /// becomes a null entry in the property list.
        /// </summary>
        static IfcProperty ConvertGHRvtParameterToIfcProperty(GH_RvtParameter p)
        {
            return p.Value as IfcProperty;
        }
        /// <summary>
        /// Fixed identity Grasshopper uses to match this component in saved definitions; changing
        /// it breaks existing files that use it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{f4d9e0fb-3780-4679-9fe3-e5b032e8001c}"); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // Both components return the same embedded bitmap resource, qfq.
                return global::DALSALIO.Properties.Resources.qfq;
            }
        }
        public override GH_Exposure Exposure
        {
            get
            {
                // Shown in the primary section of its Grasshopper toolbar panel.
                return GH_Exposure.primary;
            }
        }
        /// <summary>
        /// Converts each input goo into an IFC representation item and wraps all of them in one
        /// representation map. The ref id is overwritten with the reference id of each referenced
        /// Rhino object met, so after the loop it holds the last one, and each item converted
        /// afterwards carries it as ExternalGeometryID. Any item from another model, a null item or
        /// an unconvertible shape throws and aborts the whole map. An empty list reaches the
        /// indexing at the end and throws there, which callers catch.
        /// </summary>
        internal static IfcRepresentationMap ProcessRepresentationMap(List<IGH_GeometricGoo> objs, ref Guid id, bool addDHFork, List<int> log)
        {
            Schema schema = ComponentDefaults.ModelToBuildWith.IFCSchema;
            // For IFC2x3 the item tolerance is 1000 times the model tolerance (for example 0.001
            // gives 1.0). Other schemas pass 0.
            double itemTolerance = 0.0;
            if (schema == Schema.IFC2x3)
            {
                itemTolerance = 1000 * ComponentDefaults.ModelToBuildWith.Tolerance;
            }
            #region Create Representation
            var representationItems = new List<IfcRepresentationItem>();
            foreach (IGH_GeometricGoo obj in objs)
            {
                // Items that are already IFC representation items are reused as they are, but only
                // when their ModelContext is the model being built.
                if (obj is GH_IFCRepresentationItem)
                {
                    GH_IFCRepresentationItem ghIfcRepresentationItem = obj as GH_IFCRepresentationItem;
                    IfcRepresentationItem ifcRepresentationItem = ((ghIfcRepresentationItem.Value) as IfcRepresentationItem);
                    if (ifcRepresentationItem.ModelContext != ComponentDefaults.ModelToBuildWith)
                    {
                        throw new Exception("Representation item and model to build with are in different models. ");
                    }
                    else
                    {
                        representationItems.Add(ifcRepresentationItem);
                    }
                }
                else if (obj == null)
                {
                    throw new Exception("Representation item is null. ");
                }
                else
                {
                    #region IsReferencedGeometry
                    bool processed = false;
                    // Referenced geometry is looked up in the active Rhino document and converted
                    // from the document object. The id is replaced even when the lookup or the
                    // conversion fails, and in that case the goo falls through to the Brep cast
                    // below.
                    if (obj.IsReferencedGeometry)
                    {
                        id = obj.ReferenceID;
                        var rhinoObject = RhinoDoc.ActiveDoc.Objects.Find(id);
                        if (rhinoObject != null)
                        {
                            var dupli = rhinoObject.Geometry.Duplicate();
                            var representationItem = ComponentDefaults.ModelToBuildWith.ConvertRhinoObjToIfcRepFastWay(rhinoObject, itemTolerance, null, addDHFork, "", log);
                            if (representationItem != null)
                            {
                                representationItems.Add(representationItem);
                                representationItem.ExternalGeometryID = id;
                                processed = true;
                            }
                        }
                    }
                    // A successful document conversion skips the Brep path, so no item is added
                    // twice.
                    if (processed) continue;
                    #endregion

                    Rhino.Geometry.Brep solid = null;
                    // Anything that cannot be cast to a Brep leaves solid null and ends in the
                    // "Unknown shape" exception.
                    obj.CastTo<Rhino.Geometry.Brep>(out solid);
                    if ((solid) != null)
                    {
                        // DuplicateBrep returns a copy, so the conversion works on that copy
                        // rather than on the incoming Brep.
                        solid = solid.DuplicateBrep();
                        // Closed Breps become IFC solid models; open ones fall to the faceted brep
                        // conversion below.
                        if (solid.IsSolid)
                        {
                            var ifcSolidModel = IfcSolidModel.CreateRepresentation(ComponentDefaults.ModelToBuildWith, solid, itemTolerance, true, "", log);
                            representationItems.Add(ifcSolidModel);
                            ifcSolidModel.ExternalGeometryID = id;
                            continue;
                        }
                        var ifcFacetedBrep = IfcFacetedBrep.createIfcFacetedBrep(ComponentDefaults.ModelToBuildWith, solid, itemTolerance, log);
                        representationItems.Add(ifcFacetedBrep);
                        ifcFacetedBrep.ExternalGeometryID = id;
                        continue;
                    }
                    else
                    {
                        throw new Exception("Unknown shape. ");
                    }
                }
            }
            // Representation
            if (representationItems.Count > 1)
            {
                // Several items are combined into one map through CreateFromItems.
                return IfcRepresentationMap.CreateFromItems(representationItems, log);
            }
            else
            {
                // A single item gets its own map. With no items, the index access throws.
                return new IfcRepresentationMap(representationItems[0], log);
            }
            #endregion
        }
        /// <summary>
        /// Builds the geometry map first, then picks the IFC type class by category. Most
        /// proxy-based categories use USERDEFINED with a fixed text PredefinedType; Electrical
        /// Equipment and Electrical Fixture share the appliance type but differ in PredefinedType;
        /// any category not listed uses the type name from the input.
        /// </summary>
        internal static IfcTypeProduct Create(Guid id, string tag, string description, string typeName, List<IGH_GeometricGoo> objs, IfcMaterial material, RevitArchGenericModelCategories category, List<IfcPropertySetDefinition> properties, List<int> log)
        {
            // Runs before the type is made because it can replace id, and the replaced value is
            // what the type receives below.
            var result = ProcessRepresentationMap(objs, ref id, true, log);
            IfcElementType genericModel;
            if (category == RevitArchGenericModelCategories.Casework)
            {
                genericModel = new IfcFurnitureType(ComponentDefaults.ModelToBuildWith, tag, IfcAssemblyPlaceEnum.NOTDEFINED, IfcFurnitureTypeEnum.USERDEFINED, log);
                // Casework is a USERDEFINED furniture type whose PredefinedType is then set to the
                // empty string.
                genericModel.PredefinedType = "";
            }
            else if (category == RevitArchGenericModelCategories.Column)
            {
                genericModel = new IfcColumnType(ComponentDefaults.ModelToBuildWith, tag, IfcColumnTypeEnum.COLUMN, log);
            }
            else if (category == RevitArchGenericModelCategories.Door)
            {
                genericModel = new IfcDoorType(ComponentDefaults.ModelToBuildWith, tag, IfcDoorTypeEnum.DOOR, IfcDoorTypeOperationEnum.NOTDEFINED, false, log);
            }
            else if (category == RevitArchGenericModelCategories.ElectricalEquipment)
            {
                genericModel = new IfcElectricApplianceType(ComponentDefaults.ModelToBuildWith, tag, IfcElectricApplianceTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitArchGenericModelCategories.ElectricalFixture)
            {
                genericModel = new IfcElectricApplianceType(ComponentDefaults.ModelToBuildWith, tag, IfcElectricApplianceTypeEnum.NOTDEFINED, log);
                genericModel.PredefinedType = "NOTDEFINED";
            }
            else if (category == RevitArchGenericModelCategories.Entourage)
            {
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "ELEMENT";
            }
            else if (category == RevitArchGenericModelCategories.Furniture)
            {
                genericModel = new IfcFurnitureType(ComponentDefaults.ModelToBuildWith, tag, IfcAssemblyPlaceEnum.NOTDEFINED, IfcFurnitureTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitArchGenericModelCategories.FurnitureSystem)
            {
                genericModel = new IfcSystemFurnitureElementType(ComponentDefaults.ModelToBuildWith, tag, IfcSystemFurnitureElementTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitArchGenericModelCategories.LightingFixture)
            {
                genericModel = new IfcLightFixtureType(ComponentDefaults.ModelToBuildWith, tag, IfcLightFixtureTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitArchGenericModelCategories.MechanicalEquipment)
            {
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "MECHANICALEQUIPMENT";
            }
            else if (category == RevitArchGenericModelCategories.Parking)
            {
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "PARKING";
            }
            else if (category == RevitArchGenericModelCategories.Planting)
            {
                genericModel = new IfcGeographicElementType(ComponentDefaults.ModelToBuildWith, tag, IfcGeographicElementTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "VEGETATION";
            }
            else if (category == RevitArchGenericModelCategories.PlumbingFixture)
            {
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "FIXTURE";
            }
            else if (category == RevitArchGenericModelCategories.Railing)
            {
                genericModel = new IfcRailingType(ComponentDefaults.ModelToBuildWith, tag, IfcRailingTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitArchGenericModelCategories.Site)
            {
                genericModel = new IfcGeographicElementType(ComponentDefaults.ModelToBuildWith, tag, IfcGeographicElementTypeEnum.TERRAIN, log);
            }
            else if (category == RevitArchGenericModelCategories.SpecialityEquipment)
            {
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = "SPECIALEQUIPMENT";
            }
            else if (category == RevitArchGenericModelCategories.Window)
            {
                genericModel = new IfcWindowType(ComponentDefaults.ModelToBuildWith, tag, IfcWindowTypeEnum.WINDOW, IfcWindowTypePartitioningEnum.NOTDEFINED, false, log);
            }
            else
            {
                // Final branch for the remaining categories and out-of-range values. Example:
                // typeName "Bench" gives USERDEFINED with PredefinedType "Bench"; an empty
                // typeName gives ELEMENT with PredefinedType "".
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, string.IsNullOrEmpty(typeName) ? IfcBuildingElementProxyTypeEnum.ELEMENT : IfcBuildingElementProxyTypeEnum.USERDEFINED, log);
                genericModel.PredefinedType = typeName;
            }
            // Common settings for every category. The constructor received the tag input, while
            // the Tag property here is set from the description text.
            genericModel.Guid = id;
            genericModel.Tag = description;
            genericModel.MaterialSelect = material;
            // The type always carries exactly one representation map, built from all input
            // geometry.
            genericModel.RepresentationMaps = new List<IfcRepresentationMap>() { result };
            genericModel.HasPropertySets = properties;
            return genericModel;
        }
    }

    /// <summary>
    /// Structural variant with its own category enum and a default category index of 3. It reuses
    /// the architectural geometry conversion and returns the same wrapped output type.
    /// </summary>
    public class ggCreateRevitStructGenericModel : ggCreateRevitElementGeneric
    {
        #region Constructor
        public ggCreateRevitStructGenericModel()
            : base(string.Concat(ComponentDefaults.ComponentNamePrefix, "35 Create Revit Generic Model: Structural"), "RvtGenStructModel", "Representation for a generic model in Revit [CORBEL].", ComponentDefaults.ComponentCategory, string.Concat(ComponentDefaults.SubCategoryPrefix, "07 Revit"))
        {
        }
        #endregion
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }
        /// <summary>
        /// Same input layout and optional range as the architectural component, so index-based
        /// reads in SolveInstance line up in the same way; only the enum, the default index 3 and
        /// the default tag differ.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            string[] categoryNames = Enum.GetNames(typeof(RevitStructGenericModelCategories));
            int dropdownIndex = pManager.AddIntegerParameter("Type", "I", "Generic Model Category" + ggGHBasic.EnumNamesDescription(categoryNames), GH_ParamAccess.item, 3);
            ggGHBasic.AddNamedValues(pManager[0] as Param_Integer, categoryNames);
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "Generic Structural Model");
            pManager.AddGeometryParameter("Geometry", "G", "Geometry", GH_ParamAccess.list);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Type Name", "TN", "Type Name", GH_ParamAccess.item);
            pManager.AddGenericParameter("Properties", "P", "Properties", GH_ParamAccess.list);
            pManager.AddGenericParameter("Source", "S", "Source object, you can safely ignore this", GH_ParamAccess.item);
            for (int i = 3; i < 8; i++)
            {
                pManager[i].Optional = true;
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Generic Model", "R", "Generic Model", GH_ParamAccess.item);
        }
        /// <summary>
        /// Same flow as the architectural SolveInstance: an empty tag or unreadable geometry gives
        /// a null output, and errors are turned into runtime messages.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                // Starts from index 3, overwritten only when input 0 yields a value; out-of-range
                // integers cast without error and reach Create's final else branch, the NOTDEFINED
                // proxy type.
                int modelCategoryIndex = 3;
                var modelCategory = (RevitStructGenericModelCategories)modelCategoryIndex;
                if (DA.GetData(0, ref modelCategoryIndex))
                {
                    try
                    {
                        modelCategory = (RevitStructGenericModelCategories)modelCategoryIndex;
                    }
                    catch (Exception)
                    {
                    }
                }
                string tag = "";
                if (DA.GetData(1, ref tag))
                {
                    if (string.IsNullOrEmpty(tag))
                    {
                        DA.SetData(0, null);
                        return;
                    }
                    var buffer = new List<IGH_GeometricGoo>();
                    if (DA.GetDataList(2, buffer))
                    {
                        GH_RvtMaterial rvtMat = null;
                        IfcMaterial material = null;
                        if (DA.GetData(3, ref rvtMat))
                            material = rvtMat.Value as IfcMaterial;

                        #region LoadProperties
                        List<GH_RvtParameter> buffer_properties = new List<GH_RvtParameter>();
                        List<IfcPropertySetDefinition> properties = new List<IfcPropertySetDefinition>();
                        List<int> log = new List<int>();
                        if (DA.GetDataList<GH_RvtParameter>(6, buffer_properties))
                        {
                            properties.Add(new IfcPropertySet("RevitElementParameters", buffer_properties.ConvertAll(new Converter<GH_RvtParameter, IfcProperty>(ConvertGHRvtParameterToIfcProperty)), log));
                        }
                        #endregion

                        try
                        {
                            // The id from getGuid may be replaced by a referenced object's id
                            // during the geometry conversion inside Create.
                            var rep = Create(getGuid(""), tag, "", "", buffer, material, modelCategory, properties, log);
                            if (rep != null)
                            {
                                setData(ComponentDefaults.ModelToBuildWith, log);
                                DA.SetData(0, new GH_RvtTypeProduct(rep));
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                        }
                    }
                }
                DA.SetData(0, null);
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solving Failed: " + e.Message + e.StackTrace);
            }
        }
        static IfcProperty ConvertGHRvtParameterToIfcProperty(GH_RvtParameter p)
        {
            return p.Value as IfcProperty;
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{d5a034a0-c4ea-4c1b-9bf8-eee681a9ed5d}"); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::DALSALIO.Properties.Resources.qfq;
            }
        }
        /// <summary>
        /// Structural counterpart of the architectural Create: it converts the geometry with the
        /// shared ProcessRepresentationMap, then maps the category to a column, plate, footing,
        /// beam or proxy type.
        /// </summary>
        internal static IfcTypeProduct Create(Guid id, string tag, string description, string typeName, List<IGH_GeometricGoo> objs, IfcMaterial material, RevitStructGenericModelCategories category, List<IfcPropertySetDefinition> properties, List<int> log)
        {
            // Columns and Framing turn the addDHFork flag off for the document-object conversion;
            // every other structural category keeps it on, as the architectural path always does.
            bool addDHFork = true;
            if (category == RevitStructGenericModelCategories.Column || category == RevitStructGenericModelCategories.Framing)
            {
                addDHFork = false;
            }
            var result = ggCreateRevitArchGenericModel.ProcessRepresentationMap(objs, ref id, addDHFork, log);
            IfcElementType genericModel = null;
            if (category == RevitStructGenericModelCategories.Column)
            {
                genericModel = new IfcColumnType(ComponentDefaults.ModelToBuildWith, tag, IfcColumnTypeEnum.COLUMN, log);
            }
            else if (category == RevitStructGenericModelCategories.Connection)
            {
                // Connection and Stiffener both become SHEET plate types and differ only in the
                // category they came from.
                genericModel = new IfcPlateType(ComponentDefaults.ModelToBuildWith, tag, IfcPlateTypeEnum.SHEET, log);
            }
            else if (category == RevitStructGenericModelCategories.Foundation)
            {
                genericModel = new IfcFootingType(ComponentDefaults.ModelToBuildWith, tag, IfcFootingTypeEnum.NOTDEFINED, log);
            }
            else if (category == RevitStructGenericModelCategories.Framing)
            {
                genericModel = new IfcBeamType(ComponentDefaults.ModelToBuildWith, tag, IfcBeamTypeEnum.BEAM, log);
            }
            else if (category == RevitStructGenericModelCategories.Stiffener)
            {
                genericModel = new IfcPlateType(ComponentDefaults.ModelToBuildWith, tag, IfcPlateTypeEnum.SHEET, log);
            }
            else
            {
                // Categories not listed above and out-of-range values become a NOTDEFINED proxy
                // type.
                genericModel = new IfcBuildingElementProxyType(ComponentDefaults.ModelToBuildWith, tag, IfcBuildingElementProxyTypeEnum.NOTDEFINED, log);
            }
            genericModel.Guid = id;
            // PredefinedType is set from typeName for every category here, after the constructor
            // has run.
            genericModel.PredefinedType = typeName;
            genericModel.MaterialSelect = material;
            // As in the architectural path, the type carries exactly one representation map
            // holding all converted geometry.
            genericModel.RepresentationMaps = new List<IfcRepresentationMap>() { result };
            genericModel.HasPropertySets = properties;
            return genericModel;
        }
    }
}
