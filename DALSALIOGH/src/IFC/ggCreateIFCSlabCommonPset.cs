/*
 * Builds an IFC Pset_SlabCommon property set from up to ten optional inputs on a Grasshopper
 * component. RegisterInputParams declares the inputs in a fixed order, and SolveInstance reads
 * them back by the same positions. Each supplied value becomes an IfcPropertySingleValue wrapped
 * in a matching IFC value type. Every IFC object built during one solve is handed the same data1
 * list, which then goes to setData before the wrapped set is emitted. When no input carries a
 * value, no set is built and the output stays empty.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Allows to create the common IFC property set for an IfcSlab.
    /// </summary>  
    public class ggCreateIFCSlabCommonPset : ggGHComp
    {
        #region Fields (0) 

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCSlabCommonPset()
            : base
              (prireVik.DisplayName + "Slab Common Pset",
              "SlabCommonPset",
              "Creates the common property set for an IfcSlab",
              prireVik.ShortDisplayName,
              prireVik.SubCategory + "Tag")
        { }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        /// The exposure of the component.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.secondary | GH_Exposure.obscure; } }
        /// <summary>
        /// Component unique identifier
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("{597B95D1-37CA-477A-A133-D06BDD4716BA}"); } }
        /// <summary>
        /// Return component image
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ggSlabCommonPSet_24;
            }
        }

        #endregion Properties 

        #region Methods (2) 

        // Protected Methods (2) 

        /// <summary>
        /// Registers the input parameters of this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registration order fixes the indices that SolveInstance passes to GetData. Inserting
            // or reordering a parameter here means every index there must shift to match.
            pManager.AddTextParameter("Reference", "R", "Reference of the IfcSlab in the computer aided design system", GH_ParamAccess.item);
            pManager.AddTextParameter("Project Description", "PD", "A description of the IfcSlab with respect to the whole project.", GH_ParamAccess.item);
            pManager.AddTextParameter("Status", "S", "The current status of the IfcSlab", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Acoustic Rating", "AR", "Acoustical rating describing whether the acoustic properties comply with a specified sound transmission class", GH_ParamAccess.item);
            pManager.AddTextParameter("Fire Rating", "FR", "Fire rating describing whether the fire resistance properties comply with a specify fire rating", GH_ParamAccess.item);
            pManager.AddNumberParameter("Heat Transfer Coefficient", "HTC", "Coefficient describing heat transfer through the IfcSlab for specific temperatures.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Is Defining Type", "IsDefType", "If TRUE, the property set instance provides the default values for the property set usage. It does not define a particular set of property values for an individual IfcSlab instance", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Is External", "IsExt", "Whether the IfcSlab is an external slab", GH_ParamAccess.item);
            pManager.AddBooleanParameter("SlabCommonPset_Link", "SlabCommonPset_Link", "SlabCommonPset_Link", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thermal Transmittance", "L", "The heat transfer coefficient of the slab, determined for steady-state conditions. Also referred as the U-Value", GH_ParamAccess.item);
            // Makes all ten inputs optional so the component still solves with nothing connected.
            // The bound must track the number of parameters added above; a smaller bound would
            // leave the later inputs required.
            for (int i = 0; i < 10; i++ )

                pManager[i].Optional = true;
        }

        /// <summary>
        /// Registers the output parameters of this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The single generic output carries the GH_IFCPropertySet wrapper that SolveInstance
            // builds.
            pManager.AddGenericParameter("IfcPropertySet", "IfcPropertySet", "IfcPropertySet", GH_ParamAccess.item);
        }

        /// <summary>
        /// Function containing all the actions of this component.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base solve step runs before any input is read.
            base.SolveInstance(DA);

            // Each holder starts as null. GetData leaves a holder untouched when its input has no
            // data, so a null value later means the input was not supplied.
            GH_String Reference = null; GH_String ProjectDescription = null; GH_String Status = null; GH_String FireRating = null;
            GH_Boolean AcousticRating = null; GH_Boolean isExt = null; GH_Boolean isDef = null;
            GH_Number HeatTransferCoefficient = null; GH_Boolean SlabCommonPset_Link = null; GH_Number thermalTransmittance = null;

            // These indices must match the registration order. For example, index 3 is the boolean
            // Acoustic Rating and index 4 is the text Fire Rating.
            DA.GetData(0, ref Reference); DA.GetData(1, ref ProjectDescription); DA.GetData(2, ref Status);
            DA.GetData(3, ref AcousticRating); DA.GetData(4, ref FireRating); DA.GetData(5, ref HeatTransferCoefficient);
            DA.GetData(6, ref isDef); DA.GetData(7, ref isExt); DA.GetData(8, ref SlabCommonPset_Link);
            DA.GetData(9, ref thermalTransmittance);

            // data1 is created anew on each solve. The same list is passed to every IFC
            // constructor in this call and then to setData.
            List<int> data1 = new List<int>();
            // Only supplied inputs become properties, so the set holds 0 to 10 entries in input
            // order. For example, supplying only Status and Is External gives two properties.
            List<IfcProperty> properties = new List<IfcProperty>();
            // Reference is stored as an IfcIdentifier, while the descriptive text inputs below use
            // IfcLabel.
            if (Reference != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", new IfcIdentifier(Reference.Value), null, data1));
            if (ProjectDescription != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "ProjectDescription", "", new IfcLabel(ProjectDescription.Value), null, data1));
            if (Status != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Status", "", new IfcLabel(Status.Value), null, data1));
            if (AcousticRating != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "AcousticRating", "", new IfcBoolean(AcousticRating.Value), null, data1));
            if (FireRating != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "FireRating", "", new IfcLabel(FireRating.Value), null, data1));
            // The heat transfer number is wrapped as a plain IfcReal. Thermal Transmittance below
            // uses the dedicated IfcThermalTransmittanceMeasure instead.
            if (HeatTransferCoefficient != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "HeatTransferCoefficient", "", new IfcReal(HeatTransferCoefficient.Value), null, data1));
            if (isDef != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsDefinedBy", "", new IfcBoolean(isDef.Value), null, data1));
            if (isExt != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(isExt.Value), null, data1));
            if (SlabCommonPset_Link != null)
                if (SlabCommonPset_Link != null) properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "LoadBearing", "", new IfcBoolean(SlabCommonPset_Link.Value), null, data1));
            if (thermalTransmittance != null)
                if (thermalTransmittance != null) properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "ThermalTransmittance", "", new IfcThermalTransmittanceMeasure(thermalTransmittance.Value), null, data1));

            // An empty set is never created. With no supplied input, output 0 receives no data on
            // this solve.
            if (properties.Count > 0)
            {
                // The set name is fixed, and its properties keep the order in which they were
                // added.
                IfcPropertySet pset = new IfcPropertySet("Pset_SlabCommon", properties, data1);

                GH_IFCPropertySet goo = new GH_IFCPropertySet(pset);
                // setData is called only after the set and its wrapper have been constructed with
                // data1, and before the output is assigned.
                setData(data1);
                DA.SetData(0, goo);
            }
        }

        #endregion Methods 

       
    }
}
