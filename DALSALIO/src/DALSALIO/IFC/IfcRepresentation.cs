using System;
using System.Collections.Generic;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
	/// <summary>
	/// Representation.
	/// </summary>
	public class IfcRepresentation : STPEntity, IfcLayeredItem
	{
		public override string KeyWord { get { return KeyWordValue; } }

		/// <summary>
		/// A textual string, identifying the representation. This allows humans and software to indicate the required representation for a specific view (for instance, body, facetation, lighting, box, etc.). If set to $, then the Representation shall not carry any specific meaning.
		/// </summary>
		internal string IdentifierValue = ".UNDEFINED.";
		internal string Identifier
		{
			// The text ".UNDEFINED." stands for an unset identifier, so readers see an empty
			// string instead and STPData writes "$" for it.
			get { return (IdentifierValue == ".UNDEFINED.") ? "" : IdentifierValue; }
			// Null or empty input is stored as the ".UNDEFINED." marker, so an empty identifier
			// and an unset one are written the same way.
			set { IdentifierValue = (String.IsNullOrEmpty(value)) ? ".UNDEFINED." : value; }
		}
		/// <summary>
		/// An identifier that defines the type of the representation. The representation type ties it back to the specific representation context.
		/// </summary>
		internal string RepTypeValue = ".UNDEFINED.";
		internal string RepType
		{
			// Same rule as Identifier: the ".UNDEFINED." marker reads as an empty string.
			get { return RepTypeValue == ".UNDEFINED." ? "" : RepTypeValue; }
			set { RepTypeValue = (String.IsNullOrEmpty(value)) ? ".UNDEFINED." : value; }
		}
		/// <summary>
		/// The context of the representation. It associates the representation to the representation context. A representation context determines space represented (2D or 3D for instance) and the precision used.
		/// </summary>
		private int contextId;
		internal IfcRepresentationContext Context
		{
			get { return mModel.Entities[contextId] as IfcRepresentationContext; }
		}
		/// <summary>
		/// The set of the representation items used to build up the resulting representation.
		/// </summary>
		internal List<int> ItemIds = new List<int>();
		internal List<IfcRepresentationItem> Items
		{
			get { return ItemIds.ConvertAll(converterEntity); }
		}

		internal IfcRepresentationMap RepresentationMap;

		/// <summary>
		/// Layer assignments identifying IfcPresentationLayerAssignment that have reference to this representation. This allows controlling the visibility as part of a presentation layer.
		/// </summary>
		internal List<IfcPresentationLayerAssignment> LayerAssignmentItems = new List<IfcPresentationLayerAssignment>();
		public List<IfcPresentationLayerAssignment> LayerAssignments { get { return LayerAssignmentItems; } }
		/// <summary>
		/// The product representations that refer to this representation.
		/// </summary>
		private List<IfcProductRepresentation> productRepresentationList = new List<IfcProductRepresentation>();
		internal List<IfcProductRepresentation> ProductRepresentations { get { return productRepresentationList; } }

		#region "Constructors and Destructors"

		protected IfcRepresentation() { }
		protected IfcRepresentation(IfcRepresentation i)
		{
			contextId = i.contextId;
			IdentifierValue = i.IdentifierValue;
			RepTypeValue = i.RepTypeValue;
			// Copies the id list so that later edits to one representation's items do not change
			// the other's.
			ItemIds = new List<int>(i.ItemIds.ToArray());
		}
		protected IfcRepresentation(STPModelData m, string identifier, string repType, List<int> genData) : base(m, genData)
		{
			// IFC-4 contains typed expressions
			Identifier = identifier.Replace("'", "");
			RepType = repType.Replace("'", "");

			// The context is chosen in a fixed order. m.RepresentationContext is the default. An identifier equal to
			// "HYDROGRAM" (case-insensitive) takes m.HydrogramContext if that is set. Otherwise m.PlanContext, when
			// present, overrides the default.
			if (m.RepresentationContext != null)
				contextId = m.RepresentationContext.StepId;
			if (string.Compare(identifier, "HYDROGRAM", true) == 0)
			{
				if (m.HydrogramContext != null)
				{
					contextId = m.HydrogramContext.StepId;
					return;
				}
			}
			if (m.PlanContext != null)
			{
				contextId = m.PlanContext.StepId;
				return;
			}
		}
		protected IfcRepresentation(IfcRepresentationItem ri, string identifier, string repType, List<int> genData) : this(ri.mModel, identifier, repType, genData)
		{
			if (ri != null)
				ItemIds.Add(ri.StepId);
		}
		protected IfcRepresentation(List<IfcRepresentationItem> reps, string identifier, string repType, List<int> genData) : this(reps[0].mModel, identifier, repType, genData)
		{
			if (reps != null)
				if (reps.Count > 0)
					ItemIds = reps.ConvertAll<int>(converterEntityInt);
		}
		#endregion


		/// <summary>
		/// Is this a duplicate representation?
		/// </summary>
		/// <param name="e">The representation to compare to.</param>
		/// <returns>True or false.</returns>
		internal override bool isDuplicate(STPEntity e)
		{
			IfcRepresentation ir = e as IfcRepresentation;
			if (ir == null)
				return false;

			// Cheap field checks come first, before any item is loaded and compared.
			if (ir.contextId != contextId)
				return false;

			if (string.Compare(IdentifierValue, ir.IdentifierValue, true) != 0)
				return false;
			if (string.Compare(RepTypeValue, ir.RepTypeValue, true) != 0)
				return false;

			if (ItemIds.Count != ir.ItemIds.Count)
				return false;

			List<IfcRepresentationItem> reps = Items;
			List<IfcRepresentationItem> otherItems = ir.Items;
			// Items are compared pairwise by position, so the same items in a different order do
			// not count as a duplicate.
			for (int i = 0; i < reps.Count; i++)
			{
				IfcRepresentationItem ri1 = reps[i];
				IfcRepresentationItem ri2 = otherItems[i];
				if (!ri1.isDuplicate(ri2))
					return false;
			}

			return base.isDuplicate(ir);
		}
		internal static IfcRepresentation CreateRepresentation(IfcRepresentationItem ari, List<int> genData)
		{
			// A shell is tested before the broader geometric and topological cases because it must
			// be wrapped in a shell-based surface model. Any item type not handled below returns
			// null.
			IfcShell ish = ari as IfcShell;
			if (ish != null)
				return new IfcShapeRepresentation(new IfcShellBasedSurfaceModel(ish, genData), genData);
			IfcGeometricRepresentationItem igri = ari as IfcGeometricRepresentationItem;
			if (igri != null)
				return IfcShapeRepresentation.FromItem(igri, genData);
			IfcTopologicalRepresentationItem itri = ari as IfcTopologicalRepresentationItem;
			if (itri != null)
				return IfcTopologyRepresentation.FromTopologicalItem(itri, genData);

			IfcMappedItem mi = ari as IfcMappedItem;
			if (mi == null)
				return null;
			return new IfcShapeRepresentation(mi, genData);
		}

		public override bool Destruct(bool children)
		{
			// Owned items are destroyed only on request. The unhooking below always runs, so no
			// layer assignment or product representation keeps this id.
			if (children)
				for (int i = 0; i < ItemIds.Count; i++)
				{
					IfcRepresentationItem ar = mModel.Entities[ItemIds[i]] as IfcRepresentationItem;
					if (ar != null)
						ar.Destruct(children);
				}
			for (int i = 0; i < LayerAssignmentItems.Count; i++)
			{
				LayerAssignmentItems[i].ItemIndices.Remove(StepId);
			}
			if (productRepresentationList != null)
				for (int i = 0; i < productRepresentationList.Count; i++)
				{
					productRepresentationList[i].RepresentationIds.Remove(StepId);
				}
			return base.Destruct(children);
		}
		internal static IfcRepresentation Parse(string strDef)
		{
			IfcRepresentation i = new IfcRepresentation();
			int ipos = 0;
			parseFields(i, UtilityIFC.Options.Split(strDef), ref ipos);

			return i;
		}
		protected static void parseFields(IfcRepresentation r, List<string> arrFields, ref int ipos)
		{
			r.contextId = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
			r.IdentifierValue = arrFields[ipos++].Replace("'", "");
			r.RepTypeValue = arrFields[ipos++].Replace("'", "");
			r.ItemIds = UtilityIFC.Options.ParseRefs(arrFields[ipos++]);
		}
		internal override string STPData()
		{
			// Writes context, identifier, type and the item list, using "$" for unset text. For
			// context 12, identifier "Body", an unset type and items 5 and 7, this gives
			// #12,'Body',$,(#5,#7).
			string ars = (base.STPData() + "," +
				UtilityIFC.Options.FormatRefValue(contextId) + "," +
				((IdentifierValue == ".UNDEFINED.") ? "$" : ("\'" + IdentifierValue + "\'")) + "," +
				((RepTypeValue == ".UNDEFINED.") ? "$" : "\'" + RepTypeValue + "\'") + ",(");
			if (ItemIds.Count > 0)
			{
				ars += UtilityIFC.Options.FormatRefValue(ItemIds[0]);
				for (int i = 1; i < ItemIds.Count; i++)
					ars = (ars + "," + UtilityIFC.Options.FormatRefValue(ItemIds[i]));
			}
			return (ars + ")");
		}


		internal virtual void Optimize()
		{
			List<IfcRepresentationItem> reps = Items;
			for (int i = 0; i < reps.Count; i++)
				reps[i].Optimize();
		}
		/// <summary>
		/// Creates a styled item for each representation item and returns the last one.
		/// </summary>
		internal IfcStyledItem StyleItems(STPModelData m, List<IfcStyleAssignmentSelect> StyleSet, List<int> genData)
		{
			// Every item gets a styled item, but only the last one is returned. With no items the
			// result is null.
			List<IfcRepresentationItem> reps = Items;
			IfcStyledItem s = null;
			for (int i = 0; i < reps.Count; i++)
			{
				IfcRepresentationItem r = reps[i];
				s = new IfcStyledItem(r, StyleSet, "", genData);
			}
			return s;
		}
		/// <summary>
		/// Replaces the representation items, moving their styles to the new items and destroying the old ones.
		/// </summary>
		/// <param name="otherReps">The new representation items.</param>
		internal void ReplaceItems(List<IfcRepresentationItem> otherReps)
		{
			// The old items must be captured before the ids are reassigned, because Items reads
			// through ItemIds.
			List<IfcRepresentationItem> ri = Items;
			ItemIds.Clear();
			ItemIds = otherReps.ConvertAll<int>(converterEntityInt);
			for (int i = 0; i < otherReps.Count; i++)
			{
				if (i < ri.Count)
				{
					// Styles move by position: new item i takes the style of old item i. New items
					// beyond the old count get no style.
					IfcStyledItem e = ri[i].Style;
					if (e != null)
					{
						e.Item = otherReps[i];
						// The style is detached before Destruct so that destroying the old item
						// does not take the moved style with it.
						ri[i].Style = null;
					}
					ri[i].Destruct(true);
				}
			}
			// Old items with no counterpart in the new list are destroyed without passing on their
			// style.
			for (int i = otherReps.Count; i < ri.Count; i++)
			{
				ri[i].Destruct(true);
			}
		}
		internal override void repair()
		{
			// A context id of 0 means none was set, so the model default is filled in.
			if (contextId == 0)
				contextId = mModel.RepresentationContext.StepId;
		}
		/// <summary>
		/// Register a Representation with the Representation Context
		/// and with its Representation Items.
		/// </summary>
		internal void RegisterWithContext()
		{
			IfcRepresentationContext irc = Context;

			// Links are added in both directions so that the context and each item can find this
			// representation. Calling this twice adds the links twice.
			if (irc != null)
				irc.Representations.Add(this);

			List<IfcRepresentationItem> reps = Items;
			for (int i = 0; i < reps.Count; i++)
				reps[i].Representations.Add(this);
		}
		/// <summary>
		/// Replace faceted brep items by extrusions of the profile along their longest extent.
		/// </summary>
		/// <param name="xform"></param>
		/// <param name="profile"></param>
		/// <returns></returns>
		internal bool ReplaceWithExtrusion(Transform xform, IfcProfileDef profile)
		{
			bool ret_val = false;
			for (int i = 0; i < ItemIds.Count; i++)
			{
				IfcRepresentationItem ari = mModel.Entities[ItemIds[i]] as IfcRepresentationItem;
				double tol = mModel.Tolerance;
				IfcExtrudedAreaSolid ira;
				IfcMappedItem ii;
				// Finding an extruded solid or a mapped item ends the scan at once and returns
				// true, leaving later items unchanged.
				if ((ira = (ari as IfcExtrudedAreaSolid)) != null)
					return true;
				if ((ii = (ari as IfcMappedItem)) != null)
					return true;
				IfcFacetedBrep ifb;
				if ((ifb = (ari as IfcFacetedBrep)) != null)
				{
					Brep br = ifb.GetBrep(true);
					VolumeMassProperties vol = VolumeMassProperties.Compute(br);
					BoundingBox boxbr = br.GetBoundingBox(true);
					double brdx = boxbr.Max.X - boxbr.Min.X,
						brdy = boxbr.Max.Y - boxbr.Min.Y,
						brdz = boxbr.Max.Z - boxbr.Min.Z;
					Curve profc = profile.getOuterProfileCurve(true);
					BoundingBox boxpro = profc.GetBoundingBox(true);
					List<int> genData = new List<int>();
					// The extrusion runs along the longest box side. For a 10 x 2 x 3 box it runs
					// along X for a length of 10, starting at min X and centred in Y and Z. Equal
					// sides fall to the later branches, so X = Y = Z extrudes along Z.
					if (brdx > brdy)
						if (brdx > brdz)
						{
							Point3d pt = new Point3d(boxbr.Min.X, (boxbr.Min.Y + boxbr.Max.Y) / 2.0, (boxbr.Min.Z + boxbr.Max.Z) / 2.0);
							Plane pl = new Plane(pt, Vector3d.YAxis, Vector3d.ZAxis);
							IfcAxis2Placement3D p1 = new IfcAxis2Placement3D(mModel, pl, genData);
							ira = new IfcExtrudedAreaSolid(profile, p1, mModel.ZAxis, brdx, genData);
						}
						else
						{
							Point3d pt = new Point3d((boxbr.Min.X + boxbr.Max.X) / 2.0, (boxbr.Min.Y + boxbr.Max.Y) / 2.0, boxbr.Min.Z);
							IfcAxis2Placement3D p1 = new IfcAxis2Placement3D(mModel, pt, genData);
							ira = new IfcExtrudedAreaSolid(profile, p1, mModel.ZAxis, brdz, genData);
						}
					else
					{
						if (brdy > brdz)
						{
							Point3d pt = new Point3d((boxbr.Min.X + boxbr.Max.X) / 2.0, boxbr.Min.Y, (boxbr.Min.Z + boxbr.Max.Z) / 2.0);
							// The plane axes are -X and Z, which give the profile a normal along
							// +Y so the solid grows from min Y towards max Y.
							Plane pl = new Plane(pt, -Vector3d.XAxis, Vector3d.ZAxis);
							IfcAxis2Placement3D p1 = new IfcAxis2Placement3D(mModel, pl, genData);
							ira = new IfcExtrudedAreaSolid(profile, p1, mModel.ZAxis, brdy, genData);
						}
						else
						{
							Point3d pt = new Point3d((boxbr.Min.X + boxbr.Max.X) / 2.0, (boxbr.Min.Y + boxbr.Max.Y) / 2.0, boxbr.Min.Z);
							IfcAxis2Placement3D p1 = new IfcAxis2Placement3D(mModel, pt, genData);
							ira = new IfcExtrudedAreaSolid(profile, p1, mModel.ZAxis, boxbr.Max.Z - boxbr.Min.Z, genData);
						}
					}
					// The new solid takes over the replaced item's id, so every reference to that
					// item now resolves to the extrusion. The slot where the solid was first
					// created is cleared.
					mModel.Entities[ira.StepId] = null;
					ira.StepId = ItemIds[i];
					mModel.Entities[ira.StepId] = ira;
					// The type no longer describes the new geometry, so it is reset to unset.
					RepTypeValue = ".UNDEFINED.";
					ret_val = true;
				}
			}
			return ret_val;
		}
		/// <summary>
		/// Define a brep from representation items.
		/// </summary>
		/// <param name="precise"></param>
		/// <returns>The brep if exactly one item yields one, otherwise null.</returns>
		internal Brep GetSingleBrep(bool precise)
		{
			List<Brep> lb = new List<Brep>();
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ari in reps)
			{
				IfcRepresentationItem ri = ari;
				// The loop body runs at most once; each item adds no brep or exactly one.
				while (ri != null)
				{
					Brep bgeom = ri.GetBrep(precise);
					if (bgeom == null)
						break;
					lb.Add(bgeom);
					break;
				}
			}
			// Zero breps, or more than one, both return null.
			if (lb.Count == 1)
				return lb[0];

			return null;
		}
		/// <summary>
		/// Return the mesh for a given representation.
		/// </summary>
		/// <param name="meshOption"></param>
		/// <returns>The mesh if exactly one item yields one, otherwise null.</returns>
		internal Mesh GetSingleMesh(MeshBuilder.MeshOption meshOption)
		{
			List<Mesh> lb = new List<Mesh>();
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ari in reps)
			{
				IfcRepresentationItem ri = ari;
				while (ri != null)
				{
					Mesh bgeom = ri.getMesh(meshOption);
					if (bgeom == null)
						break;
					lb.Add(bgeom);
					break;
				}
			}
			// As for breps, only a single mesh is returned. Zero or several give null.
			if (lb.Count == 1)
				return lb[0];

			return null;
		}
		/// <summary>
		/// Collect the geometry of all representation items.
		/// </summary>
		/// <returns></returns>
		internal List<GeometryBase> GetGeometries()
		{
			double tol = mModel.Tolerance;
			List<GeometryBase> lb = new List<GeometryBase>();
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ari in reps)
			{
				if (ari == null)
					continue;

				IfcGeometricSet igs = ari as IfcGeometricSet;
				if (igs != null)
					lb.AddRange(igs.GetGeometries(true));
				else
				{
					IfcFaceBasedSurfaceModel imsb = ari as IfcFaceBasedSurfaceModel;
					if (imsb != null)
					{
						// When this model flag is set, a face-based model is added as one mesh
						// when it can be built. Otherwise it falls back to its breps.
						if (mModel.MeshOnly)
						{
							Mesh fs1 = imsb.GetMesh();
							if (fs1 != null)
							{
								lb.Add(fs1);
								continue;
							}
						}
						lb.AddRange(imsb.GetBreps().ConvertAll(delegate(Brep b)
						{
							return b as GeometryBase;
						}));
					}
					else
					{
						GeometryBase gbs = ari.getGeom(true);
						if (gbs != null)
							lb.Add(gbs);
					}
				}
			}

			return lb;
		}
		/// <summary>
		/// Expand by bounding box.
		/// </summary>
		/// <param name="ign"></param>
		/// <returns>Bounding box for a representation.</returns>
		internal BoundingBox GetCombinedBounds(bool ign)
		{
			// Starting from BoundingBox.Empty means that with no items the result stays invalid
			// rather than enclosing the origin.
			BoundingBox gb = BoundingBox.Empty;

			List<IfcRepresentationItem> reps = Items;
			for (int i = 0; i < reps.Count; i++)
				gb.Union(reps[i].GetBoundingBox(ign));

			return gb;
		}
		/// <summary>
		/// Returns a mesh from a representation.
		/// </summary>
		/// <returns>A mesh.</returns>
		internal Mesh BuildMesh()
		{
			Mesh gm = new Mesh();
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ari in reps)
			{
				IfcRepresentationItem ri = ari;
				Mesh mi = ri.GetDefaultMesh();
				if (mi != null)
					gm.Append(mi);
			}

			// Returns null rather than an empty mesh when no item produced faces.
			if (gm.Faces.Count > 0)
				return gm;

			return null;
		}

		/// <summary>
		/// Collect the meshes of all representation items.
		/// </summary>
		/// <param name="docScale"></param>
		/// <param name="tr"></param>
		/// <returns></returns>
		internal List<Mesh> GetMeshes(double docScale, Transform tr)
		{
			double tol = mModel.Tolerance;
			List<Mesh> lb = new List<Mesh>();
			for (int i = 0; i < ItemIds.Count; i++)
			{
				STPEntity entity = mModel.Entities[ItemIds[i]];
				IfcGeometricRepresentationItem igsi;
				IfcTopologicalRepresentationItem itri;
				IfcMappedItem mapped;
				// Mapped items are tested first and can add several meshes. Items of any other
				// type are skipped silently.
				if ((mapped = (entity as IfcMappedItem)) != null)
				{
					List<Mesh> mappedMeshes = mapped.BuildMeshes(docScale, tr);
					if (mappedMeshes != null)
						lb.AddRange(mappedMeshes);
				}
				else if ((igsi = (entity as IfcGeometricRepresentationItem)) != null)
				{
					Mesh gm = igsi.getMesh(docScale, tr);
					if (gm != null)
						lb.Add(gm);
				}
				else if ((itri = (entity as IfcTopologicalRepresentationItem)) != null)
				{
					Mesh gm = itri.getMesh(docScale, tr);
					if (gm != null)
						lb.Add(gm);
				}
			}

			return lb;
		}
		/// <summary>
		/// Apply the styled items' attributes.
		/// </summary>
		/// <param name="atts"></param>
		internal void ApplyAttributes(ObjectAttributes atts)
		{
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ari in reps)
			{
				IfcStyledItem isi = ari as IfcStyledItem;
				if (isi != null)
					isi.SetAtts(atts);
			}
		}
		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			// The node expands when the caller asks or when there are items to show.
			base.RequestRootNode(node, expand || ItemIds.Count > 0);
			return;
		}
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			STPEntity pContext = mModel.Entities[contextId];
			pContext.RequestRootNode(node, false);
			for (int i = 0; i < ItemIds.Count; i++)
			{
				STPEntity ari = mModel.Entities[ItemIds[i]];
				ari.RequestRootNode(node, false);
			}
			if (LayerAssignmentItems.Count > 0)
				foreach (IfcPresentationLayerAssignment pla in LayerAssignmentItems)
					pla.RequestRootNode(node, false);
		}
		internal List<Guid> AddToDocument(IfcProduct p, double t, Transform m, ObjectAttributes a, bool incremental, ref int err)
		{
			// Works on a copy so the caller's attributes stay unchanged. Each item below gets its
			// own further copy, so one item's settings do not carry into the next.
			ObjectAttributes x_copy = a.Duplicate();
			IfcRepresentationContext irc = Context;
			// With no context, or when the context flag is off, nothing is drawn and the result is
			// an empty list.
			if (irc == null)
				return (new List<System.Guid>());

			if (irc.Active == false)
				return (new List<System.Guid>());

			if (!incremental)
			{
				// Only the first layer assignment with a valid layer index is used. In incremental
				// mode the caller's layer is kept.
				if (LayerAssignmentItems.Count > 0 && LayerAssignmentItems[0].RhinoLayer != null)
					if (LayerAssignmentItems[0].RhinoLayer.LayerIndex >= 0)
						x_copy.LayerIndex = LayerAssignmentItems[0].RhinoLayer.LayerIndex;
			}
			double tol = mModel.Tolerance;
			List<Guid> lu = new List<Guid>();
			List<IfcRepresentationItem> reps = Items;
			foreach (IfcRepresentationItem ri in reps)
			{
				try
				{
					ObjectAttributes r_copy = x_copy.Duplicate();
					ri.SetAtts(r_copy);
					List<Guid> gu = ri.AddRhino(p, t, m, r_copy, incremental, ref err);
					// An item that adds nothing counts as an error. An item that throws is only
					// reported, not counted.
					if (gu == null || gu.Count < 1)
					{
						ggBasic.printMessage("Failed to attach representation " + ri.KeyWord + " to IFC object #" + p.ToString());
						err++;
					}
					else
					{
						lu.AddRange(gu);
					}
				}
				catch (Exception ex)
				{
					ggBasic.printMessage("Failed to attach representation #" + ri.Index + "#" + ex.Message);
				}
			}
			// Objects are grouped only when the item produced more than one and the attributes
			// carry a name.
			if (lu.Count > 1)
				if (a.Name != "")
				{
					string groupName = a.Name;
					int groupIndex = RhinoDoc.ActiveDoc.Groups.Find(groupName, false);
					if (groupIndex >= 0)
					{
						// Avoids name clashes by adding a suffix. If "Wall" and "Wall#1" exist,
						// the group becomes "Wall#2".
						int suffix = 1;
						while ((groupIndex = RhinoDoc.ActiveDoc.Groups.Find(groupName + "#" + suffix, false)) >= 0)
							suffix = suffix + 1;
						groupName = groupName + "#" + suffix;
					}
					RhinoDoc.ActiveDoc.Groups.Add(groupName, lu);
				}

			return lu;
		}
		internal List<Guid> AddToDocumentWithCutouts(IfcProduct p, double t, Transform m, ObjectAttributes a, List<IfcFeatureElementSubtraction> fs, bool incremental, ref int err)
		{
			ObjectAttributes x_copy = a.Duplicate();
			if (!incremental)
			{
				if (LayerAssignmentItems.Count > 0 && LayerAssignmentItems[0].RhinoLayer != null)
				{
					if (LayerAssignmentItems[0].RhinoLayer.LayerIndex >= 0)
						x_copy.LayerIndex = LayerAssignmentItems[0].RhinoLayer.LayerIndex;
				}
			}

			double tol = mModel.Tolerance;
			List<Guid> lu = new List<Guid>();
			List<IfcRepresentationItem> reps = Items;
			foreach (var ari in reps)
			{
				ObjectAttributes r_copy = x_copy.Duplicate();
				ari.SetAtts(r_copy);
				List<Guid> gu = null;
				try
				{
					// An exception leaves gu null, so it is counted and reported as a failure just
					// below.
					gu = ari.AddRhino(p, t, m, r_copy, fs, incremental, ref err);
				}
				catch (Exception)
				{
				}
				if (gu == null || gu.Count < 1)
				{
					err++;
					ggBasic.printMessage("Failed to attach representation " + ari.KeyWord + " to IFC object #" + p.ToString());
				}
				else
				{
					lu.AddRange(gu);
				}
			}

			// ..attach to group.
			if (lu.Count > 1)
				if (a.Name != "")
				{
					string groupName = a.Name;
					int groupIndex = RhinoDoc.ActiveDoc.Groups.Find(groupName, false);
					if (groupIndex >= 0)
					{
						int suffix = 1;
						while ((groupIndex = RhinoDoc.ActiveDoc.Groups.Find(groupName + "#" + suffix, false)) >= 0)
							suffix = suffix + 1;
						groupName = groupName + "#" + suffix;
					}
					RhinoDoc.ActiveDoc.Groups.Add(groupName, lu);
				}

			return lu;
		}
		private IfcRepresentationItem converterEntity(int argument) { return mModel.Entities[argument] as IfcRepresentationItem; }
		private static int converterEntityInt(IfcRepresentationItem argument) { return argument.StepId; }
		#region IfcRepresentation_Constants

		internal static string KeyWordValue = ".IFCREPRESENTATION.";

		#endregion
	}
}
