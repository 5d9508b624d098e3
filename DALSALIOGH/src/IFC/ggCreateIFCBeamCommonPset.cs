/*
 * Builds a single IFC property set named Pset_BeamCommon from up to eight optional beam inputs in
 * a Grasshopper component. SolveInstance reads each input into a goo variable that stays null when
 * no data arrives. It then adds one IfcPropertySingleValue for each non-null input, in a fixed
 * order, and wraps the list in an IfcPropertySet only when at least one property exists. The
 * properties and the set are all built with the same entityIds list, which goes to setData after
 * the set is made and before the output is written.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBeamCommonPset : ggGHComp
    {
        public ggCreateIFCBeamCommonPset()
            : base("prireVikPsetBeamCommon", "prireVikPsetBeamCommon", "Create a common IFC beam Pset.\nCreate a common IFC beam Pset.", "prireVik", "IfcPset")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Tertiary puts the component in the third group of its panel, and the obscure
                // flag tells Grasshopper to hide it from the ribbon.
                return GH_Exposure.tertiary |GH_Exposure.obscure;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Reference", "Reference", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Span", "Span", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Slope", "Slope", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Cross Sectional Area", "Cross Sectional Area", "", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Load Bearing", "Load Bearing", "", GH_ParamAccess.item);
            pManager.AddNumberParameter("Outside Surface Area", "Outside Surface Area", "", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Is External", "Is External", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Text", "Text", "", GH_ParamAccess.item);
            // Every input is optional, so any subset may be connected. An unconnected input makes
            // its GetData call return false and leaves its variable null, which the checks below
            // rely on.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC Property Set", "IFC Property Set", "IFC Property Set", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_String reference = null;
            GH_Number span = null, crossSectionalArea = null, outsideSurfaceArea = null, slope = null;
            GH_Boolean loadBearing = null, isExternal = null;
            GH_String text = null;
            DA.GetData(0, ref reference);
            DA.GetData(1, ref span);
            DA.GetData(2, ref slope);
            DA.GetData(3, ref crossSectionalArea);
            DA.GetData(4, ref loadBearing);
            DA.GetData(5, ref outsideSurfaceArea);
            DA.GetData(6, ref isExternal);
            DA.GetData(7, ref text);
            // The properties built below and the set itself all use this one list, and the single
            // setData call at the end receives it.
            List<int> entityIds = new List<int>();

            List<IfcProperty> ps = new List<IfcProperty>();
            // Each present input becomes one single-value property, with an empty string and a
            // null argument next to its value. For example, with only Span = 6 and Load Bearing =
            // true connected, ps holds Span and then LoadBearing, and the other six are absent.
            if (reference != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", new IfcText(reference.Value),null,entityIds));
            if (span != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Span", "", new IfcPositiveLengthMeasure(span.Value), null, entityIds));
            // The Slope number is wrapped as an IfcPlaneAngleMeasure without any conversion, so it
            // keeps whatever angle unit the incoming number uses.
            if (slope != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Slope", "", new IfcPlaneAngleMeasure(slope.Value), null, entityIds));
            if (crossSectionalArea != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "CrossSectionalArea", "", new IfcAreaMeasure(crossSectionalArea.Value), null, entityIds));
            if (loadBearing != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "LoadBearing", "", new IfcBoolean(loadBearing.Value), null, entityIds));
            if (outsideSurfaceArea != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "OutsideSurfaceArea", "", new IfcAreaMeasure(outsideSurfaceArea.Value), null, entityIds));
            if (isExternal != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(isExternal.Value), null, entityIds));
            if (text != null) ps.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Text", "", new IfcLabel(text.Value), null, entityIds));
            // With nothing connected, ps stays empty, so no set is created, setData is not called
            // and output 0 gets no data.
            if (ps.Count > 0)
            {
                // All properties and the set share entityIds, so setData records them as one batch.
                var pset = new IfcPropertySet("Pset_BeamCommon", ps, entityIds);
                var res = new GH_IFCPropertySet(pset);
                setData(entityIds);
                DA.SetData(0, res);
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper stores this fixed identity in saved definitions to find this
                // component, so changing it stops existing files from loading it.
                return new Guid("8eac21a1-8c15-419d-8f01-50a493780c4b");
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::DALSALIO.Properties.Resources.qgg;
            }
        }
    }
}
