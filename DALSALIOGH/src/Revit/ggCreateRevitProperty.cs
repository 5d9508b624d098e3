/*
 * Five small Grasshopper components each turn a name and one typed value into an
 * IfcPropertySingleValue in the component's Context and wrap it as a GH_RvtParameter. That wrapper
 * is the type the DirectShape component reads from its Property list before casting each Value to
 * IfcProperty. Each SolveInstance reads the name first, then the value. Only when both are present
 * does it build the property, pass the unit ids it collected to setData, and then set the output.
 * The boolean, integer, real and text versions attach no unit. The length version adds a unit
 * selector and converts the value to metres.
 */
using System;

using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using System.Runtime.InteropServices;

using Rhino.Geometry;

using DALSALIO.IFC;
using GH_IO.Serialization;
using System.Collections.Generic;

using static DALSALIO.IFC.IfcExporter;

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Makes a single-value IFC property from a name and a yes/no value, wrapped for the property
    /// input of the element components.
    /// </summary>
    public class ggCreateParameterBoolean : ggGHComp
    {
        public ggCreateParameterBoolean() : base("Ifc4Create", "ggCreateParameterBoolean", "create property for boolean that passed over Revit", "PrileRiaConv", "create_IFC")
        {
        }

        /// <summary>
        /// Listed as primary, whereas the grid component uses secondary exposure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input
            pManager.AddTextParameter("Name", "Name", "Property tag", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Property", "Property", "Property", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The generic output carries a GH_RvtParameter, so it can be wired straight into the
            // Property list input of the element components.
            pManager.AddGenericParameter("Property Set", "P-Set", "Property", GH_ParamAccess.item);
        }

        /// <summary>
        /// There is no base.SolveInstance call and no try/catch here, unlike the element
        /// components. An exception thrown by the IFC constructors therefore leaves this method
        /// without setting the output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string propertyKey = "";
            // Without a name or a value nothing is output and nothing is added to the context.
            if (DA.GetData<string>(0, ref propertyKey))
            {
                // Starts as false, but that value is never used, because the property is only
                // built when input 1 supplies data.
                bool b = false;
                if (DA.GetData<bool>(1, ref b))
                {
                    var unitAsgn = new List<int>(); // Save unit id here
                    // Description is empty and no unit is given, so the value carries no unit.
                    var property = new IfcPropertySingleValue(Context, propertyKey, "", new IfcBoolean(b), null, unitAsgn);
                    // Hands the unit ids gathered by the property constructor to the context. The
                    // element components end their solve with the same call.
                    setData(Context, unitAsgn);
                    // The property is output only after it has been registered with the context.
                    DA.SetData(0, new GH_RvtParameter(property));
                }
            }
        }

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this Guid, so changing it
        /// breaks existing definitions that use it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("B9B2E546-B364-427D-ACD7-CBE57B4A4191");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateParameterInput;
    }
    /// <summary>
    /// Makes a single-value integer property; same inputs and flow as the boolean version.
    /// </summary>
    public class ggCreateParameterInteger : ggGHComp
    {
        public ggCreateParameterInteger() : base("Ifc4Create", "ggCreateParameterInteger", "create property for Integer that passed over Revit", "PrileRiaConv", "create_IFC")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input
            pManager.AddTextParameter("Name", "Name", "Property tag", GH_ParamAccess.item);
            // An integer input, so the value is a whole number by the time it reaches
            // SolveInstance.
            pManager.AddIntegerParameter("Property", "Property", "Property", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Property Set", "P-Set", "Property", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string propertyKey = "";
            if (DA.GetData<string>(0, ref propertyKey))
            {
                int b = 0;
                if (DA.GetData<int>(1, ref b))
                {
                    var unitAsgn = new List<int>(); // Save unit id here
                    // Wrapped as IfcInteger with no unit, so downstream it reads as a plain count
                    // rather than a measure.
                    var property = new IfcPropertySingleValue(Context, propertyKey, "", new IfcInteger(b), null, unitAsgn);
                    setData(Context, unitAsgn);
                    DA.SetData(0, new GH_RvtParameter(property));
                }
            }
        }

        /// <summary>
        /// Each class has its own fixed Guid, even though the five share one icon.
        /// </summary>
        public override Guid ComponentGuid => new Guid("F7C9BD40-9B94-4055-8FD4-258927E0A3D7");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateParameterInput;
    }
    /// <summary>
    /// Makes a single-value real-number property with no unit attached.
    /// </summary>
    public class ggCreateParameterNumber : ggGHComp
    {
        public ggCreateParameterNumber() : base("Ifc4Create", "ggCreateParameterNumber", "create property for real number that passed over Revit", "PrileRiaConv", "create_IFC")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input
            pManager.AddTextParameter("Name", "Name", "Property tag", GH_ParamAccess.item);
            // Accepts any real value, including negatives, with no range check, unlike the length
            // version.
            pManager.AddNumberParameter("Property", "Property", "Property", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Property Set", "P-Set", "Property", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string propertyKey = "";
            if (DA.GetData<string>(0, ref propertyKey))
            {
                double b = 0;
                if (DA.GetData<double>(1, ref b))
                {
                    var unitAsgn = new List<int>(); // Save unit id here
                    // Stored as IfcReal with no unit, so a length entered here carries no metre
                    // conversion; ggCreateParameterLength handles that case.
                    var property = new IfcPropertySingleValue(Context, propertyKey, "", new IfcReal(b), null, unitAsgn);
                    setData(Context, unitAsgn);
                    DA.SetData(0, new GH_RvtParameter(property));
                }
            }
        }

        public override Guid ComponentGuid => new Guid("822703c9-a6a1-461f-9043-53776044bfa2");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateParameterInput;
    }
    /// <summary>
    /// Makes a single-value text property stored as a label.
    /// </summary>
    public class ggCreateParameterText : ggGHComp
    {
        public ggCreateParameterText() : base("Ifc4Create", "ggCreateParameterText", "create property for string that passed over Revit", "PrileRiaConv", "create_IFC")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input
            pManager.AddTextParameter("Name", "Name", "Property tag", GH_ParamAccess.item);
            // The value is read as text and stored unchanged as an IfcLabel.
            pManager.AddTextParameter("Property", "Property", "Property", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Property Set", "P-Set", "Property", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string propertyKey = "";
            if (DA.GetData<string>(0, ref propertyKey))
            {
                string b = "";
                if (DA.GetData<string>(1, ref b))
                {
                    var unitAsgn = new List<int>(); // Save unit id here
                    // IfcLabel keeps the input string as given.
                    var property = new IfcPropertySingleValue(Context, propertyKey, "", new IfcLabel(b), null, unitAsgn);
                    setData(Context, unitAsgn);
                    DA.SetData(0, new GH_RvtParameter(property));
                }
            }
        }

        public override Guid ComponentGuid => new Guid("17ae3711-c30a-4158-98b3-aee2fd9c08a7");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateParameterInput;
    }
    /// <summary>
    /// Makes a length property stored in metres, converting from the chosen input unit.
    /// </summary>
    public class ggCreateParameterLength : ggGHComp
    {
        public ggCreateParameterLength() : base("Ifc4Create", "ggCreateParameterLength", "create property for Length that passed over Revit", "PrileRiaConv", "create_IFC")
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // User selections
            int index0 = pManager.AddTextParameter("Name", "Name", "Property tag", GH_ParamAccess.item);
            // The number is read in the unit chosen by input 2 and stored in metres, as the
            // description says.
            int ind0 = pManager.AddNumberParameter("LengthMeasure", "LenM", "Length value. ifc value has a meter unit.", GH_ParamAccess.item);

            // Each enum name becomes an option label, matched by position to the integer value.
            // The DirectShape category input adds a per-option indicator suffix to its names;
            // these are passed without it.
            String[] names = Enum.GetNames(typeof(Units.Length));
            // Metres is the fallback when the document's unit system matches none of the cases
            // below.
            Units.Length defaultUnit = Units.Length.m;
            // The unit input defaults to the active document's unit system; yards fall back to
            // feet, and any unlisted system keeps metres.
            switch (Rhino.RhinoDoc.ActiveDoc.ModelUnitSystem)
            {
                case Rhino.UnitSystem.Feet: defaultUnit = Units.Length.ft; break;
                case Rhino.UnitSystem.Inches: defaultUnit = Units.Length.inch; break;
                case Rhino.UnitSystem.Millimeters: defaultUnit = Units.Length.mm; break;
                case Rhino.UnitSystem.Meters: defaultUnit = Units.Length.m; break;
                case Rhino.UnitSystem.Yards: defaultUnit = Units.Length.ft; break;
            }

            // The default is worked out once, when the inputs are registered. Changing the
            // document units afterwards does not change the default of an existing component.
            int index2 = pManager.AddIntegerParameter("Grasshopper Units", "GH Unit", $"Grasshopper Units Options\r\n{ggGHBasic.EnumOptionIndicator()}", GH_ParamAccess.item, (int)defaultUnit);
            // Index 2 is hard-coded and has to stay in step with the order of the three
            // AddParameter calls above.
            Grasshopper.Kernel.Parameters.Param_Integer param_i2 = pManager[2] as Grasshopper.Kernel.Parameters.Param_Integer;
            ggGHBasic.EnumOptionSetup(param_i2, names);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The output has a different name from the other components, but it still carries a
            // GH_RvtParameter holding the property.
            pManager.AddGenericParameter("LengthMeasure", "LenM", "Length value. ifc value has a meter unit.", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string propertyKey = "";
            if (DA.GetData<string>(0, ref propertyKey))
            {
                double length = 0;
                if (DA.GetData<double>(1, ref length))
                {
                    // Negative lengths are rejected with an error and no output.
                    if (length < 0) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Negative length driven, Have to check!"); return; }
                    // A length of exactly zero passes the check above. If input 2 gives no data,
                    // the unit stays metres and the value is stored unchanged.
                    int iUnit = 0;
                    Units.Length eUnit = Units.Length.m;
                    if (DA.GetData<int>(2, ref iUnit))
                    {
                        try
                        {
                            // An out-of-range number is not caught by this cast and fails later at
                            // the conversion table index.
                            eUnit = (Units.Length)iUnit;
                        }
                        catch (Exception ex) { }
                    }
                    // Filled by the property constructor, then handed to setData below.
                    var unitAsgn = new List<int>(); // Save unit id here
                    // The value is divided by the table entry for the unit to give metres; e.g.
                    // 2500 with mm, if its entry is 1000, gives 2.5.
                    var property = new IfcPropertySingleValue(Context, propertyKey, "", new IfcLengthMeasure(length / Units.mLengthConversion[(int)eUnit]), null, unitAsgn);
                    setData(Context, unitAsgn);
                    // Only a non-negative length with a name reaches this point.
                    DA.SetData(0, new GH_RvtParameter(property));
                }
            }
        }

        /// <summary>
        /// Grasshopper identifies saved instances of this component by this Guid, so it must stay
        /// fixed for existing definitions to load.
        /// </summary>
        public override Guid ComponentGuid => new Guid("129C9FB3-DAA3-4387-91AF-4880CC0C1F89");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateParameterInput;
    }
}
