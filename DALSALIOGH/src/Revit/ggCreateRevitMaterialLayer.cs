/*
 * Creates one IfcMaterialLayer from a material, a thickness and a layer function, and outputs it
 * as GH_RvtMaterialLayer. It also attaches three boolean single-value properties to the layer
 * through an IfcMaterialProperties set. The layer and its properties share aiMapping_MatLayer,
 * which setData consumes last. This happens only in GHType_GrasshopperNoRevit mode. In any other
 * mode a single input is passed straight through to the output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using System.Drawing;

using DALSALIO.IFC;
using DALSALIO;
using DALSALIO.DALSALIORhino;

using DALSALIO.GH.IFC;

using acb = DALSALIO.ab;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitMaterialLayer : ggGHComp
    {
        public ggCreateRevitMaterialLayer()
          : base(aba.hwq + acf.pmp(158037), acf.pmp(158055), acf.pmp(158079), aba.hvz, aba.hws) 
        { }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.quarternary;
            }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            if (acb.GHType == acb.GHType_GrasshopperNoRevit)
            {
                // Inputs by index: 0 material, 1 thickness, 2 layer function as an integer, and 3
                // to 5 three flags with defaults true, true and false.
                int iMaterial = pManager.AddGenericParameter(acf.pmp(158103), acf.pmp(24079), acf.pmp(158115), GH_ParamAccess.item);
                int iThickness = pManager.AddNumberParameter(acf.pmp(157979), acf.pmp(29784), acf.pmp(157969), GH_ParamAccess.item);

                string[] names = Enum.GetNames(typeof(RevitMaterialLayerFunction));
                // The default of 0 becomes the RevitMaterialLayerFunction member with underlying
                // value 0.
                pManager.AddIntegerParameter(acf.pmp(158007), acf.pmp(112873), acf.pmp(157902) + ggGHBasic.EnumNamesDescription(names), GH_ParamAccess.item, 0);
                ggGHBasic.AddNamedValues(pManager[2] as Param_Integer, names);

                pManager.AddBooleanParameter(acf.pmp(157918), acf.pmp(363), acf.pmp(157918), GH_ParamAccess.item, true);
                pManager.AddBooleanParameter(acf.pmp(157904), acf.pmp(62609), acf.pmp(157904), GH_ParamAccess.item, true);
                pManager.AddBooleanParameter(acf.pmp(157933), acf.pmp(107829), acf.pmp(157933), GH_ParamAccess.item, false);
            }
            else
            {
                pManager.AddGenericParameter(acf.pmp(157877), acf.pmp(48571), acf.pmp(157890), GH_ParamAccess.item);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(157924), acf.pmp(43973), acf.pmp(157835), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                if (acb.GHType == acb.GHType_GrasshopperNoRevit)
                {
                    GH_RvtMaterial GH_Material = null; if (DA.GetData(0, ref GH_Material))
                    {
                        double dThickness = 0; if (DA.GetData(1, ref dThickness))
                        {
                            // The minimum thickness scales with the CAD unit factor. For example,
                            // with mScaleFromCAD at 1000 the threshold is 1. Returning here sets
                            // no output for this solve.
                            if (dThickness < (0.001 * GGRhino.mScaleFromCAD)) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(157854)); return; }
                            // An unnamed integer is kept as is, and its ToString then gives digits
                            // as the layer category.
                            RevitMaterialLayerFunction cuLayerFunc = RevitMaterialLayerFunction.Structure; int iLayerFunc = 0x00; if (DA.GetData(2, ref iLayerFunc)) { try { cuLayerFunc = (RevitMaterialLayerFunction)iLayerFunc; } catch (Exception) { } }

                            bool bIsVentilated = true; DA.GetData(3, ref bIsVentilated);
                            bool bIsInner = true; DA.GetData(4, ref bIsInner);
                            bool bMergeAlways = true; DA.GetData(5, ref bMergeAlways);

                            List<int> aiMapping_MatLayer = new List<int>();

                            // The layer's ventilated flag is true only for ThermalAirLayer. The
                            // function name becomes the category, the name and description are
                            // empty and the priority is 0.
                            IfcMaterialLayer GH_MatLayer = new IfcMaterialLayer(GHConstants.rvtModel, (IfcMaterial)GH_Material.Value, dThickness, (cuLayerFunc == RevitMaterialLayerFunction.ThermalAirLayer), "", cuLayerFunc.ToString(), "", 0, aiMapping_MatLayer);
                            // The output is set before the properties are built, so an exception
                            // after this point still replaces it with null in the handler.
                            DA.SetData(0, new GH_RvtMaterialLayer(GH_MatLayer));

                            // The three properties use the same name strings as inputs 3 to 5 and
                            // carry their boolean values.
                            List<IfcProperty> aIfcProps = new List<IfcProperty>
                            {
                                new IfcPropertySingleValue(GHConstants.rvtModel, acf.pmp(157918), "", new IfcBoolean(bIsVentilated), null, aiMapping_MatLayer),
                                new IfcPropertySingleValue(GHConstants.rvtModel, acf.pmp(157904), "", new IfcBoolean(bIsInner), null, aiMapping_MatLayer),
                                new IfcPropertySingleValue(GHConstants.rvtModel, acf.pmp(157933), "", new IfcBoolean(bMergeAlways), null, aiMapping_MatLayer)
                            };

                            // Constructing the set ties the properties to GH_MatLayer; the object
                            // itself is not used further.
                            IfcMaterialProperties aIfcPropSet = new IfcMaterialProperties("", aIfcProps, GH_MatLayer, aiMapping_MatLayer);

                            // Registers the layer and the property objects collected in the
                            // mapping list.
                            setData(GHConstants.rvtModel, aiMapping_MatLayer);
                            return;

                        }
                    }
                }
                else
                {
                    // In any other mode a single item is read and passed to the item output.
                    GH_RvtParameter GH_Mapping = null; if (DA.GetData(0, ref GH_Mapping))
                    {
                        // The item is returned unchanged, without a copy being made here.
                        DA.SetData(0, GH_Mapping);
                        return;
                    }
                }

                // Reached when a required input is missing in either mode.
                DA.SetData(0, null);
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid(acf.pmp(157787)); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qfd;
            }
        }
    }
}
