/*
 * Models a trapezium profile from four required values: bottom width, top width, height and top
 * offset. ParseFields reads them after the inherited fields and STPData writes them back in the
 * same order. getPolyline draws a closed four-sided outline with the bottom edge centred on x = 0.
 * The named-model constructor throws unless the current model view is one of two unassigned views.
 */
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using System;
using System.Collections.Generic;

internal class IfcTrapeziumProfileDef : IfcParameterizedProfileDef
{
    internal double BottomWidth;
    internal double TopWidth;
    internal double Height;
    internal double TopOffset;

    public override string KeyWord
    {
        get
        {
            return KeyWordText;
        }
    }
    internal IfcTrapeziumProfileDef() : base() { }

    internal IfcTrapeziumProfileDef(IfcTrapeziumProfileDef a) : base(a)
    {
        BottomWidth = a.BottomWidth;
        TopWidth = a.TopWidth;
        Height = a.Height;
        TopOffset = a.TopOffset;
    }

    internal IfcTrapeziumProfileDef(STPModelData a, string name, List<int> curves) : base(a, name, curves)
    {
        // Only the two unassigned model views are accepted and any other view throws; the check
        // reads ModelContext.CurrentModelView while the message reports a.IFCModelView.
        if (ModelContext.CurrentModelView == ModelView.Ifc4NotAssigned || ModelContext.CurrentModelView == ModelView.If2x3NotAssigned)
        { }
        else
        {
            throw new Exception(KeyWordText + " not allowed in model view " + a.IFCModelView.ToString());
        }
    }

    internal static void ParseFields(IfcTrapeziumProfileDef instance, List<string> fields, ref int fieldIndex)
    {
        // Inherited fields come first; all four values are required, so Double.Parse throws if any
        // field is not a number.
        IfcParameterizedProfileDef.parseFields(instance, fields, ref fieldIndex);
        instance.BottomWidth = Double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.TopWidth = Double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.Height = Double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);
        instance.TopOffset = Double.Parse(fields[fieldIndex++], ggBasic.NumberInfo);

    }

    /// <summary>
    /// Parsing a line from a STEP Physical File to construct an <seealso cref="IfcTrapeziumProfileDef"/>.
    /// </summary>
    /// <param name="strDef"> String defining the <seealso cref="IfcTrapeziumProfileDef"/> segment from STEP Physical File</param>
    /// <returns> The <seealso cref="IfcTrapeziumProfileDef"/> corresponding to <c>strDef</c></returns>
    internal static IfcTrapeziumProfileDef Parse(string strDef)
    {
        IfcTrapeziumProfileDef a = new IfcTrapeziumProfileDef();
        int fieldIndex = 0;


        {
            List<string> fields = UtilityIFC.Options.parseIFCline(strDef);
            ParseFields(a, fields, ref fieldIndex);
        }
        return a;
    }

    internal override string STPData()
    {

        string Result =
                   base.STPData()                  // inherited fields
                   +
                   "," +
                   UtilityIFC.Options.double_str(BottomWidth)
            + "," +
            UtilityIFC.Options.double_str(TopWidth)
            + "," +
            UtilityIFC.Options.double_str(Height)
            + "," +
            UtilityIFC.Options.double_str(TopOffset);

        return Result;

    }
    /// <summary>
    /// Returned by KeyWord and shared by every instance.
    /// </summary>
    internal static string KeyWordText = "ZFLUSHCHANNELPROFILEDEF";

    internal override Polyline getPolyline(bool accurate)
    {
        Polyline p = new Polyline();
        // BottomWidth 100, TopWidth 60, Height 40, TopOffset 20 give (50,-20), (-50,-20),
        // (-30,20), (30,20) and back to (50,-20); TopOffset is measured from the bottom-left
        // corner, so the shape is symmetric only when it equals (BottomWidth - TopWidth) / 2.
        double width = BottomWidth / 2;
        {
            double height = Height / 2;
            {
                p.Add(new Point3d(width, -height, 0.0));
                p.Add(new Point3d(-width, -height, 0.0));
                p.Add(new Point3d(-width + TopOffset, height, 0.0));
                p.Add(new Point3d(-width + TopOffset + TopWidth, height, 0.0));
                p.Add(new Point3d(width, -height, 0.0));
            }
        }
        return p;

    }

}
