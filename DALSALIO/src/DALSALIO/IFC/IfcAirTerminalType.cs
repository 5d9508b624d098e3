/*
 * Public air terminal type that stores a predefined type, reads and writes it after the flow
 * terminal type fields, and can create placed IfcAirTerminal occurrences. Parse and
 * ReadAirTerminalTypeFields walk the split tokens with a shared index, reading the inherited
 * fields first and the enum last. STPData writes them in the same order. genMappedItemElement
 * turns a plane into a transformation and wraps the type's first representation map in a mapped
 * item for the new occurrence.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Air terminal type; it can place IfcAirTerminal occurrences through its first representation
    /// map.
    /// </summary>
    public class IfcAirTerminalType : IfcFlowTerminalType
    {
        public override string KeyWord
        {
            get { return AirTerminalTypeKeyWord; }
        }

        public IfcAirTerminalTypeEnum PredefinedType
        {
            get { return PredefinedTypeValue; }
            set { PredefinedTypeValue = value; }
        }

        internal IfcAirTerminalTypeEnum PredefinedTypeValue = IfcAirTerminalTypeEnum.NOTDEFINED;

        internal IfcAirTerminalType(IfcAirTerminalType a):base(a)
        {
            PredefinedTypeValue = a.PredefinedTypeValue;
        }
        internal IfcAirTerminalType()
        { }

        /// <summary>
        /// Public entry point that forwards to the internal constructor, passing a new empty list
        /// as the last argument.
        /// </summary>
        public IfcAirTerminalType(STPModelData m, string name, IfcAirTerminalTypeEnum type)
            : this(m, name, type, new List<int>())
        {
        }
        internal IfcAirTerminalType(STPModelData a, string b, IfcAirTerminalTypeEnum c, List<int> d) : base(a, b, d) { PredefinedTypeValue = c; }

        internal static void ReadAirTerminalTypeFields(IfcAirTerminalType a, List<string> b, ref int c)
        {
            IfcFlowTerminalType.parseFields(a, b, ref c);
            a.PredefinedTypeValue = (IfcAirTerminalTypeEnum)System.Enum.Parse(typeof(IfcAirTerminalTypeEnum), b[c++].Replace(ResourceStrings.LookupString(8080), ""));
        }

        internal static IfcAirTerminalType Parse(string strDef)
        {
            IfcAirTerminalType ifcAirTerminalType = new IfcAirTerminalType();
            int ipos = 0;
            do
            {
                ReadAirTerminalTypeFields(ifcAirTerminalType, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcAirTerminalType;
        }

        /// <summary>
        /// Writes the predefined type on every call, whatever mModel.ExportFlag is.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(5656) + PredefinedTypeValue + ResourceStrings.LookupString(8080);
        }
        /// <summary>
        /// Reads RepresentationMaps[0], so at least one representation map must exist before this
        /// is called, or the index access fails. The same genData list is passed to the transform,
        /// the mapped item and the new occurrence.
        /// </summary>
        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
        {
            IfcCartesianTransformationOperator3D transform = new IfcCartesianTransformationOperator3D(mModel, pln, genData);
            return new IfcAirTerminal(container, this, new IfcMappedItem(RepresentationMaps[0], transform, genData), genData);
        }
        internal static string AirTerminalTypeKeyWord = ResourceStrings.LookupString(3022);
    }
}
