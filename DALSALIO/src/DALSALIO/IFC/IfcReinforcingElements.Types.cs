using System.Collections.Generic;
using System;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Abstract base for reinforcement types; it adds no fields of its own.
    /// </summary>
    public abstract class IfcReinforcingElementType : IfcElementComponentType
    {
        protected IfcReinforcingElementType() : base(){}
        protected IfcReinforcingElementType(IfcReinforcingElementType t) : base(t){}
        internal IfcReinforcingElementType(STPModelData m, string n, List<int> genData) : base(m, n, genData) { }
        protected static void parseFields(IfcReinforcingElementType t, List<string> arrFields, ref int ipos)
        {
             IfcElementComponentType.parseFields(t, arrFields, ref ipos);
        }
    }

    /// <summary>
    /// Bar type: predefined type, size, length, surface, shape code and bending parameters shared
    /// by bars made from it.
    /// </summary>
    public class IfcReinforcingBarType : IfcReinforcingElementType
    {

        //PredefinedType	IfcReinforcingBarTypeEnum [1:1]
        /*An indication of the basic physical properties and geometry of reinforcing bars minus the longitudinal placement pattern; predefined types are RM11 - RM25 (British Standard BS4449), RM28 - RM40 (Australian and New Zealand Federation Standard AS/NZS4671:2001).*/
        //NominalDiameter	IfcPositiveLengthMeasure [1:1]
        /*The nominal diameter of the cross section of the bar, for detailing although ribs and notches may be included in the real bar.*/
        //CrossSectionArea	IfcAreaMeasure [1:1]
        /*The area of the cross section of the bar.*/
        //BarLength	IfcPositiveLengthMeasure [1:1]
        /*The overall or nominal length of a typical bar but bars are subject to tolerances.*/
        //BarSurface	IfcReinforcingBarSurfaceEnum [0:1]
        /*An indication of the modification made to the surface of the reinforcing bar to enhance its bonding between bar and concrete.*/
        //BendingShapeCode	 IfcLabel [0:1]
        /*A code for the bending shape used for a traditional descriptive method. Note that from the medium of an EXPRESS file this has no meaning to an importing application, but human readable, without an interactive support for element identification.*/

        internal static string KeywordText = "IFCREINFORCINGBARTYPE";
        public override string KeyWord { get { return KeywordText; } }

        public IfcReinforcingBarTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }
        internal IfcReinforcingBarTypeEnum PredefinedTypeValue = IfcReinforcingBarTypeEnum.NOTDEFINED;
        internal double NominalDiameter;
        internal double CrossSectionArea;
        internal double BarLength;
        internal IfcReinforcingBarSurfaceEnum SurfaceType = IfcReinforcingBarSurfaceEnum.NONE;
        /// <summary>
        /// "$" means no shape code, and STPData writes a fixed string for it.
        /// </summary>
        internal string ShapeCode = "$";
        internal List<IfcBendingParameterSelect> BendingParameters = new List<IfcBendingParameterSelect>();

        internal IfcReinforcingBarType() : base() { }
        internal IfcReinforcingBarType(IfcReinforcingBarType r) : base(r) {
            PredefinedType = r.PredefinedType;
            NominalDiameter = r.NominalDiameter;
            CrossSectionArea = r.CrossSectionArea;
            BarLength = r.BarLength;
            SurfaceType = r.SurfaceType;
            ShapeCode = r.ShapeCode;
            BendingParameters.AddRange(r.BendingParameters);
        }
        public IfcReinforcingBarType(STPModelData m, string name, IfcReinforcingBarTypeEnum type, double diameter, double area, double length, IfcReinforcingBarSurfaceEnum surface, string shapecode, List<IfcBendingParameterSelect> bends) : this(m, name, type, diameter, area, length,  surface, shapecode, bends, new List<int>()) { }
        /// <summary>
        /// A null or empty shape code leaves "$". Null or empty bends leave the list empty.
        /// </summary>
        internal IfcReinforcingBarType(STPModelData m, string name, IfcReinforcingBarTypeEnum type, double diameter, double area, double length, IfcReinforcingBarSurfaceEnum surface, string shapecode, List<IfcBendingParameterSelect> bends, List<int> genData) : base(m, name, genData)
        {
            PredefinedType = type;
            NominalDiameter = diameter;
            CrossSectionArea = area;
            BarLength = length;
            SurfaceType = surface;
            if (!String.IsNullOrEmpty(shapecode))
            {
                ShapeCode = shapecode;
            }
            if (bends != null && bends.Count > 0)
            {
                BendingParameters.AddRange(bends);
            }
        }

        internal static new IfcReinforcingBarType Parse(string strDef)
        {
            int ipos = 0;
            IfcReinforcingBarType t = new IfcReinforcingBarType();
            IfcReinforcingBarType.ParseAttributes(t, UtilityIFC.Options.splitSTPParams(strDef), ref ipos);
            return t;
        }
        internal static void ParseAttributes(IfcReinforcingBarType t, List<string> arrFields, ref int ipos)
        {
            IfcReinforcingElementType.parseFields(t, arrFields, ref ipos);
            // The predefined type is parsed without checking for an enum value, so Enum.Parse throws
            // if that field holds no member name. An unset surface field leaves NONE.
            t.PredefinedType = (IfcReinforcingBarTypeEnum)Enum.Parse(typeof(IfcReinforcingBarTypeEnum), arrFields[ipos++].Replace(UtilityIFC.STEPStringEnumOpen, ""));
            t.NominalDiameter = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            t.CrossSectionArea = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            t.BarLength = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            string surface = arrFields[ipos++];
            if (surface != "$")
                t.SurfaceType = (IfcReinforcingBarSurfaceEnum)Enum.Parse(typeof(IfcReinforcingBarSurfaceEnum), surface.Replace(UtilityIFC.STEPStringEnumOpen, ""));
            string shape = UtilityIFC.Options.Unquote(arrFields[ipos++]);
            if (!String.IsNullOrEmpty(shape))
                t.ShapeCode = shape;
            // BendingParameters stays empty after parsing, so writing the type again gives the
            // empty marker for that field.
            ipos += 1;  // refer to bending params, currently not supported
        }
        internal override string STPData()
        {
            var Data = base.STPData();
            Data += UtilityIFC.STPStringEnumClose + PredefinedType + UtilityIFC.STEPStringEnumOpen + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPReal(NominalDiameter) + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPReal(CrossSectionArea) + UtilityIFC.STEPParamListCOMMON +
            UtilityIFC.Options.STPReal(BarLength) + UtilityIFC.STPStringEnumClose + SurfaceType +
            (ShapeCode == "$" ? ResourceStrings.LookupString(5633) :
            UtilityIFC.STEPStringEnumOpen + UtilityIFC.STEPParamListCOMMON + UtilityIFC.STEPStringCommon + ShapeCode + UtilityIFC.STEPStringCommon + UtilityIFC.STEPParamListCOMMON);
            // With no bending parameters the empty marker closes the record; otherwise each
            // parameter's ToString text is listed.
            if (BendingParameters.Count == 0)
                return Data + UtilityIFC.STEPStringEmpty;
            Data += UtilityIFC.STEPStringListOpen + BendingParameters[0].ToString();
            for (int i = 1; i < BendingParameters.Count; i++)
                Data += UtilityIFC.STEPParamListCOMMON + BendingParameters[i].ToString();
            return Data + UtilityIFC.STEPStringListClose;
        }

        /// <summary>
        /// Places the type's first representation map at the plane. RepresentationMaps must hold at
        /// least one map.
        /// </summary>
        internal override IfcElement genMappedItemElement(IfcProduct container, Rhino.Geometry.Plane pln, List<int> genData)
        {
            IfcCartesianTransformationOperator3D transform = new IfcCartesianTransformationOperator3D(ModelContext, pln, genData);
            return new IfcReinforcingBar(container, this, new IfcMappedItem(RepresentationMaps[0], transform, genData), genData);
        }
    }
}
