/*
 * Turns up to seven optional Grasshopper inputs for a curtain wall type into IFC single-value
 * properties and bundles them into one property set for the single output. SolveInstance reads
 * every input into a Grasshopper goo wrapper, and a wrapper that stays null means that input gave
 * nothing, so its property is skipped. Properties are added in input order. Each property and the
 * set receive the same entityIds list, which is then handed to setData. When no input yields a
 * value, no set is built and the output stays empty.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurtainWallCommonPset : ggGHComp
    {
        public ggCreateIFCCurtainWallCommonPset()
          : base("IfcCurtainWallTypeCommon", "Custom PSet", "Create Custom PSet as IfcProperty for IfcCurtainWallType",
                ggZenrovikCommand.Category, string.Concat(ggZenrovikCommand.SubCategoryPrefix, "Types"))
        {
        }

        /// <summary>
        /// Puts the component in the fifth exposure group and also flags it obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quinary | GH_Exposure.obscure;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input order fixes the indices read in SolveInstance: 0 Reference, 1 Finish Surface,
            // 2 Fire Rating, 3 Glare Control, 4 Acoustic Rating, 5 Thermal Rating, 6 IsExternal.
            // Reordering these calls needs matching GetData indices.
            int which = pManager.AddTextParameter("Reference", "Reference", "Reference for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Finish Surface", "Finish Surface", "Finish Surface for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Fire Rating", "Fire Rating", "Fire rating for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("Glare Control", "Glare Control", "Glare Control for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Acoustic Rating", "Acoustic Rating", "Acoustic Rating for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thermal Rating", "Thermal Rating", " Rating for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsExternal", "IsExternal", "Is External for the IFC PSet.", GH_ParamAccess.item);
            // All seven inputs are optional, so the component solves with any subset connected.
            // The loop bound must match the number of inputs registered above.
            for (int index = 0; index < 7; index++)
                pManager[index].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcPset", "IfcPset", "The IfcPropertyTemplate with the names and default values.", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Every wrapper starts as null and stays null unless GetData fills it, which is how
            // the checks below tell a missing input from an empty text or a false value.
            GH_String reference = null, finishsurface = null, fireRating = null, acoustic = null;
            GH_Boolean glare = null, extern1 = null;
            GH_Number thermRating = null;
            DA.GetData(0, ref reference);
            DA.GetData(1, ref finishsurface);
            DA.GetData(2, ref fireRating);
            DA.GetData(3, ref glare);
            DA.GetData(4, ref acoustic);
            DA.GetData(5, ref thermRating);
            DA.GetData(6, ref extern1);
            List<int> entityIds = new List<int>();
            List<IfcProperty> properties = new List<IfcProperty>();
            if (reference != null)
            {
                // Reference is stored as an IfcIdentifier, while the other text inputs become
                // IfcLabel values. Each property gets an empty description and no unit.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", new IfcIdentifier(reference.Value), null, entityIds));
            }
            if (finishsurface != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Finish Surface", "", new IfcLabel(finishsurface.Value), null, entityIds));
            }
            if (fireRating != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Fire Rating", "", new IfcLabel(fireRating.Value), null, entityIds));
            }
            if (glare != null)
            {
                // A false Glare Control still adds a property, because only a missing input is
                // skipped.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Glare Control", "", new IfcBoolean(glare.Value), null, entityIds));
            }
            if (acoustic != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Acoustic Rating", "", new IfcLabel(acoustic.Value), null, entityIds));
            }
            if (thermRating != null)
            {
                // The number is wrapped unchanged as an IfcPositiveRatioMeasure. For example, 0.8
                // gives a Thermal Rating property holding 0.8.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Thermal Rating", "", new IfcPositiveRatioMeasure(thermRating.Value), null, entityIds));
            }
            if (extern1 != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(extern1.Value), null, entityIds));
            }

            // With no properties collected, the method ends without setting the output or calling
            // setData.
            if (properties.Count > 0)
            {
                // The set name is a fixed string and is not taken from any input.
                IfcPropertySet pset = new IfcPropertySet("Custom Plate Properties", properties, entityIds);
                GH_IFCPropertySet m = new GH_IFCPropertySet(pset);
                // setData receives the shared list only after every IFC object has been built with
                // it.
                setData(entityIds);
                DA.SetData(0, m);
            }
        }

        public override Guid ComponentGuid => new Guid("E1A5E0C1-44BF-464E-979B-EAE10EAE869B");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qdo;
    }
}
