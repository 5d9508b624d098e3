/*
 * Represents a door type that is read from and written back to one STEP data line, with a layout
 * that depends on the export schema. Parse splits the definition into fields, and ParseFields
 * reads them in sequence through a shared position counter, so its reading order must match the
 * writing order in STPData. The type also caches one rectangular outline per width and height pair
 * in two parallel lists. genMappedItemElement makes door instances by mapping the first
 * representation map through a transform built from a plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Rhino;
using Rhino.Geometry;

using UtilityIFC = DALSALIO.IFC.UtilityIFC;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Type definition shared by doors.
  /// </summary>
  public class IfcDoorType : IfcBuildingElementType
  {
    /// <summary>
    /// IfcType to STP Data language used as KeyWord
    /// </summary>
    public override string KeyWord
    {
      // Outside IFC2X3 the door-specific keyword is written; under IFC2X3 the keyword comes from
      // TypeKeywords.KeywordText instead.
      get { return ModelContext.ExportFlag != Schema.IFC2X3 ? DoorTypeKeyword : TypeKeywords.KeywordText; }
    }

    internal static string DoorTypeKeyword = "IFCDOORTYPE";

    /// <summary>
    /// Predefinded styles, Set to NOTDEFINED if not specified
    /// </summary>
    public IfcDoorTypeEnum PredefinedType
    {
      get { return this.PredefinedTypeValue; }
      set { this.PredefinedTypeValue = value; }
    }

    internal IfcDoorTypeEnum PredefinedTypeValue = IfcDoorTypeEnum.NOTDEFINED;

    /// <summary>
    /// Type of operation of the door leaves
    /// </summary>
    internal IfcDoorTypeOperationEnum DoorOperationType;

    internal bool IsOperationDefined;

    /// <summary>
    /// A value of "$" means no custom name: STPData writes it as a bare $ and any other value in
    /// single quotes, which is why quotes are stripped wherever the name is assigned, including
    /// when parsing.
    /// </summary>
    internal string CustomTypeName = "$";

    internal IfcDoorType()
      : base() { }

    internal IfcDoorType(IfcDoorType other)
      : base(other)
    {
      PredefinedTypeValue = other.PredefinedTypeValue;
      DoorOperationType = other.DoorOperationType;
      IsOperationDefined = other.IsOperationDefined;
      CustomTypeName = other.CustomTypeName;
    }

    /// <summary>
    /// Creates a door type with the given predefined type
    /// </summary>
    /// <param name="m">Parent model for all created instances</param>
    /// <param name="name">Name used for reference in model and STP-File</param>
    /// <param name="type">PredefinedType to door created</param>
    public IfcDoorType(STPModelData m, string name, IfcDoorTypeEnum type)
      : this(m, name, type, IfcDoorTypeOperationEnum.NOTDEFINED, false, new List<int>())
    {
    }

    /// <summary>
    /// Adds the step id of the lining record and of each panel record to hasPropertySets; a null
    /// lining record or a null or empty panel list adds nothing, and the operation is marked
    /// defined in every case.
    /// </summary>
    internal IfcDoorType
      (
        STPModelData model, string name, IfcDoorTypeEnum type, IfcDoorTypeOperationEnum operation,
        string customType, IfcDoorLiningProperties record, List<IfcDoorPanelProperties> records,
        List<int> genData
      )
      : base(model, name, genData)
    {
      if (record != null)
        hasPropertySets.Add(record.StepId);
      if (records != null && records.Count > 0)
      {
        hasPropertySets.AddRange(records.ConvertAll<int>(x => x.StepId));
      }
      PredefinedType = type;
      DoorOperationType = operation;
      IsOperationDefined = true;

      if (!String.IsNullOrEmpty(customType))
      {
        CustomTypeName = customType.Replace("'", "");
      }
    }

    internal IfcDoorType
      (
        STPModelData model, string name, IfcDoorTypeEnum type, IfcDoorTypeOperationEnum operation,
        bool operationDefined, List<int> genData
      )
      : base(model, name, genData)
    {
      PredefinedType = type;
      DoorOperationType = operation;
      IsOperationDefined = operationDefined;
    }

    /// <summary>
    /// Returns a cached outline when both sizes match an earlier request within the model
    /// tolerance, and otherwise builds and caches a new one. For example, with tolerance 0.001 and
    /// a cached 0.9 by 2.1 entry, a request for 0.9004 by 2.1 reuses it, while 0.902 by 2.1 creates
    /// a second polyline.
    /// </summary>
    internal IfcPolyline GetOrCreatePolyline(double width, double height)
    {
      for (int i = 0; i < polylineSizes.Count; i++)
      {
        if (Math.Abs(polylineSizes[i].X - width) < mModel.Tolerance && Math.Abs(polylineSizes[i].Y - height) < mModel.Tolerance)
          return polylines[i];
      }

      List<IfcCartesianPoint> pts = new List<IfcCartesianPoint>(5);
      List<int> genData = new List<int>();

      // The outline runs from the origin up to the height, across to the width, down to the base
      // and back, a closed rectangle in the plane y = 0, and both ends reuse the model's shared
      // origin point.
      pts.Add(mModel.InstanceZero); // cp0
      pts.Add(new IfcCartesianPoint(mModel, new Point3d(0.0, 0.0, height), genData)); // cpH
      pts.Add(new IfcCartesianPoint(mModel, new Point3d(width, 0.0, height), genData)); // cpW
      pts.Add(new IfcCartesianPoint(mModel, new Point3d(width, 0.0, 0.0), genData)); // cpW
      pts.Add(mModel.InstanceZero); // cp0

      IfcPolyline polyline = new IfcPolyline(pts, genData);
      polylines.Add(polyline);
      polylineSizes.Add(new Vector2d(width, height));
      return polyline;
    }

    internal override IfcElement genMappedItemElement
      (IfcProduct container, Plane pln, List<int> genData)
    {
      IfcCartesianTransformationOperator3D transform = new IfcCartesianTransformationOperator3D(mModel, pln, genData);

      // Only the first representation map is used, so the type needs at least one map before
      // instances are generated.
      return new IfcDoor(container, this, new IfcMappedItem(RepresentationMaps[0], transform, genData), genData);
    }

    private List<IfcPolyline> polylines = new List<IfcPolyline>();
    private List<Vector2d> polylineSizes = new List<Vector2d>();


    internal static IfcDoorType Parse(string strDef)
    {
      IfcDoorType doorType = new IfcDoorType();
      int ist_scope = 0;

      ParseFields(doorType, UtilityIFC.Options.Split(strDef), ref ist_scope);

      return doorType;
    }

    internal static void ParseFields(IfcDoorType doorType, List<string> strFields, ref int ist_scope)
    {
      if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
      {
        IfcTypeProduct.ParseProductFields(doorType, strFields, ref ist_scope);
      }
      else
      {
        IfcElementType.parseFields(doorType, strFields, ref ist_scope);

        // Dots around the enumeration are removed before Enum.Parse, so ".NOTDEFINED." becomes
        // NOTDEFINED; a token that is not an enumeration name, such as $, makes Enum.Parse throw.
        doorType.PredefinedTypeValue =
          (IfcDoorTypeEnum)Enum.Parse
            (typeof(IfcDoorTypeEnum), strFields[ist_scope++].Replace(".", ""));
      }

      doorType.DoorOperationType =
        (IfcDoorTypeOperationEnum)Enum.Parse
          (typeof(IfcDoorTypeOperationEnum), strFields[ist_scope++].Replace(".", ""));

      doorType.IsOperationDefined = UtilityIFC.Options.ParseFlag(strFields[ist_scope++]);
      doorType.CustomTypeName = strFields[ist_scope++].Replace("'", "");
    }

    /// <summary>
    /// Field order mirrors ParseFields. Outside IFC2X3, with both enumerations NOTDEFINED and no
    /// custom name, the base text is followed by ",.NOTDEFINED.,.NOTDEFINED.,", then the formatted
    /// flag and ",$". Under IFC2X3 the predefined type is dropped and the last field is the
    /// formatted value false.
    /// </summary>
    internal override string STPData()
    {
      return
        String.Concat
        (
          base.STPData(),
          ModelContext.ExportFlag != Schema.IFC2X3 ? ",." + this.PredefinedType.ToString() + "." : "",
          ",." + this.DoorOperationType.ToString() + ".",
          ",",
          UtilityIFC.Options.FormatBool(this.IsOperationDefined),
          ModelContext.ExportFlag == Schema.IFC2X3 ? "," + UtilityIFC.Options.FormatBool(false) :
          this.CustomTypeName == "$" ? ",$" : ",'" + CustomTypeName + "'"
        );
    }
  }
}
