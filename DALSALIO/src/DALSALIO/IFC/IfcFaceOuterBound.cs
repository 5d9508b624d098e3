/*
 * Represents the outer boundary of a face as an IfcFaceBound that differs from its base only in
 * the keyword it reports. Each constructor ends up in a matching base constructor, and Parse
 * builds an empty instance and fills it from one definition string.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Geometry;

namespace DALSALIO.IFC
{
    public class IfcFaceOuterBound : IfcFaceBound
    {
        #region Properties
        //override KeyWord to "IFCFACEOUTERBOUND"
        public override string KeyWord { get { return OuterBoundKeyword; } }
        #endregion

        #region Constructors
        internal IfcFaceOuterBound() : base() { }
        internal IfcFaceOuterBound(IfcFaceOuterBound i) : base(i) { }
        public IfcFaceOuterBound(IfcLoop l, bool orientation) : base(l, orientation) { }
        internal IfcFaceOuterBound(IfcLoop l, bool orientation, List<int> genData) : base(l, orientation, genData) { }
        internal IfcFaceOuterBound(List<IfcVertexPoint> vertex, List<int> genData) : base(vertex, genData) { }
        internal IfcFaceOuterBound(STPModelData m, Rhino.Geometry.Polyline pl, NodeOctTree ocTree, List<int> genData) : base(m, pl, ocTree, genData) { }
        /// <summary>
        /// Both octrees are created new here from m.Tolerance, so separate calls to this
        /// constructor share no lookup state.
        /// </summary>
        internal IfcFaceOuterBound(STPModelData m, Rhino.Geometry.PolyCurve pc, List<int> genData ) : this(m, pc, new NodeOctTree(m.Tolerance), new NodeOctTree(m.Tolerance), genData) { }

        internal IfcFaceOuterBound(STPModelData m, Rhino.Geometry.PolyCurve pc, NodeOctTree vertexOcTree, NodeOctTree cpOcTree, List<int> genData) : base(m, pc, vertexOcTree, cpOcTree, genData) { }
        #endregion

        #region Methods

        internal static IfcFaceOuterBound Parse(string str)
        {
            IfcFaceOuterBound ifcFaceOuterBound = new IfcFaceOuterBound();
            // The read position starts at 0 and is passed by reference to parseString; its final
            // value is not used afterwards.
            int pos = 0;
            parseString(ifcFaceOuterBound, str, ref pos);
            return ifcFaceOuterBound;
        }

        #endregion

        #region Object Model
        /// <summary>
        /// KeyWord returns this static field, so every instance reports the same text.
        /// </summary>
        internal static string OuterBoundKeyword = "IFCFACEOUTERBOUND";
        #endregion
    }
}
