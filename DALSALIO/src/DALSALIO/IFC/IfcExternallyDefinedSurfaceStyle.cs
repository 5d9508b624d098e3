/*
 * Represents a surface style that is defined outside the model through an external reference, and
 * can be used wherever a surface style element is selected. It adds no fields of its own. The
 * constructors pass location, identification and name straight to IfcExternalReference. Parse
 * splits the definition into fields and lets the base reader fill them. The keyword comes from the
 * resource string table.
 */
using System.Collections.Generic;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.IFC {
    public class IfcExternallyDefinedSurfaceStyle:IfcExternalReference, IfcSurfaceStyleElementSelect, IfcInterface {

        public override string KeyWord {
            get { return KeyWordValue; }
        }

        #region ctor
        internal IfcExternallyDefinedSurfaceStyle():base() {
        }

        internal IfcExternallyDefinedSurfaceStyle(IfcExternallyDefinedSurfaceStyle from )
                :base(from) {
        }


        internal IfcExternallyDefinedSurfaceStyle(STPModelData m, string location, string identification, string name, List<int> holster)
                : base(m, location, identification, name, holster) {
        }

        #endregion

        #region Parsing

        internal static IfcExternallyDefinedSurfaceStyle Parse(string strDef) {
            IfcExternallyDefinedSurfaceStyle ss = new IfcExternallyDefinedSurfaceStyle();
            int pos = 0;
            ParseFields(ss, UtilityIFC.Options.ParseFields(strDef), ref pos);
            return ss;
        }

        internal static void ParseFields(IfcExternallyDefinedSurfaceStyle ss, List<string> arrFields, ref int pos) {
            // From the IfcExternalReference
            IfcExternalReference.parseFields(ss,arrFields,ref pos);
        }
        #endregion

				/// <summary>
				/// Empty hook: applying this style to Rhino object attributes changes nothing
				/// unless a subclass overrides it.
				/// </summary>
				public virtual void setAtts(ObjectAttributes atts) {
				}

        internal static string KeyWordValue = ResourceStrings.LookupString(17560);
    } // class IfcExternallyDefinedSurfaceStyle
} // namespace
