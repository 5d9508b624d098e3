/*
 * Creates an IfcSpace under a host, typed by an IfcSpaceType from another component and optionally
 * shaped by a representation item. The host must be an IfcSite or an IfcBuildingStorey. Output is
 * produced only when SpaceType (index 4) and Host (index 0) both yield data and the host is one of
 * those two kinds. Any other host raises an Error and outputs nothing. Both host branches set the
 * same properties and differ only in which constructor overload receives the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    #region IFC Building Storey Template

    public class ggCreateIFCSpace : ggGuidComp
    {
        public ggCreateIFCSpace()
            : base("񁂈򁢋򁏼򁇵.IfcSpace", "Space", "创建IFC空间结构元素", ssc.gra, ssc.oh)
        {
            this.Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)

        {
            pManager.AddGenericParameter("Host", "H", "父容器", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "名称", GH_ParamAccess.item, "");
            pManager.AddTextParameter("LongName", "LN", "长格式名称", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Description", "D", "描述", GH_ParamAccess.item, "");

            pManager.AddGenericParameter("SpaceType", "ST", "类型", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Representation", "R", "形状", GH_ParamAccess.item);
            
            pManager.AddNumberParameter("ElevationWithFlooding", "EWF", "带洪水地面标高", GH_ParamAccess.item, 0);
            
            pManager.AddTextParameter("Tag", "TG", "编号", GH_ParamAccess.item);

            // The composition input is preloaded with a default enum value, so it counts as
            // supplied even though it is not marked optional.
            ParamIfcElementCompositionEnum _compositionType = new ParamIfcElementCompositionEnum();
            _compositionType.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(_compositionType, "CompositionType", "CT", "组合", GH_ParamAccess.item);
                        
            // Indices 0, 4 and 8 stay required. Index 8 is satisfied by its persistent default
            // unless the user clears it.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[5].Optional
                                 =  pManager[6].Optional = pManager[7].Optional = true;

        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

        {
            pManager.AddGeometryParameter("Space", "S", "IFC空间结构元素", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            string name ="";
            string longName = "";
            string description = "";
            string guidStr = "";
            IfcRepresentationItem ifcRepItem = null;

            GH_IFCSpaceType space = null;
            GH_IFCRepresentationItem representation = null;            
            if (DA.GetData(4, ref space))
            {
                
                DA.GetData(1, ref name);
                DA.GetData(2, ref longName);
                
                DA.GetData(3, ref description);                
                // Without a representation, ifcRepItem stays null and the space is built with no
                // shape item.
                if (DA.GetData(5, ref representation))
                {
                    ifcRepItem = (IfcRepresentationItem)representation.Value;
                }
                 double ElevationWithFlooding = 0;
                 DA.GetData(6, ref ElevationWithFlooding);
                 // The Tag input (index 7) is read into guidStr, and that string is what getGuid
                 // receives when the space is built.
                 DA.GetData(7, ref guidStr);
                 // Starts as a default value so compositionType remains valid if index 8 yields
                 // nothing.
                 GH_IFCElementCompositionEnum compositionType = new GH_IFCElementCompositionEnum();
                 DA.GetData(8, ref compositionType);

                GH_IFCSpatialStructureElement hostT = null;
                if (DA.GetData(0, ref hostT))
                {               
                    List<int> entityIds = new List<int>();
                    IfcSpace xresult = null;

                    IfcSpatialStructureElement host = (IfcSpatialStructureElement)hostT.Value;
                    if (host is IfcSite)
                    {
                        IfcSite hostIfcSite = host as IfcSite;
                        // ElevationWithFlooding, which is 0 when not given, is stored as the
                        // space's Elevation.
                        xresult = new IfcSpace(hostIfcSite, name, (IfcSpaceType)space.Value, ifcRepItem, entityIds) { Guid = getGuid(guidStr), Description = description, LongName = longName, CompositionType = compositionType.Value, Elevation = ElevationWithFlooding };
                    }
                    else if (host is IfcBuildingStorey)
                    {
                        IfcBuildingStorey iStorey = host as IfcBuildingStorey;
                        xresult = new IfcSpace(iStorey, name, (IfcSpaceType)space.Value, ifcRepItem, entityIds) { Guid = getGuid(guidStr), Description = description, LongName = longName, CompositionType = compositionType.Value, Elevation = ElevationWithFlooding };
                    }
                    else
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "父容器类型错误");
                        return;
                    }

                    GH_IFCSpace gResult = new GH_IFCSpace(xresult);
                    setData(entityIds);

                    DA.SetData(0, gResult);
                    
                }     
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("fe4c037f-f489-4e29-80eb-b051c4acdc7c"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }


    }
    #endregion
}
