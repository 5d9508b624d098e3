/*
 * Builds an IfcStructuralLoadCase in a given IfcStructuralAnalysisModel from a name, an action
 * type, an action source and optional extra parameters. The two enum inputs are parameter objects
 * created here with one default item each, so they hold a value without a wire. SolveInstance
 * needs the model, the name and both enums. When Params is absent it makes a fresh
 * GH_IFCLoadCaseParams whose IFCGuid comes from getGuid. The new entity's ids are passed to
 * setData after the output is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Dispatcher;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCStructuralLoadCase : ggGuidComp
    {
        public ggCreateIFCStructuralLoadCase() : base(ParamIFCComponent.CategoryName + "ggCreateIFCLoadCase ", "ggCreateIFCLoadCase ", "Create IFC Load Case.", ParamIFCComponent.CategoryName, ParamIFCComponent.ComptsSubCategoryName)
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.septenary;

        /// <summary>
        /// Only defers to the base class; it adds no clearing of its own.
        /// </summary>
        public override void ClearData()
        {
            base.ClearData();
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcStructuralAnalysisModel", "IfcStructuralAnalysisModel", "IfcStructuralAnalysisModel", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Name Input is an IfcLabel which the name identifies", GH_ParamAccess.item);
            // Defaults to 1 when unconnected.
            pManager.AddIntegerParameter("AppliedLoadCase", "AppliedLoadCase", "1:Load to be applied directly: 2:Load International as referenced", GH_ParamAccess.item, 1);

            var input_ActionType = new ParamIfcActionTypeEnum();
            // The default-constructed item gives the parameter a value without a wire; the same is
            // done for the action source below.
            input_ActionType.PersistentData.Append(new GH_IFCActionTypeEnum());
            pManager.AddParameter(input_ActionType, "IfcActionTypeEnum", "TypeEnum", "IfcActionTypeEnum", GH_ParamAccess.item);
            var input_ActionSource = new ParamIfcActionSourceTypeEnum();
            input_ActionSource.PersistentData.Append(new GH_IFCActionSourceTypeEnum());
            pManager.AddParameter(input_ActionSource, "IfcActionSourceTypeEnum", "IfcActionSourceTypeEnum", "IfcActionSourceTypeEnum", GH_ParamAccess.item);

            pManager.AddGenericParameter("Params", "Params", "LoadCaseParams", GH_ParamAccess.item);

            // Only Params (index 5) is optional; the model and name have no defaults and must be
            // connected.
            pManager[5].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcStructuralLoadCase", "IfcStructuralLoadCase", "IfcStructuralLoadCase", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCStructuralAnalysisModel IFCModel = null;
            if (DA.GetData(0, ref IFCModel))
            {

                string Name = "";
                // An absent name ends the solve with no output.
                if (DA.GetData<string>(1, ref Name))
                {
                    var APIType = new GH_Integer(1);
                    DA.GetData(2, ref APIType);
                    GH_IFCActionTypeEnum ActionType = null;
                    GH_IFCActionSourceTypeEnum ActionSource = null;
                    // These inputs return false only when there is no data, for example if a
                    // connected source is empty or the menu's Escape left the parameter empty.
                    if (!DA.GetData(3, ref ActionType)) { return; }
                    if (!DA.GetData(4, ref ActionSource)) { return; }

                    GH_IFCLoadCaseParams param = new GH_IFCLoadCaseParams();
                    // When Params is connected, its IFCGuid is kept as supplied; otherwise the new
                    // instance's Value gets an encoded GUID from getGuid.
                    if (!DA.GetData(5, ref param)) { param.Value.IFCGuid = GuidEncoder.Encode(getGuid(""));}

                    var entityIds = new List<int> { };
                   // Description and ObjectType are copied from the params after construction
                   // through the object initializer. The owner-history ids and the entityIds list
                   // go into the constructor, which fills entityIds.
                   DA.SetData(0, (new GH_IFCStructuralLoadCase(new IfcStructuralLoadCase((IfcStructuralAnalysisModel)IFCModel.Value, Name, ActionType.Value, ActionSource.Value, 1.0, param.Value.OwnerHistoryIId, param.Value.OwnerHistoryGuid, entityIds) { Description = param.Value.Description, ObjectType = param.Value.ObjectType })));
                    // Runs after SetData, so it receives the ids the constructor added.
                    setData(entityIds);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("6ec19c68-462e-4c22-8495-7fecb1cb8bb4"); }
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.StructuralLoadCase;
    }
}
