/*
 * Provides a Grasshopper component that assembles an IfcWindowType from two enum choices, a
 * material, lining properties, a list of panel properties, two numbers and several text fields.
 * SolveInstance works through nested gates: both enum integers, then the numbers on inputs 5 and
 * 6, then a guid must all be obtained before anything is built. A material input of the wrong kind
 * stops the solve with a warning. The two numbers are passed to the GH_IFCWindowType wrapper
 * together with the type rather than to IfcWindowType itself, and the list d goes to the
 * constructor and then to setData.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCWindowType : ggGuidComp
    {
        public ggCreateIFCWindowType() : base(aba.hwp + acf.pmp(226977) /* "WindowType" */, acf.pmp(106431) /* "CIWT" */, acf.pmp(227005) /* "Create Ifc object of WindowType" */, aba.hvy /* "PELVARIA" */, aba.hwr + acf.pmp(178586) /* "IFC" */) { }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            string[] names = Enum.GetNames(typeof(IfcWindowTypeEnum));
            // The default 0 is the enum member whose underlying value is 0; the names are shown in
            // the description and attached as named values.
            pManager.AddIntegerParameter(acf.pmp(29105) /* "Type" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(192369) /* "PredefinedType" */ + ggGHBasic.EnumNamesDescription(names), GH_ParamAccess.item, 0);
            ((Param_Integer)pManager[0]).AddNamedValues(names);

            string[] tps = Enum.GetNames(typeof(IfcWindowTypePartitioningEnum));
            // The partitioning input defaults to NOTDEFINED, and its options come from the names
            // of IfcWindowTypePartitioningEnum.
            pManager.AddIntegerParameter(acf.pmp(226886) /* "PartitioningType = USERDEFINED" */, acf.pmp(112340) /* "Output data" */, acf.pmp(226897) /* "PartitioningType" */ + ggGHBasic.EnumNamesDescription(tps), GH_ParamAccess.item, (int)IfcWindowTypePartitioningEnum.NOTDEFINED);
            ((Param_Integer)pManager[1]).AddNamedValues(tps);
            pManager.AddGenericParameter(acf.pmp(151538) /* "WindowLining" */, acf.pmp(24079) /* "IfcPositiveLengthMeasure" */, acf.pmp(170519) /* "WindowLining (IfcMaterialLayerSet, IfcMaterial)" */, GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(226943) /* "WindowPanelProperties" */, acf.pmp(43973) /* "IfcMaterial" */, acf.pmp(226943) /* "WindowPanelProperties" */, GH_ParamAccess.item);
            pManager.AddGenericParameter(acf.pmp(226831) /* "WindowMaterial" */, acf.pmp(112340) /* "Output data" */, acf.pmp(226831) /* "WindowMaterial" */, GH_ParamAccess.list);
            pManager.AddNumberParameter(acf.pmp(11813) /* "0.5" */, acf.pmp(24066) /* "IfcNormalisedRatioMeasure" */, acf.pmp(165260) /* "OverallWidth" */, GH_ParamAccess.item);
            pManager.AddNumberParameter(acf.pmp(11811) /* "0.0" */, acf.pmp(363) /* "IfcLinearVelocityMeasure" */, acf.pmp(165277) /* "OverallHeight" */, GH_ParamAccess.item);
            pManager.AddTextParameter(acf.pmp(105834) /* "Name" */, acf.pmp(108821) /* "IfcIdentifier" */, acf.pmp(105825) /* "Name of this instance of a construct like wall, door or beam " */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(107970) /* "Guid" */, acf.pmp(111097) /* "IfcGuid" */, acf.pmp(107970) /* "Guid" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(107984) /* "Description" */, acf.pmp(9244) /* "IfcText" */, acf.pmp(28935) /* "Description" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(28931) /* "Tag" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(28931) /* "Tag" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(32408) /* "PredefinedType" */, acf.pmp(112674) /* "IfcIdentifier (enumerated type)" */, acf.pmp(151532) /* "Predefined compounded value like DASHED, HIDDEN or BARCODES for rendering an IfcCurveStyle" */, GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(226846) /* "UserDefined" */, acf.pmp(112674) /* "IfcIdentifier (enumerated type)" */, acf.pmp(226836) /* "If PredefinedType = USERDEFINED this string defines the alternative value" */, GH_ParamAccess.item, "");

            // Inputs 3 to 6 have neither a default nor the optional flag, so they must be
            // connected for output; input 4 is read as a list.
            pManager[2].Optional = pManager[7].Optional = pManager[9].Optional = pManager[10].Optional = pManager[11].Optional = pManager[12].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(226877) /* "IFCWindowType" */, acf.pmp(29784) /* "IfcLabel" */, acf.pmp(226877) /* "IFCWindowType" */, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            int type = 0, tp = 0;
            IfcWindowTypeEnum tip = IfcWindowTypeEnum.NOTDEFINED;
            IfcWindowTypePartitioningEnum typ = IfcWindowTypePartitioningEnum.NOTDEFINED;

            // Both integers have defaults, so this check normally passes; tip and typ keep
            // NOTDEFINED only if a read fails.
            if (DA.GetData(0, ref type) && DA.GetData(1, ref tp))
            {
                try
                {
                    tip = (IfcWindowTypeEnum)type;
                    typ = (IfcWindowTypePartitioningEnum)tp;
                }
                catch (Exception)
                {
                }
                // Input 3 is read as GH_IFCWindowLiningProperties, and its wrapped value becomes
                // the lining passed to the constructor.
                GH_IFCWindowLiningProperties lnprop = null;
                IfcWindowLiningProperties lining = null;
                IfcMaterialDefinition material = null;
                IGH_Goo gg = null;
                // Input 2 is optional, so when it is unconnected material stays null; when it is
                // connected, it is tried first as GH_IFCMaterial and then as
                // GH_IFCMaterialConstituentSet.
                if(DA.GetData(2, ref gg))
                {
                    GH_IFCMaterial gm = gg as GH_IFCMaterial;
                    if (gm != null)
                        material = gm.Value as IfcMaterial;
                    else
                    {
                        GH_IFCMaterialConstituentSet gs = gg as GH_IFCMaterialConstituentSet;
                        if (gs != null)
                            material = gs.Value as IfcMaterialConstituentSet;
                        else
                        {
                            // Any other kind of value ends the solve here with no data on output
                            // 0, even though the other inputs may be valid.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, acf.pmp(165296) /* "Material is not IfcMaterial or IfcMaterialConstituentSet " */);
                            return;
                        }
                    }
                }
                // If input 3 yields nothing, lining stays null and is passed to the constructor as
                // null.
                if (DA.GetData(3, ref lnprop))
                {
                    lining = lnprop.Value as IfcWindowLiningProperties;
                }
                List<GH_IFCWindowPanelProperties> prop_list = new List<GH_IFCWindowPanelProperties>();
                List<IfcWindowPanelProperties> ppl = new List<IfcWindowPanelProperties>();
                if (DA.GetDataList(4, prop_list))
                {
                    // ConvertAll keeps the length and order of the list, and an item whose Value
                    // is not IfcWindowPanelProperties becomes a null entry because of the as cast.
                    ppl = prop_list.ConvertAll(a => a.Value as IfcWindowPanelProperties);
                }
                GH_Number gn1 = new GH_Number(), gn2 = new GH_Number();
                // Inputs 5 and 6, described as OverallWidth and OverallHeight, must both be read;
                // if either is missing, no type is built.
                if (DA.GetData(5, ref gn1) && DA.GetData(6, ref gn2))
                {
                    string guid = "", name = "", desc = "", tag = "", ptyp = "", utyp = "";
                    DA.GetData(7, ref name);
                    // As in the other guid-based components, the guid read gates construction, and
                    // without it output 0 stays empty.
                    if (DA.GetData(8, ref guid))
                    {
                        DA.GetData(9, ref desc);
                        DA.GetData(10, ref tag);
                        DA.GetData(11, ref ptyp);
                        DA.GetData(12, ref utyp);
                        List<int> d = new List<int>();

                        // utyp from input 12 goes into the constructor, while ptyp from input 11
                        // is assigned to ElementType afterwards.
                        IfcWindowType ifc = new IfcWindowType(GHConstants.ifcModel, name, tip, typ, utyp, lining, ppl, d);
                        ifc.Guid = getGuid(guid);
                        ifc.Description = desc;
                        ifc.Tag = tag;
                        ifc.ElementType = ptyp;
                        // material holds either an IfcMaterial or an IfcMaterialConstituentSet
                        // through its IfcMaterialDefinition type, or null when input 2 gave
                        // nothing.
                        ifc.MaterialSelect = material;

                        // The two numbers from inputs 5 and 6 travel in the wrapper alongside ifc
                        // and are not stored on the IfcWindowType.
                        GH_IFCWindowType output = new GH_IFCWindowType(ifc, gn1.Value, gn2.Value);
                        DA.SetData(0, output);
                        setData(d);
                    }
                }
            }
        }
        /// <summary>
        /// This Guid identifies the component in saved Grasshopper definitions and must stay fixed.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(225743) /* "fa64f73f-6686-4dce-9018-83c58dd7fb00" */); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.IFC;
            }
        }
    }
}
