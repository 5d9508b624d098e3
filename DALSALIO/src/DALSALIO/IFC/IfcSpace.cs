/*
 * Models an IFC space: it reads and writes its STEP record, bakes it into a Rhino layer, derives
 * floor-area and volume quantities from its geometry, and moves its contained elements up to its
 * storey. The predefined type is stored in PredefinedTypeValue, and the PredefinedType setter
 * adjusts it for the IFC2x3 schema; STPData writes it back out. The covering and boundary relation
 * lists are used when adding elements and when building tree nodes. Call AddQuantities only once
 * Representation and PlacementTransform are set, because its first path reads both.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcSpace : IfcSpatialStructureElement, IfcSpaceBoundarySelect, IfcInterface
    {
        public override string KeyWord { get { return StpKeyWord; } }
        internal IfcSpaceTypeEnum PredefinedTypeValue = IfcSpaceTypeEnum.NOTDEFINED;
        /// <summary>
        /// Under IFC2x3 only INTERNAL, EXTERNAL and NOTDEFINED are kept. Any other value is stored
        /// as NOTDEFINED, and its name is copied into ObjectType if ObjectType is empty, so the
        /// information is not lost.
        /// </summary>
        public IfcSpaceTypeEnum PredefinedType {
            get
            {
                return PredefinedTypeValue;
            }
            set
            {
                PredefinedTypeValue = value;
                if (Model.mSchema == Schema.IFC2x3 && value != IfcSpaceTypeEnum.INTERNAL && value != IfcSpaceTypeEnum.NOTDEFINED && value != IfcSpaceTypeEnum.EXTERNAL)
                {
                    PredefinedTypeValue = IfcSpaceTypeEnum.NOTDEFINED;
                    if (string.IsNullOrEmpty(ObjectType))
                        ObjectType = value.ToString();
                }
            }
        }

        internal double Elevation;

        /// <summary>
        /// AddElement always uses entry 0, so a covering relation must be in this list before a
        /// covering is added. The list starts empty here.
        /// </summary>
        internal List<IfcRelCoversSpaces> CoveringRelations = new List<IfcRelCoversSpaces>();
        public List<IfcRelCoversSpaces> HasCoverings { get {
                return CoveringRelations;
            } }

        internal List<IfcRelSpaceBoundary> BoundaryRelations = new List<IfcRelSpaceBoundary>();
        public List<IfcRelSpaceBoundary> BoundedBy
        {
            get
            {
                return BoundaryRelations;
            }
        }

        STPModelData IfcSpaceBoundarySelect.Model { get { return Model; } }

        internal IfcSpace() : base() { }
        internal IfcSpace(IfcSpace s) : base(s)
        {
            PredefinedTypeValue = s.PredefinedTypeValue;
            Elevation = s.Elevation;
        }
        /// <summary>
        /// The covering relation is created right after the space is added to its parent, ready for
        /// later calls to AddElement with coverings. The type argument t is not read here.
        /// </summary>
        internal IfcSpace(IfcSpatialStructureElement s, string name, IfcSpaceType t, IfcRepresentationItem representation, List<int> genData)
            : base(s.Model, name, representation, genData)
        {

            s.AddSpace(this);
            new IfcRelCoversSpaces(this, null, genData); // leave provision if space has coverings
        }

        /// <summary>
        /// Base fields come first, then the predefined type and then the elevation. A type field
        /// that does not start with '.' leaves the type at NOTDEFINED, but its position is still
        /// used up.
        /// </summary>
        internal static void ParseFields(IfcSpace s, List<string> arrFields, ref int ipos)
        {
            IfcSpatialStructureElement.parseFields(s, arrFields, ref ipos);
            string t = arrFields[ipos++];
            if (t[0] == '.')
                s.PredefinedTypeValue = (IfcSpaceTypeEnum)Enum.Parse(typeof(IfcSpaceTypeEnum), t.Replace(".", ""));
            s.Elevation = UtilityIFC.Options.ConvertToDoubleInvariant(arrFields[ipos++]);
        }

		/// <summary>
		/// Under IFC2x3 the enum is always written, even NOTDEFINED. In later schemas NOTDEFINED is
		/// written as IFC.NOTDEF. The elevation field always follows.
		/// </summary>
		internal override string STPData()
		{
			return base.STPData() +
                (Model.mSchema == Schema.IFC2x3 || PredefinedTypeValue != IfcSpaceTypeEnum.NOTDEFINED ? ",." + PredefinedTypeValue.ToString() + "." : IFC.NOTDEF) + "," +
                UtilityIFC.Options.PackageDoubleForIFC(Elevation);
		}

        internal static IfcSpace Parse(string strDef)
        {
            IfcSpace s = new IfcSpace();
            int ipos=0;
			ParseFields(s, UtilityIFC.Options.SplitFields(strDef), ref ipos);
            return s;
        }

        public override bool AddElement(IfcElement s)
        {
            if (s is IfcCovering)
            {
                CoveringRelations[0].AddCovering((IfcCovering)s);
                return true;
            }
            return base.AddElement(s);
        }

        /// <summary>
        /// The layer name falls back from Name to LongName to "space". A space that contains
        /// elements gets its own layer, tagged with the IfcSpace GUID user string. Otherwise, when
        /// meshing, the layer is "space color".
        /// </summary>
        internal override List<Guid> BakeIntoDocument(double docScale, Layer layer, bool bMesh, ref int nGeomCount)
        {
			string name = Name;
			if (string.IsNullOrEmpty(name))
				name = LongName;
			if (string.IsNullOrEmpty(name))
				name = "space";
			Layer l = layer;
			if (containsRelations.Count > 0) {
				ggBasic.printMessage("creating layer: " + name + " for IfcAttributes");
				l = DALSALIO.DALSALIORhino.GGRhino.findLayer(name, layer, true);
				l.SetUserString(Conversion.ifcGuidKey, Conversion.ifcIfcSpaceGuid);
			}
			else if (bMesh) // use space color for mesh
				l = DALSALIO.DALSALIORhino.GGRhino.findLayer("space color", layer, true);

			return base.BakeIntoDocument(docScale, l, bMesh, ref nGeomCount);
        }

        /// <summary>
        /// Model lengths are converted with the CAD scale, using its square for area and its cube
        /// for volume. For example, a scale of 0.001 gives factors of 1e-6 and 1e-9.
        /// </summary>
        internal void AddQuantities(List<GeometryBase> geometry)
        {
            List<IfcPhysicalQuantity> qtys = new List<IfcPhysicalQuantity>();
            double scale = DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD;
            double areaScale = scale * scale;
            double volumeScale = areaScale * scale;

            // First path: each extruded solid whose extrusion axis, after the placement and
            // position transforms, runs along Z adds its own area and volume pair. IsParallelTo
            // returns 0 only when the vectors are not parallel, so an axis pointing down also
            // counts.
            if (Representation != null)
            {
                List<IfcRepresentationItem> reps = Representation.GetRepresentationItems();
                foreach (IfcRepresentationItem s in reps)
                {
                    IfcExtrudedAreaSolid extrusion = s as IfcExtrudedAreaSolid;
                    if (extrusion == null)
                        continue;
                    Line axis = new Line(Point3d.Origin, Point3d.Origin + extrusion.ExtrusionDirection.Direction3d);
                    axis.Transform(PlacementTransform * extrusion.PositionTransform);
                    if (Vector3d.ZAxis.IsParallelTo(axis.To - axis.From, 0.0017453292519943296) == 0)
                        continue;
                    Brep[] breps = Brep.CreatePlanarBreps(extrusion.GetProfileCurves(true));
                    // The profile must give exactly one planar brep. The volume is the profile
                    // area times the extrusion depth.
                    if (breps == null || breps.Length != 1)
                        continue;
                    Brep b = breps[0];
                    AreaMassProperties mp = AreaMassProperties.Compute(b);
                    qtys.Add(new IfcQuantityArea(Model, "NetFloorArea", "", null, mp.Area * areaScale, "", new List<int>()));
                    qtys.Add(new IfcQuantityVolume(Model, "NetVolume", "", null, mp.Area * extrusion.Depth * volumeScale, "", new List<int>()));
                }
            }

            // Fallback, used only when no extrusion gave quantities: sum over the Brep and
            // Extrusion geometry passed in.
            if (qtys.Count == 0)
            {
                double area = 0;
                double volume = 0;
                foreach (GeometryBase g in geometry)
                {
                    Brep brep = g as Brep;
                    if (brep == null)
                    {
                        Extrusion ex = g as Extrusion;
                        if (ex != null)
                            brep = ex.ToBrep();
                    }
                    if (brep == null)
                        continue;

                    // The floor is taken to be the face whose bounding-box centre has the lowest
                    // Z.
                    Brep lowestFace = brep.Faces[0].DuplicateFace(false);
                    BoundingBox bb = lowestFace.GetBoundingBox(true);
                    double lowestZ = bb.Center.Z;
                    for (int i = 1; i < brep.Faces.Count; i++)
                    {
                        Brep face = brep.Faces[i].DuplicateFace(false);
                        bb = face.GetBoundingBox(true);
                        if (bb.Center.Z < lowestZ)
                        {
                            lowestZ = bb.Center.Z;
                            lowestFace = face;
                        }
                    }
                    AreaMassProperties amp = AreaMassProperties.Compute(lowestFace);
                    if (amp != null)
                        area += Math.Abs(amp.Area);
                    // Volume is added only for closed breps, but the floor area is added for every
                    // brep.
                    if (brep.IsSolid)
                    {
                        VolumeMassProperties vmp = VolumeMassProperties.Compute(brep);
                        if (vmp != null)
                            volume += Math.Abs(vmp.Volume);
                    }
                }
                // The thresholds grow with the dimension. With a tolerance of 0.001, the area must
                // exceed 1e-6 and the volume 1e-9.
                double tol = Model.Tolerance;
                if (area > tol * tol)
                    qtys.Add(new IfcQuantityArea(Model, "NetFloorArea", "", null, area * areaScale, "", new List<int>()));
                if (volume > tol * tol * tol)
                    qtys.Add(new IfcQuantityVolume(Model, "NetVolume", "", null, volume * volumeScale, "", new List<int>()));
            }

            // If neither quantity was found, no quantity set or relation is created.
            if (qtys.Count > 0)
                new IfcRelDefinesByProperties(this, new IfcElementQuantity("Qto_SpaceBaseQuantities", "", qtys, new List<int>()), new List<int>());
        }

        /// <summary>
        /// The elevation is the Z value of the first bounding box's corner point after the
        /// placement transform. Other item kinds are skipped.
        /// </summary>
        internal override void repair()
        {
            List<IfcRepresentationItem> reps = GetRepresentationItems();
            foreach (IfcRepresentationItem r in reps)
            {
                IfcBoundingBox mr = r as IfcBoundingBox;
                if (mr == null)
                    continue;

                Point3d placeLoc = mr.GetCornerPoint();
                placeLoc.Transform(Placement.Transform);
                Elevation = placeLoc.Z;
                break;
            }

            base.repair();
            // If the space is aggregated under a building storey, the ids of all its contained
            // elements are added to the storey's first containment relation. That relation is
            // created if the storey has none. Each of the space's own containment relations is
            // then destructed.
            if (AggregateRelation == null)
                return;
            IfcBuildingStorey s2 = AggregateRelation.RelatingObject as IfcBuildingStorey;
            if (s2 == null)
                return;

            if (s2.containsRelations.Count == 0)
                s2.containsRelations.Add(new IfcRelContainedInSpatialStructure(s2, new List<int>()));
            IfcRelContainedInSpatialStructure ss = s2.containsRelations[0];
            int ipos = 0;
            for (; ipos < containsRelations.Count; ++ipos)
            {
                IfcRelContainedInSpatialStructure s = containsRelations[ipos];
                ss.RelatedIndices.AddRange(s.GetBuildingElements().ConvertAll<int>(a => a.mID));
                s.Destruct(false);
            }
        }

        override public void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The node is expanded whenever the space has coverings or boundaries, so those child
            // nodes are shown.
            base.RequestRootNode(node, expand || (CoveringRelations.Count > 0 || BoundaryRelations.Count > 0));
        }

        override public void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            foreach (IfcRelCoversSpaces s in HasCoverings)
            {
                List<IfcCovering> coverings = s.Coverings;
                foreach (IfcCovering c in coverings)
                    c.RequestRootNode(node);
            }
            // Each boundary adds the node of its related building element, not a node for the
            // relation itself.
            foreach (IfcRelSpaceBoundary s in BoundedBy)
                s.mRelatedBuildingElement.RequestRootNode(node);
        }

        /// <summary>
        /// The keyword is declared with new and hides the base keyword, and KeyWord returns it.
        /// </summary>
        internal new static string StpKeyWord = "IFCSPACE";
    }
}
