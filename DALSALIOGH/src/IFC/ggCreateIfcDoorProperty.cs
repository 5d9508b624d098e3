/*
 * Grasshopper components that turn input values into IFC door data for the model held in
 * GHConstants.ifcModel. The first component gathers optional text, boolean and number inputs into
 * single-value properties and wraps whichever are present in one property set. The other two build
 * a door lining object and a door panel object, and each needs a name input before it produces
 * anything. Each SolveInstance calls its base first, passes a fresh integer list into the IFC
 * constructors, writes the wrapped result to output 0 and then hands that same list to setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds one property set from whichever of its sixteen inputs carry data. An empty input adds
    /// no property, and when no input has data the output stays empty.
    /// </summary>
    public class ggCreateIFCDoorCommonPset : ggGHComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCDoorCommonPset class.
        /// </summary>
        public ggCreateIFCDoorCommonPset()
          : base(string.Concat(aba.hwp, acf.pmp(168875)), acf.pmp(168892), acf.pmp(168779), aba.hvy, string.Concat(aba.hwr, acf.pmp(178586)))
        {
        }

        /// <summary>
        /// Gets the Exposure property, which determines the location of the component in the New-Tab.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                // Adds the obscure flag to the septenary group, which the lining and panel
                // components use on its own.
                return GH_Exposure.septenary | GH_Exposure.obscure;
            }
        }
        /// <summary>
        /// Registration order fixes the input indices that SolveInstance reads: the reference mark
        /// is at 0 and the status at 1, text inputs take 2 to 6, a boolean takes 7, numbers take 8
        /// to 10 and booleans take 11 to 15. Each input's name key is the same acf.pmp number used
        /// later as its property name, so adding or moving an input means updating both places. The
        /// m-numbered variables do not follow index order; for example, m3 is registered at index
        /// 14, after m12.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int mr = pManager.AddTextParameter(acf.pmp(10157), acf.pmp(111861), acf.pmp(147443), GH_ParamAccess.item);
            // The status input uses a custom parameter type preloaded with one default-constructed
            // GH_IFCStatusEnum as persistent data, so it can yield a value even when nothing is
            // wired in.
            ParamIfcStatus pStatus = new ParamIfcStatus();
            pStatus.PersistentData.Append(new GH_IFCStatusEnum());
            int m = pManager.AddParameter(pStatus, acf.pmp(103060), acf.pmp(62609), acf.pmp(103060), GH_ParamAccess.item);

            int m0 = pManager.AddTextParameter(acf.pmp(172051), acf.pmp(9242), acf.pmp(168809), GH_ParamAccess.item);
            int m1 = pManager.AddTextParameter(acf.pmp(173652), acf.pmp(112873), acf.pmp(173665), GH_ParamAccess.item);
            int m2 = pManager.AddTextParameter(acf.pmp(168629), acf.pmp(62609), acf.pmp(168518), GH_ParamAccess.item);
            int m4 = pManager.AddTextParameter(acf.pmp(168499), acf.pmp(9244), acf.pmp(171458), GH_ParamAccess.item);
            int m5 = pManager.AddTextParameter(acf.pmp(171426), acf.pmp(24066), acf.pmp(171447), GH_ParamAccess.item);
            // Index 7 is a boolean and indices 8 to 10 are numbers; SolveInstance reads 7 into
            // FireDoor and 8 into energy, matching this order.
            int m6 = pManager.AddBooleanParameter(acf.pmp(28947), acf.pmp(111775), acf.pmp(173074), GH_ParamAccess.item);
            int m7 = pManager.AddNumberParameter(acf.pmp(171222), acf.pmp(116145), acf.pmp(171233), GH_ParamAccess.item);
            int m8 = pManager.AddNumberParameter(acf.pmp(173990), acf.pmp(29784), acf.pmp(176040), GH_ParamAccess.item);
            int m9 = pManager.AddNumberParameter(acf.pmp(171041), acf.pmp(108821), acf.pmp(171061), GH_ParamAccess.item);
            int m10 = pManager.AddBooleanParameter(acf.pmp(137189), acf.pmp(24066), acf.pmp(171891), GH_ParamAccess.item);
            int m11 = pManager.AddBooleanParameter(acf.pmp(171675), acf.pmp(112873), acf.pmp(171666), GH_ParamAccess.item);
            int m12 = pManager.AddBooleanParameter(acf.pmp(170459), acf.pmp(9244), acf.pmp(170450), GH_ParamAccess.item);
            int m3 = pManager.AddBooleanParameter(acf.pmp(170389), acf.pmp(62609), acf.pmp(170401), GH_ParamAccess.item);
            int m13 = pManager.AddBooleanParameter(acf.pmp(170365), acf.pmp(62609), acf.pmp(170251), GH_ParamAccess.item);

            // Every input, including the status, is optional, so the component still runs when any
            // or all of them are disconnected.
            pManager[mr].Optional = pManager[m].Optional
                = pManager[m0].Optional = pManager[m1].Optional = pManager[m2].Optional = pManager[m3].Optional = pManager[m4].Optional = pManager[m5].Optional = pManager[m6].Optional
                = pManager[m7].Optional = pManager[m8].Optional = pManager[m9].Optional = pManager[m10].Optional = pManager[m11].Optional = pManager[m12].Optional
                = pManager[m13].Optional = true;
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // A single generic output holds the GH_IFCPropertySet, and it is set only when at
            // least one property was built.
            pManager.AddGenericParameter(acf.pmp(175770), acf.pmp(9244), acf.pmp(175782), GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // Status starts as a new wrapper rather than null because its Value is compared
            // directly below. The other wrappers start null so that an input which delivers
            // nothing can be recognised by a null check.
            GH_IFCStatusEnum status = new GH_IFCStatusEnum();
            GH_String referencePointMark = null;
            GH_String renovationLevel = null;
            GH_String itemCode = null;
            GH_String component = null;
            GH_String extraOption = null;
            GH_String finishing = null;
            GH_Boolean FireDoor = null;
            GH_Boolean airproof = null;
            GH_Boolean handicap = null;
            GH_Boolean sound = null;
            GH_Boolean thief = null;
            GH_Boolean falloff = null;
            GH_Number energy = null;
            GH_Number commonWidth = null;
            GH_Number commonHeight = null;

            // GetData leaves the target unchanged when an input has no data, so each variable
            // stays null (or stays the fresh wrapper, for status) when its input is unconnected.
            // These indices must match the registration order; for example, index 8 is the number
            // stored in energy and index 11 is the boolean stored in airproof.
            DA.GetData(0, ref referencePointMark);
            DA.GetData(1, ref status);
            DA.GetData(2, ref renovationLevel);
            DA.GetData(3, ref itemCode);
            DA.GetData(4, ref component);
            DA.GetData(5, ref extraOption);
            DA.GetData(6, ref finishing);
            DA.GetData(7, ref FireDoor);
            DA.GetData(8, ref energy);
            DA.GetData(9, ref commonWidth);
            DA.GetData(10, ref commonHeight);
            DA.GetData(11, ref airproof);
            DA.GetData(12, ref handicap);
            DA.GetData(13, ref thief);
            DA.GetData(14, ref sound);
            DA.GetData(15, ref falloff);

            // The same integer list instance goes to every property constructor, then to the
            // property set and finally to setData, so everything built in one run shares it.
            List<int> list = new List<int>();
            // Properties are collected in the order of the checks below, which differs from input
            // order: itemCode (index 3) is added before renovationLevel (index 2).
            List<IfcProperty> list2 = new List<IfcProperty>();
            if (referencePointMark != null)
            {
                // The reference mark becomes an IfcIdentifier, whereas the other text inputs
                // become IfcLabel values.
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(10157), "", new IfcIdentifier((referencePointMark).Value), null, list));
            }
            // A status of NOTKNOWN adds no property. Any other member is stored as its name text,
            // obtained through ToString.
            if (status.Value != IfcStatusEnum.NOTKNOWN)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(103060), "", new IfcLabel(status.Value.ToString()), null, list));
            }
            if (itemCode != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(173652), "", new IfcLabel((itemCode).Value), null, list));
            }
            if (renovationLevel != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(172051), "", new IfcLabel((renovationLevel).Value), null, list));
            }
            if (component != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(168629), "", new IfcLabel((component).Value), null, list));
            }
            if (extraOption != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(168499), "", new IfcLabel((extraOption).Value), null, list));
            }
            if (finishing != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(171426), "", new IfcLabel((finishing).Value), null, list));
            }
            // Boolean inputs map to IfcBoolean using the wrapped Value. A false input still adds a
            // property, because only a null wrapper is skipped.
            if (FireDoor != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(28947), "", new IfcBoolean((FireDoor).Value), null, list));
            }
            if (energy != null)
            {
                // The number from index 8 is stored as an IfcVolumetricFlowRateMeasure, the one at
                // index 9 as an IfcPositiveLengthMeasure and the one at index 10 as a plain
                // IfcReal. This method makes no range check before a value reaches its
                // constructor, so a zero or negative width is handed on as given.
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(171222), "", new IfcVolumetricFlowRateMeasure((energy).Value), null, list));
            }
            if (commonWidth != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(173990), "", new IfcPositiveLengthMeasure((commonWidth).Value), null, list));
            }
            if (commonHeight != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(171041), "", new IfcReal((commonHeight).Value), null, list));
            }
            if (airproof != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(137189), "", new IfcBoolean((airproof).Value), null, list));
            }
            if (handicap != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(171675), "", new IfcBoolean((handicap).Value), null, list));
            }
            if (thief != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(170459), "", new IfcBoolean((thief).Value), null, list));
            }
            if (sound != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(170389), "", new IfcBoolean((sound).Value), null, list));
            }
            if (falloff != null)
            {
                list2.Add(new IfcPropertySingleValue(GHConstants.ifcModel, acf.pmp(170365), "", new IfcBoolean((falloff).Value), null, list));
            }
            // If every input is empty and status is NOTKNOWN, the list is empty: the property set
            // is not created, setData is not called and output 0 gets no data for this run.
            if (list2.Count > 0)
            {
                // The set is named by acf.pmp(170184) and receives both the collected properties
                // and the shared integer list.
                IfcPropertySet val = new IfcPropertySet(acf.pmp(170184), list2, list);
                GH_IFCPropertySet goo = new GH_IFCPropertySet(val);
                // setData receives the list only after every constructor that was given it has
                // run.
                setData(list);
                DA.SetData(0, goo);
            }
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Grasshopper identifies saved instances of a component by this Guid, so the string
            // returned by acf.pmp(170200) must stay fixed and differ from the other two
            // components' Guids.
            get { return new Guid(acf.pmp(170200)); }
        }
        /// <summary>
        /// Gets the icon for this component in 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                // All three components return this same icon resource.
                return Properties.Resources.qgk;

            }
        }
    }

    /// <summary>
    /// Produces one door lining properties object from a required name plus optional text and
    /// numeric inputs. Unlike the common property set, a missing numeric input falls back to a
    /// registered default of 0 instead of being skipped.
    /// </summary>
    public class ggCreateIFCDoorLiningProperties : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCDoorLiningProperties class.
        /// </summary>
        public ggCreateIFCDoorLiningProperties()
          : base(string.Concat(aba.hwp, acf.pmp(170225)), acf.pmp(170113), acf.pmp(170136), aba.hvy, string.Concat(aba.hwr, acf.pmp(178586)))
        {   
        }

        /// <summary>
        /// Gets the Exposure property, which determines the location of the component in the New-Tab.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.septenary;
            }
        }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Inputs 0 and 2 default to empty text and inputs 3 to 14 default to 0, so
            // SolveInstance gets a value for them even when they are not wired. Input 1, the name,
            // has no default.
            int m0 = pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), GH_ParamAccess.item, "");
            int m1 = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item);
            int m2 = pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), GH_ParamAccess.item, "");
            int m3 = pManager.AddNumberParameter(acf.pmp(170174), acf.pmp(9244), acf.pmp(170174), GH_ParamAccess.item, 0);
            int m4 = pManager.AddNumberParameter(acf.pmp(170057), acf.pmp(29784), acf.pmp(170057), GH_ParamAccess.item, 0);
            int m5 = pManager.AddNumberParameter(acf.pmp(170072), acf.pmp(9244), acf.pmp(170072), GH_ParamAccess.item, 0);
            int m6 = pManager.AddNumberParameter(acf.pmp(170088), acf.pmp(29784), acf.pmp(170088), GH_ParamAccess.item, 0);
            int m7 = pManager.AddNumberParameter(acf.pmp(170108), acf.pmp(29784), acf.pmp(170108), GH_ParamAccess.item, 0);
            int m8 = pManager.AddNumberParameter(acf.pmp(169986), acf.pmp(111809), acf.pmp(169986), GH_ParamAccess.item, 0);
            int m9 = pManager.AddNumberParameter(acf.pmp(170001), acf.pmp(43973), acf.pmp(170001), GH_ParamAccess.item, 0);
            int m10 = pManager.AddNumberParameter(acf.pmp(170019), acf.pmp(111809), acf.pmp(170019), GH_ParamAccess.item, 0);
            int m11 = pManager.AddNumberParameter(acf.pmp(170034), acf.pmp(9246), acf.pmp(170034), GH_ParamAccess.item, 0);
            int m12 = pManager.AddNumberParameter(acf.pmp(170945), acf.pmp(9244), acf.pmp(170945), GH_ParamAccess.item, 0);
            int m13 = pManager.AddNumberParameter(acf.pmp(170972), acf.pmp(112055), acf.pmp(170972), GH_ParamAccess.item, 0);
            int m14 = pManager.AddNumberParameter(acf.pmp(171003), acf.pmp(24073), acf.pmp(171003), GH_ParamAccess.item, 0);

            // Every input except index 1 is marked optional, so only the name must be supplied;
            // together, the two statements cover index 0 and indices 2 to 14.
            pManager[m0].Optional = pManager[m2].Optional = pManager[m3].Optional=pManager[m4].Optional=pManager[m5].Optional = pManager[m6].Optional
              = pManager[m7].Optional = true;
            pManager[m8].Optional = pManager[m9].Optional= pManager[m10].Optional = pManager[m11].Optional = pManager[m12].Optional
              =pManager[m13].Optional = pManager[m14].Optional= true;
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(170882), acf.pmp(112340), acf.pmp(170903), GH_ParamAccess.item);
        }


        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The locals start with the same empty text and 0 values as the input defaults.
            base.SolveInstance(DA);
            string globaID = "";
            string name = "";
            string description = "";
            double LiningDepth = 0.0;
            double LiningThickness = 0.0;
            double ThresholdDepth = 0.0;
            double ThresholdThickness = 0.0;
            double TransomThickness = 0.0;
            double TransomOffset = 0.0;
            double LiningOffset = 0.0;
            double ThresholdOffset = 0.0;
            double CasingThickness = 0.0;
            double CasingDepth = 0.0;
            double LiningToPanelOffsetX = 0;
            double LiningToPanelOffsetY = 0;

            DA.GetData(0, ref globaID);
            // Reading the name gates everything else. If index 1 yields no data, the method
            // returns before creating any IFC object, leaving the output empty and skipping
            // setData.
            if (DA.GetData(1, ref name))
            {
                DA.GetData(2, ref description);
                // Indices 3 to 14 are read into the twelve measurements in the same order in which
                // they are passed to the IfcDoorLiningProperties constructor. Inserting an input
                // between them therefore shifts every later index here and in that argument list.
                DA.GetData(3, ref LiningDepth);
                DA.GetData(4, ref LiningThickness);
                DA.GetData(5, ref ThresholdDepth);
                DA.GetData(6, ref ThresholdThickness);
                DA.GetData(7, ref TransomThickness);
                DA.GetData(8, ref TransomOffset);
                DA.GetData(9, ref LiningOffset);
                DA.GetData(10, ref ThresholdOffset);
                DA.GetData(11, ref CasingThickness);
                DA.GetData(12, ref CasingDepth);
                DA.GetData(13, ref LiningToPanelOffsetX);
                DA.GetData(14, ref LiningToPanelOffsetY);
            }
            else
            {
                return;
            }

            // A fresh list is created for this run and handed to the lining constructor and then
            // to setData.
            List<int> entityIds = new List<int>();

            // The twelve numbers are passed positionally after the name; with no numeric inputs
            // wired, each one arrives as 0. After the constructor runs, the object initializer
            // sets Guid from getGuid applied to the global ID text, and sets Description from
            // input 2.
            DA.SetData(0, new GH_IFCDoorLiningProperties(new IfcDoorLiningProperties(GHConstants.ifcModel, name,
              LiningDepth, LiningThickness, ThresholdDepth, ThresholdThickness, TransomThickness,
              TransomOffset, LiningOffset, ThresholdOffset, CasingThickness, CasingDepth, LiningToPanelOffsetX, LiningToPanelOffsetY, entityIds)
            {
                Guid = getGuid(globaID),
                Description = description,
            }));
            
            // setData runs after the output is set, using the list that the constructor received.
            setData(entityIds);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This Guid is what saved definitions use to find this component again, so it must
            // stay fixed.
            get { return new Guid(acf.pmp(170940)); }
        }

        /// <summary>
        /// Gets the icon for this component in 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgk;
            }
        }
    }

    /// <summary>
    /// Produces one door panel properties object from a required name, two numbers and two
    /// integer-coded enum choices. The integer inputs are cast to IfcDoorPanelOperationEnum and
    /// IfcDoorPanelPositionEnum.
    /// </summary>
    public class ggCreateIFCDoorPanelProperties : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCDoorPanelProperties class.
        /// </summary>
        public ggCreateIFCDoorPanelProperties()
          : base(string.Concat(aba.hwp, acf.pmp(170837)), acf.pmp(170879), acf.pmp(170870), aba.hvy, string.Concat(aba.hwr, acf.pmp(178586)))
        {   
        }

        /// <summary>
        /// Gets the Exposure property, which determines the location of the component in the New-Tab.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.septenary;
            }
        }
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int m0 = pManager.AddTextParameter(acf.pmp(105834), acf.pmp(108821), acf.pmp(105825), GH_ParamAccess.item, "");
            int m1 = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item);
            int m2 = pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), GH_ParamAccess.item, "");
            
            // Index 3 is read as depth in SolveInstance and defaults to 0.
            int m3 = pManager.AddNumberParameter(acf.pmp(170773), acf.pmp(9244), acf.pmp(170786), GH_ParamAccess.item, 0);
            // The enum's member names are appended to the input's description and attached as
            // named values, so the user sees the choices; what SolveInstance casts is the integer
            // itself.
            string[] hux = Enum.GetNames(typeof(IfcDoorPanelOperationEnum));
            int m4 = pManager.AddIntegerParameter(acf.pmp(170814), acf.pmp(111809), acf.pmp(170814) + ggGHBasic.EnumNamesDescription(hux), GH_ParamAccess.item, 7);
            ggGHBasic.AddNamedValues(pManager[m4] as Param_Integer, hux);
            int m5 = pManager.AddNumberParameter(acf.pmp(170804), acf.pmp(363), acf.pmp(170689), GH_ParamAccess.item, 0);
            hux = Enum.GetNames(typeof(IfcDoorPanelPositionEnum));
            // The defaults of 7 here and 3 for the operation input are plain integers that
            // SolveInstance casts straight to the enums.
            int m6 = pManager.AddIntegerParameter(acf.pmp(105243), acf.pmp(112340), acf.pmp(170720) + ggGHBasic.EnumNamesDescription(hux), GH_ParamAccess.item, 3);
            ggGHBasic.AddNamedValues(pManager[m6] as Param_Integer, hux);
            
            

            // Indices 0, 2, 5 and 6 are optional; the name, the depth and the operation type are
            // not.
            pManager[m0].Optional = pManager[m2].Optional=pManager[m5].Optional = pManager[m6].Optional= true;
        }


        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // A single generic output carries the GH_IFCDoorPanelProperties wrapper.
            pManager.AddGenericParameter(acf.pmp(170737), acf.pmp(112340), acf.pmp(170631), GH_ParamAccess.item);
        }


        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            string globalID = "";
            string name = "";
            string description = "";
            // These NOTDEFINED values are overwritten by the casts below whenever a name is
            // present; without a name, the method returns before they are used.
            IfcDoorPanelOperationEnum OperationType = IfcDoorPanelOperationEnum.NOTDEFINED;
            IfcDoorPanelPositionEnum PanelPosition = IfcDoorPanelPositionEnum.NOTDEFINED;
            GH_Number depth = new GH_Number();
            GH_Number thickness = new GH_Number();

            DA.GetData(0, ref globalID);
            if (DA.GetData(1, ref name))
            {
                DA.GetData(2, ref description);
                // Both integers start at 0, so an input that yields nothing is cast from 0.
                int m_cached_PanelOperation = 0;
                int m_cached_PanelPosition = 0;
                DA.GetData(4, ref m_cached_PanelOperation);
                DA.GetData(6, ref m_cached_PanelPosition);
                // Casting an int to an enum keeps any number, whether or not it is a defined
                // member; for example, 42 becomes an operation value of 42 without raising an
                // exception.
                try
                {
                    OperationType = (IfcDoorPanelOperationEnum)m_cached_PanelOperation;
                    PanelPosition = (IfcDoorPanelPositionEnum)m_cached_PanelPosition;
                }
                catch (Exception)
                {

                }
                // Thickness (index 5) is read inside the name branch, while depth (index 3) is
                // read after it. Both reads happen only when a name exists, because the else
                // branch returns.
                DA.GetData(5, ref thickness);
            }
            else
            {
                return;
            }
            DA.GetData(3, ref depth);

            List<int> entityIds = new List<int>();

            // Depth and thickness are unwrapped through Value, and an input with no data leaves
            // the Value of the new GH_Number created above. As in the lining component, the
            // initializer sets Guid and Description after construction.
            DA.SetData(0, new GH_IFCDoorPanelProperties(new IfcDoorPanelProperties(GHConstants.ifcModel, name, (depth).Value, 
                OperationType,
                (thickness).Value, PanelPosition, entityIds) { Guid = this.getGuid(globalID), Description = description }));
            
            // setData runs after the output is set, using the list that the panel constructor
            // received.
            setData(entityIds);
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This Guid must stay fixed and distinct from the other two components' Guids so that
            // saved definitions reload this component.
            get { return new Guid(acf.pmp(170669)); }
        }

        /// <summary>
        /// Gets the icon for this component in 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgk;
            }
        }
    }
}
