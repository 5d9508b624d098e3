/*
 * Point entity storing a frame reference and two coordinates after the IfcPoint fields, read from
 * a STEP argument list and written back in the same order.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Point given by a referenced frame and coordinates.
/// </summary>
internal class CoordinatePoint : IfcPoint
{
  internal static string CoordinatePointKeyword = ResourceStrings.LookupString(14984);
  internal int FrameRef;
  internal double YCoordinate;
  internal double ZCoordinate;
  public override string KeyWord { get { return CoordinatePointKeyword; } }
  internal CoordinatePoint() : base() { }
  internal CoordinatePoint(CoordinatePoint l)
  {
    FrameRef = l.FrameRef;
    YCoordinate = l.YCoordinate;
    ZCoordinate = l.ZCoordinate;
  }
  /// <summary>
  /// ipos first moves past the base fields, so the frame reference, Y and Z are the next three
  /// arguments; a definition with fewer throws ArgumentOutOfRangeException from the list indexer.
  /// </summary>
  internal static void ReadFields(CoordinatePoint e, List<string> arrFields, ref int ipos)
  {
    IfcPoint.parseFields(e, arrFields, ref ipos);
    e.FrameRef = UtilityIFC.Options.Int(arrFields[ipos++]);
    e.YCoordinate = UtilityIFC.Options.Double(arrFields[ipos++]);
    e.ZCoordinate = UtilityIFC.Options.Double(arrFields[ipos++]);
  }
  internal static CoordinatePoint Parse(string strDef)
  {
    CoordinatePoint l = new CoordinatePoint();
    int ipos = 0;
    ReadFields(l, UtilityIFC.Options.Args(strDef), ref ipos);
    return l;
  }
  internal override string STPData()
  {
    // Appends the three fields after the base output in the order ReadFields reads them, the frame
    // as an instance reference and the coordinates as numbers.
    return base.STPData() +
      "," + UtilityIFC.Options.Ref(FrameRef) +
      "," + UtilityIFC.Options.Float(YCoordinate) +
      "," + UtilityIFC.Options.Float(ZCoordinate);
  }
  internal override Point3d Location
  {
    get
    {
      return Point3d.Unset;
    }
  }
} // eoc
