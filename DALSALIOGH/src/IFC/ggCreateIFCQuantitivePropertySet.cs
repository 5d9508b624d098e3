/*
 * Builds an IFC property set of quantity values from numeric inputs, links it to an IFC object and
 * outputs the set as a Grasshopper entity. SolveInstance first picks the IFC units from the
 * optional length-unit input and turns their unit factors into multipliers using
 * GGRhino.mScaleFromCAD. It then scales each supplied quantity, wraps it in an
 * IfcPropertySingleValue and gathers these into an IfcPropertySet. The scaled quantities are also
 * summed into four fields that persist across solve iterations and are output as running totals.
 * ClearData resets those totals to zero.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using Rhino;
using Rhino.Geometry;
using DALSALIO.DALSALIORhino;
using Grasshopper.GUI;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCQuantitivePropertySet : ggGHComp
    {
        /// <summary>
        /// Running totals of the scaled quantities over the iterations of one solution.
        /// SolveInstance adds to them and ClearData zeroes them. Locals with the same names in
        /// SolveInstance hide these fields, which is why the sums there are written through this.
        /// </summary>
        private double m_area = 0;
        private double m_length = 0;
        private double m_volume = 0;
        private double m_weight = 0;
        
        public ggCreateIFCQuantitivePropertySet()
            : base(GGConst.ComponentPrefix + "QP", "QP", "Create IFC Quantive Property", GGConst.Category, GGConst.SubCategoryPrefix + "IFC General")
        {
        }
        /// <summary>
        /// Puts the component in the sixth toolbar section and marks it obscure.
        /// </summary>
        public override GH_Exposure Exposure
        {
           get { return GH_Exposure.senary | GH_Exposure.obscure; }
        }
        /// <summary>
        /// Input indices are 0 name, 1 value name, 2 area, 3 length, 4 weight, 5 volume, 6 length
        /// unit and 7 geometry. SolveInstance reads the inputs by these positions, so the order
        /// must not change.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Value Name", "VN", "VN:Value Name", GH_ParamAccess.item);
            pManager.AddNumberParameter("Area", "A", "Area", GH_ParamAccess.item);
            pManager.AddNumberParameter("Length", "L", "Length", GH_ParamAccess.item);
            pManager.AddNumberParameter("Weight", "W", "Weight", GH_ParamAccess.item);
            pManager.AddNumberParameter("Volume", "V", "Volume", GH_ParamAccess.item);
            
            ParamGGLength lengthUnitParam = new ParamGGLength();
            pManager.AddParameter(lengthUnitParam, "Length Unit", "U", "Length Unit", GH_ParamAccess.item);
            // Inputs 1 to 6 become optional. Name keeps the default required setting, and geometry
            // does too because it is added after this line.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
            pManager.AddGeometryParameter("Geometry", "G", "Shape of property set", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // Output 0 is the property set entity. Outputs 1 to 4 carry the running totals of
            // area, length, weight and volume in that order, matching the SetData indices in
            // SolveInstance.
            int pindex = pManager.AddGenericParameter("PropertySet", "PSet", "IfcPropertySetDefinition or IfcSimpleProperty", GH_ParamAccess.item);
            int iareaindex = pManager.AddNumberParameter("Area", "Area", "Area", GH_ParamAccess.item);
            pManager.AddNumberParameter("Length", "Length", "Length", GH_ParamAccess.item);
            pManager.AddNumberParameter("Weight", "Weight", "Weight", GH_ParamAccess.item);
            pManager.AddNumberParameter("Volume", "Volume", "Volume", GH_ParamAccess.item);
        }


        /// <summary>
        /// Zeroes the running totals before the base class clears its data, so each new solution
        /// starts its sums from zero.
        /// </summary>
        public override void ClearData()
        {
            m_area = m_length = m_volume = m_weight = 0.0;
            base.ClearData();
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_String m_name = null;
                // Without a name nothing is done, not even the unit setup.
                if (DA.GetData(0, ref m_name))
                {
                    // This same list is passed to every IFC entity constructor below and finally
                    // to setData.
                    List<int> _indices = new List<int>();
                    GH_GGLengthEnum GH_Len = null;

                    // The model's own units are the defaults. They stay in force when no unit is
                    // given or the chosen unit falls to the default case.
                    IfcNamedUnit ifcLengUnit = GGConst.IfcModel.LengthUnit;
                    IfcNamedUnit ifcAreaUnit = GGConst.IfcModel.AreaUnit;
                    IfcNamedUnit ifcVolumUnit = GGConst.IfcModel.VolumeUnit;

                    // Unit factors in metres per chosen unit, and their squares and cubes. A value
                    // of 1 means no extra factor is needed, as with the model units or the
                    // SI-prefixed millimetre and centimetre units.
                    double gammaLength = 1;
                    double gammaArea = 1;
                    double gammaVolume = 1;


                    if (DA.GetData(6, ref GH_Len))
                    {
                        Units.Length geo_unit = GH_Len.Value;
                        switch (geo_unit)
                        {
                            // Millimetre and centimetre become SI units with a prefix, so the
                            // factors stay 1 and the IFC unit itself carries the scale.
                            case Units.Length.mm:
                                ifcLengUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.LENGTHUNIT,
                                    IfcSIPrefix.MILLI, IfcSIUnitName.METRE, _indices);
                                ifcAreaUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.AREAUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.SQUARE_METRE, _indices);
                                ifcVolumUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.VOLUMEUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.CUBIC_METRE, _indices);
                                break;
                            case Units.Length.cm:
                                ifcLengUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.LENGTHUNIT,
                                    IfcSIPrefix.CENTI, IfcSIUnitName.METRE, _indices);
                                ifcAreaUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.AREAUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.SQUARE_METRE, _indices);
                                ifcVolumUnit = new IfcSIUnit(GGConst.IfcModel,
                                    IfcUnitEnum.VOLUMEUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.CUBIC_METRE, _indices);
                                break;
                            case Units.Length.inch:
                                gammaLength = 0.0254;
                                // One square inch is 0.0254² ≈ 0.000645 m², and one cubic inch
                                // 0.0254³ ≈ 0.000016 m³; both are computed from the exact
                                // factor.
                                gammaArea = gammaLength * gammaLength;
                                gammaVolume = gammaArea * gammaLength;
                                // Conversion-based units point to a base unit through
                                // IfcMeasureWithUnit. For area and volume the right-hand side is
                                // evaluated before the assignment, so ifcAreaUnit and ifcVolumUnit
                                // inside it still hold the model's units.
                                ifcLengUnit = new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, "inch",
                                    new IfcMeasureWithUnit(gammaLength, GGConst.IfcModel.LengthUnit, _indices), _indices);
                                ifcAreaUnit = new IfcConversionBasedUnit(IfcUnitEnum.AREAUNIT, "square_inch",
                                    new IfcMeasureWithUnit(gammaArea, ifcAreaUnit, _indices), _indices);
                                ifcVolumUnit = new IfcConversionBasedUnit(IfcUnitEnum.VOLUMEUNIT, "cubic_inch",
                                    new IfcMeasureWithUnit(gammaVolume, ifcVolumUnit, _indices), _indices);
                                break;
                            case Units.Length.ft:
                                gammaLength = 0.3048;
                                // Foot factors are fixed rounded constants, 0.092903 for area and
                                // 0.028317 for volume, not products of 0.3048.
                                gammaArea = 0.092903;
                                gammaVolume = 0.028317;
                                ifcLengUnit = new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, "foot",
                                    new IfcMeasureWithUnit(gammaLength, GGConst.IfcModel.LengthUnit, _indices), _indices);
                                ifcAreaUnit = new IfcConversionBasedUnit(IfcUnitEnum.AREAUNIT, "square_foot",
                                    new IfcMeasureWithUnit(gammaArea, ifcAreaUnit, _indices), _indices);
                                ifcVolumUnit = new IfcConversionBasedUnit(IfcUnitEnum.VOLUMEUNIT, "cubic_foot",
                                    new IfcMeasureWithUnit(gammaVolume, ifcVolumUnit, _indices), _indices);
                                break;
                            default:
                                break;
                        }
                    }

                    // Turns each factor into a multiplier from CAD values to the chosen unit: the
                    // CAD scale raised to the quantity's dimension, divided by the unit factor.
                    // For example, with feet and scale s, lengths are multiplied by s / 0.3048 and
                    // areas by s² / 0.092903. If s were 1, a length of 3.048 would become 10.
                    gammaLength = GGRhino.mScaleFromCAD / gammaLength;
                    gammaArea = GGRhino.mScaleFromCAD*GGRhino.mScaleFromCAD / gammaArea;
                    gammaVolume = GGRhino.mScaleFromCAD*GGRhino.mScaleFromCAD*GGRhino.mScaleFromCAD / gammaVolume;

                    GH_IFCRoot m_root = new GH_IFCRoot();
                    // Geometry is required for everything that follows. Without it, neither the
                    // property set nor the totals are output.
                    if (DA.GetData(7, ref m_root))
                    {
                        // These defaults apply when an optional input is absent. The value name
                        // ends up as the set's Description.
                        GH_String m_valuename = new GH_String("");
                        DA.GetData(1, ref m_valuename);
                        GH_Number m_area = new GH_Number(0);
                        GH_Number m_length = new GH_Number(0);
                        GH_Number m_weight = new GH_Number(0);
                        GH_Number m_volume = new GH_Number(0);

                        double tmp;
                        List<IfcProperty> props = new List<IfcProperty>();
                        // A quantity becomes a property only if its input was supplied. Otherwise
                        // it is left out of the set, but its total is still output.
                        if (DA.GetData(2, ref m_area))
                        {
                            tmp = m_area.Value * gammaArea;
                            this.m_area += tmp;
                            IfcAreaMeasure area = new IfcAreaMeasure(tmp);
                            // Unlike the other three properties, area gets an empty description
                            // instead of GGConst.QuantityDescription.
                            IfcProperty propArea = new IfcPropertySingleValue(
                                GGConst.IfcModel, /*ParentObject*/
                                "Area", /*Name*/
                                "", /*Description*/
                                area, /*nomialValue*/
                                ifcAreaUnit, /*unit*/
                                _indices /*index*/);

                            props.Add(propArea);
                        }
                        // The total is set whether or not an area arrived this iteration, so
                        // output 1 carries the sum so far on every iteration that reaches this
                        // branch.
                        DA.SetData(1, new GH_Number(this.m_area));

                        if (DA.GetData(3, ref m_length))
                        {
                            tmp = m_length.Value * gammaLength;
                            this.m_length += tmp;
                            IfcLengthMeasure length = new IfcLengthMeasure(tmp);
                            IfcProperty propLength = new IfcPropertySingleValue(
                                GGConst.IfcModel, /*ParentObject*/
                                "Length", /*Name*/
                                GGConst.QuantityDescription, /*Description*/
                                length, /*nomialValue*/
                                ifcLengUnit, /*unit*/
                                _indices /*index*/);
                            props.Add(propLength);
                        }
                        DA.SetData(2, new GH_Number(this.m_length));

                        if (DA.GetData(4, ref m_weight))
                        {
                            tmp = m_weight.Value * gammaLength;
                            this.m_weight += tmp;
                            IfcLengthMeasure weight = new IfcLengthMeasure(tmp);
                            IfcProperty propWeight = new IfcPropertySingleValue(
                                GGConst.IfcModel, /*ParentObject*/
                                "Weight", /*Name*/
                                GGConst.QuantityDescription, /*Description*/
                                weight, /*nomialValue*/
                                ifcLengUnit, /*unit*/
                                _indices /*index*/);
                            props.Add(propWeight);
                        }
                        DA.SetData(3, new GH_Number(this.m_weight));


                        if (DA.GetData(5, ref m_volume))
                        {
                            // Volume uses the cubed scale multiplier. For example, with inches and
                            // a scale of 1, a CAD volume is divided by about 0.000016.
                            tmp = m_volume.Value * gammaVolume;
                            this.m_volume += tmp;
                            IfcVolumeMeasure vol = new IfcVolumeMeasure(tmp);
                            IfcProperty propVol = new IfcPropertySingleValue(
                                GGConst.IfcModel, /*ParentObject*/
                                "Volume", /*Name*/
                                GGConst.QuantityDescription, /*Description*/
                                vol, /*nomialValue*/
                                ifcVolumUnit, /*unit*/
                                _indices /*index*/);
                            props.Add(propVol);
                        }
                        DA.SetData(4, new GH_Number(this.m_volume));

                        // The set takes the name input as its Name and holds only the properties
                        // gathered above. If no quantities were supplied, the property list is
                        // empty.
                        var pset = new IfcPropertySet(m_name.Value, /*Name*/props, /*properties*/_indices /*indices*/){Description = m_valuename.Value};
                        // A geometry input that is not an IfcObject becomes null here before it is
                        // passed to AddRelatedObject.
                        pset.RelationaDefines.AddRelatedObject(m_root.Value as IfcObject);
                        // setData receives the shared indices list before output 0 is written.
                        GH_IFCEntity f = new GH_IFCEntity(pset);
                        this.setData(_indices);
                        DA.SetData(0, f);

                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception above ends the solve and appears on the component as an error with
                // message and stack trace. Outputs not yet set when it was thrown stay empty.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, GGConst.ErrorPrefix + ex.Message + ex.StackTrace);
            }
        }
        public override Guid ComponentGuid
        {
            // The identity comes from a constant. Saved Grasshopper definitions find the component
            // by this GUID, so it must stay stable.
            get { return new Guid(GGConst.QuantitivePropertySetGuid); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources._97_1_2_4_3_16x16; }
        }
    }
}
