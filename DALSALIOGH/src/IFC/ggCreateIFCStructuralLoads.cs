/*
 * Defines four Grasshopper components for IFC structural analysis. Three build loads (point,
 * linear and planar) and attach them to an IFC structural load case. The fourth splits an analysis
 * model into its nodes, curve members and surface members. Each load component follows the same
 * sequence: read the load case, name, description, target items, load vector and flags, then scale
 * the vector by a unit factor. It then creates the load value object on GHConstants.ifcModel and
 * calls the load case's add method. One gIDs list is threaded through the load constructor, the
 * add call and finally setData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas.Interaction;
using Grasshopper.GUI;
using Rhino.Geometry;

using System.Windows.Forms;
using System.Drawing;
using Grasshopper.GUI.Canvas;

using DALSALIO.IFC;
using static acf;
using DALSALIO.GH.Structure;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Point-load component: applies one force vector and one moment vector to a list of structural
    /// point connections.
    /// </summary>
    public class ggCreateIFCStructuralLoadPoint : ggGHComp
    {
        public ggCreateIFCStructuralLoadPoint()
            : base(ComponentDefaults.NamePrefix + pmp(207415), pmp(202205), pmp(202196), ComponentDefaults.Category, ComponentDefaults.SubCategoryPrefix + pmp(211652))
        {
        }

        /// <summary>
        /// septenary places this component in the seventh exposure group of its Grasshopper tab,
        /// together with the other two load components.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        public override void ClearData()
        {
            base.ClearData();
        }

        /// <summary>
        /// Inputs 0 to 4 carry no usable default besides the empty strings, and input 4 (force) has
        /// none at all. Input 5 (moment) defaults to the zero vector, input 6 (local axis) to true.
        /// Inputs 7 and 8 get a persistent default unit object so they always yield a value even
        /// when unconnected.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(pmp(202231), pmp(202206), pmp(202117), GH_ParamAccess.item);
            pManager.AddTextParameter(pmp(202150), pmp(202137), pmp(202150), GH_ParamAccess.item, "");
            pManager.AddTextParameter(pmp(202137), pmp(202126), pmp(202137), GH_ParamAccess.item, "");
            pManager.AddGeometryParameter(pmp(202158), pmp(202041), pmp(202158), GH_ParamAccess.list);
            pManager.AddVectorParameter(pmp(202061), pmp(202040), pmp(202061), GH_ParamAccess.item);
            pManager.AddVectorParameter(pmp(202055), pmp(202055), pmp(202055), GH_ParamAccess.item, new Vector3d());
            pManager.AddBooleanParameter(pmp(202072), pmp(202066), pmp(202072), GH_ParamAccess.item, true);
            ParamForceUnit paramF = new ParamForceUnit();
            paramF.PersistentData.Append(new GH_ForceUnit());
            pManager.AddParameter(paramF, pmp(202068), pmp(202027), pmp(202025), GH_ParamAccess.item);
            ParamMomentUnit paramM = new ParamMomentUnit();
            paramM.PersistentData.Append(new GH_MomentUnit());
            pManager.AddParameter(paramM, pmp(202081), pmp(202027), pmp(202024), GH_ParamAccess.item);

            // Name and description may be left unconnected; the empty-string defaults then apply.
            pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(pmp(202108), pmp(43973), pmp(202011), GH_ParamAccess.item);
        }

        /// <summary>
        /// Each nested GetData acts as a guard: if the load case, the connection list, the force
        /// vector or either unit is missing, the method returns without setting any output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCStructuralLoadCase objR = null;
            if (DA.GetData(0, ref objR))
            {
                string Name = "";
                string Desc = "";
                DA.GetData(1, ref Name);
                DA.GetData(2, ref Desc);
                List<GH_IFCStructuralPointConnection> nodes = new List<GH_IFCStructuralPointConnection>();
                if (DA.GetDataList(3, nodes))
                {
                    GH_Vector Fi = null;
                    // Preset to zero so an unconnected or failed moment input still yields a valid
                    // vector for the division below.
                    GH_Vector Fj = new GH_Vector(new Vector3d(0,0,0));
                    if (DA.GetData(4, ref Fi))
                    {
                        DA.GetData(5, ref Fj);
                        bool LocalAxis = true;
                        DA.GetData(6, ref LocalAxis);
                        GH_ForceUnit iUnit = new GH_ForceUnit();
                        GH_MomentUnit jUnit = new GH_MomentUnit();
                        // Both unit reads must succeed; with the persistent defaults registered
                        // above this normally holds unless the inputs are connected to empty data.
                        if (DA.GetData(7, ref iUnit) && DA.GetData(8, ref jUnit))
                        {
                            double unitFactroF = 1;
                            double unitFactorM = 1;
                            // A Default unit leaves the factor at 1, so the vectors pass through
                            // unchanged. Otherwise Units supplies the factor. Force and moment are
                            // scaled independently, each by its own unit.
                            if (iUnit.Value != ForceUnitEnum.Default) { unitFactroF = Units.getForceUnitFactor(iUnit.Value); }
                            if (jUnit.Value != MomentUnitEnum.Default) { unitFactorM = Units.getMomentUnitFactor(jUnit.Value); }
                            // Vectors are divided by the factor: with a factor of 1000, a force of
                            // (0, 0, -5000) becomes (0, 0, -5).
                            Vector3d Fi_ = Fi.Value / unitFactroF;
                            Vector3d Fj_ = Fj.Value / unitFactorM;
                            List<int> gIDs = new List<int>();
                            IfcStructuralLoadCase ob = objR.Value as IfcStructuralLoadCase;
                            // The same gIDs list goes to the IfcStructuralLoadSingleForce
                            // constructor, to addPointLoad and later to setData. Connections whose
                            // Value is not an IfcStructuralPointConnection enter the list as null.
                            // addPointLoad returns one action per created load, and these become
                            // the output.
                            List<IfcStructuralPointAction> prods = ob.addPointLoad(Name, nodes.ConvertAll(p => p.Value as IfcStructuralPointConnection), new IfcStructuralLoadSingleForce(GHConstants.ifcModel, Name, Fi_, Fj_, gIDs), LocalAxis, gIDs);
                            // The description is only written when non-empty, so an unconnected
                            // description input leaves the actions' existing Description
                            // untouched.
                            if (!string.IsNullOrEmpty(Desc))
                                prods.ForEach(p => p.Description = Desc);
                            DA.SetDataList(0, prods.ConvertAll(p => new GH_IFCProduct(p as IfcProduct)));
                            setData(gIDs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grasshopper identifies saved component instances by this Guid, so the value returned
        /// must stay the same across builds or existing definitions lose the component.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid(pmp(202018)); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return ComponentDefaults.LoadIcon; }
        }
    }

    /// <summary>
    /// Linear-load component: applies a force-per-length vector to a list of structural curve
    /// members.
    /// </summary>
    public class ggCreateIFCStructuralLoadLinear : ggGHComp
    {
        public ggCreateIFCStructuralLoadLinear()
            : base(ComponentDefaults.NamePrefix + pmp(201947), pmp(201952), pmp(201983), ComponentDefaults.Category, ComponentDefaults.SubCategoryPrefix + pmp(211652))
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        public override void ClearData()
        {
            base.ClearData();
        }

        /// <summary>
        /// Input 5 (defaulting to true) and input 6 (defaulting to false) are passed to
        /// addLinearLoad in that order. There is only one unit input here, of force-per-length
        /// type.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(pmp(202231), pmp(202206), pmp(202117), GH_ParamAccess.item);
            pManager.AddTextParameter(pmp(202150), pmp(202137), pmp(202150), GH_ParamAccess.item, "");
            pManager.AddTextParameter(pmp(202137), pmp(202126), pmp(202137), GH_ParamAccess.item, "");
            pManager.AddGeometryParameter(pmp(201881), pmp(201893), pmp(201894), GH_ParamAccess.list);
            pManager.AddVectorParameter(pmp(201793), pmp(201773), pmp(201793), GH_ParamAccess.item);
            pManager.AddBooleanParameter(pmp(202072), pmp(201814), pmp(202072), GH_ParamAccess.item, true);
            pManager.AddBooleanParameter(pmp(201820), pmp(201802), pmp(201820), GH_ParamAccess.item, false);
            ParamForcePerLength paramF = new ParamForcePerLength();
            paramF.PersistentData.Append(new GH_ForcePerLength());
            pManager.AddParameter(paramF, pmp(202068), pmp(202027), pmp(202025), GH_ParamAccess.item);

            pManager[1].Optional = pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(pmp(201827), pmp(43973), pmp(201737), GH_ParamAccess.item);
        }

        /// <summary>
        /// Same guard chain as the point load: a missing load case, member list, load vector or
        /// unit ends the solve with no output.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCStructuralLoadCase objR = null;
            if (DA.GetData(0, ref objR))
            {
                string Name = "";
                string Desc = "";
                DA.GetData(1, ref Name);
                DA.GetData(2, ref Desc);
                List<GH_IFCStructuralCurveMember> nodes = new List<GH_IFCStructuralCurveMember>();
                if (DA.GetDataList(3, nodes))
                {
                    GH_Vector Vl = null;
                    if (DA.GetData(4, ref Vl))
                    {
                        // GH_Boolean wrappers preset to true and false, so unconnected inputs keep
                        // these values when read through .Value below.
                        GH_Boolean projL = new GH_Boolean(true);
                        GH_Boolean local = new GH_Boolean(false);
                        DA.GetData(5, ref projL);
                        DA.GetData( 6, ref local);
                        GH_ForcePerLength Fl_ = new GH_ForcePerLength();
                        if (DA.GetData(7, ref Fl_))
                        {
                            double unitFactoru = 1;
                            // A Default unit keeps the factor at 1; otherwise
                            // Units.getForcePerLengthUnitFactor provides it.
                            if (Fl_.Value != ForcePerLengthEnum.Default) { unitFactoru = Units.getForcePerLengthUnitFactor(Fl_.Value); }
                            // Unlike the point and planar components, the vector is multiplied
                            // here: with a factor of 2, (0, 0, -3) becomes (0, 0, -6).
                            Vector3d Vl_ = Vl.Value * unitFactoru;
                            List<int> gIDs = new List<int>();
                            IfcStructuralLoadCase ob = objR.Value as IfcStructuralLoadCase;
                            // IfcStructuralLoadLinearForce receives Vector3d.Zero as its second
                            // vector, so only the first vector carries load. The projection flag
                            // and local flag follow the member list and load object. Members whose
                            // Value is not an IfcStructuralCurveMember are passed as null.
                            List<IfcStructuralCurveAction> prods = ob.addLinearLoad(Name, nodes.ConvertAll(p => p.Value as IfcStructuralCurveMember), new IfcStructuralLoadLinearForce(GHConstants.ifcModel, Name, Vl_, Vector3d.Zero, gIDs), projL.Value, local.Value, gIDs);
                            if (!string.IsNullOrEmpty(Desc))
                                prods.ForEach(p => p.Description = Desc);
                            DA.SetDataList(0, prods.ConvertAll(p => new GH_IFCProduct(p as IfcProduct)));
                            setData(gIDs);
                        }
                    }
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(pmp(201751)); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return ComponentDefaults.LoadIcon; }
        }
    }

    /// <summary>
    /// Planar-load component: applies an area load vector to a list of structural surface members.
    /// </summary>
    public class ggCreateIFCStructuralLoadPlanar : ggGHComp
    {
        public ggCreateIFCStructuralLoadPlanar()
            : base(ComponentDefaults.NamePrefix + pmp(202696), pmp(202205), pmp(202709), ComponentDefaults.Category, ComponentDefaults.SubCategoryPrefix + pmp(211652))
        {
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

        public override void ClearData()
        {
            base.ClearData();
        }

        /// <summary>
        /// Inputs mirror the linear component. The unit input, however, is a force unit parameter
        /// with a persistent default rather than a force-per-length one.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(pmp(202231), pmp(9246), pmp(202117), GH_ParamAccess.item);
            pManager.AddTextParameter(pmp(107970), pmp(111097), pmp(107970), GH_ParamAccess.item, "");
            pManager.AddTextParameter(pmp(28935), pmp(9244), pmp(28935), GH_ParamAccess.item, "");
            pManager.AddGeometryParameter(pmp(202743), pmp(62609), pmp(202655), GH_ParamAccess.list);
            pManager.AddVectorParameter(pmp(202061), pmp(112873), pmp(202061), GH_ParamAccess.item);
            pManager.AddBooleanParameter(pmp(202072), pmp(108821), pmp(202072), GH_ParamAccess.item, true);
            pManager.AddBooleanParameter(pmp(201820), pmp(112340), pmp(201820), GH_ParamAccess.item, false);
            ParamForceUnit paramF = new ParamForceUnit();
            paramF.PersistentData.Append(new GH_ForceUnit());
            pManager.AddParameter(paramF, pmp(202068), pmp(112674), pmp(113625), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(pmp(202680), pmp(43973), pmp(202566), GH_ParamAccess.item);
        }

        /// <summary>
        /// Guard chain as in the other load components; failure at any step leaves the outputs
        /// unset.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_IFCStructuralLoadCase objR = null;
            if (DA.GetData(0, ref objR))
            {
                string Name = "";
                string Desc = "";
                DA.GetData(1, ref Name);
                DA.GetData(2, ref Desc);
                List<GH_IFCStructuralSurfaceMember> nodes = new List<GH_IFCStructuralSurfaceMember>();
                if (DA.GetDataList(3, nodes))
                {
                    GH_Vector Vl = null;
                    if (DA.GetData(4, ref Vl))
                    {
                        // Plain bools preset to true and false so unconnected flags fall back to
                        // these values.
                        bool projL = true;
                        bool changeE = false;
                        DA.GetData(5, ref projL);
                        DA.GetData(6, ref changeE);
                        GH_ForceUnit areaLoadUnit = new GH_ForceUnit();
                        if (DA.GetData(7, ref areaLoadUnit))
                        {
                            double unitFactroF = 1;
                            
                            // Only a non-Default force unit changes the factor; the area-load
                            // vector is then divided by it, exactly as the point force is.
                            if (areaLoadUnit.Value != ForceUnitEnum.Default) { unitFactroF = Units.getForceUnitFactor(areaLoadUnit.Value); }
                            Vector3d Vl_ = Vl.Value / unitFactroF;
                            List<int> gIDs = new List<int>();
                            IfcStructuralLoadCase ob = objR.Value as IfcStructuralLoadCase;
                            // IfcStructuralLoadPlanarForce takes a single vector, and addAreaLoad
                            // receives the projection and second flag after the load object. The
                            // shared gIDs list is passed to both, then to setData.
                            List<IfcStructuralPlanarAction> prods = ob.addAreaLoad(Name, nodes.ConvertAll(p => p.Value as IfcStructuralSurfaceMember), new IfcStructuralLoadPlanarForce(GHConstants.ifcModel, Name, Vl_, gIDs), projL, changeE, gIDs);
                            if (!string.IsNullOrEmpty(Desc))
                                prods.ForEach(p => p.Description = Desc);
                            DA.SetDataList(0, prods.ConvertAll(p => new GH_IFCProduct(p as IfcProduct)));
                            setData(gIDs);
                        }
                    }
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(pmp(202604)); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return ComponentDefaults.LoadIcon; }
        }
    }

    /// <summary>
    /// Component that takes an IFC structural analysis model and outputs its type text and its
    /// point, curve and surface items as separate lists.
    /// </summary>
    public class prireVikStructuralAnalysisModel : ggGHComp
    {
        public prireVikStructuralAnalysisModel()
            : base(ComponentDefaults.NamePrefix + pmp(202501), pmp(202555), pmp(202545), ComponentDefaults.Category, ComponentDefaults.SubCategoryPrefix + pmp(192729))
        {
            // Hidden suppresses the component's geometry preview in the Rhino viewport.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(pmp(211668), pmp(24079), pmp(211668), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter(pmp(29105), pmp(112340), pmp(29105), GH_ParamAccess.item);
            pManager.AddGeometryParameter(pmp(202475), pmp(112340), pmp(202475), GH_ParamAccess.list);
            pManager.AddGeometryParameter(pmp(202485), pmp(9246), pmp(202485), GH_ParamAccess.list);
            pManager.AddGeometryParameter(pmp(202387), pmp(62609), pmp(202387), GH_ParamAccess.list);
            pManager.AddGenericParameter(pmp(202431), pmp(43973), pmp(202431), GH_ParamAccess.list);
        }

        /// <summary>
        /// Base solve runs first, before any input is read, so whatever it does to this component
        /// happens even when no model is supplied.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCStructuralAnalysisModel objR = null;
            IfcStructuralAnalysisModel Model = null;
            // A hard cast: the model is set only when input 0 yields data, otherwise it stays null
            // and the else branch runs.
            if (DA.GetData(0, ref objR))
                Model = (IfcStructuralAnalysisModel)objR.Value;
            if (Model != null)
            {
                DA.SetData(0, Model.sType.ToString());
                // Each entity is tested as a point connection, then a curve member, then a surface
                // member. The continue ensures it lands in at most one list, and entities matching
                // none of the three are dropped. For example, a model holding two connections and
                // one curve member gives lists of length 2, 1 and 0.
                List<IfcStructuralItem> items = Model.getModelEntities();
                List<IfcStructuralPointConnection> pNodes = new List<IfcStructuralPointConnection>();
                List<IfcStructuralSurfaceMember> planarMembers = new List<IfcStructuralSurfaceMember>();
                List<IfcStructuralCurveMember> linearMembers = new List<IfcStructuralCurveMember>();
                foreach (IfcStructuralItem i in items)
                {
                    IfcStructuralPointConnection pNode = i as IfcStructuralPointConnection;
                    if (pNode != null) { pNodes.Add(pNode); continue; }
                    IfcStructuralCurveMember lMember = i as IfcStructuralCurveMember;
                    if (lMember != null) { linearMembers.Add(lMember); continue; }
                    IfcStructuralSurfaceMember pMember = i as IfcStructuralSurfaceMember;
                    if (pMember != null) { planarMembers.Add(pMember); continue; }
                }
                // Each IFC object is wrapped in its Grasshopper goo type so downstream load
                // components can read them from their typed list inputs.
                DA.SetDataList(1, pNodes.ConvertAll(p => new GH_IFCStructuralPointConnection(p)));
                DA.SetDataList(2, linearMembers.ConvertAll(p => new GH_IFCStructuralCurveMember(p)));
                DA.SetDataList(3, planarMembers.ConvertAll(p => new GH_IFCStructuralSurfaceMember(p)));
            }
            else
            {
                // Without a model, outputs 1 and 2 are set to null lists.
                DA.SetDataList(1, null);
                DA.SetDataList(2, null); 
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid(pmp(202311)); }
        }

        /// <summary>
        /// Uses its own resource icon instead of ComponentDefaults.LoadIcon, which the three load
        /// components share.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qgh; }
        }
    }
}
