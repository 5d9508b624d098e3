/*
 * Assembles a Pset_SpaceCommon property set from up to six optional inputs, adding one
 * single-value property for each input that received data. Area values are scaled by a factor
 * taken from the chosen area unit before they are stored. Nothing is output when the area unit is
 * missing or when none of the six inputs supplied data. The properties and the set share one
 * entityIds list, which is passed to setData once the set exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    #region IFC Reference Stair Commom Props
    public class ggCreateIFCSpaceCommonPset : ggGHComp
    {

        public ggCreateIFCSpaceCommonPset()
            : base("񁂈򁢋򁏼򁇵.Space Properties", "Pset_SpaceCommonPset", "创建空间通用属性", ssc.gra, ssc.oh)
        { }
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            pManager.AddTextParameter("Reference", "R", "参考", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsExternal", "IE", "是否为外部?", GH_ParamAccess.item);
            pManager.AddNumberParameter("GrossPlannedArea", "RPA", "毛面积", GH_ParamAccess.item);
            pManager.AddNumberParameter("NetPlannedArea", "RNPA", "净面积", GH_ParamAccess.item);
            pManager.AddBooleanParameter("PubicOwned", "PO", "公有的?", GH_ParamAccess.item);
            pManager.AddBooleanParameter("AtmospericPressure", "AP", "大气压", GH_ParamAccess.item);

            ParamAreaUnit _areaUnit = new ParamAreaUnit();
            _areaUnit.PersistentData.Append(new DALSALIO.GH.Structure.GH_AreaUnit());
            // Preloaded with a default area unit so the unit input normally has a value. If the
            // user clears it, the solve produces nothing.
            pManager.AddParameter(_areaUnit, "AreaUnit","AU", "面积单位(默认m²)", GH_ParamAccess.item);

            pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional =pManager[5].Optional= true;


        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)

        {
            pManager.AddGenericParameter("PropertySet", "S", "属性集", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)

        {
            base.SolveInstance(DA);


            // Values are read into goo wrappers rather than plain types, so an unsupplied input
            // stays null and can be told apart from false or 0.
            Grasshopper.Kernel.Types.GH_String Reference = null;
            Grasshopper.Kernel.Types.GH_Boolean pIsExternal = null;
            Grasshopper.Kernel.Types.GH_Number pGrossPlannedArea = null;
            Grasshopper.Kernel.Types.GH_Number pNetPlannedArea = null;
            Grasshopper.Kernel.Types.GH_Boolean pPubicOwned = null;
            Grasshopper.Kernel.Types.GH_Boolean pAtmospericPressure = null;
            DA.GetData(0, ref Reference);
            DA.GetData(1, ref pIsExternal);  //是否为外部
            DA.GetData(2, ref pGrossPlannedArea); //预计毛面积
            DA.GetData(3, ref pNetPlannedArea); //预计净面积
            DA.GetData(4, ref pPubicOwned);  //公共所有
            DA.GetData(5, ref pAtmospericPressure);//大气压

            DALSALIO.GH.Structure.GH_AreaUnit au = null;
            if (DA.GetData(6, ref au))
            {
                double factor = 1;
                // m2 needs no conversion, so the factor stays 1; any other unit uses its
                // conversion factor.
                if (au.Value != Units.Area.m2)
                {
                    factor = Units.getAreaUnitFactor(au.Value);
                }

                List<int> entityIds = new List<int>();

                List<IfcProperty> hasProperties = new List<IfcProperty>();

                if (Reference != null)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", new IfcText(Reference.Value), null, entityIds));
                }
                if (pIsExternal != null)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(pIsExternal.Value), null, entityIds));
                }
                if (pGrossPlannedArea != null)
                {
                    // With a gross area of 25 in m², the factor is 1 and 25 is stored. In any
                    // other unit, 25 times that unit's factor is stored. Net area below uses the
                    // same factor.
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "GrossPlannedArea", "", new IfcAreaMeasure(pGrossPlannedArea.Value * factor), null, entityIds));
                }
                if (pNetPlannedArea != null)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "NetPlannedArea", "", new IfcAreaMeasure(pNetPlannedArea.Value * factor), null, entityIds));
                }
                if (pPubicOwned!=null)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "PubicOwned", "", new IfcBoolean(pPubicOwned.Value), null, entityIds));
                }
                if (pAtmospericPressure!=null)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "AtmospericPressure", "", new IfcBoolean(pAtmospericPressure.Value), null, entityIds));
                }

                // An empty list means no input supplied data, so the output is left unset instead
                // of emitting an empty property set.
                if (hasProperties.Count > 0)
                {
                    // Every property above recorded its ids in this same entityIds list, and the
                    // set adds its own ids before setData receives the list.
                    IfcPropertySet ifcPropertySet = new IfcPropertySet("Pset_SpaceCommon", hasProperties, entityIds);
                    GH_IFCPropertySet retObj = new GH_IFCPropertySet(ifcPropertySet);
                    setData(entityIds);

                    DA.SetData(0, retObj);
                }
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("20c1776b-2228-45ef-b22f-8074de4b1a8f"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qgm; }
        }

    }
    #endregion

}
