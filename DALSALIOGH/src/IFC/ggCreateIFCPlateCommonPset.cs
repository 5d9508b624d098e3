/*
 * Collects up to seven optional plate inputs into IFC single-value properties and wraps them in
 * one property set for output. Text inputs are read as plain strings, while the two booleans and
 * the number are read as goo wrappers. In either form, null means the input gave nothing and that
 * property is left out. Properties are added in input order, and the set is built only when at
 * least one exists.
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
    public class ggCreateIFCPlateCommonPset : ggGHComp
    {
        public ggCreateIFCPlateCommonPset()
          : base("IfcPlateTypeCommon", "Custom PSet", "Create Custom PSet as IfcQuantity for IfcPlate",
                ggZenrovikCommand.Category, string.Concat(ggZenrovikCommand.SubCategoryPrefix, "Types"))
        {
        }

        /// <summary>
        /// Puts the component in the third exposure group and also flags it obscure.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.tertiary | GH_Exposure.obscure;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Indices read in SolveInstance: 0 Reference, 1 Acoustic Rating, 2 IsExternal, 3
            // LoadBearing, 4 Finish Surface, 5 Fire Rating, 6 Thermal Rating.
            int which = pManager.AddTextParameter("Reference", "Reference", "Reference for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Acoustic Rating", "Acoustic Rating", "Acoustic Rating for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsExternal", "IsExternal", "Is External for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddBooleanParameter("LoadBearing", "LoadBearing", "Load Bearing for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Finish Surface", "Finish Surface", "Finish Surface for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddTextParameter("Fire Rating", "Fire Rating", "Fire rating for the IFC PSet.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thermal Rating", "Thermal Rating", " Rating for the IFC PSet.", GH_ParamAccess.item);
            // All seven inputs are optional. The loop bound must match the number of inputs
            // registered above.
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

            // The strings start as null. A connected empty text becomes a non-null empty string
            // and still creates a property.
            string reference = null;
            string acoustic = null, fireRating = null, finishsurface = null;
            GH_Boolean isExt = null, loadBear = null;
            GH_Number thermRating = null;
            DA.GetData(0, ref reference);
            DA.GetData(1, ref acoustic);
            DA.GetData(2, ref isExt);
            DA.GetData(3, ref loadBear);
            DA.GetData(4, ref finishsurface);
            DA.GetData(5, ref fireRating);
            DA.GetData(6, ref thermRating);
            // The same entityIds list is handed to every created IFC object and then passed to
            // setData, so all of them share one record.
            List<int> entityIds = new List<int>();
            List<IfcProperty> properties = new List<IfcProperty>();
            if (reference != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Reference", "", new IfcIdentifier(reference), null, entityIds));
            }
            if (acoustic != null)
            {
                // Acoustic Rating is stored as an IfcIdentifier here, like Reference, while Finish
                // Surface and Fire Rating below become IfcLabel values.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Acoustic Rating", "", new IfcIdentifier(acoustic), null, entityIds));
            }
            if (isExt != null)
            {
                // A false IsExternal or LoadBearing still adds a property, because only a missing
                // input is skipped.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExternal", "", new IfcBoolean(isExt.Value), null, entityIds));
            }
            if (loadBear != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "LoadBearing", "", new IfcBoolean(loadBear.Value), null, entityIds));
            }
            if (finishsurface != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Finish Surface", "", new IfcLabel(finishsurface), null, entityIds));
            }
            if (fireRating != null)
            {
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Fire Rating", "", new IfcLabel(fireRating), null, entityIds));
            }
            if (thermRating != null)
            {
                // The number is wrapped unchanged, so 0.5 gives a Thermal Rating of 0.5.
                properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Thermal Rating", "", new IfcPositiveRatioMeasure(thermRating.Value), null, entityIds));
            }
            // With nothing collected, the method ends with no output and no setData call.
            if (properties.Count > 0)
            {
                // The set name is a fixed string and is not taken from any input.
                IfcPropertySet pset = new IfcPropertySet("Custom Plate Properties", properties, entityIds);
                GH_IFCPropertySet m = new GH_IFCPropertySet(pset);
                // setData gets the list shared by every property and the set before the output is
                // set.
                setData(entityIds);
                DA.SetData(0, m);
            }
        }

        public override Guid ComponentGuid => new Guid("A2D11AA9-C7D2-40B6-B0A6-9C61016D2355");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qdo;
    }
}
