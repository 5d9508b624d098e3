using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Component that places an IfcActuator in a spatial structure element with a geometric
    /// representation and an optional actuator type.
    /// </summary>
    public class ggCreateIFCActuatorElement : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateIFCActuatorElement class.
        /// </summary>
        public ggCreateIFCActuatorElement()
          : base(Strings.GUID_PREFIX+ "ggCreateIFCActuatorElement", "ggCreateIFCActuatorElement", "ggCreateIFCActuatorElement", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC+ Strings.SUBCATEGORY_NAME_BUILTELEMENTS)
        {
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Input order matters: SolveInstance reads these by index 0 to 3.
            pManager.AddGeometryParameter("Representation", "Rp", "IfcRepresentationItem", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "n", "IfcLabel", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Reference Box", "bb", "Aabb", GH_ParamAccess.item);
            ParamIfcActuatorType papt = new ParamIfcActuatorType();
            pManager.AddParameter(papt, "ActuatorType", "T", "IfcActuatorType", GH_ParamAccess.item);

            // Name (1) and type (3) are optional; representation (0) and the reference box (2) are
            // required.
            pManager[1].Optional = pManager[3].Optional = true;
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcActuator", "Ia", "IfcActuator", GH_ParamAccess.item);
        }

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationItem ghRp = null;
            if (!DA.GetData(0, ref ghRp)) return;

            // Starts as an empty GH_String so an unconnected name input yields an empty name
            // rather than null.
            Grasshopper.Kernel.Types.GH_String gName = new Grasshopper.Kernel.Types.GH_String("");
            DA.GetData(1, ref gName);

            GH_IFCSpatialStructureElement ghSSE = null;
            // Input 2 is read as a spatial structure element although it is registered as a
            // geometry parameter named Reference Box; a missing or failed value stops solving.
            if (!DA.GetData(2, ref ghSSE)) return;

            // When input 3 is empty, the default-constructed type value is used as the predefined
            // type.
            GH_IFCActuatorType ghPreType = new GH_IFCActuatorType();
            DA.GetData(3, ref ghPreType);

            List<int> indices = new List<int>();
            // The second and fourth constructor arguments are passed as null; indices is filled
            // during construction.
            var _Ia = new IfcActuator((IfcProduct)ghSSE.Value,null,(IfcRepresentationItem)ghRp.Value,null,indices)
            {
                Guid = getGuid(""),
                Name = gName.Value,
                PredefinedType = ghPreType.Value,
            };

            var Ia = new GH_IFCElement(_Ia);
            // setData runs after construction so it receives the indices the IfcActuator filled.
            setData(indices);
            DA.SetData(0, Ia);
        }

        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.Iobj_ActuatorType_24; }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("f5bbeb6c-36a6-4dca-8e9c-03b803da139b"); }
        }
    }
}
