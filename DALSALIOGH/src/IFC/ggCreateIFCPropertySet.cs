/*
 * Groups a list of IFC properties into a named IFC property set and outputs it as
 * GH_IFCPropertySet. After base.SolveInstance runs, the name gates everything: with no name, or
 * with nothing on the Properties input, no output is set. The set's Guid comes from getGuid
 * applied to the owner-history text, and its description is assigned after construction. Any
 * exception is reported as an error runtime message.
 */
namespace DALSALIO.GH.IFC
{
    using System;
    using System.Collections.Generic;
    using DALSALIO.IFC;
    using Grasshopper.Kernel;

    public class ggCreateIFCPropertySet : ggGuidComp
    {
        public ggCreateIFCPropertySet()
          : base("IFC Property Set", "IFCPSet", "IFC Property Set", "IFC", "Property")
        {
        }

        public override GH_Exposure Exposure { get { return ggConst.ggExsv; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("名称", "n", "名称", GH_ParamAccess.item);
            pManager.AddTextParameter("描述", "d", "描述", GH_ParamAccess.item, "");
            pManager.AddTextParameter("OwnerHistory", DALSALIO.IFC.Util.owerHistoryChineseCaption, "IFC对象生命周期管理机制。By Default, It's the GUID of the Application.", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("Properties", "properties", "Properties", GH_ParamAccess.list);

            // Name (index 0) and Properties (index 3) stay required, while description and owner
            // history default to empty strings.
            pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("PropertySet", "ps", "Property Set", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                string name = string.Empty;
                if (DA.GetData(0, ref name))
                {
                    string des = string.Empty;
                    DA.GetData(1, ref des);

                    string owner = string.Empty;
                    DA.GetData(2, ref owner);

                    List<GH_IFCProperty> list = new List<GH_IFCProperty>();
                    if( DA.GetDataList(3, list))
                    {
                        List<int> ints = new List<int>();

                        // Each wrapper's Value is cast to IfcProperty, and an item holding another
                        // type throws InvalidCastException, which the catch below turns into an
                        // error message. Two property items, for example, yield a two-element
                        // IfcProperty list in input order.
                        DALSALIO.IFC.IfcPropertySet ifcSet = new DALSALIO.IFC.IfcPropertySet(name, list.ConvertAll<DALSALIO.IFC.IfcProperty>(
                            (GH_IFCProperty a) => { return (DALSALIO.IFC.IfcProperty)a.Value; }), ints);
                        // An unconnected owner input reaches getGuid as the empty default.
                        ifcSet.Guid = getGuid(owner);
                        ifcSet.Description = des;
                        setData(ints);

                        DA.SetData(0, new GH_IFCPropertySet(ifcSet));
                    }
                }
            }
            catch (Exception ex)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "ggCreateIFCPropertySingleValue - ggCreateIFCPropertySingleValue. " + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid { get { return new Guid("6eb48200-ccec-4ece-9748-f9465917fa1a"); } }

        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.cwhd; } }
    }
}
