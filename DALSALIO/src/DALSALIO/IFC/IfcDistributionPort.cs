/*
 * Models an IFC distribution port that carries a flow direction, a port type and a system type. A
 * port is placed either through the element type or element that owns it, or mirrored from an
 * existing port. ReadFields and STPData are the read and write halves of one attribute order: the
 * base port fields, then the direction, then the port and system types, which appear only when the
 * schema is not IFC2X3. BuildDuctPropertySet turns duct values into a property set and ties that
 * set to the port.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.IFC
{
  public class IfcDistributionPort : IfcPort
  {
    /// <summary>
    /// All three enums start as NOTDEFINED. They stay NOTDEFINED when the matching parsed field
    /// does not begin with a dot.
    /// </summary>
    internal IfcFlowDirectionEnum FlowDirection = IfcFlowDirectionEnum.NOTDEFINED;
    internal IfcDistributionPortTypeEnum PortType = IfcDistributionPortTypeEnum.NOTDEFINED;
    internal IfcDistributionSystemEnum SystemType = IfcDistributionSystemEnum.NOTDEFINED;

    public override string KeyWord { get => KeyWordValue; }
    internal static string KeyWordValue = "IFCDISTRIBUTIONPORT";

    /// <summary>
    /// Property names that BuildDuctPropertySet uses, one for each duct value it can write.
    /// </summary>
    internal static string ConnectionTypeName = "ConnectionDomain";
    internal static string ConnectionSubTypeName = "SubDomainClassification";
    internal static string NominalWidthName = "NominalWidth";
    internal static string NominalHeightName = "NominalHeight";
    internal static string DryBulbTemperatureName = "DryBulbTemperature";
    internal static string WetBulbTemperatureName = "WetBulbTemperature";
    internal static string VolumetricFlowRateName = "VolumetricFlowRate";
    internal static string VelocityName = "AirflowVelocity";
    internal static string PressureName = "StaticAirPressure";

    internal IfcDistributionPort() : base() { }
    internal IfcDistributionPort(IfcDistributionPort d) : base(d) { FlowDirection = d.FlowDirection; PortType = d.PortType; SystemType = d.SystemType; }

    /// <summary>
    /// Public entry point that passes an empty owner history list to the internal overload.
    /// </summary>
    public IfcDistributionPort(IfcFlowDirectionEnum fd, IfcDistributionPortTypeEnum pt, IfcDistributionSystemEnum ds, IfcDistributionElementType t, Plane location)
  : this(fd, pt, ds, t, location, new List<int>()) { }
    /// <summary>
    /// Port on an element type. An invalid plane skips placement, so the port is left without a
    /// local placement. A valid plane makes a placement from the type's model, the plane and this
    /// port.
    /// </summary>
    internal IfcDistributionPort(IfcFlowDirectionEnum fd, IfcDistributionPortTypeEnum pt, IfcDistributionSystemEnum ds, IfcDistributionElementType t, Plane location, List<int> owner_history)
      : base(t, owner_history)
    {
      FlowDirection = fd;
      PortType = pt;
      SystemType = ds;
      if (location.IsValid)
        new IfcLocalPlacement(t.model, location, this, owner_history);
    }

    /// <summary>
    /// Port on an element occurrence. The placement gets a null relative placement and an axis
    /// placement built in this port's model from the plane.
    /// </summary>
    internal IfcDistributionPort(IfcFlowDirectionEnum fd, IfcDistributionPortTypeEnum pt, IfcDistributionSystemEnum ds, IfcDistributionElement t, Plane location, List<int> owner_history)
      : base(t, owner_history)
    {
      FlowDirection = fd;
      PortType = pt;
      SystemType = ds;
      if (location.IsValid)
        new IfcLocalPlacement(this, (IfcObjectPlacement)null, new IfcAxis2Placement3D(model, location, owner_history), owner_history);
    }

    /// <summary>
    /// Builds the matching port on elem for an existing port. The direction is reversed and the
    /// position is taken from the source.
    /// </summary>
    internal IfcDistributionPort(IfcDistributionElement elem, IfcDistributionPort source, List<int> ownHist) : base(elem, (IfcPort)source, ownHist)
    {
      // A SINK source gives SOURCE; any other source direction gives SINK.
      FlowDirection = source.FlowDirection == IfcFlowDirectionEnum.SINK ? IfcFlowDirectionEnum.SOURCE : IfcFlowDirectionEnum.SINK;
      PortType = source.PortType;
      SystemType = source.SystemType;
      // The origin is moved by the source's PlacementTransform. This yields the source port's
      // location, which is passed with elem to the new placement.
      Point3d location = Point3d.Origin;
      location.Transform(source.PlacementTransform);
      IfcLocalPlacement lp = new IfcLocalPlacement(model, elem, location, ownHist);
      // Links the placement and the port both ways. The placement lists this port among its
      // products, and the port's Placement refers back to the placement.
      lp.Products.Add(this);
      Placement = lp;
    }

    /// <summary>
    /// Reads fields in the order STPData writes them and advances fieldIndex past each one. An enum
    /// token such as .SINK. loses its dots before Enum.Parse. A token without a leading dot, such
    /// as $, leaves the default value in place.
    /// </summary>
    static internal void ReadFields(IfcDistributionPort ifcDP, List<string> args, ref int fieldIndex)
    {
      IfcPort.parseFields(ifcDP, args, ref fieldIndex);
      string dir = args[fieldIndex++];
      if (dir.StartsWith("."))
        ifcDP.FlowDirection = (IfcFlowDirectionEnum)System.Enum.Parse(typeof(IfcFlowDirectionEnum), dir.Replace(".", ""));
      // The schema of UtilityIFC.ModelData decides whether the port and system types are present.
      // Under IFC2X3 only the direction is read, so fieldIndex advances by one after the base
      // fields.
      if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2X3)
      {
        string str = args[fieldIndex++];
        if (str.StartsWith("."))
          ifcDP.PortType = (IfcDistributionPortTypeEnum)System.Enum.Parse(typeof(IfcDistributionPortTypeEnum), str.Replace(".", ""));
        str = args[fieldIndex++];
        if (str.StartsWith("."))
          ifcDP.SystemType = (IfcDistributionSystemEnum)System.Enum.Parse(typeof(IfcDistributionSystemEnum), str.Replace(".", ""));
      }
    }

    static internal new IfcDistributionPort Parse(string strDef)
    {
      IfcDistributionPort ifcDP = new IfcDistributionPort();
      int indxfld = 0;
      List<string> params_ = UtilityIFC.Options.SplitParams(strDef);
      ReadFields(ifcDP, params_, ref indxfld);
      return ifcDP;
    }
    internal override string STPData()
    {
      // Enums are written as dotted names; for example, a SINK direction appends ,.SINK.
      // NOTDEFINED is written the same way, as .NOTDEFINED.
      string sp = base.STPData() + ",." + FlowDirection.ToString() + ".";
      if (model.ExportFlag != Schema.IFC2X3)
        sp += ",." + PortType + ".,." + SystemType + ".";
      return sp;
    }

    /// <summary>
    /// Public wrapper that passes an empty owner history.
    /// </summary>
    public IfcPropertySet GenerateDuctProperties(PEnum_DuctConnectionType type, string connectionSubType, double nominalWidth, double nominalHeight, double dryBulbTemperature, double wetBulbTemperature, double volumetricFlowRate, double velocity, double pressure)
    {
      return BuildDuctPropertySet(type, connectionSubType, nominalWidth, nominalHeight, dryBulbTemperature, wetBulbTemperature, volumetricFlowRate, velocity, pressure, new List<int>());
    }
    /// <summary>
    /// Adds each property only when its value is meaningful. Lengths, flow rate, velocity and
    /// pressure must exceed the model tolerance. Temperatures must differ from zero by more than
    /// the tolerance, so negative temperatures are kept. With a tolerance of 0.001: a width of 0.5
    /// is written, a height of 0 is skipped, and a dry bulb of -5 is written. When nothing
    /// qualifies, the method returns null and creates no relation.
    /// </summary>
    internal IfcPropertySet BuildDuctPropertySet(PEnum_DuctConnectionType type, string connectionSubType, double nominalWidth, double nominalHeight, double dryBulbTemperature, double wetBulbTemperature, double volumetricFlowRate, double velocity, double pressure, List<int> ownerHistory)
    {
      List<IfcProperty> lipsv = new List<IfcProperty>();
      double tolerance = model.Tolerance;

      // NOTDEFINED adds no connection property. Every other value is written as its enum name
      // inside a label.
      switch (type)
      {
        case PEnum_DuctConnectionType.NOTDEFINED:
          break;
        default:
          lipsv.Add(new IfcPropertySingleValue(model, ConnectionTypeName, "", new IfcLabel(type.ToString()), null, ownerHistory));
          break;
      }

      if (!string.IsNullOrEmpty(connectionSubType))
        lipsv.Add(new IfcPropertySingleValue(model, ConnectionSubTypeName, "", new IfcLabel(connectionSubType), null, ownerHistory));

      if (nominalWidth > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, NominalWidthName, "", new IfcPositiveLengthMeasure(nominalWidth), null, ownerHistory));
      if (nominalHeight > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, NominalHeightName, "", new IfcPositiveLengthMeasure(nominalHeight), null, ownerHistory));

      if (Math.Abs(dryBulbTemperature) > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, DryBulbTemperatureName, "", new IfcThermodynamicTemperatureMeasure(dryBulbTemperature), null, ownerHistory));
      if (Math.Abs(wetBulbTemperature) > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, WetBulbTemperatureName, "", new IfcThermodynamicTemperatureMeasure(wetBulbTemperature), null, ownerHistory));

      if (volumetricFlowRate > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, VolumetricFlowRateName, "", new IfcVolumetricFlowRateMeasure(volumetricFlowRate), null, ownerHistory));
      if (velocity > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, VelocityName, "", new DerivedMeasure04(velocity), null, ownerHistory));

      if (pressure > tolerance)
        lipsv.Add(new IfcPropertySingleValue(model, PressureName, "", new IfcPressureMeasure(pressure), null, ownerHistory));


      if (lipsv.Count <= 0)
        return null;
      // The set uses a fixed name. A new IfcRelDefinesByProperties attaches it to this port before
      // it is returned.
      IfcPropertySet ips = new IfcPropertySet("BEPs_DistributionPortCommon", lipsv, ownerHistory);
      new IfcRelDefinesByProperties(this, ips, ownerHistory);
      return ips;
    }


  } // end of IfcDistributionPort class
} // end of namespace
