/*
 * Extends a face with a reference to its underlying surface and a Normal flag, both read and
 * written as extra STEP fields after the inherited bound list. Parsing and writing chain through
 * IfcFace, so the field order is bounds, then surface id, then flag. The tree view shows the
 * surface after the bounds.
 */
using System.Collections.Generic;

using RMA.OpenNURBS;
using Rhino.Geometry;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    public class IfcFaceSurface : IfcFace
    {
        internal new static string mstrKeyWord = "IFCFACESURFACE";
        public override string KeyWord
        {
            get { return mstrKeyWord; }
        }

        /// <summary>
        /// STEP line number of the surface. u_surface looks it up in the object table and gives
        /// null if that entry is not an IfcSurface.
        /// </summary>
        internal int mSurfaceId; // e.g. IfcPlane or IfcCurveBoundedPlane

        internal IfcSurface u_surface // e.g. IfcPlane or IfcCurveBoundedPlane
        {
            get { return ModelContext.mSTPObjects[mSurfaceId] as IfcSurface; }
        }

        /// <summary>
        /// Written as a true/false flag after the surface reference; it is true unless parsing or a
        /// constructor sets it otherwise.
        /// </summary>
        internal bool Normal = true;   //bool

        internal IfcFaceSurface() : base() { }  // default constructor

        internal IfcFaceSurface(IfcFaceSurface el)    // constructor
          : base(el)
        {
            mSurfaceId = el.mSurfaceId;
            Normal = el.Normal;
        }
        internal IfcFaceSurface(IfcFaceOuterBound bounds, IfcSurface Surface, bool normal, List<int> genList)
          : base(bounds, genList) /* constructor with data */
        {
            mSurfaceId = Surface.mnSTPLineNumber;
            Normal = normal;
        }

        internal IfcFaceSurface(IfcFaceOuterBound bounds, IfcFaceBound inner, IfcSurface Surface, bool normal, List<int> genList)
          : base(bounds, inner, genList) /* constructor with data */
        {
            mSurfaceId = Surface.mnSTPLineNumber;
            Normal = normal;
        }

        internal IfcFaceSurface(List<IfcFaceBound> bounds, IfcSurface Surface, bool normal, List<int> genList)
                  : base(bounds, genList)
        {
            mSurfaceId = Surface.mnSTPLineNumber;
            Normal = normal;
        }

        internal static IfcFaceSurface Parse(string strDef)
        {
            IfcFaceSurface ifcs = new IfcFaceSurface();
            int ipos = 0;
            parseFields(ifcs, UtilityIFC.Options.matchTwoLevelSplitArgsRegExMax(strDef), ref ipos);
            return ifcs;
        }

        internal static void parseFields(IfcFaceSurface o, List<string> arrFields, ref int ipos)
        {
            IfcFace.parseFields(o, arrFields, ref ipos);
            // The surface id follows the bounds; the flag is the last field, so ipos is not
            // advanced after reading it.
            o.mSurfaceId = UtilityIFC.Options.matchLineNumber(arrFields[ipos++]);
            o.Normal = UtilityIFC.Options.matchTFlag(arrFields[ipos]);
        }

        // #i= IFCFACE( (#i) [, #i], IfcPlane, .T.);
        internal override string STPData()
        {
            return base.STPData() + "," +
                   UtilityIFC.Options.FormatRefValue(mSurfaceId) + "," +
                   UtilityIFC.Options.stTFlag(Normal);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // Always expanded, because the surface is shown as a child node even when there are no
            // bounds.
            base.RequestRootNode(node, true);
        }
        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            ModelContext.mSTPObjects[mSurfaceId].RequestRootNode(node, false);
        }
    }
}
