/*
 * Holds a 2D clothoidal arc segment that adds a parameter, two straightness flags and a radius of
 * orientation to the base curve-segment fields. ParseFields reads these after the base fields, and
 * STPData writes them back in the same order. getCurve yields no Rhino curve.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
	public class IfcClothoidalArcSegment2D: IfcCurveSegment2D
	{
		/// <summary>
		/// The four fields specific to this segment, set by the constructors or by ParseFields.
		/// </summary>
		double pdblParameter;
		bool pbolStartIsStraight;
		bool pbolEndIsStraight;
		double pdblRadiusOfOrientation;
		
		public override string KeyWord
		{
			get { return ClothoidalArcKeyWord; }
		}
		
		internal IfcClothoidalArcSegment2D () { }
		internal IfcClothoidalArcSegment2D (IfcClothoidalArcSegment2D el) : base (el)
		{
			pdblParameter = el.pdblParameter;
			pbolStartIsStraight = el.pbolStartIsStraight;
			pbolEndIsStraight = el.pbolEndIsStraight;
			pdblRadiusOfOrientation = el.pdblRadiusOfOrientation;
		}

        /// <summary>
        /// Start point, rotation, length and genData go to the base segment; the remaining four
        /// arguments fill this class's fields.
        /// </summary>
        internal IfcClothoidalArcSegment2D(IfcCartesianPoint start, double degreesRotation, double length,
			double parameter, bool startIsStraight, bool endIsStraight, double orientR, List<int> genData) : 
                base(start, degreesRotation, length, genData)
		{
			pdblParameter = parameter;
			pbolStartIsStraight = startIsStraight;
			pbolEndIsStraight = endIsStraight;
			pdblRadiusOfOrientation = orientR;
		}
		
        /// <summary>
        /// Base fields are read first, then the four fields in a fixed order, with ipos advanced
        /// past each one so later readers continue from there.
        /// </summary>
        internal static void ParseFields(IfcClothoidalArcSegment2D cl, List<string> arrFields, ref int ipos)
        {
            IfcCurveSegment2D.ParseFields(cl, arrFields, ref ipos);
            cl.pdblParameter = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
            cl.pbolStartIsStraight = UtilityIFC.Options.ParseBool(arrFields[ipos++]);
            cl.pbolEndIsStraight = UtilityIFC.Options.ParseBool(arrFields[ipos++]);
            cl.pdblRadiusOfOrientation = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        }
		
		internal static IfcClothoidalArcSegment2D Parse(string strDef)
		{
			IfcClothoidalArcSegment2D ret = new IfcClothoidalArcSegment2D();
			int ipos = 0;
			ParseFields(ret,UtilityIFC.Options.SplitLineFields(strDef),ref ipos);
			
			return ret;
		}

        /// <summary>
        /// Appends the four fields after the base data, each preceded by the separator from
        /// resource string 5752, in the order ParseFields reads them.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(5752) +
            UtilityIFC.Options.FormatDouble(pdblParameter) + ResourceStrings.LookupString(5752) +
            UtilityIFC.Options.FormatBool(pbolStartIsStraight) + ResourceStrings.LookupString(5752) +
            UtilityIFC.Options.FormatBool(pbolEndIsStraight) + ResourceStrings.LookupString(5752) +
            UtilityIFC.Options.FormatDouble(pdblRadiusOfOrientation);
        }

        /// <summary>
        /// Always returns null, so this segment contributes no Rhino curve.
        /// </summary>
        internal override Curve getCurve()
        {
            return null;
        }
		internal static string ClothoidalArcKeyWord = "IFCCLOTHOIDALARCSEGMENT2D";
	}
}
