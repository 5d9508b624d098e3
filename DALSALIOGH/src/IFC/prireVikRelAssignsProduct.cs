/*
 * Builds an IfcRelAssignsToProduct that ties a list of IFC object definitions to one relating
 * product and outputs it as GH_IFCEntity. Name and description default to empty strings, while the
 * product and the object list gate construction, so without either no output is produced. After
 * construction the relation receives its Guid from getGuid with an empty owner, then its name and
 * description. setData then receives the integer list the constructor was given, and exceptions
 * become error runtime messages.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using System.Collections.Generic;
    using DALSALIO.IFC;
    using Grasshopper.Kernel;
    using Grasshopper.Kernel.Types;
    using Rhino.Geometry;

    public class prireVikRelAssignsProduct : ggGuidComp
    {
        public prireVikRelAssignsProduct()
          : base("IFC Rel Product", "prireVikRelPr", "Create IfcRelAssignsToProduct.", "IFC", "Assignments")
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("名称", "名称", "Name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("描述", "描述", "Desription", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("产品", "产品", "Relating Product", GH_ParamAccess.item);
            pManager.AddGenericParameter("对象", "对象", "Related Objects", GH_ParamAccess.list);

            pManager[0].Optional = pManager[1].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("prireVikRelAssignsProduct", "IFCRelPr", "prireVikRelAssignsProduct", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                // Seeded with empty strings so name.Value and des.Value are non-null even if
                // GetData leaves them untouched.
                GH_String name = new GH_String(""), des = new GH_String("");
                DA.GetData(0, ref name);
                DA.GetData(1, ref des);

                GH_IFCProduct relating = null;
                if (DA.GetData(2, ref relating))
                {

                    List<GH_IFCObjectDefinition> t = new List<GH_IFCObjectDefinition>();
                    if (DA.GetDataList(3, t))
                    {
                        List<int> ints = new List<int>();
                        // Each wrapper's Value is cast to IfcObjectDefinition, and an item of
                        // another type throws InvalidCastException and lands in the catch.
                        List<IfcObjectDefinition> olist = t.ConvertAll((GH_IFCObjectDefinition a) => { return (IfcObjectDefinition)a.Value; });

                        // The product's Value must be an IfcProduct for the double cast to
                        // IfcProductSelect to succeed; otherwise the cast throws and the catch
                        // reports it.
                        IfcRelAssignsToProduct ifc = new IfcRelAssignsToProduct(
                                                        olist,
                                                        (IfcProductSelect)(IfcProduct)relating.Value, ints);

                        // No owner-history input exists here, so getGuid always receives an empty
                        // string.
                        ifc.Guid = getGuid("");
                        ifc.Name = name.Value;
                        ifc.Description = des.Value;
                        DA.SetData(0, new GH_IFCEntity(ifc));
                        setData(ints);
                    }
                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "ggCreateIFCPropertySingleValue - ggCreateIFCPropertySingleValue. " + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid { get { return new Guid("aedcf71f-f31d-464d-8ae6-ea4dee258b91"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
