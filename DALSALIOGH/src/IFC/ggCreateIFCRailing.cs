/*
 * Turns a representation item, optional name text, a container element and an optional railing
 * type into an IfcRailing wrapped as a GH_IFCBuildingElement. SolveInstance calls the base solve,
 * then stops without output unless both input 0 and input 2 yield data. The railing gets its Guid
 * from getGuid and its Name from input 1, which defaults to an empty string. The IDs list from
 * construction goes to setData, then the wrapper is passed to the container's AddElm and set on
 * output 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCRailing : ggCreateIFCElementGeneric
    {
        public ggCreateIFCRailing()
          : base(ComponentInfo.NamePrefix + nameof(ggCreateIFCRailing),
          "Railing", "Create Railing as IFC",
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
            pManager.AddParameter(new DALSALIO.GH.IFC.ParamIfcRailingType(), IFC2x3.Keys.ifcRailingType, IFC2x3.Keys.ifcRailingType, IFC2x3.Keys.ifcRailingType, GH_ParamAccess.item);

            // Inputs 0 and 2 are required; the name text and railing type may be left open.
            pManager[1].Optional = pManager[3].Optional = true;

        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ParamNames.param_IfcRailing, ParamNames.param_IfcRailing, ParamNames.param_IfcRailing, GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ifcRepresentation = null;
            // Nothing is read past this point when the representation is missing, so the container
            // is not touched in that case.
            if (DA.GetData(0, ref ifcRepresentation))
            {

                GH_String ifcObjetType = new GH_String("");

                DA.GetData(1, ref ifcObjetType);

                GH_IFCSpatialStructureElement ifcContainer = null;
                // Without a container the solve ends after reading only the representation and
                // name, before any railing exists.
                if (!DA.GetData(2, ref ifcContainer)) return;
                // The parameterless wrapper supplies the PredefinedType used when input 3 is
                // empty.
                GH_IFCRailingTypeEnum ifcRailingTypeEnum = new GH_IFCRailingTypeEnum();
                DA.GetData(3, ref ifcRailingTypeEnum);

                List<int> IDs = new List<int>();
                // The container and representation values are cast to IfcProduct and
                // IfcRepresentationItem without checks, so a mismatched value throws during the
                // solve.
                IfcRailing ifcRailing = new IfcRailing((IfcProduct)ifcContainer.Value, (IfcRepresentationItem)ifcRepresentation.Value, IDs)
                {
                    Guid = getGuid(""),
                    Name = ifcObjetType.Value,
                    PredefinedType = ifcRailingTypeEnum.Value

                };

                var se = new GH_IFCBuildingElement(ifcRailing);


                setData(IDs);

                // AddElm receives the same wrapper instance that is then set on output 0.
                ifcContainer.AddElm(se);

                DA.SetData(0, se);
            }
        }





        public override Guid ComponentGuid
        {
            // Saved definitions find this component by this Guid, so changing
            // ComponentGuids.Railing would orphan them.
            get { return new Guid(ComponentGuids.Railing); }

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.RailingIcon;
            }
        }
    }
}
