/*
 * Reads up to nineteen optional inputs and turns each one that is supplied into an
 * IfcPropertySingleValue, picking a measure type per input: count, positive length, ratio, label,
 * boolean, real or thermal transmittance. SolveInstance calls the base first and reads every input
 * into a goo wrapper that can stay null. It then builds the properties in input order, and every
 * property constructor and the set constructor share one entityIds list. A property set is built
 * only when at least one property exists. In that case the ids are passed to setData and the
 * wrapped set becomes the single output.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds the "DoorWindowGlazingType" property set from whichever of its nineteen inputs are
    /// supplied. Each connected input becomes one single-value property named after that input.
    /// </summary>
    public class ggCreateIFCDoorWindowGlazingTypePset : ggCreateIFCElementGeneric
    {
        public ggCreateIFCDoorWindowGlazingTypePset() : base("Create IFC DoorWindowGlazingType Pset", "DRGTPSet", "Creates an IfcPropertySet containing an IfcTypeObject that has at least one of the property definitions included in the A4 'Preferable' Table of IfcDoorWindowGlazingType attribute using in ARC module","GHax","WelsaVan") { }
        /// <summary>
        /// The obscure flag keeps the icon out of the main ribbon area of the septenary section, so
        /// it shows only in that panel's dropdown.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.septenary | GH_Exposure.obscure;
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The panel count arrives as a GH_Integer and is later written as a count measure, so
            // a fractional number connected here is converted to an integer before it reaches the
            // property.
            pManager.AddIntegerParameter("NumberOfPanels", "Panels", "NumberOfPanels", GH_ParamAccess.item);
            pManager.AddNumberParameter("FrameDepth", "Depth", "FrameDepth", GH_ParamAccess.item);

            pManager.AddNumberParameter("FrameThickness", "TH", "FrameThickness", GH_ParamAccess.item);
            pManager.AddNumberParameter("GlazingAreaFraction", "Glazing", "GlazingAreaFraction", GH_ParamAccess.item);
            pManager.AddTextParameter("GlassLayers", "Layers", "GlassLayers", GH_ParamAccess.item, "");
            pManager.AddTextParameter("GlassColor", "Color", "GlassColor", GH_ParamAccess.item, "");
            // The boolean inputs have no default value. Unlike the two text inputs, they stay null
            // when unconnected and then add no property.
            pManager.AddBooleanParameter("Glare", "Glare", "Glare", GH_ParamAccess.item);
            pManager.AddBooleanParameter("SmokeStop", "SMK", "SmokeStop", GH_ParamAccess.item);
            pManager.AddBooleanParameter("FireExit", "FireExit", "FireExit", GH_ParamAccess.item);
            pManager.AddBooleanParameter("SelfClosing", "Close", "SelfClosing", GH_ParamAccess.item);
            // The sound reduction, glass thickness and four sash size inputs are later stored as
            // plain IfcReal values with no unit-bearing measure, unlike frame depth and thickness.
            pManager.AddNumberParameter("SoundReductionByArea", "SRB", "SoundReductionByArea", GH_ParamAccess.item);
            pManager.AddNumberParameter("SoundReductionByLayer", "SRL", "SoundReductionByLayer", GH_ParamAccess.item);
            pManager.AddNumberParameter("GlassThickness", "GT", "GlassThickness", GH_ParamAccess.item);
            pManager.AddNumberParameter("MinSashDepth", "Depth", "MinSashDepth", GH_ParamAccess.item);
            pManager.AddNumberParameter("MaxSashDepth", "MSD", "MaxSashDepth", GH_ParamAccess.item);
            pManager.AddNumberParameter("MinSashWidth", "Width", "MinSashWidth", GH_ParamAccess.item);
            pManager.AddNumberParameter("MaxSashWidth", "MSW", "MaxSashWidth", GH_ParamAccess.item);
            pManager.AddNumberParameter("SashOperationWidth", "Operation", "SashOperationWidth", GH_ParamAccess.item);
            pManager.AddNumberParameter("ShgpRestraint", "Restraint", "ShgpRestraint", GH_ParamAccess.item);
            // Every input is optional. An unconnected input leaves its goo null, and the null
            // checks below skip that property.
            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = true;
            // Indices 10 to 18 finish the optional list. An input appended later must be added
            // here too, otherwise it becomes required and leaving it unconnected stops the
            // component from solving.
            pManager[10].Optional = pManager[11].Optional = pManager[12].Optional = pManager[13].Optional = pManager[14].Optional = pManager[15].Optional = pManager[16].Optional = pManager[17].Optional = pManager[18].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcPropertySet", "Pset", "IfcPropertySet", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // Goo wrappers rather than plain values are used so that "not supplied" (null) can be
            // told apart from zero, false or an empty string.
            GH_Integer NumberOfPanels = null;
            GH_Number FrameDepth = null, FrameThickness = null, GlazingAreaFraction = null;
            GH_String GlassLayers = null, GlassColor = null;
            GH_Boolean Glare = null, SmokeStop = null, FireExit = null, SelfClosing = null;
            GH_Number SoundReductionByArea = null, SoundReductionByLayer = null, GlassThickness = null;
            GH_Number MinSashDepth = null, MaxSashDepth = null, MinSashWidth = null, MaxSashWidth = null, SashOperationWidth = null, ShgpRestraint = null;
            // The GetData results are not checked. A missing or unconvertible value leaves the goo
            // at null, and the later null test treats that as "not supplied".
            DA.GetData(0, ref NumberOfPanels);
            DA.GetData(1, ref FrameDepth);
            DA.GetData(2, ref FrameThickness);
            DA.GetData(3, ref GlazingAreaFraction);
            // GlassLayers and GlassColor have an empty-string default, so they are never null and
            // always produce a property, possibly with empty text.
            DA.GetData(4, ref GlassLayers);
            DA.GetData(5, ref GlassColor);
            DA.GetData(6, ref Glare);
            DA.GetData(7, ref SmokeStop);
            DA.GetData(8, ref FireExit);
            DA.GetData(9, ref SelfClosing);
            DA.GetData(10, ref SoundReductionByArea);
            DA.GetData(11, ref SoundReductionByLayer);
            DA.GetData(12, ref GlassThickness);
            DA.GetData(13, ref MinSashDepth);
            DA.GetData(14, ref MaxSashDepth);
            DA.GetData(15, ref MinSashWidth);
            DA.GetData(16, ref MaxSashWidth);
            DA.GetData(17, ref SashOperationWidth);
            DA.GetData(18, ref ShgpRestraint);
            // This list is passed to every property constructor and to the set constructor, so it
            // gathers the ids of all entities created during this solve.
            List<int> entityIds = new List<int>();
            List<IfcProperty> props = new List<IfcProperty>();
            // The properties are added in input order, so the set's property order follows the
            // input order.
            if (NumberOfPanels != null) props.Add(new IfcPropertySingleValue(m_file, "NumberOfPanels", "", new IfcCountMeasure(NumberOfPanels.Value), null, entityIds));
            // The number is passed through unchanged. For example, 0 or -5 reaches the positive
            // length measure as is, because this component does no range check.
            if (FrameDepth != null) props.Add(new IfcPropertySingleValue(m_file, "FrameDepth", "", new IfcPositiveLengthMeasure(FrameDepth.Value), null, entityIds));
            if (FrameThickness != null) props.Add(new IfcPropertySingleValue(m_file, "FrameThickness", "", new IfcPositiveLengthMeasure(FrameThickness.Value), null, entityIds));
            // The fraction is a ratio, so it is stored as a ratio measure.
            if (GlazingAreaFraction != null) props.Add(new IfcPropertySingleValue(m_file, "GlazingAreaFraction", "", new IfcRatio(GlazingAreaFraction.Value), null, entityIds));
            if (GlassLayers != null) props.Add(new IfcPropertySingleValue(m_file, "GlassLayers", "", new IfcLabel(GlassLayers.Value), null, entityIds));
            if (GlassColor != null) props.Add(new IfcPropertySingleValue(m_file, "GlassColor", "", new IfcLabel(GlassColor.Value), null, entityIds));
            // The test is for null, not for the value, so a connected false still produces a
            // property. For example, Glare set to false gives a property Glare = false.
            if (Glare != null) props.Add(new IfcPropertySingleValue(m_file, "Glare", "", new IfcBoolean(Glare.Value), null, entityIds));
            if (SmokeStop != null) props.Add(new IfcPropertySingleValue(m_file, "SmokeStop", "", new IfcBoolean(SmokeStop.Value), null, entityIds));
            if (FireExit != null) props.Add(new IfcPropertySingleValue(m_file, "FireExit", "", new IfcBoolean(FireExit.Value), null, entityIds));
            if (SelfClosing != null) props.Add(new IfcPropertySingleValue(m_file, "SelfClosing", "", new IfcBoolean(SelfClosing.Value), null, entityIds));
            // IfcReal carries the number with no unit. A value of 32 is written as 32, whatever
            // unit the user meant.
            if (SoundReductionByArea != null) props.Add(new IfcPropertySingleValue(m_file, "SoundReductionByArea", "", new IfcReal(SoundReductionByArea.Value), null, entityIds));
            if (SoundReductionByLayer != null) props.Add(new IfcPropertySingleValue(m_file, "SoundReductionByLayer", "", new IfcReal(SoundReductionByLayer.Value), null, entityIds));
            if (GlassThickness != null) props.Add(new IfcPropertySingleValue(m_file, "GlassThickness", "", new IfcReal(GlassThickness.Value), null, entityIds));
            if (MinSashDepth != null) props.Add(new IfcPropertySingleValue(m_file, "MinSashDepth", "", new IfcReal(MinSashDepth.Value), null, entityIds));
            if (MaxSashDepth != null) props.Add(new IfcPropertySingleValue(m_file, "MaxSashDepth", "", new IfcReal(MaxSashDepth.Value), null, entityIds));
            if (MinSashWidth != null) props.Add(new IfcPropertySingleValue(m_file, "MinSashWidth", "", new IfcReal(MinSashWidth.Value), null, entityIds));
            if (MaxSashWidth != null) props.Add(new IfcPropertySingleValue(m_file, "MaxSashWidth", "", new IfcReal(MaxSashWidth.Value), null, entityIds));
            // The operation width is a length; the restraint is stored as a thermal transmittance measure.
            if (SashOperationWidth != null) props.Add(new IfcPropertySingleValue(m_file, "SashOperationWidth", "", new IfcPositiveLengthMeasure(SashOperationWidth.Value), null, entityIds));
            // This is the last candidate property, so when every input is supplied the set holds
            // nineteen properties, or at least the two text ones when only defaults are present.
            if (ShgpRestraint != null) props.Add(new IfcPropertySingleValue(m_file, "ShgpRestraint", "", new IfcThermalTransmittanceMeasure(ShgpRestraint.Value), null, entityIds));
            // With no properties at all, no set is built, no entity ids are recorded and the output
            // stays empty.
            if (props.Count > 0)
            {
                // The property set gets the fixed name "DoorWindowGlazingType" whatever inputs are
                // present.
                IfcPropertySet pset = new IfcPropertySet("DoorWindowGlazingType", props, entityIds);
                // The IFC set is wrapped in GH_IFCPropertySet so that Grasshopper can pass it on
                // to components that expect a property set.
                var value = new GH_IFCPropertySet(pset);
                // The collected ids are handed to the base component before the output is
                // assigned. This happens only on this branch, so a solve with no properties
                // records nothing.
                setData(entityIds);
                // Only one item is written, so downstream components receive a single property set
                // per solve.
                DA.SetData(0, value);
            }
            else return;
        }
        /// <summary>
        /// This fixed id is how saved definitions find the component. Changing it would leave
        /// existing files referring to a component that no longer exists.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{e91c9995-ef57-49cc-9ce3-de90f3a53f7e}");
        /// <summary>
        /// The icon comes from the project's embedded resources.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qdp;
    }
}
