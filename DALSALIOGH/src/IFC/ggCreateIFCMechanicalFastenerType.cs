/*
 * Grasshopper component that creates an IFC mechanical fastener type from a fastener-type enum, a
 * nominal width and length, an optional material and text fields. It outputs the type wrapped as a
 * GH_IFCMechanicalFastenerType. RegisterInputParams fixes the indices that SolveInstance reads.
 * Grasshopper requires only the type at index 0, but SolveInstance also needs a Name before it
 * builds anything. The material input is read twice: once as a material select for the type, and
 * once as raw goo to handle a layer or layer set. One id list goes to the constructor and then to
 * setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO.IFC;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using RhinoCommon = Rhino.Geometry;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMechanicalFastenerType : ggGuidComp
    {
        public ggCreateIFCMechanicalFastenerType()
            : base(GG_ting.NAME_PREFIX + "",
                "MechanicalFastenerType",
                "",
                GG_ting.CATEGORY_NAME,
                GG_ting.SUBCATEGORY_NAME+" Types")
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
        /// Senary places the component in the sixth section of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.senary;


        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("F9B2E371-10DA-4B44-BB52-9D55DD3928FF"); }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            #region 输入参数

            // The type input is a mechanical fastener type parameter, with a default enum value
            // placed in its persistent data.
            ParamIfcMechanicalFastenerType fastenerType_ = new ParamIfcMechanicalFastenerType();
            // The persistent data holds a default enum value, so the type input has data even when
            // nothing is wired. The GetData check in SolveInstance then succeeds with that
            // default.
            fastenerType_.PersistentData.Append(new GH_IFCMechanicalFastenerTypeEnum());

            pManager.AddParameter(fastenerType_, "IfcElementType", "type", "IfcElementType", GH_ParamAccess.item);


            // Width and length have no defaults; they are made optional below, and SolveInstance
            // starts them at zero.
            pManager.AddNumberParameter("NominalWidth", "w", "NominalWidth", GH_ParamAccess.item);

            pManager.AddNumberParameter("NominalLength", "l", "NominalLength", GH_ParamAccess.item);

            pManager.AddGenericParameter("MaterialSelect", "mat", "MaterialSelect", GH_ParamAccess.item);

            pManager.AddTextParameter("IfcGuid", "id", "IfcGuid", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);

            pManager.AddTextParameter("Description", "d", "Description", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");

            pManager.AddTextParameter("ElementType", "t", "ElementType", GH_ParamAccess.item, "");

            #endregion

            // Indices 1 to 8 become optional. This includes Name at index 5, even though
            // SolveInstance stops without it.
            for (int i = 1; i < 9; i++)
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

            // Initialised so that the variable holds a default enum goo before GetData reads index
            // 0.
            GH_IFCMechanicalFastenerTypeEnum type_ = new GH_IFCMechanicalFastenerTypeEnum();

            bool b_type = DA.GetData(0, ref type_);

            if (b_type)
            {
                GH_Number gH_NominalWidth = new GH_Number(0);
                GH_Number gH_NominalLength = new GH_Number(0);

                string sGuid = "", sName = "", sDesciption = "", sTag = "", sPQW = "";
                // Name gates the build: without a name no type is created and the output stays
                // empty.
                if (DA.GetData(5, ref sName))
                {
                    DA.GetData(1, ref gH_NominalWidth);
                    DA.GetData(2, ref gH_NominalLength);

                    DA.GetData(6, ref sDesciption);

                    GH_IFCMaterial gH_IFCMaterial = null;
                    DALSALIO.IFC.IfcMaterialSelect mat = null;
                    // A connected material is cast to IfcMaterialSelect; when it is absent, mat
                    // stays null and MaterialSelect is set to null.
                    if (DA.GetData(3, ref gH_IFCMaterial))
                    {
                        mat = (IfcMaterialSelect)gH_IFCMaterial.Value;
                    }

                    List<int> idLst = new List<int>();

                    // IGoo holds the MaterialSelect input; a layer set or a single layer is handled below.
                    Grasshopper.Kernel.Types.IGH_Goo IGoo = null;
                    // Index 3 is read again as IGH_Goo so that its concrete goo type can be tested
                    // below.
                    DA.GetData(3, ref IGoo);

                    // The as-cast yields null for anything other than a layer set, which sends
                    // control on to the single-layer test.
                    GH_IFCMaterialLayerSet gHLSet = IGoo as GH_IFCMaterialLayerSet;

                    if (gHLSet != null)
                    {
                        var layer = gHLSet.Value;
                    }
                    else if (IGoo is GH_IFCMaterialLayer)
                    {
                        GH_IFCMaterialLayer gHLayer = IGoo as GH_IFCMaterialLayer;

                        if (gHLayer == null)
                        {
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "output null");
                            return;
                        }



                        // A single layer is passed, together with the name, the description and
                        // the shared id list, into a new IfcMaterialLayerSet.
                        new DALSALIO.IFC.IfcMaterialLayerSet((IfcMaterialLayer)gHLayer.Value, sName, sDesciption, idLst);

                    }


                    DA.GetData(4, ref sGuid);


                    DA.GetData(7, ref sTag);
                    DA.GetData(8, ref sPQW);



                    // Width and length are the values read from indices 1 and 2, or 0 when those
                    // inputs yield nothing.
                    IfcMechanicalFastenerType ifcIns = new IfcMechanicalFastenerType(
                      GHConstants.ifcModel,

                       sName,
                       ((GH_Number)gH_NominalWidth).Value,                          
                       ((GH_Number)gH_NominalLength).Value,

                    type_.Value,


                    idLst
                          )

                    {


                        // getGuid receives the IfcGuid text, which is empty by default.
                        Guid = getGuid(sGuid),

                        Description = sDesciption,

                        Tag = sTag,
                        ElementTypeName = sPQW,

                        MaterialSelect = mat,


                    };




                    GH_IFCMechanicalFastenerType insGH = new GH_IFCMechanicalFastenerType(ifcIns);
                    // setData is called with the ids before the wrapped type is set as the output.
                    setData(idLst);

                    DA.SetData(0, insGH);
                }



                #endregion
            }






        }
    }



}
