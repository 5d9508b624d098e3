/*
 * Builds one IfcPile per solve from a representation item, a container element, optional name text
 * and optional pile-type and construction values, and wraps it in a GH_IFCBuildingElement.
 * SolveInstance runs the base solve first. It then requires data on input 0 and input 2, and
 * produces no output if either is empty. The IDs list goes into the IfcPile constructor and then
 * to setData. The wrapper is passed to the container's AddElm before it is set on output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCPile : ggCreateIFCElementGeneric
    {
        public ggCreateIFCPile()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCPile),
          nameof(ggCreateIFCPile),
                    "Create Pile as IFC",
               ComponentInfo.Category,
               ComponentInfo.SubCategoryPrefix + Help.OnlineGuide)
        { }

        public override GH_Exposure Exposure
        {
            get
            {
                return ComponentExposure.Default;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_representation, ParamNames.param_representation, "Representation as a data handler", GH_ParamAccess.item);
            pManager.AddTextParameter(ParamNames.param_elementParams, ParamNames.param_elementParams, ParamNames.param_elementParams, GH_ParamAccess.item);
            pManager.AddGeometryParameter(ParamNames.param_Placement, ParamNames.param_Placement, ParamNames.param_Placement, GH_ParamAccess.item);
            pManager.AddParameter(new DALSALIO.GH.IFC.ParamIfcPileType(), IFC2x3.Keys.ifcPileType, IFC2x3.Keys.ifcPileType, IFC2x3.Keys.ifcPileType, GH_ParamAccess.item);

            pManager.AddParameter(new DALSALIO.GH.IFC.ParamIfcPileConstruction(), "PileConstruction", "PileConstruction", "PileConstruction", GH_ParamAccess.item);



            // Inputs 0 and 2 stay required, so Grasshopper will not run SolveInstance while either
            // is empty. The name text, pile type and construction may be left unconnected, and
            // then they keep the defaults set up in SolveInstance.
            pManager[1].Optional = pManager[3].Optional = pManager[4].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcPile, ParamNames.param_IfcPile, ParamNames.param_IfcPile, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ifcRepresentation = null;
            // The whole build sits inside this check, so a missing representation gives no output
            // and leaves the container untouched.
            if (DA.GetData(0, ref ifcRepresentation))
            {

                // Starts as an empty string, so the pile's Name is "" when input 1 has no text;
                // GetData only replaces it when data arrives.
                GH_String ifcObjetType = new GH_String("");

                DA.GetData(1, ref ifcObjetType);

                GH_IFCSpatialStructureElement ifcContainer = null;
                // The container is used both as the IfcPile owner and for AddElm below, so the
                // solve ends here without output if it is missing.
                if (!DA.GetData(2, ref ifcContainer)) return;
                // These wrappers are created before reading so their values survive when the
                // optional inputs 3 and 4 are unconnected, because a failed GetData does not
                // assign the reference.
                GH_IFCPileTypeEnum ifcPileTypeEnum = new GH_IFCPileTypeEnum();
                DA.GetData(3, ref ifcPileTypeEnum);

                GH_IFCPileConstruction ifcPileConstruction = new GH_IFCPileConstruction();
                DA.GetData(4, ref ifcPileConstruction);

                List<int> IDs = new List<int>();
                // The container and representation values are cast directly to IfcProduct and
                // IfcRepresentationItem. A value of any other type throws InvalidCastException,
                // and Grasshopper reports it as a runtime error on the component.
                IfcPile ifcPile = new IfcPile((IfcProduct)ifcContainer.Value, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    Guid = getGuid(""),
                    Name = ifcObjetType.Value,
                    PredefinedType = ifcPileTypeEnum.Value,
                    constructionType = ifcPileConstruction.Value

                };

                var se = new GH_IFCBuildingElement(ifcPile);
                // AddElm receives the same wrapper instance that is then set on output 0.
                ifcContainer.AddElm(se);

                setData(IDs);
                DA.SetData(0, se);
            }
        }





        /// <summary>
        /// Grasshopper stores this Guid in saved definitions to recreate the component, so changing
        /// ComponentGuids.Pile would stop older files from finding it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(ComponentGuids.Pile); }

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.PileIcon;
            }
        }
    }
}
