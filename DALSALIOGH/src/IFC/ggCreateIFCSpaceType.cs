/*
 * Creates an IfcSpaceType from the enum picked in the ParamIfcSpaceType input plus a name, global
 * id, description, tag and element type. A type is produced only when the enum input and Name both
 * yield data; the other text inputs fall back to empty strings. The result is wrapped as
 * GH_IFCSpaceType, the wrapper the space component reads from its SpaceType input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    #region IFC Space Type
    public class ggCreateIFCSpaceType : ggGuidComp
    {

        public ggCreateIFCSpaceType()
            : base("񁂈򁢋򁏼򁇵.IFC Space Type", "ISTP", "创建Space Type类型", ssc.gra, ssc.oh)
        { }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)

        {
            ParamIfcSpaceType _spaceType = new ParamIfcSpaceType();
            // Preloading one default enum value keeps the required SpaceType input supplied until
            // the user picks another value from the parameter's menu.
            _spaceType.PersistentData.Append(new GH_IFCSpaceTypeEnum());
            pManager.AddParameter(_spaceType, "SpaceType", "ST", "类型", GH_ParamAccess.item);           
            pManager.AddTextParameter("GlobalId", "ID", "全局唯一标识", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "N", "名称", GH_ParamAccess.item);        
            pManager.AddTextParameter("Description", "D", "描述", GH_ParamAccess.item, "");
            
            pManager.AddTextParameter("Tag", "TG", "标签", GH_ParamAccess.item, "");            
            pManager.AddTextParameter("ElementType", "ET", "建造类型", GH_ParamAccess.item, "");
            
            // Only SpaceType (index 0) and Name (index 2) stay required; the other inputs have
            // empty-string defaults.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

        {
            pManager.AddGenericParameter("Object", "I", "空间类型", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)

        {
            base.SolveInstance(DA);

            GH_IFCSpaceTypeEnum st = new GH_IFCSpaceTypeEnum();
            bool ifSolve = DA.GetData(0, ref st);
            string name = "";
            string description = "";
            string tag = "";
            string et = "";
            string guidStr = "";

            if (ifSolve)
            {
                DA.GetData(1, ref guidStr);
                if (DA.GetData(2, ref name))
                {
                    DA.GetData(3, ref description);
                    DA.GetData(4, ref tag);
                    DA.GetData(5, ref et);

                    List<int> entityIds = new List<int>();

                    // The GlobalId text goes to getGuid. Description, tag and element type are set
                    // as given, including when they are empty strings.
                    IfcSpaceType retObj = new IfcSpaceType(GHConstants.ifcModel, name, st.Value, entityIds) { Guid=getGuid(guidStr), Description = description,Tag=tag,ElementType=et};
                    GH_IFCSpaceType sti = new GH_IFCSpaceType(retObj);

                    setData(entityIds);

                    DA.SetData(0, sti);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("a57e5cc6-b84c-4e75-945c-cfaaca858ff4"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }

    }
    #endregion
}
