using System;
using System.Collections.Generic;
using System.Reflection;

namespace DALSALIO.IFC
{
  public abstract partial class IfcElementType
  {
    /// <summary>
    /// The type object of the element class named last in name (menu group, separator, class),
    /// named name, with the given predefined type; null when there is no such type or value.
    /// </summary>
    internal static IfcElementType Create(STPModelData m, string name, string predefinedType, List<int> genData)
    {
      string sep = IfcBuildingElementType.SubnearToNameSeperator;
      string cls = name.Substring(name.LastIndexOf(sep) + sep.Length);
      // IfcShadingDeviceType stands outside the namespace.
      Type t = typeof(IfcElementType).Assembly.GetType("DALSALIO.IFC." + cls + "Type") ?? typeof(IfcElementType).Assembly.GetType(cls + "Type"), e = typeof(IfcElementType).Assembly.GetType("DALSALIO.IFC." + cls + "TypeEnum");
      if (t == null || e == null || !Enum.IsDefined(e, predefinedType ?? "")) return null;
      ConstructorInfo c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(STPModelData), typeof(string), e, typeof(List<int>) }, null);
      if (c != null) return c.Invoke(new object[] { m, name, Enum.Parse(e, predefinedType), genData }) as IfcElementType;
      // IfcWallType, IfcSlabType, IfcDoorType… have (model, name, predefined type) only.
      c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(STPModelData), typeof(string), e }, null);
      IfcElementType et = c == null ? null : c.Invoke(new object[] { m, name, Enum.Parse(e, predefinedType) }) as IfcElementType;
      if (et != null) genData.Add(et.Index);
      return et;
    }
  }
}
