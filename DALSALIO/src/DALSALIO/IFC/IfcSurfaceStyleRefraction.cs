/*
 * The refraction part of a surface style, holding two real numbers that default to 0. The
 * constructor sets them directly. ParseFields reads them as two doubles after the
 * presentation-item fields, and STPData writes them back in the same order unless Model.ForIFC is
 * set. setAtts leaves Rhino attributes untouched.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    //addition to standard
    // https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD1/HTML/schema/ifcpresentationappearanceresource/lexical/ifcsurfacestylerefraction.htm

    /// <summary>
    /// ENTITY IfcSurfaceStyleRefraction
    /// SUBTYPE OF (IfcPresentationItem);
    ///   RefractionIndex :    OPTIONAL IfcReal;
    ///   DispersionFactor : OPTIONAL IfcReal;
    /// END_ENTITY;
    /// </summary>
    public class IfcSurfaceStyleRefraction : IfcPresentationItem, IfcSurfaceStyleElementSelect, IfcInterface
    { 
        #region stp stuff 

        public override string KeyWord { get { return KeyWordText; } }


        /// <summary>
        /// DispersionStrength receives the value passed in as dispersionFactor, and both values
        /// stay 0 unless they are set.
        /// </summary>
        internal double RefractionIndex = 0, DispersionStrength = 0;
        internal static string KeyWordText = "IFCSURFACESTYLEREFRACTION";


        #endregion

        #region constructors

        internal IfcSurfaceStyleRefraction() : base() { }

        internal IfcSurfaceStyleRefraction(IfcSurfaceStyleRefraction i) : base(i) 
        {
            this.RefractionIndex = i.RefractionIndex;
            this.DispersionStrength = i.DispersionStrength;
        }
        internal IfcSurfaceStyleRefraction(STPModelData m, double refractionIndex, double dispersionFactor,  List<int>genData):base(m,genData)
        {
            this.RefractionIndex = refractionIndex;
            this.DispersionStrength = dispersionFactor;
        }

        /// <summary>
        /// Reads exactly two fields after the base fields, refraction index first, which matches
        /// the order STPData writes.
        /// </summary>
        internal static void ParseFields(IfcSurfaceStyleRefraction s, List<string> arrFields, ref int ipos)
        {
            IfcPresentationItem.parseFields(s, arrFields, ref ipos);
            s.RefractionIndex = UtilityIFC.Options.Parse_Double(arrFields[ipos++]);
            s.DispersionStrength = UtilityIFC.Options.Parse_Double(arrFields[ipos++]);
        }

        internal static IfcSurfaceStyleRefraction Parse(string strDef)
        {
            IfcSurfaceStyleRefraction instance = new IfcSurfaceStyleRefraction();
            int parsePosition = 0;
            ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

            return instance;
        }

        internal override string STPData()
        {
            if (!this.Model.ForIFC)
            {
                // For example, RefractionIndex 1.5 and DispersionStrength 0 append two comma-led
                // numbers, formatted by Format_Double, after the base fields.
                return base.STPData() + ","+ UtilityIFC.Options.Format_Double(RefractionIndex) + "," + UtilityIFC.Options.Format_Double(DispersionStrength);
            }
            return "";
        }
        #endregion

        #region custom
        public virtual void setAtts(ObjectAttributes atts)
        {
        }
        #endregion

    }
}
