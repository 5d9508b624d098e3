/*
 * Builds an IFC Pset_WallCommon property set from ten optional inputs on a Grasshopper component.
 * The inputs are registered in a fixed order that SolveInstance reads back by index. Each present
 * value becomes a named IfcPropertySingleValue with an IFC value type chosen per input:
 * identifier, label, boolean or real. All IFC objects made in one solve share the data1 list,
 * which goes to setData once the set is built. If no input has a value, nothing is output.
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
    /// Allows to create the common IFC property set for an IfcWall.
    /// </summary>  
    public class ggCreateIFCWallCommonPset : ggGHComp
    {
        #region Fields (0) 

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCWallCommonPset()
            : base
              (prireVik.DisplayName + "Wall Common Pset",
              "WallCommonPset",
              "Creates the common property set for an IfcWall",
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
        public override Guid ComponentGuid { get { return new Guid("{BAC59D80-4826-4164-B6E6-88FF37309C23}"); } }
        /// <summary>
        /// Return component image
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ggWallCommonPSet_24;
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
            // SolveInstance reads these inputs by position, so the order here is binding. Index 7
            // is the flag input and index 8 is Is External.
            pManager.AddTextParameter("Reference", "R", "Reference of the IfcWall in the computer aided design system", GH_ParamAccess.item);
            pManager.AddTextParameter("Project Description", "PD", "A description of the IfcWall with respect to the whole project.", GH_ParamAccess.item);
            pManager.AddTextParameter("Status", "S", "The current status of the IfcWall", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Acoustic Rating", "AR", "Acoustical rating describing whether the acoustic properties comply with a specified sound transmission class", GH_ParamAccess.item);
            pManager.AddTextParameter("Fire Rating", "FR", "Fire rating describing whether the fire resistance properties comply with a specify fire rating", GH_ParamAccess.item);
            pManager.AddNumberParameter("Heat Transfer Coefficient", "HTC", "Coefficient describing heat transfer through the IfcWall for specific temperatures.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Is Defining Type", "IsDefType", "If TRUE, the property set instance provides the default values for the property set usage. It does not define a particular set of property values for an individual IfcWall instance", GH_ParamAccess.item);
            pManager.AddBooleanParameter("WallCommonPset_Flag", "WallCommonPset_Flag", "WallCommonPset_Flag", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Is External", "IsExt", "Whether the IfcWall is an external wall", GH_ParamAccess.item);
            pManager.AddBooleanParameter("WallCommonPset_Link", "WallCommonPset_Link", "WallCommonPset_Link", GH_ParamAccess.item);
            // The loop covers indices 0 to 9, which are exactly the ten parameters added above.
            // Adding an input requires raising the bound, or the new input stays required.
            for (int i = 0; i < 10; i++ )

                pManager[i].Optional = true;
        }

        /// <summary>
        /// Registers the output parameters of this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // The single output holds the GH_IFCPropertySet wrapper, or nothing when no property
            // was supplied.
            pManager.AddGenericParameter("IfcPropertySet", "IfcPropertySet", "IfcPropertySet", GH_ParamAccess.item);
        }

        /// <summary>
        /// Function containing all the actions of this component.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base component's solve step runs first, before any inputs are fetched.
            base.SolveInstance(DA);

            // All holders start as null, because GetData does not assign them when an optional
            // input is empty. The null checks below depend on that.
            GH_String Reference = null; GH_String ProjectDescription = null; GH_String Status = null; GH_String FireRating = null;
            GH_Boolean AcousticRating = null; GH_Boolean isExt = null; GH_Boolean isDef = null; GH_Boolean WallCommonPset_Flag = null;
            GH_Number HeatTransferCoefficient = null; GH_Boolean WallCommonPset_Link = null;

            // Indices follow the registration order exactly. For example, GetData(8) fills isExt
            // and GetData(9) fills WallCommonPset_Link.
            DA.GetData(0, ref Reference); DA.GetData(1, ref ProjectDescription); DA.GetData(2, ref Status);
            DA.GetData(3, ref AcousticRating); DA.GetData(4, ref FireRating); DA.GetData(5, ref HeatTransferCoefficient);
            DA.GetData(6, ref isDef); DA.GetData(7, ref WallCommonPset_Flag); DA.GetData(8, ref isExt); DA.GetData(9, ref WallCommonPset_Link); 

            // One data1 list per solve is shared by every property, by the set and by the final
            // setData call.
            List<int> data1 = new List<int>();
            // Properties are appended in input order, and only for inputs that returned data.
            // Supplying Reference and Fire Rating alone yields a two-entry set.
            List<IfcProperty> properties = new List<IfcProperty>();
            // Reference uses IfcIdentifier, whereas Project Description, Status and Fire Rating
            // use IfcLabel.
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
            // The numeric input is stored as an IfcReal.
            if (HeatTransferCoefficient != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "HeatTransferCoefficient", "", new IfcReal(HeatTransferCoefficient.Value), null, data1));
            if (isDef != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsDefinedBy", "", new IfcBoolean(isDef.Value), null, data1));
            // The flag input is written under its own name, WallCommonPset_Flag, as an IfcBoolean.
            if (WallCommonPset_Flag != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "WallCommonPset_Flag", "", new IfcBoolean(WallCommonPset_Flag.Value), null, data1));
            if (isExt != null)
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(isExt.Value), null, data1));
            if (WallCommonPset_Link != null)
                if (WallCommonPset_Link != null) properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "LoadBearing", "", new IfcBoolean(WallCommonPset_Link.Value), null, data1));


            // No set is built without at least one property, so an unconfigured component leaves
            // output 0 empty.
            if (properties.Count > 0)
            {
                // The set is named Pset_WallCommon regardless of which properties are present.
                IfcPropertySet pset = new IfcPropertySet("Pset_WallCommon", properties, data1);

                GH_IFCPropertySet goo = new GH_IFCPropertySet(pset);
                // setData receives data1 only after every IFC object of this solve has been
                // constructed with it.
                setData(data1);
                DA.SetData(0, goo);
            }
        }

        #endregion Methods 
    }
}
