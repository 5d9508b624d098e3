/*
 * Represents a controller occurrence that adds an optional predefined-type enumeration to the
 * distribution control element fields. Parse splits the STEP record, and ParseControllerFields
 * consumes the base fields and then one token. That token is read as an enum only when it starts
 * with a dot. STPData mirrors this by writing $ for NOTDEFINED and the dotted name otherwise, so
 * the default reads back as the default.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcController : IfcDistributionControlElement
    {
        // attributes
        internal IfcControllerTypeEnum PredefinedType
        {
            get { return predefinedType; }
            set { predefinedType = value; }
        }

        internal IfcControllerTypeEnum predefinedType = IfcControllerTypeEnum.NOTDEFINED;

        // construction
        internal IfcController(IfcController o) : base(o)
        {
            predefinedType = o.predefinedType;
        }

        internal IfcController()
        {
        }

        /// <summary>
        /// predefinedType is not set by this constructor and stays NOTDEFINED.
        /// </summary>
        internal IfcController(IfcProduct f, IfcControllerType ifcControllerType, IfcRepresentationItem representation, IfcDistributionSystem distributionSystem, List<int> secondSetOfEntities) : base(f, ifcControllerType, representation, distributionSystem,
            secondSetOfEntities)
        {
        }

        public override string KeyWord
        {
            get
            {
                // RhinoAssembly output writes the record under ControlElementKeyWord and leaves out the predefined
                // type in STPData.
                if (mModel.ExportFlag != STPWriteOptions.RhinoAssembly)
                    return ControllerKeyWord;
                return ControlElementKeyWord;
            }
        }

        // methods
        internal static void ParseControllerFields(IfcController i, List<string> strList, ref int p)
        {
            IfcDistributionControlElement.parseFields(i, strList, ref p);
            string str = strList[p++];
            // A $ token fails the dot test and leaves NOTDEFINED; the index advances past the
            // token in both cases.
            if (str.StartsWith("."))
                i.predefinedType = (IfcControllerTypeEnum) Enum.Parse(typeof (IfcControllerTypeEnum), str.Replace(".", ""));
        }

        internal static IfcController Parse(string strDef)
        {
            IfcController ifcController = new IfcController();
            int startIndex = 0;
            ParseControllerFields(ifcController, UtilityIFC.Options.Split(strDef), ref startIndex);
            return ifcController;
        }

        internal override string STPData()
        {
            // Example: outside RhinoAssembly, NOTDEFINED appends ,$ and any other value appends a
            // comma followed by the name between dots.
            return base.STPData() + (mModel.ExportFlag == STPWriteOptions.RhinoAssembly
                                         ? ""
                                         : (predefinedType == IfcControllerTypeEnum.NOTDEFINED ? ",$" : ",." + predefinedType + "."));
        }

        // data
        internal static string ControllerKeyWord = "IFCCONTROLLER";
    }
}
