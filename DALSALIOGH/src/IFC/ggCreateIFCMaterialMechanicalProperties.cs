/*
 * A component that takes an IfcMaterial and SI-unit numbers and calls the material's SetMechanical
 * to create a mechanical-properties entity. It outputs that entity wrapped as a generic
 * GH_IFCEntity. Every input except the material and Young's modulus has a default, so those two
 * are the only ones that must be connected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO;
using DALSALIO.IFC;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using Grasshopper.Kernel.Parameters;
using Params = Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;

namespace DALSALIO.GH.IFC
{

    public class ggCreateIFCMaterialMechanicalProperties : ggGHComp
    {

        public ggCreateIFCMaterialMechanicalProperties()
          : base("IFC - 力学的性質定義", "IFCMP",
          "指定された材料の力学的性質を定義します．各数値要求はSI基本単位N-mの単位で行います．",
          "GHIFC", "1.煉瓦-ジオメトリー")
        {
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary | GH_Exposure.obscure; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int i1 = pManager.AddGenericParameter("Material", "Material", Messages.bjr, GH_ParamAccess.item);
            {
                int i2 = pManager.AddNumberParameter("Young Modulus", "E", "縦弾性係数", GH_ParamAccess.item);
                {
                    // Defaults are shear modulus 2.05e11, tensile strength 0, Poisson ratio 0.3,
                    // and thermal expansion coefficient 1.2e-5.
                    pManager.AddNumberParameter("Shear Modulus", "G", "横弾性係数（なしの場合は、縦弾性係数／2+ポアソン比)", GH_ParamAccess.item, 2.050000e+011d);
                    pManager.AddNumberParameter("Tensile Strength", "ts", "引張強度（なしの場合は、縦弾性係数／2.05e+011)", GH_ParamAccess.item, 0d);
                }//引張り強度の追加
                pManager.AddNumberParameter("Poisson Ratio", "pr", "ポアソン比", GH_ParamAccess.item, 0.300000);
            }
            pManager.AddNumberParameter("Theminal Expantion Coefficient", "TEC", "線膨張係数", GH_ParamAccess.item, 0.000012);

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcMaterialMechanical", "MatM", "IfcMaterialMechanical", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);//大域変数作成	

            GH_IFCMaterial im = null;
            if (!DA.GetData(0, ref im)) return;
            GH_Number e = null, g = null, ts = null, p = null, thct = null;
            // If any of the five numbers fails to resolve, the component returns with no output.
            if (!(DA.GetData(1, ref e) && DA.GetData(2, ref g) && DA.GetData(3, ref ts)
                 && DA.GetData(4, ref p) && DA.GetData(5, ref thct))) return;

            List<int> entityIds = new List<int>();//Constraint用
            double gm = (ts.Value == 0.0) ? (g.Value / (2.0 + p.Value)) : ts.Value;
          // The material comes out of its wrapper here. SetMechanical receives E, G, the Poisson
          // ratio and the expansion coefficient in that order, along with the id list.
          IfcMaterial m =  im.Value as IfcMaterial;
            // No dynamic viscosity or mass density is given, so both are passed as 0.0.
            var stpmat= m.SetMechanical(0.0, e.Value, g.Value, p.Value, thct.Value, 0.0,entityIds);

            // setData receives the ids that SetMechanical added to the list.
            setData(entityIds);

            // The output is wrapped as a generic IFC entity, not as a material.
            DA.SetData(0, new GH_IFCEntity(stpmat));
        }
                        
        public override Guid ComponentGuid
        {
            get { return new Guid("{522B4D40-B4FA-4903-92F4-87D0F9F421AB}"); }
        }
                
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.CrtIfcMat; }
        }

    }

}
