/*
 * Defines a reinforcing element base, which adds a tag after the element component fields, and a
 * reinforcing bar. The bar adds diameter, area, length, predefined type and surface. A bar is
 * built either from a bar type through the base constructor, or from a circular profile and an
 * axis curve that give its geometry and length. ParseAttributes reads fields in the order STPData
 * writes them, base fields first. The enum fields keep their defaults unless the text holds an
 * enum token.
 */
using System.Collections.Generic;
using System;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public abstract class IfcReinforcingElement : IfcElementComponent
    {
        internal new enum SubTypes
        {
            IfcReinforcingBar,
            IfcReinforcingMesh,
            IfcTendon,
            IfcTendonAnchor
        }
        /// <summary>
        /// "$" means no tag, and STPData writes it as the empty marker instead of a quoted string.
        /// </summary>
        internal string Tag = "$";

        protected IfcReinforcingElement() : base() { }
        protected IfcReinforcingElement(IfcReinforcingElement b) : base(b) { Tag = b.Tag; } 
        /// <summary>
        /// Passes null for the element type and for the second component argument, leaving only the
        /// container and the representation item.
        /// </summary>
        internal IfcReinforcingElement(IfcProduct container, IfcRepresentationItem b, List<int> genData) : base(container, null, null, b, genData) { }

        internal IfcReinforcingElement(IfcProduct container, IfcReinforcingElementType et, IfcRepresentationItem b, List<int> genData) : base(container, et, null, b, genData) { }

        protected static void parseFields(IfcReinforcingElement e, List<string> arrFields, ref int ipos)
        {
            IfcElementComponent.parseFields(e, arrFields, ref ipos);
            // Removes every STEP string delimiter from the tag, so STPData can quote it again
            // without doubling the delimiter.
            e.Tag = arrFields[ipos++].Replace(UtilityIFC.STEPStringCommon, "");
        }
        internal override string STPData()
        {
            return base.STPData() + UtilityIFC.cComma + (Tag == "$" ? UtilityIFC.STEPStringEmpty : UtilityIFC.STEPStringOpen + this.Tag + UtilityIFC.STEPStringCommon);
        }
    }
    public class IfcReinforcingBar : IfcReinforcingElement
    {
        internal static string KeywordText = "IFCREINFORCINGBAR";
        public override string KeyWord { get { return KeywordText; } }

        internal double NominalDiameter;
        internal double CrossSectionArea;
        internal double BarLength;
        public IfcReinforcingBarTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }
        internal IfcReinforcingBarTypeEnum PredefinedTypeValue = IfcReinforcingBarTypeEnum.NOTDEFINED;
        internal IfcReinforcingBarSurfaceEnum SurfaceType = IfcReinforcingBarSurfaceEnum.NONE;

        internal IfcReinforcingBar() { }
        /// <summary>
        /// Copies the scalar and enum bar fields. The tag and other inherited state come from the
        /// base copy constructor.
        /// </summary>
        internal IfcReinforcingBar(IfcReinforcingBar r) : base(r) {
            NominalDiameter = r.NominalDiameter;
            CrossSectionArea = r.CrossSectionArea;
            BarLength = r.BarLength;
            PredefinedType = r.PredefinedType;
            SurfaceType = r.SurfaceType;
        }
        internal IfcReinforcingBar(IfcProduct container, IfcReinforcingBarType bt, IfcRepresentationItem b, List<int> genData) : base(container, (IfcReinforcingElementType)bt, b, genData) { }

        /// <summary>
        /// The base constructor receives no representation item. The geometry built here is
        /// attached afterwards through the IfcProductDefinitionShape created below.
        /// </summary>
        internal IfcReinforcingBar(IfcProduct co, IfcCircleProfileDef p, IfcMaterial m, double area_, Curve barAxis, IfcReinforcingBarTypeEnum type, IfcReinforcingBarSurfaceEnum surface, List<int> genData) : base(co, (IfcRepresentationItem)null, genData)
        {
            // The diameter comes from the profile radius, so a radius of 8 gives a nominal
            // diameter of 16.
            NominalDiameter = p.mRadius * 2;
            CrossSectionArea = area_;
            IfcRepresentationItem b = null;
            BarLength = barAxis.GetLength();
            // A straight axis becomes a profile extruded for the curve length from a plane at the
            // start point, whose normal is the start tangent. Any other curve becomes a swept disk
            // along the axis with the profile radius and an inner radius of 0.
            if (barAxis.IsLinear())
            {
                b = new IfcExtrudedAreaSolid(p, new Plane(barAxis.PointAtStart, barAxis.TangentAtStart), BarLength, genData);
            }
            else
            {
                b = new IfcSweptDiskSolid(ModelContext, barAxis, p.mRadius, 0, genData);
            }
            if (b != null)
            {
                // Passes this bar to the new shape object together with the geometry.
                new IfcProductDefinitionShape("", "", b, this, genData);
            }
            // The type and surface are set after the geometry, so they keep the caller's values
            // rather than the field defaults.
            PredefinedType = type;
            SurfaceType = surface;
        }
        //REAL NominalDiameter
        //  The nominal diameter b of the cross section of the bar
        //REAL CrossSectionArea
        //  The area of the cross section of the bar
        //OPTIONAL REAL BarLength;
        //  The modeled length of the bar
        //IfcReinforcingBarSurfaceEnum BarSurface	[0:1]
        //  Bar Surface Type

        internal static new IfcReinforcingBar Parse(string strDef)
        {
            IfcReinforcingBar b = new IfcReinforcingBar();
            var ipos = 0;
            IfcReinforcingBar.ParseAttributes(b, UtilityIFC.Options.splitSTPParams(strDef), ref ipos);
            return b;
        }
        /// <summary>
        /// Reads the bar fields in a fixed order after the element and tag fields: diameter, area,
        /// length, predefined type, surface. Numeric fields go through DNumberValue.
        /// </summary>
        internal static void ParseAttributes(IfcReinforcingBar b, List<string> arrFields, ref int ipos)
        {
            IfcReinforcingElement.parseFields(b, arrFields, ref ipos);
            b.NominalDiameter = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            b.CrossSectionArea = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            b.BarLength = UtilityIFC.Options.DNumberValue(arrFields[ipos++]);
            string s = arrFields[ipos++];
            // A predefined type field without the enum marker, such as the empty marker, leaves
            // NOTDEFINED. A marked name that is not an enum member makes Enum.Parse throw.
            if (s.StartsWith(UtilityIFC.STEPStringEnumOpen)) {
                b.PredefinedType = (IfcReinforcingBarTypeEnum)Enum.Parse(typeof(IfcReinforcingBarTypeEnum), s.Replace(UtilityIFC.STEPStringEnumOpen, ""));
            }
            s = arrFields[ipos++];
            // In the same way, a surface field without the enum marker leaves the surface at NONE.
            if (s.StartsWith(UtilityIFC.STEPStringEnumOpen))
            {
                b.SurfaceType = (IfcReinforcingBarSurfaceEnum)Enum.Parse(typeof(IfcReinforcingBarSurfaceEnum), s.Replace(UtilityIFC.STEPStringEnumOpen, ""));
            }
        }
        internal override string STPData()
        {
            // The comma separates the tag written by the base class from the diameter.
            var Data = base.STPData() + ",";
            // IFC2X3 output always writes the predefined type and uses double formatting. Other
            // schemas use real formatting and write NOTDEFINED as the empty marker.
            if (this.ModelContext.ExportFlag == IfcSchemaVersion.IFC2X3)
            {
                Data +=
                    UtilityIFC.Options.STPDouble(NominalDiameter) + UtilityIFC.STEPParamListCOMMON +
                    UtilityIFC.Options.STPDouble(CrossSectionArea) + UtilityIFC.STEPParamListCOMMON +
                    UtilityIFC.Options.STPDouble(BarLength) + UtilityIFC.STPStringEnumClose + PredefinedType + UtilityIFC.STEPStringEnumOpen;
            }
            else { 
                Data +=
                    UtilityIFC.Options.STPReal(NominalDiameter) + UtilityIFC.STEPParamListCOMMON  +
                    UtilityIFC.Options.STPReal(CrossSectionArea) + UtilityIFC.STEPParamListCOMMON +
                    UtilityIFC.Options.STPReal(BarLength) + (PredefinedType == IfcReinforcingBarTypeEnum.NOTDEFINED ?
                    UtilityIFC.str_Comma_delimiter2 :
                    UtilityIFC.STPStringEnumClose + PredefinedType + UtilityIFC.STEPStringEnumOpen);

            }
            // A surface of NONE is written as the empty marker, which ParseAttributes reads back
            // as NONE because that marker lacks the enum prefix.
            return Data + UtilityIFC.cComma + (SurfaceType == IfcReinforcingBarSurfaceEnum.NONE ? UtilityIFC.STEPStringEmpty : UtilityIFC.STEPStringEnumOpen + SurfaceType + UtilityIFC.STEPStringEnumOpen);
        }
    }
}
