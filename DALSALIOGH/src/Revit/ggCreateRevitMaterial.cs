/*
 * Creates an IfcMaterial in GHConstants.rvtModel from a name, a category and a material class, and
 * outputs it as a GH_RvtMaterial. This runs only when acb.GHType is GHType_GrasshopperNoRevit;
 * otherwise the output is null. The IFC objects created are collected in aiMapping_Material and
 * passed to setData after construction.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using System.Drawing;

using DALSALIO.IFC;
using DALSALIO;

using DALSALIO.GH.IFC;

using acb = DALSALIO.ab;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitMaterial : ggGHComp
    {
        public ggCreateRevitMaterial()
          : base(aba.hwq + acf.pmp(159262), acf.pmp(159253), acf.pmp(159278), aba.hvz, aba.hws) 
        { }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.tertiary;
            }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            if (acb.GHType == acb.GHType_GrasshopperNoRevit)
            {
                int iMat = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(159280), GH_ParamAccess.item);
                // The category defaults to a fixed text when input 1 is left empty.
                int iCat = pManager.AddTextParameter(acf.pmp(28935), acf.pmp(9244), acf.pmp(158146), GH_ParamAccess.item, "Материал");
                string[] names = Enum.GetNames(typeof(RevitMaterialClass));
                // The default value 0xf (15) selects whichever RevitMaterialClass member has that
                // underlying value. The enum names are also added to the description and attached
                // as named values to input 2.
                pManager.AddIntegerParameter(acf.pmp(158165), acf.pmp(9246), acf.pmp(158191) + ggGHBasic.EnumNamesDescription(names), GH_ParamAccess.item, 0xf);
                ggGHBasic.AddNamedValues(pManager[2] as Param_Integer, names);
                int iPars = pManager.AddGenericParameter(acf.pmp(158207), acf.pmp(9242), acf.pmp(158196), GH_ParamAccess.list);

                // Only the material name at input 0 is required.
                pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
            }
            else
            {
                pManager.AddGenericParameter(acf.pmp(158207), acf.pmp(9242), acf.pmp(158293), GH_ParamAccess.list);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(158103), acf.pmp(24079), acf.pmp(158115), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                if (acb.GHType == acb.GHType_GrasshopperNoRevit)
                {
                    String sMaterial = ""; if (DA.GetData(0, ref sMaterial))
                    {
                        String sCategory = ""; DA.GetData(1, ref sCategory);

                        // Casting an int to an enum does not check the value. A number with no
                        // named member passes through unchanged, and its ToString then gives the
                        // digits, so 99 becomes "99".
                        RevitMaterialClass cuMatClass = RevitMaterialClass.Unassigned; int iMatClass = 0; if (DA.GetData(2, ref iMatClass)) { try { cuMatClass = (RevitMaterialClass)iMatClass; } catch (Exception) { } }
                        // Unassigned maps to an empty class string; every other value uses the
                        // enum text.
                        String sClass = ((cuMatClass != RevitMaterialClass.Unassigned) ? cuMatClass.ToString() : "");

                        List<int> aiMapping_Material = new List<int>();

                        // The same mapping list goes to the material constructor and to setData,
                        // so the new material is registered before it is output.
                        IfcMaterial aMaterial = new IfcMaterial(GHConstants.rvtModel, sMaterial, sCategory, sClass, aiMapping_Material); GH_RvtMaterial GH_Material = new GH_RvtMaterial(aMaterial);
                        setData(GHConstants.rvtModel, aiMapping_Material);

                        DA.SetData(0, GH_Material);
                        return;
                    }
                }

                // Reached when the mode differs or no material name was supplied.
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
            get { return new Guid(acf.pmp(158140)); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qfh;
            }
        }
    }
}
