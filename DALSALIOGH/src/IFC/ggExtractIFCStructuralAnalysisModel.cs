/*
 * Grasshopper components that take a structural analysis model from a building, build a new
 * analysis model, place point connections in such a model, and build boundary node conditions from
 * constraint flags alone or from flags plus stiffness values. A boundary condition output can feed
 * the point connection component, which needs an analysis model from the extract or create
 * component. Each SolveInstance runs the base step first, reads its inputs, creates or looks up
 * one entity and writes it wrapped to its single output. The creating components collect entity
 * ids in a deltaIds list and hand it to setData. Exceptions become error messages on the
 * component. The point connection component raises a reference count on each connection it makes
 * and lowers it again when its data is cleared.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.IFC;
using Rhino;
using Rhino.Geometry;
using Grasshopper.Kernel.Data;
using System.Diagnostics;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Outputs the analysis model that CreateOrFindStructAnalysisModel returns for the incoming
    /// building object. It collects no deltaIds and does not call setData.
    /// </summary>
    public class ggExtractIFCStructuralAnalysisModel : ggGHComp
    {
        public ggExtractIFCStructuralAnalysisModel() : base("gg " + "IfcStructAnMod", "gIfcStAnMod", "...", h, "..3") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The geometry parameter carries the wrapped building, which the solve reads back as
            // GH_IFCBuilding.
            var p0 = pManager.AddGeometryParameter("Ifc Building", "ifcB", "Ifc Building", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Ifc StructAnalysisModel", "gIfcAM", "Ifc StructAnalysisModel", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                // The base class step runs before any input is read, as in every component here.
                base.SolveInstance(DA);

                GH_IFCBuilding ifcB = null;
                // Without a building the solve returns at once and the output stays empty.
                if (!DA.GetData(0, ref ifcB)) return;
                // The wrapped value is cast to IfcObjectDefinition, not IfcBuilding. A value of
                // another type throws InvalidCastException, which the catch below reports.
                DA.SetData(0, new GH_IFCStructuralAnalysisModel(((IfcObjectDefinition)ifcB.Value).CreateOrFindStructAnalysisModel()));
            }
            catch (Exception e)
            {
                // The message and stack trace are joined into one error on the component instead
                // of propagating, and the output then stays unset.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Script-Error: " + e.Message + e.StackTrace);
            }
        }
        /// <summary>
        /// Grasshopper uses this fixed Guid to match saved definitions to the component, so
        /// changing it breaks that link for existing files.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("06812f9b-ae71-44b8-8311-381d714096ea"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }
    /// <summary>
    /// Builds a new analysis model of the given type (LOADING_3D when the text names none) whose
    /// Guid is derived from the description input.
    /// </summary>
    public class ggCreateIFCStructuralAnalysisModel : ggGuidComp
    {
        public ggCreateIFCStructuralAnalysisModel() : base("gg " + "IfcStructAnMod", "gIfcStAnMod", "...", h, "..3") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var p0 = pManager.AddTextParameter("AnalysisModelType", "type", "AnalysisModelType", GH_ParamAccess.item);
            // Name has an empty-text default, so the input is satisfied even without a wire.
            var p1 = pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item, "");
            var p2 = pManager.AddTextParameter("Description", "d", "Description", GH_ParamAccess.item);
            var p3 = pManager.AddGeometryParameter("Ifc Building", "ifcB", "Ifc Building", GH_ParamAccess.item);
            // Only the type text is required. Name, description and building may be left
            // unconnected.
            pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Ifc StructAnalysisModel", "gIfcAM", "Ifc StructAnalysisModel", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                
                string analysisModelTypeStr = "";
                string name = "";
                string description = "";
                // A missing type text stops the solve. Text that is present but unrecognized falls
                // back as described below.
                if (!DA.GetData(0, ref analysisModelTypeStr)) return;
                DA.GetData(1, ref name);
                // This list is handed to the model constructor and then to setData, so setData
                // sees whatever the constructor put into it.
                var deltaIds = new List<int>();
                // When no description is connected, description keeps its initial value, and
                // getGuid and the Description property both receive that value.
                DA.GetData(2, ref description);


                IfcBuilding ifcB = null;
                GH_IFCBuilding gH_IfcB = null;
                // Without a building, ifcB stays null and is passed to the constructor as null.
                if (DA.GetData(3, ref gH_IfcB))
                    ifcB = (IfcBuilding)gH_IfcB.Value;

                // Text that names no model type gives LOADING_3D.
                IfcAnalysisModelTypeEnum analysisModelType;
                // TryParse ignores case, so "loading_3d" also matches. Numeric text such as "1" is
                // accepted too and yields the enum value with that number.
                if (!Enum.TryParse(analysisModelTypeStr, true, out analysisModelType)) analysisModelType = IfcAnalysisModelTypeEnum.LOADING_3D;
                var sam = new IfcStructuralAnalysisModel(ifcB, name, analysisModelType, deltaIds);
                // Guid and Description are assigned after construction, overwriting anything the
                // constructor set for them.
                sam.Guid = getGuid(description);
                sam.Description = description;

                var gH_SAM = new GH_IFCStructuralAnalysisModel(sam);
                // setData runs only after the model exists, so its list includes every id the
                // constructor added.
                setData(deltaIds);
                DA.SetData(0, gH_SAM);

            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Script-Error: " + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid { get { return new Guid("7a222f14-62b3-4ca5-9e6d-1f1d20d85eaa"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qgh; } }
    }
    /// <summary>
    /// Creates one point connection per solve in the given analysis model. It remembers each
    /// connection it made so ClearData can undo the reference count raised for it.
    /// </summary>
    public class ggCreateIFCStructuralPointConnection : ggGuidComp
    {
        /// <summary>
        /// Connections made since the last ClearData. Each had RefInsCnt raised once, and ClearData
        /// lowers it once per entry, so the list must hold exactly the connections counted.
        /// </summary>
        internal List<IfcStructuralPointConnection> connections = new List<IfcStructuralPointConnection>();
        public ggCreateIFCStructuralPointConnection() : base("gg " + "IfcStructPoint", "gIfcStPoint", "...", h, "..3") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Ifc StructAnalysisModel", "gIfcAM", "Ifc StructAnalysisModel", GH_ParamAccess.item);
            var p1 = pManager.AddTextParameter("Name", "nm", "Name", GH_ParamAccess.item);
            // The sequence number defaults to 1 and is passed with the point to
            // CreatePointConnection.
            var p2 = pManager.AddIntegerParameter("Sequence Nr", "seq", "Sequence Nr", GH_ParamAccess.item, 1);
            var p3 = pManager.AddPointParameter("Connection point", "cp", "Connection point", GH_ParamAccess.item);
            var p4 = pManager.AddGenericParameter("Structural Properties", "sp", "Structural Properties", GH_ParamAccess.item);
            // Tolerance defaults to 0.0, which the solve treats as unset and replaces with the
            // document tolerance.
            var p5 = pManager.AddNumberParameter("Tolerance", "t", "Tolerance", GH_ParamAccess.item, 0.0);
            var p6 = pManager.AddTextParameter("Description", "dscr", "Description", GH_ParamAccess.item, "");
            var p7 = pManager.AddTextParameter("ObjectType", "ot", "ObjectType provides a further classification for the point connection. ", GH_ParamAccess.item, "");


            // Model, point and tolerance stay required. Tolerance has a default, so it is
            // satisfied without a wire.
            pManager[1].Optional = pManager[2].Optional = pManager[4].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGeometryParameter("Ifc Structural Connection", "gIfcStPoint", "Ifc Structural Connection", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                GH_IFCStructuralAnalysisModel gIfcAM = null;
                // A missing model ends the solve before anything is created or counted.
                if (!DA.GetData(0, ref gIfcAM)) return;
                string name = "";
                string description = "";
                string objectType = "";
                DA.GetData(1, ref name);
                int seqNr = 1;
                DA.GetData(2, ref seqNr);
                var deltaIds = new List<int>();
                GH_Point gPoint = null;
                // A missing point also ends the solve, so no connection is added to the model or
                // to the list.
                if (!DA.GetData(3, ref gPoint)) return;
                GH_IFCBoundaryNodeCondition gJoint = null;
                IfcBoundaryNodeCondition joint = null;
                // The support condition is optional; a null joint is passed on to CreatePointConnection
                // unchanged.
                if (DA.GetData(4, ref gJoint))
                    joint = (IfcBoundaryNodeCondition)gJoint.Value;
                var tolerance = 0.0;
                DA.GetData(5, ref tolerance);
                DA.GetData(6, ref objectType);
                DA.GetData(7, ref description);
                // The Grasshopper point wrapper yields a Rhino Point3d, which
                // CreatePointConnection receives.
                var pt = gPoint.Value;

                // The wrapped value must be an IfcStructuralAnalysisModel. Any other type throws
                // and is reported by the catch.
                var ifcAM = (IfcStructuralAnalysisModel)gIfcAM.Value;
                // Any tolerance strictly between -1e-5 and 1e-5 counts as unset and is replaced by
                // the document's model tolerance, e.g. 0.000001 becomes that tolerance, while
                // 0.001 is used as given. CreatePointConnection receives this tolerance and the
                // sequence number together with the point.
                var ifcSPC = ifcAM.CreatePointConnection(pt, joint, (tolerance < 10e-6 && tolerance > -10e-6 ? RhinoDoc.ActiveDoc.ModelAbsoluteTolerance : tolerance), seqNr, deltaIds);


                // Null or empty text leaves each of these properties as CreatePointConnection set
                // it.
                if(!string.IsNullOrEmpty(name))
                    ifcSPC.Name = name;
                if (!string.IsNullOrEmpty(objectType))
                    ifcSPC.Description = objectType;
                if (!string.IsNullOrEmpty(description))
                    ifcSPC.ObjectType = description;

                // The count goes up once per solve. The next line's entry in connections is what
                // lets ClearData bring it down, so these two steps must stay paired.
                ifcSPC.RefInsCnt++;

                connections.Add(ifcSPC);
                var gIfcSPC = new GH_IFCStructuralPointConnection(ifcSPC);
                // setData receives the ids collected by CreatePointConnection for this solve.
                setData(deltaIds);
                DA.SetData(0, gIfcSPC);

            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Script-Error: " + e.Message + e.StackTrace);
            }
        }
        /// <summary>
        /// Runs when the component's data is cleared. After three solves that made three
        /// connections, this lowers those three counts once each and empties the list.
        /// </summary>
        public override void ClearData()
        {
            foreach (var c in connections) c.RefInsCnt--;
            connections.Clear();
            // The base clearing runs last, after the counts have been released.
            base.ClearData();
        }
        public override Guid ComponentGuid { get { return new Guid("b6e7d6fa-7124-46a1-9541-df923b19cf8c"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qef; } }
    }
    /// <summary>
    /// Builds a boundary node condition from six on/off constraint flags and an optional name. It
    /// has no stiffness values.
    /// </summary>
    public class ggCreateIFCBoundaryNodeCondition : ggGHComp
    {
        public ggCreateIFCBoundaryNodeCondition() : base("gg " + "IfcBounNodCon", "gIfcBuNoCo", "...", h, "..3") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var p0 = pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager[0].Optional = true;
            // All six flags default to false, so with nothing connected every direction is free.
            var p1 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintX", "TConX", "LinearDisplTranslationalConstraintX", GH_ParamAccess.item, false);
            var p2 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintY", "TConY", "LinearDisplTranslationalConstraintY", GH_ParamAccess.item, false);
            var p3 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintZ", "TConZ", "LinearDisplTranslationalConstraintZ", GH_ParamAccess.item, false);
            var p4 = pManager.AddBooleanParameter("RotationalConstraintX", "RConX", "RotationalConstraintX", GH_ParamAccess.item, false);
            var p5 = pManager.AddBooleanParameter("RotationalConstraintY", "RConY", "RotationalConstraintY", GH_ParamAccess.item, false);
            var p6 = pManager.AddBooleanParameter("RotationalConstraintZ", "RConZ", "RotationalConstraintZ", GH_ParamAccess.item, false);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGenericParameter("Ifc BoundaryCondition", "gIfcBCon", "Ifc BoundaryCondition", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                // The name starts as an empty GH_String, so an unconnected name input still gives
                // a usable Value.
                GH_String name = new GH_String("");

                DA.GetData(0, ref name);
                // The flags start as null and are filled by GetData from the inputs' defaults or
                // wires. If one yields nothing, the Value read below throws and the catch reports
                // it.
                GH_Boolean linTX = null, linTY = null, linTZ = null, ratRX = null, ratRY = null, ratRZ = null;

                DA.GetData(1, ref linTX);
                DA.GetData(2, ref linTY);
                DA.GetData(3, ref linTZ);
                DA.GetData(4, ref ratRX);
                DA.GetData(5, ref ratRY);
                DA.GetData(6, ref ratRZ);


                var deltaIds = new List<int>();
                
                // Each flag is wrapped directly as a stiffness-or-flag value; no numeric stiffness
                // is given in this component. The condition is created in GHConstants.ifcModel, not in
                // the model of any connected input.
                var ifcJoint = new IfcBoundaryNodeCondition(GHConstants.ifcModel, name.Value,
                    new IfcBoundaryCondition.IfcLinearStiffOrF(linTX.Value),
                    new IfcBoundaryCondition.IfcLinearStiffOrF(linTY.Value),
                    new IfcBoundaryCondition.IfcLinearStiffOrF(linTZ.Value),
                    new IfcBoundaryCondition.IfcRotationalStiffOrF(ratRX.Value),
                    new IfcBoundaryCondition.IfcRotationalStiffOrF(ratRY.Value),
                    new IfcBoundaryCondition.IfcRotationalStiffOrF(ratRZ.Value),
                    deltaIds);
                // The condition is wrapped so it can flow through the generic output into the
                // point connection component's Structural Properties input.
                var gJoint = new GH_IFCBoundaryNodeCondition(ifcJoint);
                
                // Ids collected while constructing the condition are handed to setData before the
                // output is written.
                setData(deltaIds);
                DA.SetData(0, gJoint);

            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Script-Error: " + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid { get { return new Guid("b2e50a67-4100-4935-ad6e-a7d40038b73e"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qeg; } }
    }
    /// <summary>
    /// Builds a boundary node condition from six constraint flags plus six stiffness values. How
    /// the two are combined depends on the export schema of GHConstants.ifcModel.
    /// </summary>
    public class ggCreateIFCBoundaryNodeConditionStiffness : ggGHComp
    {
        public ggCreateIFCBoundaryNodeConditionStiffness() : base("gg " + "IfcBounNodStif", "gIfcBuNoSt", "...", h, "..3") { }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var p0 = pManager.AddTextParameter("Name", "n", "Name", GH_ParamAccess.item);
            pManager[0].Optional = true;
            var p1 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintX", "TConX", "LinearDisplTranslationalConstraintX", GH_ParamAccess.item, false);
            var p2 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintY", "TConY", "LinearDisplTranslationalConstraintY", GH_ParamAccess.item, false);
            var p3 = pManager.AddBooleanParameter("LinearDisplTranslationalConstraintZ", "TConZ", "LinearDisplTranslationalConstraintZ", GH_ParamAccess.item, false);
            var p4 = pManager.AddBooleanParameter("RotationalConstraintX", "RConX", "RotationalConstraintX", GH_ParamAccess.item, false);
            var p5 = pManager.AddBooleanParameter("RotationalConstraintY", "RConY", "RotationalConstraintY", GH_ParamAccess.item, false);
            var p6 = pManager.AddBooleanParameter("RotationalConstraintZ", "RConZ", "RotationalConstraintZ", GH_ParamAccess.item, false);
            // Each stiffness defaults to 0.0, so a free direction with no stiffness wired gets the
            // measure 0.0.
            var p7 = pManager.AddNumberParameter("LinearStiffnessX", "linTX", "LinearStiffnessX", GH_ParamAccess.item, 0.0);
            var p8 = pManager.AddNumberParameter("LinearStiffnessY", "linTY", "LinearStiffnessX", GH_ParamAccess.item, 0.0);
            var p9 = pManager.AddNumberParameter("LinearStiffnessZ", "linTZ", "LinearStiffnessX", GH_ParamAccess.item, 0.0);
            var p10 = pManager.AddNumberParameter("RotationalStiffnessX", "ratRX", "RotationalStiffnessX", GH_ParamAccess.item, 0.0);
            var p11 = pManager.AddNumberParameter("RotationalStiffnessY", "ratRY", "RotationalStiffnessX", GH_ParamAccess.item, 0.0);
            var p12 = pManager.AddNumberParameter("RotationalStiffnessZ", "ratRZ", "RotationalStiffnessX", GH_ParamAccess.item, 0.0);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            var p0 = pManager.AddGenericParameter("Ifc BoundaryCondition", "gIfcBCon", "Ifc BoundaryCondition", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                GH_String name = new GH_String("");

                DA.GetData(0, ref name);

                // Unlike the flag-only component, every flag and number starts as a wrapper
                // holding false or 0.0. An input that yields nothing keeps that value instead of
                // leaving null.
                GH_Boolean linTX = new Grasshopper.Kernel.Types.GH_Boolean(false), linTY = new Grasshopper.Kernel.Types.GH_Boolean(false), linTZ = new Grasshopper.Kernel.Types.GH_Boolean(false), ratRX = new Grasshopper.Kernel.Types.GH_Boolean(false), ratRY = new Grasshopper.Kernel.Types.GH_Boolean(false), ratRZ = new Grasshopper.Kernel.Types.GH_Boolean(false);
                GH_Number linSX = new Grasshopper.Kernel.Types.GH_Number(0.0), linSY = new Grasshopper.Kernel.Types.GH_Number(0.0), linSZ = new Grasshopper.Kernel.Types.GH_Number(0.0), ratSX = new Grasshopper.Kernel.Types.GH_Number(0.0), ratSY = new Grasshopper.Kernel.Types.GH_Number(0.0), ratSZ = new Grasshopper.Kernel.Types.GH_Number(0.0);
                DA.GetData(1, ref linTX);
                DA.GetData(2, ref linTY);
                DA.GetData(3, ref linTZ); 
                DA.GetData(4, ref ratRX);
                DA.GetData(5, ref ratRY);
                DA.GetData(6, ref ratRZ);

                // Stiffness inputs 7 to 12 pair with flags 1 to 6 in the same X, Y, Z order,
                // linear first and then rotational.
                DA.GetData(7, ref linSX);
                DA.GetData(8, ref linSY);
                DA.GetData(9, ref linSZ);
                DA.GetData(10, ref ratSX);
                DA.GetData(11, ref ratSY);
                DA.GetData(12, ref ratSZ);

                IfcBoundaryCondition.IfcLinearStiffOrF LinearStiffnessX, LinearStiffnessY, LinearStiffnessZ;
                IfcBoundaryCondition.IfcRotationalStiffOrF RotationalStiffnessX, RotationalStiffnessY, RotationalStiffnessZ;

                // Filled by the IfcBoundaryNodeCondition constructor call and passed to setData
                // afterwards.
                var deltaIds = new List<int>();

                // The encoding depends on the schema version of GHConstants.ifcModel, so the same inputs
                // can give different stored values.
                if (GHConstants.ifcModel.ExportFlag == Schema.IFC2x3)
                {
                    // With IFC2x3 a fixed direction is stored as the measure -1.0 and a free
                    // one as its stiffness; for example, TConX true gives -1.0 whatever
                    // LinearStiffnessX holds, and false with 5000 gives 5000.
                    LinearStiffnessX = new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linTX.Value ? -1.0 : linSX.Value));
                    LinearStiffnessY = new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linTY.Value ? -1.0 : linSY.Value));
                    LinearStiffnessZ = new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linTZ.Value ? -1.0 : linSZ.Value));
                    RotationalStiffnessX = new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratRX.Value ? -1.0 : ratSX.Value));
                    RotationalStiffnessY = new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratRY.Value ? -1.0 : ratSY.Value));
                    RotationalStiffnessZ = new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratRZ.Value ? -1.0 : ratSZ.Value));
                }
                else
                {
                    // Outside IFC2x3, a fixed direction stores the flag true and drops its
                    // stiffness. For example, TConX true with 5000 stores true, while TConX false
                    // with 5000 stores the measure 5000.
                    LinearStiffnessX = (linTX.Value ? new IfcBoundaryCondition.IfcLinearStiffOrF(true) : new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linSX.Value)));
                    LinearStiffnessY = (linTY.Value ? new IfcBoundaryCondition.IfcLinearStiffOrF(true) : new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linSY.Value)));
                    LinearStiffnessZ = (linTZ.Value ? new IfcBoundaryCondition.IfcLinearStiffOrF(true) : new IfcBoundaryCondition.IfcLinearStiffOrF(new IfcLinearStiffnessMeasure(linSZ.Value)));
                    RotationalStiffnessX = (ratRX.Value ? new IfcBoundaryCondition.IfcRotationalStiffOrF(true) : new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratSX.Value)));
                    RotationalStiffnessY = (ratRY.Value ? new IfcBoundaryCondition.IfcRotationalStiffOrF(true) : new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratSY.Value)));
                    RotationalStiffnessZ = (ratRZ.Value ? new IfcBoundaryCondition.IfcRotationalStiffOrF(true) : new IfcBoundaryCondition.IfcRotationalStiffOrF(new IfcRotationalStiffnessMeasure(ratSZ.Value)));
                }



                // Whichever branch ran, all six values go into a condition created in
                // GHConstants.ifcModel, not in the model of any connected input.
                var ifcJoint = new IfcBoundaryNodeCondition(GHConstants.ifcModel, name.Value, LinearStiffnessX, LinearStiffnessY, LinearStiffnessZ, RotationalStiffnessX, RotationalStiffnessY, RotationalStiffnessZ, deltaIds);
                var gJoint = new GH_IFCBoundaryNodeCondition(ifcJoint);

                // setData gets the ids only after the condition has been constructed with them.
                setData(deltaIds);
                DA.SetData(0, gJoint);

            }
            catch (Exception e)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Script-Error: " + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid { get { return new Guid("ec65c34b-ad94-40c8-bfea-7aeaf69d76a4"); } }
        protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.qeg; } }
    }
}
