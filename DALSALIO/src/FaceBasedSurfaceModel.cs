/*
 * Holds a surface model made of one or more connected face sets, stored as model ids in mOuter and
 * resolved on demand through FaceSets. Geometry is produced in one of three ways: a single mesh
 * filled by every face set with one shared octree, a single OnBrep built from all sets with a
 * shared octree and edge list, or separate breps per set from GetBreps. getGeom and both AddRhino
 * overloads take the mesh path when STPHQ is set and a brep path otherwise. When the combined
 * OnBrep is invalid, GetJoinedBrep falls back to joining per-set breps.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO;
using DALSALIO.IFC;
using DALSALIO.Geometry;
using DALSALIO.Forms;
using RMA.OpenNURBS;
using Rhino.Runtime;

namespace DALSALIO.IFC
{
internal class IfcFaceBasedSurfaceModel : IfcGeometricRepresentationItem
{
    internal static string FaceBasedKeyWord = "IFCFACEBASEDSURFACEMODEL";
    public override string KeyWord
    {
        get
        {
            return FaceBasedKeyWord;
        }
    }
    /// <summary>
    /// Model ids of the face sets. The first entry is written without a check, so the list must not
    /// be empty when STPData runs.
    /// </summary>
    List<int> mOuter = new List<int>();

    internal List<IfcConnectedFaceSet> FaceSets
    {
        get
        {
            // Ids that do not resolve to an IfcConnectedFaceSet become null entries.
            return mOuter.ConvertAll<IfcConnectedFaceSet>(a => StpMdl[a] as IfcConnectedFaceSet);
        }
    }

    internal IfcFaceBasedSurfaceModel()
        : base()
    {
    }

    /// <summary>
    /// The id list is copied, so later changes to one instance's list do not affect the other. The
    /// face set entities themselves are shared.
    /// </summary>
    internal IfcFaceBasedSurfaceModel(IfcFaceBasedSurfaceModel i)
        : base(i)
    {
        mOuter = new List<int>(i.mOuter.ToArray());
    }

    internal override string STPData()
    {
        // Writes the ids as a bracketed list. For example, ids 12 and 15 give the base data, then
        // a comma and an opening bracket, both references separated by a comma, and a closing
        // bracket.
        string str = base.STPData() + DALSALIO.Constants.COMMAOPENBRACKET + UtilityIFC.Options.ConvertToSTPAttribute(mOuter[0]);
        for (int i = 1; i < mOuter.Count; i++)
            str = str + DALSALIO.Constants.COMMA + UtilityIFC.Options.ConvertToSTPAttribute(mOuter[i]);
        return str + ")";
    }

    /// <summary>
    /// The whole mesh becomes one connected face set.
    /// </summary>
    internal IfcFaceBasedSurfaceModel(STPModelData m, Mesh brep, List<int> genData)
        : base(m, genData)
    {
        IfcConnectedFaceSet cfs = new IfcConnectedFaceSet(m, brep, genData);
        mOuter.Add(cfs.mStpID);
    }


    /// <summary>
    /// The model is taken from the first set, so the list must not be empty.
    /// </summary>
    internal IfcFaceBasedSurfaceModel(List<IfcConnectedFaceSet> csLoop, List<int> genData)
        : base(csLoop[0].StpMdl, genData)
    {
        for (int i = 0; i < csLoop.Count; i++)
            mOuter.Add(csLoop[i].mStpID);
    }

    internal IfcFaceBasedSurfaceModel(IfcConnectedFaceSet csLoop, List<int> genData)
        : base(csLoop.StpMdl, genData)
    {
        if (csLoop != null)
            mOuter.Add(csLoop.mStpID);
    }

    internal static void ParseFields(IfcFaceBasedSurfaceModel b, List<string> arrFields, ref int ipos)
    {
        IfcGeometricRepresentationItem.parseFields(b, arrFields, ref ipos);
        // The whole id list is read from a single field.
        b.mOuter = UtilityIFC.Options.ConvertToIntegerArray(arrFields[ipos++]);
    }

    internal static IfcFaceBasedSurfaceModel Parse(string strDef)
    {
        IfcFaceBasedSurfaceModel v = new IfcFaceBasedSurfaceModel();
        int ipos = 0;
        ParseFields(v, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return v;
    }

    public override bool Destruct(bool children)
    {
        if (children)
        {
            for (int i = 0; i < mOuter.Count; i++)
                StpMdl[mOuter[i]].Destruct(children);
        }
        return base.Destruct(children);
    }   // destruct

    /// <summary>
    /// mOuter.Count counts face sets. With a positive limit, more sets than the limit prints a
    /// message and gives an empty list. Over 500 sets only prints a warning. For example, a limit
    /// of 300 with 400 sets returns nothing, while no limit with 600 sets warns and converts all of
    /// them.
    /// </summary>
    internal List<Brep> GetBreps()
    {
        int maxFaces = VersionInfo.Options.maxFaces;
        if (maxFaces > 0 && mOuter.Count > maxFaces)
        {
            ggBasic.printMessage(ResourceStrings.LookupString(14411) + mOuter.Count + ResourceStrings.LookupString(14354) + maxFaces + ResourceStrings.LookupString(14364));
            return new List<Brep>();
        }
        if (mOuter.Count > 500)
            ggBasic.printMessage(ResourceStrings.LookupString(1891) + mOuter.Count + ResourceStrings.LookupString(14389));
        // Each set builds its own brep under the same face limit, and entries can be null.
        return FaceSets.ConvertAll<Brep>(cfs => cfs.getBrep(maxFaces, true));
    }

    internal Mesh GetMesh()
    {
        // All sets add to one mesh through ref and share one octree at model tolerance, so the
        // result is a single mesh.
        Mesh brep = new Mesh();

        NodeOctTree nt = new NodeOctTree(StpMdl.Tolerance);
        List<IfcConnectedFaceSet> csLoop = FaceSets;
        for (int i = 0; i < csLoop.Count; i++)
        {
            (csLoop[i] as IfcConnectedFaceSet).setMesh(ref brep, nt);
        }
        return brep;
    }
    public override Rhino.Geometry.GeometryBase getGeom(bool precise)
    {
        if (StpMdl.STPHQ)
            return GetMesh();
        return GetJoinedBrep();
    }
    internal Brep GetJoinedBrep()
    {
        // One OnBrep, one octree and one edge list are shared across all face sets, so every set
        // adds its faces to the same brep.
        OnBrep onb = new OnBrep();
        NodeOctTree nt = new NodeOctTree(StpMdl.Tolerance);
        List<List<ETopo>> edges = new List<List<ETopo>>();

        List<IfcConnectedFaceSet> csLoop = FaceSets;
        for (int i = 0; i < csLoop.Count; i++)
            (csLoop[i] as IfcConnectedFaceSet).setBrep(ref onb, nt, edges, StpMdl.Tolerance);


        // If the combined OnBrep is invalid, per-set breps are built and joined instead.
        if (onb.IsValid())
        {
            return GeometryConverter.OnToBrep(onb);
        }
        else
        {
            List<Brep> breps = new List<Brep>();
            List<IfcConnectedFaceSet> csLoop1 = FaceSets;
            for (int i = 0; i < csLoop1.Count; i++)
            {
                Brep b = csLoop1[i].getBrep(VersionInfo.Options.maxFaces, true);
                if (b != null)
                    breps.Add(b);
            }
            Brep[] jbreps = Brep.JoinBreps(breps, StpMdl.Tolerance);
            if (jbreps != null && jbreps.Length > 0)
            {
                // One joined piece is returned as is. Two or three pieces are merged into one brep
                // without further joining. None, or four or more, give null.
                if (jbreps.Length == 1)
                    return jbreps[0];
                else if (jbreps.Length < 4)
                    return Brep.MergeBreps(jbreps, StpMdl.Tolerance);
            }
        }
        return null;
    }

    /// <summary>
    /// Starts from an empty box, so a model with no face sets gives an empty box.
    /// </summary>
    public override BoundingBox GetBoundingBox(bool accurate)
    {
        BoundingBox b = BoundingBox.Empty;

        List<IfcConnectedFaceSet> p = FaceSets;
        foreach (IfcConnectedFaceSet cfs in p)
        {
            b.Union(cfs.GetBoundingBox(accurate));
        }
        return b;
    }
    /// <summary>
    /// In mesh mode, tr is applied and the mesh is then scaled about the origin before it is added.
    /// In brep mode, the joined brep and scale go to the AddRhino overload that takes voids, and tr
    /// is not passed on.
    /// </summary>
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, ObjectAttributes atts, List<IfcFeatureElementSubtraction> voids, bool forcedLayer, ref int errorCount)
    {
        List<Guid> objs = new List<Guid>();
        if (StpMdl.STPHQ)
        {
            Mesh mesh = GetMesh();
            if (mesh == null)
            {
                ggBasic.printMessage("Couldn't convert " + ToString());
                return objs;
            }
            else
            {
                mesh.Transform(tr);
                mesh.Scale(scale);
                objs.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
                return objs;
            }
        }
        else
        {
            Brep brep = GetJoinedBrep();

            if (brep == null || !brep.IsValid)
                return objs;

            return AddRhino(brep, scale, atts, voids, forcedLayer, ref errorCount);
        }
    }
    /// <summary>
    /// In brep mode each per-set brep becomes its own object. It is copied, transformed by tr and
    /// scaled about the origin, and only non-empty ids are kept.
    /// </summary>
    internal override List<Guid> AddRhino(IfcProduct product, double scale, Rhino.Geometry.Transform tr, ObjectAttributes atts, bool forcedLayer, ref int errorCount)
    {
        List<Guid> objs = new List<Guid>();
        if (StpMdl.STPHQ)
        {
            Mesh mesh = GetMesh();
            if (mesh == null)
            {
                ggBasic.printMessage("Couldn't convert " + ToString());
                return objs;
            }
            else
            {
                mesh.Transform(tr);
                mesh.Scale(scale);
                objs.Add(Rhino.RhinoDoc.ActiveDoc.Objects.AddMesh(mesh, atts));
                return objs;
            }
        }
        else
        {
            List<Brep> breps = GetBreps();
            if (breps != null)
            {
                foreach (Brep b in breps)
                {
                    if (b != null && b.IsValid)
                    {
                        Brep brep = b.DuplicateBrep();
                        brep.Transform(tr);
                        brep.Scale(scale);
                        Guid g = Rhino.RhinoDoc.ActiveDoc.Objects.AddBrep(brep, atts);
                        if (g != Guid.Empty)
                            objs.Add(g);
                    }
                }
            }
        }
        return objs;
    }

    /// <summary>
    /// Expands when asked, or when any face set id is present.
    /// </summary>
    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
        base.RequestRootNode(node, expand || mOuter.Count > 0);
    }
    /// <summary>
    /// Each face set is added as a collapsed child after the base children.
    /// </summary>
    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
        base.RequestNodes(treeView, node);

        // subsidiary data
        for (int i = 0; i < mOuter.Count; i++)
            StpMdl[mOuter[i]].RequestRootNode(node, false);

    }

}
}
