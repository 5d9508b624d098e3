/*
 * Adds knot data to the B-spline surface: for each direction, a list of distinct knot values, a
 * parallel list of how often each repeats, and a knot type. The NurbsSurface constructor groups
 * Rhino's flat knot arrays into that form and adds the two outer knots that the grouped form
 * counts but Rhino does not store. setKnots, called from createRhino, reverses this when a Rhino
 * surface is rebuilt. ParseKnotFields and STPData read and write the five extra fields after the
 * base fields, in the same order.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using STValue = System.Collections.Generic.List<int>;

namespace DALSALIO.IFC
{
	public class IfcBSplineSurfaceWithKnots : IfcBSplineSurface
	{
		public override string KeyWord { get { return Keyword; } }
		/// <summary>IfcInteger</summary>
		internal STValue UMultiplicities = new STValue();
		/// <summary>IfcInteger</summary>
		internal STValue VMultiplicities = new STValue();
		/// <summary>IfcParameterValue</summary>
		internal List<double> UKnots = new List<double>();
		/// <summary>IfcParameterValue</summary>
		internal List<double> VKnots = new List<double>();
		/// <summary>IfcKnotType</summary>
		internal IfcKnotType KnotType = IfcKnotType.UNSPECIFIED;
		internal IfcBSplineSurfaceWithKnots() : base() { }
		/// <summary>Protected Copy constructor</summary>
		internal IfcBSplineSurfaceWithKnots(IfcBSplineSurfaceWithKnots d) : base(d)
		{
			UMultiplicities = new STValue(d.UMultiplicities.ToArray());
			VMultiplicities = new STValue(d.VMultiplicities.ToArray());
			UKnots = new List<double>(d.UKnots.ToArray());
			VKnots = new List<double>(d.VKnots.ToArray());
			KnotType = d.KnotType;
		}
		internal IfcBSplineSurfaceWithKnots(STPModelData m, int uDegree, int vDegree, IfcBSplineSurfaceForm form, List<List<IfcCartesianPoint>> controlPoints, IfcLogicalEnum uClosed, IfcLogicalEnum vClosed, IfcLogicalEnum selfIntersect, STValue uMultiplicities, STValue vMultiplicities, List<double> uKnots, List<double> vKnots, IfcKnotType knotSpec) : base(m, uDegree, vDegree, controlPoints, form, uClosed, vClosed, selfIntersect, new STValue())
		{
			UMultiplicities.AddRange(uMultiplicities);
			VMultiplicities.AddRange(vMultiplicities);
			UKnots.AddRange(uKnots);
			VKnots.AddRange(vKnots);
			KnotType = knotSpec;
		}
		public IfcBSplineSurfaceWithKnots(STPModelData m, int uDegree, int vDegree, List<List<Point3d>> controlPoints, IfcBSplineSurfaceForm form, IfcLogicalEnum uClosed, IfcLogicalEnum vClosed, IfcLogicalEnum selfIntersect, STValue uMultiplicities, STValue vMultiplicities, List<double> uKnots, List<double> vKnots, IfcKnotType knotSpec) : base(m, uDegree, vDegree, controlPoints, form, uClosed, vClosed, selfIntersect, new STValue())
		{
			this.UMultiplicities.AddRange(uMultiplicities);
			this.VMultiplicities.AddRange(vMultiplicities);
			this.UKnots.AddRange(uKnots);
			this.VKnots.AddRange(vKnots);
			this.KnotType = knotSpec;
		}
		/// <summary>
		/// Rhino knot arrays hold degree + point count - 1 values, while these multiplicities must
		/// sum to degree + point count + 1, so each direction gains one knot at each end.
		/// </summary>
		internal IfcBSplineSurfaceWithKnots(STPModelData m, NurbsSurface ns, IfcBSplineSurfaceForm form, STValue genData) : base(m, ns, form, genData)
		{
			// Knots closer than this value are merged into one value with a higher multiplicity.
			// The value is the full span divided by 1000 and by the knot count, with the count
			// raised to at least 1000; for example, span 0 to 1 gives 0.000001.
			double minimum = (ns.KnotsU[ns.KnotsU.Count - 1] - ns.KnotsU[0]) / 1000 /
							 Math.Max(ns.KnotsU.Count, 1000);
			int multCounter;
			double target;
			// Periodic case: a distinct first knot gets an extra knot one gap below it, with
			// multiplicity 1. If the first two knots coincide, the first group's count starts one
			// higher instead.
			if(ns.IsPeriodic(0))
			{
				multCounter = 1;
				if(ns.KnotsU[1] - ns.KnotsU[0] < minimum)
				{
					multCounter++;
				}
				else
				{
					UKnots.Add(ns.KnotsU[0] - (ns.KnotsU[1] - ns.KnotsU[0]));
					UMultiplicities.Add(1);
				}
				target = ns.KnotsU[0];
				double currValue;
				for(int uIndex = 1; uIndex < ns.KnotsU.Count; uIndex++)
				{
					currValue = ns.KnotsU[uIndex];
					// A gap larger than minimum closes the current group and starts a new one at
					// currValue; otherwise the knot joins the current group.
					if((currValue - target) > minimum)
					{
						UKnots.Add(target);
						UMultiplicities.Add(multCounter);
						target = currValue;
						multCounter = 1;
					}
					else
					{
						multCounter++;
					}
				}
				// A repeated last group gets one extra multiplicity, while a single last knot is
				// followed by an extra knot one gap higher. Example: periodic knots 0 to 8 become
				// -1 to 9, each with multiplicity 1, which is 11 values for Rhino's 9.
				UKnots.Add(target);
				if(multCounter > 1)
				{
					UMultiplicities.Add(multCounter + 1);
				}
				else
				{
					UMultiplicities.Add(multCounter);
					UKnots.Add(target + (target - ns.KnotsU[ns.KnotsU.Count - 2]));
					UMultiplicities.Add(1);
				}
			}
			else
			{
				// Non-periodic case: starting the count at 2 and adding 1 to the last group raises
				// both end multiplicities by one. Example: degree 3 knots 0,0,0,1,1,1 give knots
				// 0,1 with multiplicities 4,4, a sum of 8 = 3 + 4 points + 1.
				multCounter = 2;
				target = ns.KnotsU[0];
				for(int uIndex = 1; uIndex < ns.KnotsU.Count; uIndex++)
				{
					double currValue = ns.KnotsU[uIndex];
					if((currValue - target) > minimum)
					{
						UKnots.Add(target);
						UMultiplicities.Add(multCounter);
						target = currValue;
						multCounter = 1;
					}
					else
					{
						multCounter++;
					}
				}
				UKnots.Add(target);
				UMultiplicities.Add(multCounter + 1);
			}
			// The v direction repeats the u steps on KnotsV.
			minimum = (ns.KnotsV[ns.KnotsV.Count - 1] - ns.KnotsV[0]) / 1000 /
					  Math.Max(ns.KnotsV.Count, 1000);
			if(ns.IsPeriodic(1))
			{
				multCounter = 1;
				if(ns.KnotsV[1] - ns.KnotsV[0] < minimum)
				{
					multCounter++;
				}
				else
				{
					VKnots.Add(ns.KnotsV[0] - (ns.KnotsV[1] - ns.KnotsV[0]));
					VMultiplicities.Add(1);
				}
				target = ns.KnotsV[0];
				for(int vIndex = 1; vIndex < ns.KnotsV.Count; vIndex++)
				{
					double currValue = ns.KnotsV[vIndex];
					if((currValue - target) > minimum)
					{
						VKnots.Add(target);
						VMultiplicities.Add(multCounter);
						target = currValue;
						multCounter = 1;
					}
					else
					{
						multCounter++;
					}
				}
				VKnots.Add(target);
				if(multCounter > 1)
				{
					VMultiplicities.Add(multCounter + 1);
				}
				else
				{
					VMultiplicities.Add(multCounter);
					VKnots.Add(target + (target - ns.KnotsV[ns.KnotsV.Count - 2]));
					VMultiplicities.Add(1);
				}
			}
			else
			{
				multCounter = 2;
				target = ns.KnotsV[0];
				for(int vIndex = 1; vIndex < ns.KnotsV.Count; vIndex++)
				{
					double currValue = ns.KnotsV[vIndex];
					if((currValue - target) > minimum)
					{
						VKnots.Add(target);
						VMultiplicities.Add(multCounter);
						target = currValue;
						multCounter = 1;
					}
					else
					{
						multCounter++;
					}
				}
				VKnots.Add(target);
				VMultiplicities.Add(multCounter + 1);
			}
		}
		/// <summary>
		/// Parses specific instance of entity from data fields
		/// </summary>
		/// <param name="bs">instance of entity to fill with data</param>
		/// <param name="arrFields">data fields</param>
		/// <param name="ipos">first index to start reading at</param>
		internal static void ParseKnotFields(IfcBSplineSurfaceWithKnots bs, List<string> arrFields, ref int ipos)
		{
			// Base fields come first, then u multiplicities, v multiplicities, u knots, v knots
			// and the knot type. Each list is stripped of its outer parentheses, and the order
			// must match STPData.
			parseFields(bs, arrFields, ref ipos);
			string strUIntervals = arrFields[ipos++];
			List<string> arrUIntervals = UtilityIFC.Options.strListParse(strUIntervals.Substring(1, strUIntervals.Length - 2));
			for(int i = 0; i < arrUIntervals.Count; i++) bs.UMultiplicities.Add(UtilityIFC.Options.ParseInteger(arrUIntervals[i]));
			strUIntervals = arrFields[ipos++];
			arrUIntervals = UtilityIFC.Options.strListParse(strUIntervals.Substring(1, strUIntervals.Length - 2));
			for(int i = 0; i < arrUIntervals.Count; i++) bs.VMultiplicities.Add(UtilityIFC.Options.ParseInteger(arrUIntervals[i]));
			strUIntervals = arrFields[ipos++];
			arrUIntervals = UtilityIFC.Options.strListParse(strUIntervals.Substring(1, strUIntervals.Length - 2));
			for(int i = 0; i < arrUIntervals.Count; i++) bs.UKnots.Add(UtilityIFC.Options.ParseRealNumber(arrUIntervals[i]));
			strUIntervals = arrFields[ipos++];
			arrUIntervals = UtilityIFC.Options.strListParse(strUIntervals.Substring(1, strUIntervals.Length - 2));
			for(int i = 0; i < arrUIntervals.Count; i++) bs.VKnots.Add(UtilityIFC.Options.ParseRealNumber(arrUIntervals[i]));
			// The knot type is stored between dots, which are removed before Enum.Parse.
			bs.KnotType = (IfcKnotType)Enum.Parse(typeof(IfcKnotType), arrFields[ipos++].Replace(".", ""));
		}
		internal static IfcBSplineSurfaceWithKnots Parse(string strDef)
		{
			// The whole definition string is split into fields, which are read from index 0.
			var ret = new IfcBSplineSurfaceWithKnots();
			int ipos = 0;
			ParseKnotFields(ret, UtilityIFC.Options.strListParse(strDef), ref ipos);
			return ret;
		}
		internal override string STPData()
		{
			// Each list writes its first element before its loop, so all four lists must be
			// non-empty.
			string u = base.STPData() + ",(" + UtilityIFC.Options.StrInteger(UMultiplicities[0]);
			for(int i = 1; i < UMultiplicities.Count; i++) u = u + "," + UtilityIFC.Options.StrInteger(UMultiplicities[i]);
			u = u + "),(" + UtilityIFC.Options.StrInteger(VMultiplicities[0]);
			for(int i = 1; i < VMultiplicities.Count; i++) u = u + "," + UtilityIFC.Options.StrInteger(VMultiplicities[i]);
			u = u + "),(" + UtilityIFC.Options.FormatRealNumber(UKnots[0]);
			for(int i = 1; i < UKnots.Count; i++) u = u + "," + UtilityIFC.Options.FormatRealNumber(UKnots[i]);
			u = u + "),(" + UtilityIFC.Options.FormatRealNumber(VKnots[0]);
			for(int i = 1; i < VKnots.Count; i++) u = u + "," + UtilityIFC.Options.FormatRealNumber(VKnots[i]);
			return u + "),." + KnotType.ToString() + ".";
		}
		internal override Surface createRhino()
		{
			// Builds a 3-dimensional, non-rational surface with orders of degree + 1. Point counts
			// come from the number of u rows and the length of the first row.
			var ns = NurbsSurface.Create(3, false, UDegree + 1, VDegree + 1, this.ControlPoints.Count, ControlPoints[0].Count);
			setControlPoints(ns);
			setKnots(ns);
			return ns;
		}
		/// <summary>
		/// Sets the NurbsSurface's knots to the Ifc project's listed values.
		/// </summary>
		protected void setKnots(NurbsSurface ns)
		{
			int uLimit = UKnots.Count, vLimit = VKnots.Count, uStart = 0, vStart = 0;
			int multSum = UMultiplicities[0];
			for(int uMultSumIndex = 1; uMultSumIndex < UMultiplicities.Count; uMultSumIndex++) multSum += UMultiplicities[uMultSumIndex];
			// When the multiplicities add up to the full count (degree + points + 1), an end knot
			// with multiplicity 1 is left out, matching the outer knots the NurbsSurface
			// constructor adds for periodic surfaces. Example: 11 single knots at degree 3 with 7
			// points write only the middle 9. The last multiplicity is read at UKnots.Count - 1,
			// so both lists must be the same length.
			if(multSum == UDegree + ControlPoints.Count + 1)
			{
				if(UMultiplicities[0] == 1) uStart = 1;
				if(UMultiplicities[UKnots.Count - 1] == 1)
					uLimit = UKnots.Count - 1;
			}
			int pointU = 0;
			for(int sectorU = uStart; sectorU < uLimit; sectorU++)
			{
				double knotValue = UKnots[sectorU];
				int curveMultiplicities = UMultiplicities[sectorU];
				if(curveMultiplicities == 1)
				{
					ns.KnotsU[pointU++] = knotValue;
					continue;
				}
				// A repeated first or last knot is written one time fewer, which drops the outer
				// knot Rhino does not hold. Example: knots 0,1 with multiplicities 4,4 write
				// 0,0,0,1,1,1, the 6 knots Rhino expects for degree 3 with 4 points.
				if(sectorU == 0 || sectorU == UKnots.Count - 1) curveMultiplicities = curveMultiplicities - 1;
				for(int mod = 0; mod < curveMultiplicities; mod++)
				{
					ns.KnotsU[pointU++] = knotValue;
				}
			}
			multSum = VMultiplicities[0];
			for(int vMultSumIndex = 1; vMultSumIndex < VMultiplicities.Count; vMultSumIndex++) multSum += VMultiplicities[vMultSumIndex];
			// Same steps for v, using the first row's length as the v point count.
			if(multSum == VDegree + ControlPoints[0].Count + 1)
			{
				if(VMultiplicities[0] == 1) vStart = 1;
				if(VMultiplicities[VKnots.Count - 1] == 1)
					vLimit = VKnots.Count - 1;
			}
			int pointV = 0;
			for(int sectorV = vStart; sectorV < vLimit; sectorV++)
			{
				double knotValue = VKnots[sectorV];
				int curveMultiplicities = VMultiplicities[sectorV];
				if(curveMultiplicities == 1)
				{
					ns.KnotsV[pointV++] = knotValue;
					continue;
				}
				if(sectorV == 0 || sectorV == VKnots.Count - 1) curveMultiplicities = curveMultiplicities - 1;
				for(int mod = 0; mod < curveMultiplicities; mod++)
				{
					ns.KnotsV[pointV++] = knotValue;
				}
			}
		}
		/// <summary>
		/// The keyword text is looked up in the resource strings once, and KeyWord returns it for
		/// every instance.
		/// </summary>
		internal static string Keyword = ResourceStrings.LookupString(1325);
	}
}
