/*
 * Plate type record holding a predefined plate type on top of the building-element-type data. It
 * reads and writes that type as the last field of its STEP record and generates plate instances
 * that reuse its first representation map through a mapped item placed by a plane.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    public class IfcPlateType : IfcBuildingElementType
    {
        public override string KeyWord { get { return typeKeyWord; } }
        /// <summary>
        /// Looked-up keyword, shared by all plate types.
        /// </summary>
        internal static String typeKeyWord = ResourceStrings.LookupString(23281);

        public IfcPlateTypeEnum PredefinedType { get { return predefinedType; } set { predefinedType = value; } }
        /// <summary>
        /// Starts as NOTDEFINED and, unlike on IfcPlate, is always written out.
        /// </summary>
        internal IfcPlateTypeEnum predefinedType = IfcPlateTypeEnum.NOTDEFINED;

        internal IfcPlateType() : base() { }
        internal IfcPlateType(IfcPlateType plateType) : base(plateType) { predefinedType = plateType.predefinedType; }
        public IfcPlateType(STPModelData m, String name, IfcPlateTypeEnum type) : this(m, name, type, new List<int>()) { }
        /// <summary>
        /// The base takes the model, name and prevDef, and the predefined type is set after it.
        /// </summary>
        internal IfcPlateType(STPModelData m, String name, IfcPlateTypeEnum type, List<int> prevDef) : base(m, name, prevDef) { predefinedType = type; }
        /// <summary>
        /// Takes the model from the material's model and assigns the layer set as MaterialSelect.
        /// </summary>
        internal IfcPlateType(String name, IfcMaterialLayerSet material, IfcPlateTypeEnum type, List<int> prevDef) : this(material.mModel,
            name, type, prevDef) { MaterialSelect = material; }

        /// <summary>
        /// Unlike IfcPlate, this always consumes the field whatever the schema. Every occurrence of
        /// the token looked up as 8080 is removed before Enum.Parse, which throws if the rest is
        /// not an enum name.
        /// </summary>
        internal static void ParseTypeFields(IfcPlateType plateType, List<String> fields, ref int index)
        {
            IfcBuildingElementType.parseFields(plateType, fields, ref index);
            plateType.predefinedType = (IfcPlateTypeEnum)Enum.Parse(typeof(IfcPlateTypeEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));
        }
        internal static IfcPlateType Parse(String strDef)
        {
            IfcPlateType plateType = new IfcPlateType();
            int iField = 0;

            ParseTypeFields(plateType, UtilityIFC.Helper.Split(strDef), ref iField);

            return plateType;
        }
        internal override String STPData()
        { return base.STPData() + ResourceStrings.LookupString(5656) + predefinedType.ToString() + ResourceStrings.LookupString(8080); }

        /// <summary>
        /// Reads the first entry of RepresentationMaps, so the type needs at least one. The plane
        /// becomes the mapped item's transformation, and the result is a plain IfcPlate, not the
        /// standard case.
        /// </summary>
        internal override IfcElement genMappedItemElement(IfcProduct container, Plane pln, List<int> genData)
        {
            return new IfcPlate(container, this, new IfcMappedItem(RepresentationMaps[0], new IfcCartesianTransformationOperator3D(mModel, pln, genData), genData), genData);
        }
    }
}
