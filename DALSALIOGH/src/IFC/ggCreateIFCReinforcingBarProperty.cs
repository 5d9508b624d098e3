/*
 * Builds a reinforcing bar property object from a bar diameter, an IFC material, an optional
 * cross-section area and three integer inputs shown as enum drop-down lists. When no area is
 * supplied, the area is that of a circle of the given diameter. When an area is supplied, it is
 * divided by the factor for the chosen area unit. Diameter and material are required; without
 * either, the component outputs nothing.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCReinforcingBarProperty : ggCreateIFCElementGeneric
  {
    public ggCreateIFCReinforcingBarProperty() : base(prireVikCategory.ggCategoryId + @"Element", @"CreateReinforcingBarProperty", @"CreateReinforcingBarProperty", prireVikCategory.SubCategoryName, prireVikCategory.DisciplineName + @" Dev.")
    {
    }

    public override GH_Exposure Exposure { get { return GH_Exposure.senary; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      // idx ends up as the index of Area, which is 2, so idx + 1, idx + 2 and idx + 3 below
      // address the unit, type and surface inputs at 3, 4 and 5.
      int idx = pManager.AddNumberParameter(@"diameter", @"d", @"diameter", GH_ParamAccess.item);
      idx = pManager.AddGenericParameter(@"material", @"material", @"material", GH_ParamAccess.item);
      idx = pManager.AddNumberParameter(@"Area", @"Area", @"Area", GH_ParamAccess.item);
      string[] areaNames = System.Enum.GetNames(typeof(Units.Area));
      var activeUnits = RhinoDoc.ActiveDoc.ModelUnitSystem;
      // The unit default follows the document active when the inputs are registered: inch2 for
      // inch, foot or yard models, and cm2 for every other unit system.
      var defaultArea = (activeUnits == UnitSystem.Inches || activeUnits == UnitSystem.Feet || activeUnits == UnitSystem.Yards) ? Units.Area.inch2 : Units.Area.cm2;
      pManager.AddIntegerParameter(@"In/Out units: ", @" Options", @" units: " + ggGHBasic.concatenateEnumNames(areaNames), GH_ParamAccess.item, (int)defaultArea);
      ggGHBasic.setGHParameterAsEnumDropDownList(pManager[idx + 1] as Grasshopper.Kernel.Parameters.Param_Integer, areaNames);

      string[] reinforcingBarTypeNames = System.Enum.GetNames(typeof(IfcReinforcingBarTypeEnum));
      pManager.AddIntegerParameter(@"type", @"t", @"Predefined types of reinforcing bar: " + ggGHBasic.concatenateEnumNames(reinforcingBarTypeNames), GH_ParamAccess.item, (int)IfcReinforcingBarTypeEnum.NOTDEFINED);
      ggGHBasic.setGHParameterAsEnumDropDownList(pManager[idx + 2] as Grasshopper.Kernel.Parameters.Param_Integer, reinforcingBarTypeNames);

      string[] reinforcingBarSurfaceNames = System.Enum.GetNames(typeof(IfcReinforcingBarSurfaceEnum));
      pManager.AddIntegerParameter(@"surface", @"s", @"Predefined types of reinforcing bar surface indicators: " + ggGHBasic.concatenateEnumNames(reinforcingBarSurfaceNames), GH_ParamAccess.item, (int)IfcReinforcingBarSurfaceEnum.TEXTURED);
      ggGHBasic.setGHParameterAsEnumDropDownList(pManager[idx + 3] as Grasshopper.Kernel.Parameters.Param_Integer, reinforcingBarSurfaceNames);
      // Only Area is optional; the unit, type and surface inputs carry defaults, while diameter
      // and material must be connected.
      pManager[2].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter("IFC object", "IFC", "IFC object reinforcing bar property", GH_ParamAccess.item);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      double d = 0;
      if (DA.GetData(0, ref d))
      {
        GH_IFCMaterial material = null;
        if (DA.GetData(1, ref material))
        {
          // Default area of a circular bar, in squared diameter units: d = 12 gives 3.1416 * 144 /
          // 4 ≈ 113.1.
          double a = Math.PI * d * d / 4.0;
          int i = 0;
          // The && short-circuits, so the unit input is read and the area divided only when an
          // Area value was actually supplied; the computed circular default is never rescaled.
          if (DA.GetData(2, ref a) && DA.GetData(3, ref i))
          {
            // mm2 is only an initial value; the cast below replaces it with the selected unit.
            var areaUnit = Units.Area.mm2;
            try
            {
              areaUnit = (Units.Area)i;
            }
            catch (Exception) { }
            a /= Units.getAreaUnitFactor(areaUnit);
          }
          // The variable i is reused for each enum input; each enum keeps its default unless
          // GetData for its own input succeeds.
          IfcReinforcingBarTypeEnum reinforcingBarType = IfcReinforcingBarTypeEnum.NOTDEFINED;
          if (DA.GetData(4, ref i))
          {
            try
            {
              reinforcingBarType = (IfcReinforcingBarTypeEnum)i;
            }
            catch (Exception) { }
          }
          IfcReinforcingBarSurfaceEnum reinforcingBarSurface = IfcReinforcingBarSurfaceEnum.TEXTURED;
          if (DA.GetData(5, ref i))
          {
            try
            {
              reinforcingBarSurface = (IfcReinforcingBarSurfaceEnum)i;
            }
            catch (Exception) { }
          }
          var historyIds = new List<int>();
          // material.Value is converted with as, so a wrapped value that is not an IfcMaterial
          // reaches the constructor as null.
          var result = new IFCReinforcingBarProperty(GHConstants.ifcModel, d, material.Value as IfcMaterial, a, reinforcingBarType, reinforcingBarSurface, historyIds);

          DA.SetData(0, new GH_IFCReinforcingBarProperty(result));
        }
      }
    }
    public override Guid ComponentGuid { get { return new Guid(@"{731cbf79-baa8-4b3f-be98-608f94316abf}"); } }
    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.ggReinforcingBarType; } }
  }
}
