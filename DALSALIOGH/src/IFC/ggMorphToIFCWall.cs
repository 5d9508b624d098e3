using System;
using Grasshopper.Kernel;
using DALSALIO.IFC;
namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Represents grasshopper component ggMorphToIFCWall
    /// </summary>
    public class ggMorphToIFCWall : ggGHComp
    {
        /// <summary>
        /// This text is stripped from every supplied name, description, object type and tag before
        /// it is applied to the wall.
        /// </summary>
        private const string RemovedText = "REMOVED_TEXT";

        /// <summary>
        /// Public constructor
        /// </summary>
        public ggMorphToIFCWall()
            : base("Morph to IFC Wall", "morphW",
          "Morph Ifc Object To IFC Wall",
          Constants.GGGH_MAINTAB, "Create IFC")
        { this.Hidden = true; }

        /// <summary>
        /// Exposure Level
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        /// <summary>
        /// Register input params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("BuildingElement(ID)", "BuildingElement(ID)", "BuildingElement(ID)", GH_ParamAccess.item);
            pManager.AddGenericParameter("カーテンウォールの型", "CurtainWall", "カーテンウォールの型", GH_ParamAccess.item);
            // user defined elements
            pManager.AddGenericParameter("要素共通項目値", "式", "要素共通項目値(optional)", GH_ParamAccess.item);
            pManager.AddGeometryParameter("本体履歴", "GH", "本体履歴(optional)", GH_ParamAccess.item);
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Register output params
        /// </summary>
        /// <param name="pManager">Param manager.</param>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Ifc Wall(ID)", "IfcWall(ID)", "Ifc Wall(ID)", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCBuildingElement ghIFCBuildingElement = null;
            if (!DA.GetData(0, ref ghIFCBuildingElement)) return;
            // A new IfcWall is built from the input element; the type link is cleared and the
            // history marked MODIFIED, because the element changes class.
            IfcWall ifcWall = new IfcWall((IfcBuildingElement)ghIFCBuildingElement.Value);
            ifcWall.TypeRelation = null;
            ifcWall.OwnerHistoryIndex = ifcWall.Model.GetOwnerHistory(IfcChangeActionEnum.MODIFIED).Id;
            ifcWall.StepId = ghIFCBuildingElement.Value.Id;
            // Registering under the element's ID replaces any earlier entry with that ID in the
            // shared lookup.
            GHConstants.ifcModel.Entities[ifcWall.ID] = ifcWall;
            // Output is set before the optional inputs are read, so the early return below still
            // leaves a wall on the output.
            DA.SetData(0, new GH_IFCWall(ifcWall));
            GH_IFCProduct ghIFCProduct = null;
            // Input 3 is read as the product history even though it is registered as the 本体履歴
            // geometry input.
            if (DA.GetData(3, ref ghIFCProduct))
            {
                var ifcProduct = (IfcProduct)ghIFCProduct.Value;
                ifcWall.ChangeProduct(ifcProduct);
            }
            // user defined elements
            GH_IFCElemParams ghIFCElemParams = null;
            // Without element parameters the wall keeps the values copied from the source element.
            if (!DA.GetData(2, ref ghIFCElemParams)) return;
            // Empty or null fields are skipped, so a blank value never clears an existing one.
            if (!string.IsNullOrEmpty(ghIFCElemParams.Value.Name))
                ifcWall.Name = ghIFCElemParams.Value.Name.Replace(RemovedText, "");
            if (!string.IsNullOrEmpty(ghIFCElemParams.Value.Description))
                ifcWall.Description = ghIFCElemParams.Value.Description.Replace(RemovedText, "");
            if (!string.IsNullOrEmpty(ghIFCElemParams.Value.ObjectType))
                ifcWall.ObjectType = ghIFCElemParams.Value.ObjectType.Replace(RemovedText, "");
            if (!string.IsNullOrEmpty(ghIFCElemParams.Value.Tag))
                ifcWall.Tag = ghIFCElemParams.Value.Tag.Replace(RemovedText, "");
        }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("2818d500-3aad-46a4-9f8d-13c477e5d239"); }
        }

        /// <summary>
        /// Gets the icon
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.ggMorphToIFC;
            }
        }
    }
}
