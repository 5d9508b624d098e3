/*
 * Builds an IFC property set from a name, an optional description and up to four optional numeric
 * values, and relates it to a target IFC object. Each given number becomes a single-value property
 * with an area, length or volume measure in the model's default units, with no unit conversion.
 * Values are also added to running totals kept in fields, outputted on every solve and zeroed in
 * ClearData. The IFC objects of one solve share one integer list that is passed to setData at the
 * end.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCPropertySetSS : ggGHComp
    {
        public ggCreateIFCPropertySetSS()
            : base(aba.hwp + acf.pmp(108981), acf.pmp(108865), acf.pmp(108889), aba.hvy, aba.hwr + acf.pmp(107810))
        {
        }
        public override GH_Exposure Exposure
        {
            // Hidden exposure keeps the component off the toolbar.
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Totals of raw input values since the last ClearData, summed across solves.
        /// </summary>
        double pSHArea, pSHLength, pSHPerimeter, pSHVolume;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(103845), GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(103860), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(11838), acf.pmp(9242), acf.pmp(11838), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(14064), acf.pmp(112340), acf.pmp(14064), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103772), acf.pmp(24066), acf.pmp(103772), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(109913), acf.pmp(107829), acf.pmp(109913), GH_ParamAccess.item);
            // Inputs 1 to 5 are optional; the name and the geometry target at index 6 remain
            // required.
            pManager[1].Optional=pManager[2].Optional=pManager[3].Optional=pManager[4].Optional=pManager[5].Optional=true;
            pManager.AddGeometryParameter(acf.pmp(103807), acf.pmp(111809), acf.pmp(103807), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(103796), acf.pmp(112340), acf.pmp(103685), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103701), acf.pmp(9242), acf.pmp(103701), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103739), acf.pmp(112340), acf.pmp(103701), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103628), acf.pmp(24066), acf.pmp(103772), GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(103662), acf.pmp(107829), acf.pmp(103662), GH_ParamAccess.item);
        }
        public override void ClearData()
        {
            pSHArea = pSHLength = pSHPerimeter = pSHVolume =0;
            base.ClearData();
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try{
                base.SolveInstance(DA);
                GH_String n = null;
                if (DA.GetData(0, ref n))
                {
                    GH_IFCRoot obj = new GH_IFCRoot();
                    // The target is checked before anything else is read, so a missing object ends
                    // the solve with no outputs set.
                    bool hasObj = DA.GetData(6, ref obj);
                    if (!hasObj) return;

                    GH_String d = new GH_String("");
                    // Keeps the empty-string default when no description is given.
                    DA.GetData(1, ref d);
                    GH_Number SHArea = new GH_Number(0);
                    GH_Number SHLength = new GH_Number(0);
                    GH_Number SHPerimeter = new GH_Number(0);
                    GH_Number SHVolume = new GH_Number(0);
                    List<int> l = new List<int>();
                    List<IfcProperty> a = new List<IfcProperty>();

                    if (DA.GetData(2, ref SHArea))
                    {
                        pSHArea += SHArea.Value;
                        // The raw value is stored unscaled and paired with the model's own area
                        // unit.
                        IfcAreaMeasure measure = new IfcAreaMeasure(SHArea.Value);
                        IfcProperty p = new IfcPropertySingleValue(GHConstants.ifcModel,acf.pmp(11838),acf.pmp(32195),measure, GHConstants.ifcModel.AreaUnit,l);
                        a.Add(p);
                    }
                    // Set even when no area was given, so the output shows the total so far.
                    DA.SetData(1, new GH_Number(pSHArea));

                    if (DA.GetData(3, ref SHLength))
                    {
                        pSHLength += SHLength.Value;
                        IfcLengthMeasure measure = new IfcLengthMeasure(SHLength.Value);
                        IfcProperty p = new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(14064), acf.pmp(32195), measure, GHConstants.ifcModel.LengthUnit, l);
                        a.Add(p);
                    }
                    DA.SetData(2, new GH_Number(pSHLength));

                    if (DA.GetData(4, ref SHPerimeter))
                    {
                        pSHPerimeter += SHPerimeter.Value;
                        IfcLengthMeasure measure = new IfcLengthMeasure(SHPerimeter.Value);
                        IfcProperty p = new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(103772), acf.pmp(32195), measure, GHConstants.ifcModel.LengthUnit, l);
                        a.Add(p);
                    }
                    DA.SetData(3, new GH_Number(pSHPerimeter));

                    if (DA.GetData(5, ref SHVolume))
                    {
                        pSHVolume += SHVolume.Value;
                        IfcVolumeMeasure measure = new IfcVolumeMeasure(SHVolume.Value);
                        IfcProperty p = new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(109913), acf.pmp(32195), measure, GHConstants.ifcModel.VolumeUnit, l);
                        a.Add(p);
                    }
                    DA.SetData(4, new GH_Number(pSHVolume));

                    // An empty property list still yields a property set when only name and target
                    // are given.
                    var ifcPropSet = new IfcPropertySet(n.Value, a, l) { Description = d.Value };
                    // A failed cast of the target value throws and is reported by the catch block
                    // as a warning.
                    ifcPropSet.IfcProperties.AddRelatedObject((IfcObjectDefinitionSelect)obj.Value);
                    var value = new GH_IFCEntity(ifcPropSet);
                    setData(l);
                    DA.SetData(0, value);
                }
            }
            catch (Exception ex)
            {

                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, acf.pmp(111266) + ex.Message + ex.StackTrace);
            }
        }
        public override Guid ComponentGuid
        {
            // Parsed from a string on each access; the Guid constructor throws if the text is not
            // a valid GUID.
            get { return new Guid(acf.pmp(103453)); }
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
