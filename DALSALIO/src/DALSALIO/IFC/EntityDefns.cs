/*
 * Defines IFC entities for building storeys, systems, building systems, burners and burner types,
 * and converts each between a STEP field list and text. Parse makes an empty instance and calls a
 * Read…Fields method. That method first lets the base-class reader consume its fields, then reads
 * its own by advancing the shared index, so the field order must match what STPData appends.
 * IfcBuildingStorey keeps its elevation tied to a named construction plane in the active Rhino
 * document: setting Elevation or Name replaces that plane, baking recreates it, and
 * SyncElevationFromPlane reads its height back. Burner entities build burners from their first
 * representation map, and IfcBurner emits its enumeration field only under IFC4.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;
using Rhino;
using DALSALIO.IFC;
using DALSALIO.Forms;

namespace DALSALIO.IFC {
using System;
using System.Collections.Generic;

	using System.Linq;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Display;
	using Rhino.FileIO;

	using DALSALIO.DALSALIORhino;
	using Rhino;

	using DALSALIO.Forms;



    #region IfcBuildingStorey
    /// <summary>
    /// Storey entity whose elevation is mirrored by a horizontal named construction plane named
    /// after the storey.
    /// </summary>
    public class IfcBuildingStorey : IfcSpatialStructureElement {
        #region Constants
        internal static string StoreyKeyWord = "IFCBUILDINGSTOREY";
        #endregion

        #region Members
        /// <summary>
        /// Elevation in model units, unscaled; the Name setter and BakeIntoDocument multiply it by
        /// the CAD and SI scale factors before placing the plane.
        /// </summary>
        internal double elevationValue;
        #endregion

        #region Properties
        public override string KeyWord {
            get { return StoreyKeyWord; }
        }
        public double Elevation {
            get { return elevationValue; }
            // Stores the value first, then replaces the plane of the same name with a
            // world-aligned plane at Z equal to the raw elevation; any exception from the document
            // is swallowed, so the field keeps the new value even when the plane update fails.
            set {
                elevationValue = value;
                try {
                    // Find the NamedConstructionPlane and set the elevation
                    int index = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(Name);
                    // Find returns a negative index when no plane has this name; an existing plane
                    // is deleted so that the name refers only to the new elevation.
                    if (index >= 0) {
                        RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(index);
                    }
                    RhinoDoc.ActiveDoc.NamedConstructionPlanes.Add(Name, new Plane(new Point3d(0, 0, elevationValue), Vector3d.XAxis, Vector3d.YAxis));
                } catch (Exception) {
                }
            }
        }
        #endregion

        #region Constructors
        public IfcBuildingStorey() { }
	    internal IfcBuildingStorey(IfcBuildingStorey p) : base(p) {
            elevationValue = p.elevationValue;
	    }

        /// <summary>
        /// Convenience form that passes an empty generation-data list.
        /// </summary>
        public IfcBuildingStorey(IfcBuilding container, string name, double elev) : this(container, name, elev, new List<int>()) { }
        internal IfcBuildingStorey(IfcBuilding container, string name, double elev, List<int> genData) : 
                                                                            base(container.mModel, name, genData) {
            // The storey is registered with its building before its placement is created, and that
            // placement is built relative to the same building.
            container.AddStorey(this);
            elevationValue = elev;
            // The placement puts the storey origin at (0, 0, elev) with world X and Y axes, relative
            // to the building, which repair later reads back as the elevation.
            new IfcLocalPlacement(mModel, container, this, new Plane(new Point3d(0, 0, elev), Vector3d.XAxis, Vector3d.YAxis), genData);
        }
        #endregion

        #region File In/Out
        /// <summary>
        /// Consumes the inherited spatial-structure fields, then exactly one real number for the
        /// elevation, and leaves ipos just past it.
        /// </summary>
        internal static void ReadStoreyFields(IfcBuildingStorey p, List<string> arrFields, ref int ipos) {
            IfcSpatialStructureElement.parseFields((IfcSpatialStructureElement)p, arrFields, ref ipos);
            p.elevationValue = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        }
        /// <summary>
        /// The elevation is the last field, matching the order ReadStoreyFields consumes.
        /// </summary>
        internal override string STPData() {
            return base.STPData() + "," +
                UtilityIFC.Options.dblToStr(elevationValue);
        }
        internal static IfcBuildingStorey Parse(string strDef)
        {
            IfcBuildingStorey ifcbst = new IfcBuildingStorey();
            int ipos = 0;
            IfcBuildingStorey.ReadStoreyFields(ifcbst, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return ifcbst;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Walks every containment relation and keeps only the related products that are grids;
        /// returns an empty list when there are no relations or no grids.
        /// </summary>
        internal List<IfcGrid> GetGrids()
        {
            // Collect all grids related to this storey
            List<IfcGrid> grids = new List<IfcGrid>();
            foreach (IfcRelContainedInSpatialStructure rel in containsRelations) {
                foreach (IfcProduct product in rel.RelatedElements) {
                    IfcGrid ifcgrd = product as IfcGrid;
                    if (ifcgrd != null) {
                        grids.Add(ifcgrd);
                    }
                }
            }
            return grids;
        }
        /// <summary>
        /// The plane name falls back from Name to LongName to "&lt;Unnamed level&gt;". The plane's
        /// Z is the elevation times mScaleToCAD times ScaleSI, with ScaleSI taken as 1 without a
        /// model; for example, elevation 3000 with ScaleSI 0.001 and mScaleToCAD 1 gives Z = 3.
        /// </summary>
        internal override List<Guid> BakeIntoDocument(double scale, Layer layer, bool forcedLayer, ref int errorCount) {
            string name = Name;
            if (string.IsNullOrEmpty(name)) {
                name = LongName;
                if (string.IsNullOrEmpty(name)) {
                    name = "<Unnamed level>";
                }
            }
            int index = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(name);
            if (index >= 0) {
                RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(index);
            }
            RhinoDoc.ActiveDoc.NamedConstructionPlanes.Add(name, new Plane(new Point3d(0, 0, elevationValue * DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD * (mModel == null ? 1 : mModel.ScaleSI)), Vector3d.XAxis, Vector3d.YAxis));
            ggBasic.printMessage("Plane \"" + name + "\" added");

            // The layer named like the plane under the given layer is tagged with the deletable
            // user string and replaces the caller's layer in the base bake.
            Layer lyrLevel = GGRhino.findLayer(name, layer, true);
            lyrLevel.SetUserString(Utility.UserStringKW, Utility.UserStringDeletable);
            return base.BakeIntoDocument(scale, lyrLevel, forcedLayer, ref errorCount);
        }

        /// <summary>
        /// A non-storey is never a duplicate. Elevations must agree within model tolerance before
        /// the base comparison runs; with tolerance 0.001, elevations 3.0 and 3.0005 go on to the
        /// base check, while 3.0 and 3.01 stop here.
        /// </summary>
        internal override bool isDuplicate(STPEntity e)
        {
            IfcBuildingStorey b = e as IfcBuildingStorey;
            if (b == null || Math.Abs(elevationValue - b.elevationValue) > mModel.Tolerance) return false;
            return base.isDuplicate(e);
        }
        /// <summary>
        /// Returns AddSpace's result, so calling this also goes through AddSpace with the space.
        /// </summary>
        internal bool ContainsSpace(IfcSpace space) {
            return AddSpace(space);
        }

        /// <summary>
        /// Copies the Z of the plane named Name directly into the elevation, with no scale factor
        /// applied; if no such plane exists, the elevation is left unchanged.
        /// </summary>
        internal void SyncElevationFromPlane()
        {
            // Find the NamedConstructionPlane and get the elevation
            int index = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(Name);
            if (index >= 0) {
                elevationValue = RhinoDoc.ActiveDoc.NamedConstructionPlanes[index].Plane.OriginZ;
            }
        }
        #endregion
        #region Property getters/setters
        /// <summary>
        /// Null or empty names are ignored and leave the old name in place. Otherwise, the planes
        /// under both the old and the new name are deleted, and one plane is added under the new
        /// name at the scaled elevation.
        /// </summary>
        public override string Name {
            set {
                if (string.IsNullOrEmpty(value)) return;
                // Remove the NamedConstructionPlane and add it again with new name
                try {
                    RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(Name);
                    RhinoDoc.ActiveDoc.NamedConstructionPlanes.Delete(value);
                    RhinoDoc.ActiveDoc.NamedConstructionPlanes.Add(value, new Plane(new Point3d(0, 0, elevationValue * DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD * (mModel == null ? 1 : mModel.ScaleSI)), Vector3d.XAxis, Vector3d.YAxis));
                } catch (Exception ) {
                }
                // Must run after the plane calls, because Delete(Name) above still needs the old
                // name.
                base.Name = value;
            }
        }
        #endregion
        #region Model repair
        /// <summary>
        /// Takes the elevation from the Z of the placement's origin. For example, a placement whose
        /// transform moves the origin to (2, 5, 3.5) gives elevation 3.5; without a placement, the
        /// parsed value is kept.
        /// </summary>
        internal override void repair() {
            // We assume the story's elevation is really the Z coordinate of the ObjectPlacement
            IfcObjectPlacement placement = Placement;
            if (placement != null) {
                Point3d pnt = Point3d.Origin;
                pnt.Transform(placement.Transform);
                elevationValue = pnt.Z;
            }
            base.repair();
        }
        #endregion
    }
    #endregion

    #region IfcSystem
    /// <summary>
    /// Group entity that can be linked to a spatial element through a services relation.
    /// </summary>
    public class IfcSystem : IfcGroup {
        #region Constants
        internal static string SystemKeyWord = "IFCSYSTEM";
        #endregion

        #region Members
        /// <summary>
        /// Set only by the constructor that takes a parent; parsed or copied systems leave it null,
        /// and GetSpatialElement then returns null.
        /// </summary>
        internal IfcRelServicesBuildings ServicesRelation;
        #endregion

        #region Properties
        public override string KeyWord {
            get { return SystemKeyWord; }
        }
        #endregion

        #region Constructors
        internal IfcSystem() {
        }
        #endregion

        #region Copy Constructors
        internal IfcSystem(IfcSystem p) : base(p) {
        }
        #endregion
        #region Internal Constructors
        internal IfcSystem(STPModelData model, string name, List<int> genData) : base(model, name, genData) {
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the services relation to the parent and gives it the system's name.
        /// </summary>
        internal IfcSystem(IfcSpatialElement parent, string name, List<int> genData) : base(parent.mModel, name, genData) {
            ServicesRelation = new IfcRelServicesBuildings(this, parent, genData) {
                Name = name,
            };
        }
        #endregion

        #region File In/Out
        internal static IfcSystem Parse(string strDef)
        {
            IfcSystem ifcsystm = new IfcSystem();
            int ipos = 0;
            IfcSystem.ReadSystemFields(ifcsystm, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return ifcsystm;
        }
        /// <summary>
        /// Adds no fields beyond those of the group.
        /// </summary>
        internal static void ReadSystemFields(IfcSystem p, List<string> arrFields, ref int ipos) {
            IfcGroup.parseFields(p, arrFields, ref ipos);
        }
        #endregion

        #region Methods
        internal IfcSpatialElement GetSpatialElement() {
            if (ServicesRelation != null) {
                return ServicesRelation.getRelatingElement();
            }
            return null;
        }
        #endregion
    }
    #endregion
    #region IfcBuildingSystem
    /// <summary>
    /// System entity that adds a type enumeration and a label, both written only for IFC4.
    /// </summary>
    public class IfcBuildingSystem : IfcSystem {
        #region Constants
        internal static string BuildingSystemKeyWord = "IFCBUILDINGSYSTEM";
        #endregion

        #region Members
        internal IfcBuildingSystemTypeEnum SystemType = IfcBuildingSystemTypeEnum.NOTDEFINED;
        /// <summary>
        /// "$" is the STEP marker for an unset value, and STPData writes it unquoted.
        /// </summary>
        internal string SystemLabel = "$";
        #endregion

        #region Properties
        public override string KeyWord {
            get { return BuildingSystemKeyWord; }
        }
        #endregion

        #region Copy Constructors
        internal IfcBuildingSystem() {
        }
        internal IfcBuildingSystem(IfcBuildingSystem p) : base(p) {
            SystemLabel = p.SystemLabel;
            SystemType = p.SystemType;
        }
        #endregion
        #region Internal Constructors
        /// <summary>
        /// Single quotes are stripped from the label because STPData wraps it in single quotes;
        /// "HVAC 'main'" becomes "HVAC main". A null or empty LongName keeps the "$" default.
        /// </summary>
        internal IfcBuildingSystem(IfcSpatialElement parent, string name, string LongName, IfcBuildingSystemTypeEnum BSysType, List<int> genData) : base(parent, name, genData) {
            if (!String.IsNullOrEmpty(LongName)) {
                SystemLabel = LongName.Replace("'", "");
            }
            SystemType = BSysType; 
        }
        #endregion

        #region File In/Out
        internal static IfcBuildingSystem Parse(string strDef)
        {
            IfcBuildingSystem ifcbldgsys = new IfcBuildingSystem();
            int ipos = 0;
            IfcBuildingSystem.ReadBuildingSystemFields(ifcbldgsys, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return ifcbldgsys;
        }
        /// <summary>
        /// The type field is always consumed, but it is parsed only when it starts with a dot, so
        /// "$" leaves NOTDEFINED. The label is read only if fields remain, and has its quotes
        /// removed. Enum.Parse throws on a name the enumeration does not contain.
        /// </summary>
        internal static void ReadBuildingSystemFields(IfcBuildingSystem p, List<string> arrFields, ref int ipos) {
            IfcSystem.ReadSystemFields(p, arrFields, ref ipos);
            string fld = arrFields[ipos++];
            if (fld.StartsWith(".")) {
                p.SystemType = (IfcBuildingSystemTypeEnum)Enum.Parse(typeof(IfcBuildingSystemTypeEnum), fld.Replace(".", ""));
            }
            if (ipos < arrFields.Count) p.SystemLabel = arrFields[ipos++].Replace("'", "");
        }
        internal override string STPData() {
            // Type and label are written only for IFC4; other schemas write just the inherited
            // fields. The type comes first, in the order ReadBuildingSystemFields reads them.
            return base.STPData() + (mModel.Schema != Release.IFC4 ? "" : 
                               ",." + SystemType.ToString() + "."
                               + (SystemLabel == "$" ? ",$" : ",'" + SystemLabel + "'"));
        }
        #endregion
    }
    #endregion
}

    #region IfcBurner
    /// <summary>
    /// Under IFC4 it is written as IFCBURNER with its own type field; under other schemas it uses
    /// the base keyword and base fields only.
    /// </summary>
    internal class IfcBurner : IfcEnergyConversionDevice {
        #region Constants
        internal static string BurnerKeyWord = "IFCBURNER";
        #endregion
        
        #region Properties
        public override string KeyWord {
            get { return mModel.Schema == Release.IFC4 ? BurnerKeyWord : base.KeyWord; }
        }
        #endregion
        #region Members
        internal IfcBurnerTypeEnum BurnerType = IfcBurnerTypeEnum.NOTDEFINED;
        #endregion

        #region Copy Constructors
        internal IfcBurner() { }
        internal IfcBurner(IfcBurner p) : base(p) {
            BurnerType = p.BurnerType;
        }
        #endregion
        #region Internal Constructors
        /// <summary>
        /// Instantiating an IfcBurner instance
        /// </summary>
        /// <param name="container"></param>
        /// <param name="mBurnerType"></param>
        /// <param name="item"></param>
        /// <param name="distributionSystem"></param>
        internal IfcBurner(IfcProduct container, IfcBurnerType mBurnerType, IfcRepresentationItem item, IfcDistributionSystem distributionSystem, List<int> genData) : base(container, mBurnerType, item, distributionSystem, genData) {
        }
        #endregion

        #region File In/Out
        /// <summary>
        /// The field after the inherited ones is always consumed; only a dotted value such as
        /// ".NOTDEFINED." sets BurnerType.
        /// </summary>
        internal static void ReadBurnerFields(IfcBurner b, List<string> arrFields, ref int ipos) {
            IfcEnergyConversionDevice.parseFields(b, arrFields, ref ipos);
            string fld = arrFields[ipos++];
            if (fld[0] == '.') b.BurnerType = (IfcBurnerTypeEnum)Enum.Parse(typeof(IfcBurnerTypeEnum), fld.Replace(".", ""));
        }
        internal static IfcBurner Parse(string strDef)
        {
            IfcBurner c = new IfcBurner();
            int ipos = 0;
            IfcBurner.ReadBurnerFields(c, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return c;
        }
        /// <summary>
        /// Outside IFC4 the enumeration is omitted, matching the keyword fallback in KeyWord.
        /// </summary>
        internal override string STPData() {
            return base.STPData() + (mModel.Schema != Release.IFC4 ? "" : ",." + BurnerType.ToString() + ".");
        }
        #endregion
    }
    #endregion
    #region IfcBurnerType
    /// <summary>
    /// Type object for burners, carrying a predefined enumeration and able to produce placed burner
    /// instances.
    /// </summary>
    internal class IfcBurnerType : EnergyConversionDeviceType {
        #region Constants
        internal static string TypeKeyWord = "IFCBURNERTYPE";
        #endregion
        #region Properties
        public override string KeyWord {
            get { return TypeKeyWord; }
        }
        internal IfcBurnerTypeEnum PredefinedType {
            get {return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }
        #endregion
        #region Members
        internal IfcBurnerTypeEnum PredefinedTypeValue = IfcBurnerTypeEnum.NOTDEFINED;
        #endregion
        #region Copy Constructors
        internal IfcBurnerType() { }
        internal IfcBurnerType(IfcBurnerType p) : base(p) {
            PredefinedTypeValue = p.PredefinedTypeValue;
        }
        #endregion
        #region Internal Constructors
        /// <summary>
        /// Instantiating an IfcBurnerType instance
        /// </summary>
        /// <param name="model"></param>
        /// <param name="name"></param>
        /// <param name="burnerType"></param>
        internal IfcBurnerType(STPModelData model, string name, IfcBurnerTypeEnum burnerType, List<int> genData)
                : base(model, name, genData) {
            PredefinedTypeValue = burnerType;
        }
        #endregion

        #region File In/Out
        /// <summary>
        /// The predefined type is parsed unconditionally after the energy-device type fields, with
        /// the dots removed; ".NOTDEFINED." becomes NOTDEFINED, and a value such as "$" makes
        /// Enum.Parse throw.
        /// </summary>
        internal static void ReadTypeFields(IfcBurnerType p, List<string> arrFields, ref int ipos) {
            EnergyConversionDeviceType.ReadEnergyTypeFields(p, arrFields, ref ipos);
            p.PredefinedTypeValue = (IfcBurnerTypeEnum)Enum.Parse(typeof(IfcBurnerTypeEnum), arrFields[ipos++].Replace(".", ""));
        }
        internal static IfcBurnerType Parse(string strDef)
        {
            IfcBurnerType b = new IfcBurnerType();
            int ipos = 0;
            IfcBurnerType.ReadTypeFields(b, UtilityIFC.Options.parseFields(strDef), ref ipos);
            return b;
        }
        /// <summary>
        /// Unlike IfcBurner, the predefined type is written regardless of schema.
        /// </summary>
        internal override string STPData() {
            return base.STPData() + ",." + PredefinedTypeValue.ToString() + ".";
        }
        #endregion

        #region Geometry
        /// <summary>
        /// Requires at least one representation map. The first map is placed by a transformation
        /// operator built from pln, and the burner is created with this type and no distribution
        /// system.
        /// </summary>
        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData) {
            IfcMappedItem mpd = new IfcMappedItem(RepresentationMaps[0],
                                            new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData);
            return new IfcBurner(container, this, mpd, null, genData);
        }
        #endregion
    }
    #endregion
