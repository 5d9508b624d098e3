using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// The IFC model: the entity table (entities, indexed by id; slot 0 stays empty), its schema and
    /// model view, units and the shared default entities. Other names are aliases of these.
    /// </summary>
    public partial class STPModelData
    {
        internal static STPModelData dummyInstance = new STPModelData();

        internal List<STPEntity> entities = new List<STPEntity> { null };
        internal Schema ExportFlag = Schema.IFC2x3;
        internal ModelView CurrentModelView = ModelView.If2x3NotAssigned;
        internal double Tolerance = 0.0001;
        internal double ScaleSI = 1.0;
        internal double PlaneAngleFactor = 1.0;
        internal ExportTarget Target = ExportTarget.Universal;
        // Whether the model is rebuilt (re-organised) before it is written.
        internal bool Reorganise;

        public STPModelData() { }
        public STPModelData(bool reorganise, Schema schema)
        {
            Reorganise = reorganise;
            ExportFlag = schema;
            CurrentModelView = schema == Schema.IFC2x3 ? ModelView.IFC2X3_Extended_FM_V1_0 : schema == Schema.IFC4A1 ? ModelView.DESIGN_TRANSFER : ModelView.IFC4_ADD2_IDM_V1_0;
        }

        // Aliases of the table.
        internal List<STPEntity> Entities { get { return entities; } }
        internal List<STPEntity> Instances { get { return entities; } }
        internal List<STPEntity> instances { get { return entities; } }
        internal List<STPEntity> mSTPObjects { get { return entities; } }
        internal List<STPEntity> mEntities { get { return entities; } }
        internal List<STPEntity> mInstances { get { return entities; } }
        internal List<STPEntity> entitiez { get { return entities; } }
        internal List<STPEntity> AllEntities { get { return entities; } }
        internal List<STPEntity> allEntities { get { return entities; } }
        internal List<STPEntity> BaseDefs { get { return entities; } }
        internal List<STPEntity> m_ParseData { get { return entities; } }
        internal List<STPEntity> IFCObjects { get { return entities; } }
        internal List<STPEntity> ObjDic { get { return entities; } }
        internal List<STPEntity> IDDictionary { get { return entities; } }
        internal List<STPEntity> ModelInstances { get { return entities; } }
        internal List<STPEntity> STP { get { return entities; } }
        internal List<STPEntity> ItemsIfc { get { return entities; } }
        internal List<STPEntity> STPEntityData { get { return entities; } }
        internal List<STPEntity> Pool { get { return entities; } }
        internal List<STPEntity> dictIfcEntities { get { return entities; } }
        internal List<STPEntity> m { get { return entities; } }
        internal STPEntity this[int id] { get { return get_ent_from_name(id); } }
        internal STPEntity get(int id) { return get_ent_from_name(id); }

        // Aliases of the schema and model view.
        internal Schema Schema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema SchemaVersion { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema iSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema IFCSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema SPFFSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema mFormatSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema mSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema schema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema aSchema { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema Release { get { return ExportFlag; } set { ExportFlag = value; } }
        internal Schema Version { get { return ExportFlag; } set { ExportFlag = value; } }
        internal bool IsLegacySchema { get { return ExportFlag == Schema.IFC2x3; } }
        internal ModelView IFCModelView { get { return CurrentModelView; } set { CurrentModelView = value; } }
        internal ModelView ModelViewDefinition { get { return CurrentModelView; } set { CurrentModelView = value; } }
        internal ModelView ModelView { get { return CurrentModelView; } set { CurrentModelView = value; } }

        // Aliases of the angle factor (file angle units to radians).
        internal double DegreeToRadian { get { return PlaneAngleFactor; } }

        // Shared default entities, made on first use where callers expect one.
        private IfcCartesianPoint mOrigin;
        internal IfcCartesianPoint InstanceZero { get { return mOrigin ?? (mOrigin = new IfcCartesianPoint(this, Point3d.Origin, new List<int>())); } }
        internal IfcCartesianPoint OriginAxes { get { return InstanceZero; } }
        private IfcAxis2Placement3D mWorld;
        internal IfcAxis2Placement3D WorldCoordinateSystem { get { return mWorld ?? (mWorld = new IfcAxis2Placement3D(this, Plane.WorldXY, new List<int>())); } set { mWorld = value; } }
        internal IfcAxis2Placement3D global3DPlacement { get { return WorldCoordinateSystem; } }
        internal IfcAxis2Placement3D DefaultAxisPlacement { get { return WorldCoordinateSystem; } }
        internal IfcAxis2Placement3D originPlacement { get { return WorldCoordinateSystem; } }
        internal IfcAxis2Placement3D WorldXY { get { return WorldCoordinateSystem; } }
        internal IfcAxis2Placement3D DefaultLocalPlacement { get { return WorldCoordinateSystem; } }
        internal IfcAxis2Placement3D localDefaultAxes, XYPlacement;
        private IfcDirection mX, mY, mZ;
        internal IfcDirection m_xAxisIsGlobalX { get { return mX ?? (mX = new IfcDirection(this, Vector3d.XAxis, new List<int>())); } }
        internal IfcDirection m_yAxisIsGlobalY { get { return mY ?? (mY = new IfcDirection(this, Vector3d.YAxis, new List<int>())); } }
        internal IfcDirection m_zAxisIsGlobalZ { get { return mZ ?? (mZ = new IfcDirection(this, Vector3d.ZAxis, new List<int>())); } }
        internal IfcDirection XAxis { get { return m_xAxisIsGlobalX; } }
        internal IfcDirection ZAxis { get { return m_zAxisIsGlobalZ; } }
        // The shared default 2D placement of profiles.
        private IfcAxis2Placement2D mPlacement2D;
        internal IfcAxis2Placement2D DefaultPlacement2D { get { return mPlacement2D ?? (mPlacement2D = new IfcAxis2Placement2D(this, new List<int>())); } set { mPlacement2D = value; } }
        // The main geometric representation context, and the plan and hydrogram sub-contexts.
        private IfcGeometricRepresentationContext mContext;
        internal IfcGeometricRepresentationContext RepresentationContext { get { return mContext ?? (mContext = new IfcGeometricRepresentationContext(this, "Model", "Model", 3, Plane.WorldXY, new Vector2d(0, 1), Tolerance, new List<int>())); } set { mContext = value; } }
        // The context if the model has one (made by RepresentationContext or read); never made here.
        internal IfcGeometricRepresentationContext GeometricContext { get { return mContext; } }
        internal IfcGeometricRepresentationContext PlanContext, HydrogramContext;
        // The length, area and volume units (metre, square and cubic metre unless set), made on first use.
        private IfcNamedUnit mLength;
        internal IfcNamedUnit LengthUnit { get { return mLength ?? (mLength = new IfcSIUnit(this, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.NONE, IfcSIUnitName.METRE, new List<int>())); } set { mLength = value; } }
        internal IfcNamedUnit mArea, mVolume;
        internal IfcNamedUnit AreaUnit { get { return mArea ?? (mArea = new IfcSIUnit(this, IfcUnitEnum.AREAUNIT, IfcSIPrefix.NONE, IfcSIUnitName.SQUARE_METRE, new List<int>())); } set { mArea = value; } }
        internal IfcNamedUnit VolumeUnit { get { return mVolume ?? (mVolume = new IfcSIUnit(this, IfcUnitEnum.VOLUMEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.CUBIC_METRE, new List<int>())); } set { mVolume = value; } }
        // Boundary node conditions shared by name.
        internal Dictionary<string, IfcBoundaryNodeCondition> BoundaryNodeConditions = new Dictionary<string, IfcBoundaryNodeCondition>();
        internal ModelTolerance ModelTolerances { get { return new ModelTolerance { Absolute = Tolerance, dnh = Tolerance }; } }
        internal IfcProject Project;
        // The declared types: the project's, or every type in the model when it has no project.
        internal List<IfcTypeProduct> GetDeclaredTypes() { return Project != null ? Project.GetDeclaredTypes() : entities.FindAll(e => e is IfcTypeProduct).ConvertAll(e => (IfcTypeProduct)e); }
        // Id of the world coordinate system read from the file.
        internal int WorldCoordinateSystemId;

        // Flags set by the exporters.
        internal bool SuppressOutput, MeshOnly, TimeInDays, mbSTEP2, STPHQ, STPFCADExport, mSuppressFaces, mPropertySetsOnly, isVirtualModel;
        // What the exporters were asked to do, and which native files go with the IFC file.
        internal string modelInstructions = "";
        internal IfcGeometricRepresentationItem.IFCRepMapExport IFCRhino_Rep = IfcGeometricRepresentationItem.IFCRepMapExport.NONE;
        // Accurate (not meshed) preview of the native geometry, and the version of its format.
        internal bool IFCRhino_Accurate;
        internal double IFCRhino_Version = 1.0;
        internal bool SPWriter { get { return SuppressOutput; } set { SuppressOutput = value; } }
        internal bool use_persistance { get { return SuppressOutput; } set { SuppressOutput = value; } }
        internal bool ForIFC, exportingprops = true, SkipPlacementOutput, usingMeshes, disableSTP, m_Cloning, isMonoTrans, ignoreIfcSpace;
        // Counts the structural items made.
        internal Counter Tracker = new Counter();
        internal Schema FileSchema { get { return ExportFlag; } }
        // Ids of entities that are left out when written.
        internal HashSet<int> mSkipped = new HashSet<int>();
        internal bool IsSkipped(int id) { return mSkipped.Contains(id); }
        internal bool BakePlates = true, BakeRailings = true, BakeProxyElements = true, bCreateElement = true, IncludeFasteners = true;

        /// <summary>
        /// Gives the entity the next id and puts it in the table.
        /// </summary>
        internal int AddEntity(STPEntity e)
        {
            e.mModel = this;
            e.StepId = entities.Count;
            entities.Add(e);
            return e.StepId;
        }

        /// <summary>
        /// The entity with this id, or null when there is none.
        /// </summary>
        internal STPEntity get_ent_from_name(int id) { return id > 0 && id < entities.Count ? entities[id] : null; }
    }

    /// <summary>
    /// The model's length tolerances.
    /// </summary>
    internal partial class Counter
    {
        internal int Count;
        internal void Increment() { Count++; }
    }

    internal partial class ModelTolerance
    {
        internal double Absolute;
        internal double dnh;
    }
}
