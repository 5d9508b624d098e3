/*
 * Builds an IfcSite from a name, description, reference elevation, land title and optional
 * latitude, and attaches it to the project read from the last input. A site is output only when
 * Name and that project input both yield data; otherwise the output stays empty. Any exception
 * during the solve becomes an Error message carrying its message and stack trace.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    #region TMP
    public class ggCreateIFCSiteSS : ggGuidComp
    {
        public ggCreateIFCSiteSS()
          : base("񁂈򁢋򁏼򁇵.TMP.", "Site", "建立IFC现场空间结构", ssc.gra, ssc.oh)
        {
            this.Hidden = true;
        }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "名称", GH_ParamAccess.item);
            pManager[pManager.AddTextParameter("Description", "D", "描述", GH_ParamAccess.item)].Optional = true;

            pManager.AddNumberParameter("ElevationWithFlooding", "EWF", "带洪水地面标高", GH_ParamAccess.item);
            pManager.AddNumberParameter("RefLatitude", "RLT", "大地坐标参考纬度", GH_ParamAccess.item);
            pManager.AddNumberParameter("RefElevation", "EZ", "参考标高", GH_ParamAccess.item,0);
            pManager.AddTextParameter("LandTitleID", "LTID", "场地权属证书ID", GH_ParamAccess.item);

            // Optional is set on indices 1 to 5 before index 6 exists, so Name (index 0) and the
            // Representation input added next stay required.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = true;

            pManager.AddGeometryParameter("Representation", "R", "形状", GH_ParamAccess.item); 
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Site", "S", "IFC现场空间结构元素", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                string name = null; 
                string description = "";
                string guidStr = "";
                string landTitle = "";

                if (DA.GetData(0, ref name))
                {
                    DA.GetData(1, ref description);
                    double eleveationWithFlooding = 0;
                    // Index 4 is RefElevation, and it sets the site's RefElevation (there is no flooding
                    // elevation on a site); it defaults to 0.
                    DA.GetData(4, ref eleveationWithFlooding);
                    DA.GetData(5, ref landTitle);

                    GH_IFCProject ihost = null;
                    if (DA.GetData(6, ref ihost))
                    {
                        List<int> entityIds = new List<int>();

                        // An empty land title becomes the literal "$"; any other title is passed
                        // through WrapBString. The entityIds list goes to the constructor and is
                        // later handed to setData.
                        IfcSite siteResult = new IfcSite(GHConstants.ifcModel, name, entityIds) { Guid = getGuid(guidStr), Description = description, RefElevation = eleveationWithFlooding, LandTitleNumber = landTitle == "" ? "$" : UtilityIFC.Options.WrapBString(landTitle) };                   
                        double refLatitude = 0;
                        // Latitude is set only when index 3 supplies a number; otherwise
                        // RefLatitude keeps whatever value the constructor gave it.
                        if (DA.GetData(3, ref refLatitude)) siteResult.RefLatitude = new IfcCompoundPlaneAngle(refLatitude);

                        //跟需要承接的父节点进行关联
                        IfcRelAggregates __aggregate = (ihost.Value as IfcProject).IsDecomposedBy[0];
                        // The site joins the project's children; a solve anew drops the site it
                        // replaces. The first aggregate is assumed to exist.
                        __aggregate.AddRelatedObject(siteResult);

                        GH_IFCSite gIFCSite = new GH_IFCSite(siteResult);

                        setData(entityIds);

                        DA.SetData(0, gIFCSite);
                    }
                }
            }
            catch (Exception ex)
            {
                // Because the whole solve is wrapped in this catch, a failed lookup or cast leaves
                // the output unset and the component shows the error text instead of throwing.
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "错误: " + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("e5b31346-40de-4b96-8362-b280c9687359"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgh; }
        }

    }
    #endregion
}
