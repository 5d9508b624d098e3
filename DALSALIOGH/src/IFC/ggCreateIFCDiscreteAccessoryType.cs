/*
 * Grasshopper component that builds an IFC discrete accessory type from a predefined-type integer,
 * a representation map and text fields, and outputs it wrapped as a GH_IFCElementType.
 * RegisterInputParams fixes the input indices that SolveInstance reads. SolveInstance produces
 * output only when both the Name and the RepresentationMaps inputs deliver data. A new id list is
 * passed to the type's constructor and then to setData before the output is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper;
using Grasshopper.Kernel;
using RhinoCommon = Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDiscreteAccessoryType : ggGuidComp
    {
        public ggCreateIFCDiscreteAccessoryType()
            : base(GG_ting.NAME_PREFIX + "",
                    "DiscreteAccessoryType",
                    "",
                    GG_ting.CATEGORY_NAME,
                    GG_ting.SUBCATEGORY_NAME + " Types")
        {
        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.iElement;
            }
        }

        /// <summary>
        /// Senary places the component in the sixth section of its Grasshopper subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary;


        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("4C309949-5D35-483E-9AE6-2EB689753119"); }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            #region 输入参数
            // The enum names both describe the integer input and label its named values, so the
            // listed options follow the enum.
            string[] sValueNames = Enum.GetNames(typeof(DALSALIO.IFC.IfcDiscreteAccessoryTypeEnum));

            // Defaults to NOTDEFINED, so an unconnected type input yields that predefined type.
            int iP = pManager.AddIntegerParameter("PredefinedType", "type", "PredefinedType\r\n" + ggGHBasic.GetEnumDescription(sValueNames),
                                                  GH_ParamAccess.item, (int)DALSALIO.IFC.IfcDiscreteAccessoryTypeEnum.NOTDEFINED);

            // pManager[0] is the PredefinedType parameter only because it is registered first;
            // reordering the inputs would label the wrong parameter.
            ggGHBasic.SetNamedValues(pManager[0] as Grasshopper.Kernel.Parameters.Param_Integer, sValueNames);


            pManager.AddGenericParameter("RepresentationMaps", "rep", "Representation Maps", GH_ParamAccess.item);

            pManager.AddTextParameter("IfcGuid", "id", "IfcGuid", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);

            pManager.AddTextParameter("Description", "d", "Description", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");

            pManager.AddTextParameter("ElementType", "t", "ElementType", GH_ParamAccess.item, "");

            #endregion
            // Marks indices 2 to 6 (IfcGuid through ElementType) as optional; PredefinedType and
            // RepresentationMaps stay required.
            for (int i = 2; i < 7; i++)
            {
                pManager[i].Optional = true;
            }



        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcElementType", "list", "IfcElementType", GH_ParamAccess.item);


        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);


            #region CreateIfcElement
            int i123 = 0;

            DALSALIO.IFC.IfcDiscreteAccessoryTypeEnum ifcEleType = DALSALIO.IFC.IfcDiscreteAccessoryTypeEnum.NOTDEFINED;

            if (DA.GetData(0, ref i123))
            {

                try
                {
                    ifcEleType = (DALSALIO.IFC.IfcDiscreteAccessoryTypeEnum)i123;
                }
                catch (Exception)
                {


                }
            }

            GH_IFCRepresentationMap ghRM = null;

            string sGuid = "", sName = "", sDesciption = "", sTag = "", sPQW = "";
            // Name at index 3 is optional to Grasshopper but still gates the whole build: without
            // it nothing is output.
            if (DA.GetData(3, ref sName))
            {
                DA.GetData(4, ref sDesciption);

                // The representation map is checked next; without it no type is created, even when
                // a name is given.
                if (DA.GetData(1, ref ghRM))
                {


                    List<int> idLst = new List<int>();

                    // The optional text inputs default to empty strings, both from their parameter
                    // defaults and from the initial values above.
                    DA.GetData(2, ref sGuid);

                    DA.GetData(5, ref sTag);

                    DA.GetData(6, ref sPQW);

                    // The single connected representation map, cast from the goo's Value, becomes
                    // a one-element RepresentationMaps list.
                    DALSALIO.IFC.IfcDiscreteAccessoryType ifcIns = new DALSALIO.IFC.IfcDiscreteAccessoryType(GHConstants.ifcModel, sName, ifcEleType, idLst)
                    {
                        Guid = getGuid(sGuid),

                        Description = sDesciption,

                        Tag = sTag,
                        ElementTypeName = sPQW,

                        RepresentationMaps = new List<DALSALIO.IFC.IfcRepresentationMap> { (DALSALIO.IFC.IfcRepresentationMap)ghRM.Value },
                    };


                    GH_IFCElementType insGH = new GH_IFCElementType(ifcIns);
                    // setData gets the id list after construction, and the output is set only
                    // afterwards.
                    setData(idLst);

                    DA.SetData(0, insGH);
                }
            }

            #endregion







        }
    }



}
