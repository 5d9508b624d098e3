/*
 * Models a B-spline surface whose control grid is stored as rows of integer entity ids, which are
 * looked up in ModelContext.Entities as IfcCartesianPoint only when points are read. A constructor
 * fills the grid from existing points, from Rhino Point3d rows or from a NurbsSurface; otherwise
 * parseFields fills it from STEP fields, and STPData writes them back in the same order.
 * Subclasses override createRhino to build the surface and may use setControlPoints to copy the
 * grid into a surface they have already sized.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;
using STValue = System.Collections.Generic.List<int>;

namespace DALSALIO.IFC
{
	public abstract class IfcBSplineSurface : IfcBoundedSurface
	{
		int _uDegree, _vDegree;
		// The Rhino surface built from the stored points and knots.
		internal virtual Surface createRhino() { return null; }
		/// <summary>
		/// The base createRhino returns null, so this yields null unless a subclass overrides it.
		/// </summary>
		internal override Surface GetSurface() { return createRhino(); }
		/// <summary>IfcInteger</summary>
		internal int UDegree { get { return _uDegree; } }
		/// <summary>IfcInteger</summary>
		internal int VDegree { get { return _vDegree; } }
		/// <summary>2-dimensional array of IfcCartesianPoint</summary>
		List<STValue> _controlPointsList = new List<STValue>();
		/// <summary>
		/// Each call builds new lists, one per u row, by looking ids up. Editing them leaves the
		/// stored ids unchanged, and an id that is not an IfcCartesianPoint gives a null entry.
		/// </summary>
		internal List<List<IfcCartesianPoint>> ControlPoints {
			get { return _controlPointsList.ConvertAll(row => RowGuidsToPoints(row)); }
		}
		/// <summary>IfcBSplineSurfaceForm</summary>
		IfcBSplineSurfaceForm _form = IfcBSplineSurfaceForm.UNSPECIFIED;
		internal IfcBSplineSurfaceForm Form { get { return _form; } }
		/// <summary>IfcLogical</summary>
		IfcLogicalEnum _uClosed = IfcLogicalEnum.UNKNOWN;
		internal IfcLogicalEnum UClosed { get { return _uClosed; } }
		/// <summary>IfcLogical</summary>
		IfcLogicalEnum _vClosed = IfcLogicalEnum.UNKNOWN;
		internal IfcLogicalEnum VClosed { get { return _vClosed; } }
		/// <summary>IfcLogical</summary>
		IfcLogicalEnum _selfIntersect = IfcLogicalEnum.UNKNOWN;
		internal IfcLogicalEnum SelfIntersect { get { return _selfIntersect; } }

		protected IfcBSplineSurface() : base() { }
		/// <summary>
		/// Each row is copied into a new list, so the copy's grid can change on its own, while its
		/// point ids still name the same entities.
		/// </summary>
		protected IfcBSplineSurface(IfcBSplineSurface d) : base(d)
		{
			_uDegree = d._uDegree;
			_vDegree = d._vDegree;
			for(var i = 0; i < d._controlPointsList.Count; i++)
				_controlPointsList.Add(new STValue(d._controlPointsList[i].ToArray()));
			_form = d._form;
			_uClosed = d._uClosed;
			_vClosed = d._vClosed;
			_selfIntersect = d._selfIntersect;
		}
		/// <summary>
		/// Sets only the scalar fields; the other constructors chain here and then fill the grid.
		/// </summary>
		private IfcBSplineSurface(STPModelData m, int uDegree, int vDegree, IfcBSplineSurfaceForm form, IfcLogicalEnum uClosed, IfcLogicalEnum vClosed, IfcLogicalEnum selfIntersect, STValue genData) : base(m, genData)
		{
			_uDegree = uDegree;
			_vDegree = vDegree;
			_form = form;
			_uClosed = uClosed;
			_vClosed = vClosed;
			_selfIntersect = selfIntersect;
		}
		protected IfcBSplineSurface(STPModelData m, int uDegree, int vDegree, List<List<IfcCartesianPoint>> controlPoints, IfcBSplineSurfaceForm form, IfcLogicalEnum uClosed, IfcLogicalEnum vClosed, IfcLogicalEnum selfIntersect, STValue genData) : this(m, uDegree, vDegree, form, uClosed, vClosed, selfIntersect, genData)
		{
			foreach(var uRow in controlPoints) _controlPointsList.Add(uRow.ConvertAll(a => a.STEPGuid));
		}
		/// <summary>
		/// Makes a new IfcCartesianPoint for each location, except for the last _uDegree entries of
		/// each row. These are compared with the row's first entries and reuse their ids when
		/// closer than m.Tolerance, so wrapped points share one entity.
		/// </summary>
		protected IfcBSplineSurface(STPModelData m, int uDegree, int vDegree, List<List<Point3d>> controlPoints, IfcBSplineSurfaceForm form, IfcLogicalEnum uClosed, IfcLogicalEnum vClosed, IfcLogicalEnum selfIntersect, STValue genData) : this(m, uDegree, vDegree, form, uClosed, vClosed, selfIntersect, genData)
		{
			int sizeU = controlPoints.Count;
			for(int uIndex = 0; uIndex < sizeU; uIndex++)
			{
				var boundLocations = new STValue();
				// Example: 7 points with _uDegree 3 give vLimit 4, so points 0 to 3 are always new
				// and points 4, 5 and 6 are matched against points 0, 1 and 2.
				int vLimit = controlPoints[uIndex].Count - _uDegree;
				int vIndex;
				for(vIndex = 0; vIndex < vLimit; vIndex++)
				{
					boundLocations.Add(new IfcCartesianPoint(m, controlPoints[uIndex][vIndex], new STValue()).STEPGuid);
				}
				double snap = m.Tolerance;
				int basisVIndex = 0;
				while(vIndex < controlPoints[uIndex].Count)
				{
					if(controlPoints[uIndex][vIndex].DistanceTo(controlPoints[uIndex][basisVIndex]) < snap)
					{
						boundLocations.Add(boundLocations[basisVIndex]);
					}
					else
					{
						boundLocations.Add(new IfcCartesianPoint(m, controlPoints[uIndex][vIndex], new STValue()).STEPGuid);
					}
					vIndex++;
					basisVIndex++;
				}
				this._controlPointsList.Add(boundLocations);
			}
		}
		/// <summary>
		/// Closed flags come from IsClosed in each direction, and self-intersection stays UNKNOWN.
		/// Each control point location becomes a new IfcCartesianPoint, one row per u index.
		/// </summary>
		protected IfcBSplineSurface(STPModelData m, NurbsSurface ns, IfcBSplineSurfaceForm form, STValue genData) : this(m, ns.Degree(0), ns.Degree(1), form, ns.IsClosed(0) ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE, ns.IsClosed(1) ? IfcLogicalEnum.TRUE : IfcLogicalEnum.FALSE, IfcLogicalEnum.UNKNOWN, genData)
		{
			for(int uIndex = 0; uIndex < ns.Points.CountU; uIndex++)
			{
				STValue controlRow = new STValue(ns.Points.CountV);
				for(int vIndex = 0; vIndex < ns.Points.CountV; vIndex++)
				{
					controlRow.Add(new IfcCartesianPoint(m, ns.Points.GetControlPoint(uIndex, vIndex).Location, genData).STEPGuid);
				}
				_controlPointsList.Add(controlRow);
			}
		}
		/// <summary>
		/// After the IfcBoundedSurface fields, reads the u degree, v degree, nested point list,
		/// form and three logicals, advancing ipos past each; the order must match STPData.
		/// </summary>
		protected static void parseFields(IfcBSplineSurface bs, List<string> arrFields, ref int ipos)
		{
			IfcBoundedSurface.parseFields(bs, arrFields, ref ipos);
			bs._uDegree = int.Parse(arrFields[ipos++]);
			bs._vDegree = int.Parse(arrFields[ipos++]);
			var strUIndexEntry = arrFields[ipos++];
			// Substring drops the enclosing parentheses before splitting. Each inner row is
			// stripped the same way, and each item becomes an id through ParseRefValue.
			List<string> strUIndices = UtilityIFC.Options.strListParse(strUIndexEntry.Substring(1, strUIndexEntry.Length - 2));
			int sizeU = strUIndices.Count;
			for(int uIndex = 0; uIndex < sizeU; uIndex++)
			{
				var thisURow = new STValue();
				var strVIndexEntry = strUIndices[uIndex];
				List<string> strVIndices = UtilityIFC.Options.strListParse(strVIndexEntry.Substring(1, strVIndexEntry.Length - 2));
				for(int vIndex = 0; vIndex < strVIndices.Count; vIndex++)
				{
					thisURow.Add(UtilityIFC.Options.ParseRefValue(strVIndices[vIndex]));
				}
				bs._controlPointsList.Add(thisURow);
			}
			// The form is written between dots, so the dots are removed before Enum.Parse; an
			// unknown name throws.
			bs._form = (IfcBSplineSurfaceForm)Enum.Parse(typeof(IfcBSplineSurfaceForm), arrFields[ipos++].Replace(".", ""));
			bs._uClosed = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
			bs._vClosed = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
			bs._selfIntersect = UtilityIFC.Options.ParseLogicalEnum(arrFields[ipos++]);
		}
		/// <summary>
		/// Writes the grid as ((a,b),(c,d)). The first row and each row's first id are written
		/// before the loops, so the grid and every row must be non-empty.
		/// </summary>
		internal override string STPData()
		{
			STValue gIndicies = _controlPointsList[0];
			string strGPoints = base.STPData() + "," + _uDegree + "," + _vDegree + ",((" + UtilityIFC.Options.IndexStringCommaless(gIndicies[0]);
			for(int gIndex = 1; gIndex < gIndicies.Count; gIndex++)
				strGPoints = strGPoints + "," + UtilityIFC.Options.IndexStringCommaless(gIndicies[gIndex]);
			strGPoints += ")";
			for(int uIndex = 1; uIndex < _controlPointsList.Count; uIndex++)
			{
				gIndicies = _controlPointsList[uIndex];
				strGPoints = strGPoints + ",(" + UtilityIFC.Options.IndexStringCommaless(gIndicies[0]);
				for(int gIndex = 1; gIndex < gIndicies.Count; gIndex++)
					strGPoints = strGPoints + "," + UtilityIFC.Options.IndexStringCommaless(gIndicies[gIndex]);
				strGPoints += ")";
			}
			return strGPoints + "),." + _form.ToString() + ".," + UtilityIFC.Options.StrEnum(_uClosed) + "," + UtilityIFC.Options.StrEnum(_vClosed) + "," + UtilityIFC.Options.StrEnum(_selfIntersect);
		}
		/// <summary>
		/// ns must already have room for the grid. Every row is walked using the first row's
		/// length, so the grid is treated as rectangular.
		/// </summary>
		protected void setControlPoints(NurbsSurface ns)
		{
			for(int uIndex = 0; uIndex < _controlPointsList.Count; uIndex++)
			{
				for(int vIndex = 0; vIndex < _controlPointsList[0].Count; vIndex++)
				{
					ns.Points.SetControlPoint(uIndex, vIndex, (ModelContext.Entities[_controlPointsList[uIndex][vIndex]] as IfcCartesianPoint).Position3d);
				}
			}
		}
		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			// expand is not passed on; this node is always requested expanded.
			base.RequestRootNode(node, true);
		}
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			// Adds each control point as a collapsed child; an id that appears twice in the grid
			// is requested twice.
			foreach(var uRow in _controlPointsList)
				foreach(var vGuid in uRow)
					ModelContext.Entities[vGuid].RequestRootNode(node, false);
		}
		List<IfcCartesianPoint> RowGuidsToPoints(STValue row)
		{
			return row.ConvertAll(guid => ModelContext.Entities[guid] as IfcCartesianPoint);
		}
    }
}
