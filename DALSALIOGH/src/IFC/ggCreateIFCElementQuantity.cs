/*
 * Builds an IFC element quantity from a name, two optional texts, up to four optional numeric
 * values, a length unit and a target IFC object, and attaches the quantity to that object. The
 * numbers are scaled into the chosen unit system, wrapped as area, length or volume quantities,
 * and the set is outputted as a Grasshopper IFC entity. Each scaled value is also added to a
 * per-component running total held in fields; these totals go to the other outputs and are zeroed
 * only in ClearData. All IFC objects made in one solve share the same integer list, which is then
 * passed to setData.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCElementQuantity : ggGHComp
    {
        public ggCreateIFCElementQuantity()
            : base(aba.hwp + acf.pmp(103478), acf.pmp(104390), acf.pmp(104414), aba.hvy, aba.hwr + acf.pmp(107810))
        {
        }
        /// <summary>
        /// The senary bit places the component in the sixth toolbar section, and obscure keeps it
        /// hidden unless obscure components are shown.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.senary | GH_Exposure.obscure; }
        }

        /// <summary>
        /// Running totals that carry over between solves, so each output is the sum of every value
        /// seen since the last ClearData.
        /// </summary>
        double pQArea, pQLength, pQPerimeter, pQVolume;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // SolveInstance reads inputs by position, so the order here fixes the meaning of
            // indices 0 to 8: name, two texts, four numbers, length unit, target object.
            pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(109695), GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(109570), GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(104443), acf.pmp(24079), acf.pmp(104443), GH_ParamAccess.item, "");
            pManager.AddNumberParameter(acf.pmp(11838), acf.pmp(9242), acf.pmp(11838), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(14064), acf.pmp(112340), acf.pmp(14064), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103772), acf.pmp(24066), acf.pmp(103772), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(109913), acf.pmp(107829), acf.pmp(109913), GH_ParamAccess.item);
            ParamGGLength lu = new ParamGGLength();
            pManager.AddParameter(lu, acf.pmp(103779), acf.pmp(112674), acf.pmp(103779), GH_ParamAccess.item);
            // One chained assignment marks inputs 1 to 6 optional; only the name, unit and target
            // inputs are left required.
            pManager[1].Optional=pManager[1].Optional=pManager[2].Optional=pManager[3].Optional=pManager[4].Optional=pManager[5].Optional=pManager[6].Optional=true;
            // Registered after the optional flags, so it stays required and sits at index 8.
            pManager.AddGeometryParameter(acf.pmp(103807), acf.pmp(111809), acf.pmp(103807), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Output 0 carries the IFC entity; outputs 1 to 4 carry the running totals for area,
            // length, perimeter and volume in that order.
            pManager.AddGenericParameter(acf.pmp(104333), acf.pmp(111775), acf.pmp(104338), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103701), acf.pmp(9242), acf.pmp(103701), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103739), acf.pmp(112340), acf.pmp(103739), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103628), acf.pmp(24066), acf.pmp(103772), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103662), acf.pmp(107829), acf.pmp(103662), GH_ParamAccess.item);
        }
        public override void ClearData()
        {
            // Resetting before base.ClearData makes a fresh solution start its totals from zero.
            pQArea = pQLength = pQPerimeter = pQVolume=0;
            base.ClearData();
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try{
                // Called first so the base class runs its own handling before any input is read.
                base.SolveInstance(DA);
                GH_String n = null;
                // Without a name nothing else is read and no output is set.
                if (DA.GetData(0, ref n))
                {
                    GH_GGLengthEnum lu = null;
                    // Defaults are the shared units from GHConstants.ifcModel with factor 1. These apply for
                    // metres and also when no unit is given.
                    IfcNamedUnit lengthUnit = GHConstants.ifcModel.LengthUnit;
                    IfcNamedUnit areaUnit = GHConstants.ifcModel.AreaUnit;
                    IfcNamedUnit volumeUnit = GHConstants.ifcModel.VolumeUnit;
                    // Scale factors for length, area and volume; they stay 1 for metres,
                    // millimetres, centimetres or a missing unit.
                    double lf = 1.0;
                    double af = 1.0;
                    double vf = 1.0;
                    // Shared list handed to every IFC constructor in this solve and finally to
                    // setData.
                    List<int> l = new List<int>();

                    if (DA.GetData(7, ref lu))
                    {
                        Units.Length u = lu.Value;
                        if (u == Units.Length.m)
                        { /// nothing change
                        }
                        else if (u==Units.Length.mm)
                        {
                            // For millimetres only the unit objects change: values keep factor 1
                            // and are stored as given, tagged with MILLI-prefixed SI units.
                            lengthUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.METRE,l);
                            areaUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.AREAUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.SQUARE_METRE,l);
                            volumeUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.VOLUMEUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.CUBIC_METRE,l);
                        }
                        else if (u==Units.Length.cm)
                        {
                            lengthUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.METRE,l);
                            areaUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.AREAUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.SQUARE_METRE,l);
                            volumeUnit = new IfcSIUnit(GHConstants.ifcModel, IfcUnitEnum.VOLUMEUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.CUBIC_METRE,l);
                        }
                        else if (u==Units.Length.inch)
                        {
                            // Example: an area of 2 becomes 2 × 0.00064516 = 0.00129032 and a
                            // volume of 2 becomes 2 × 0.000016387064 ≈ 0.0000327741.
                            lf = 0.0254;
                            af = lf * lf;
                            vf = lf * lf * lf;
                            lengthUnit = new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, acf.pmp(103666), new IfcMeasureWithUnit(lf, GHConstants.ifcModel.LengthUnit,l),l);
                            // At this point areaUnit is still the model's area unit, so the
                            // conversion unit is measured against it.
                            areaUnit = new IfcConversionBasedUnit(IfcUnitEnum.AREAUNIT, acf.pmp(103553), new IfcMeasureWithUnit(af, areaUnit,l),l);
                            volumeUnit = new IfcConversionBasedUnit(IfcUnitEnum.VOLUMEUNIT, acf.pmp(103595), new IfcMeasureWithUnit(vf, volumeUnit,l),l);
                        }
                        else if (u==Units.Length.ft)
                        {
                            lf = 0.3048;
                            // Area and volume factors are given rounded rather than derived from
                            // lf, so a length of 1 yields 0.3048 while an area of 1 yields
                            // 0.092903.
                            af = 0.092903;
                            vf = 0.028317;
                            lengthUnit = new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, acf.pmp(103612), new IfcMeasureWithUnit(lf, GHConstants.ifcModel.LengthUnit,l),l);
                            areaUnit = new IfcConversionBasedUnit(IfcUnitEnum.AREAUNIT, acf.pmp(103501), new IfcMeasureWithUnit(af, areaUnit,l),l);
                            volumeUnit = new IfcConversionBasedUnit(IfcUnitEnum.VOLUMEUNIT, acf.pmp(103505), new IfcMeasureWithUnit(vf, volumeUnit,l),l);
                        }
                    }

                    GH_IFCRoot obj = new GH_IFCRoot();
                    // Without a target object no quantity is built and no output is set.
                    if(DA.GetData(8, ref obj))
                    {
                        GH_String d = new GH_String("");
                        GH_String m = new GH_String("");

                        GH_Number QArea = new GH_Number(0);
                        GH_Number QLength = new GH_Number(0);
                        GH_Number QPerimeter = new GH_Number(0);
                        GH_Number QVolume = new GH_Number(0);
                        

                        // If the description or the other text is missing, the empty-string
                        // defaults created above are kept.
                        DA.GetData(1, ref d);
                        DA.GetData(2, ref m);
                        List<IfcPhysicalQuantity> q = new List<IfcPhysicalQuantity>();
                        double value;


                        if (DA.GetData(3, ref QArea))
                        {
                            // The scaled value goes both into the quantity and into the running
                            // total, so the area output sums values in the converted system.
                            value = QArea.Value * af;
                            pQArea += value;
                            IfcQuantityArea v = new IfcQuantityArea(GHConstants.ifcModel, m.Value, d.Value, areaUnit, value, "",l);
                            q.Add(v);
                        }
                        // Set whether or not an area was given, so the output always shows the
                        // current total.
                        DA.SetData(1, new GH_Number(pQArea));

                        if (DA.GetData(4, ref QLength))
                        {
                            value = QLength.Value * lf;
                            pQLength += value;
                            // The length quantity's name is the description plus a suffix; the
                            // perimeter and volume quantities use their own suffixes, while the
                            // area quantity uses the bare description.
                            IfcQuantityLength x = new IfcQuantityLength(GHConstants.ifcModel, m.Value, d.Value + acf.pmp(104357), lengthUnit, value, "", l);
                            q.Add(x);
                        }
                        DA.SetData(2, new GH_Number(pQLength));

                        if (DA.GetData(5, ref QPerimeter))
                        {
                            value = QPerimeter.Value * lf;
                            pQPerimeter += value;
                            IfcQuantityLength x = new IfcQuantityLength(GHConstants.ifcModel, m.Value, d.Value + acf.pmp(104370), lengthUnit, value, "", l);
                            q.Add(x);
                        }
                        DA.SetData(3, new GH_Number(pQPerimeter));

                        if (DA.GetData(6, ref QVolume))
                        {
                            value = QVolume.Value * vf;
                            pQVolume += value;
                            IfcQuantityVolume w = new IfcQuantityVolume(GHConstants.ifcModel, m.Value, d.Value + acf.pmp(104256), volumeUnit, value, "", l);
                            q.Add(w);
                        }
                        DA.SetData(4, new GH_Number(pQVolume));

                        // The quantity list may be empty when no numbers were supplied; the
                        // element quantity is still created.
                        var elementQuantity = new IfcElementQuantity(n.Value, m.Value, q,l) { Description = d.Value };
                        // A target whose value is not an IfcObjectDefinitionSelect throws here,
                        // and the catch below turns that into a warning.
                        elementQuantity.DefinesByProperties.AddRelatedObject((IfcObjectDefinitionSelect)obj.Value);
                        var value1 = new GH_IFCEntity(elementQuantity);
                        // Called after all IFC objects of this solve have been created, so the
                        // list holds whatever those constructors put in it.
                        setData(l);
                        DA.SetData(0, value1);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures surface only as a warning carrying the message and stack trace; outputs
                // 1 to 4 may already be set by then.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, acf.pmp(111266) + ex.Message + ex.StackTrace);}
        }
        public override Guid ComponentGuid
        {
            // The GUID is parsed from a string on each access; an unparsable string makes the Guid
            // constructor throw.
            get { return new Guid(acf.pmp(104280)); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qgm;
            }
        }
    }
}
