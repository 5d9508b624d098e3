/*
 * Grasshopper component, hidden from the toolbar, that packages a single bar diameter, a
 * cross-sectional area, a role and a surface into an IFC reinforcing bar property for the rebar
 * component. The diameter is scaled by GGRhino.mScaleFromCAD. The area defaults to the circle area
 * of that scaled diameter unless both an explicit area and a unit are supplied. Output appears
 * only when the diameter, role and surface are all read, and the material is always passed as
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino;
using Rhino.Geometry;
using Rhino.DocObjects;
using Rhino.Collections;
using GH_IO;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.DALSALIORhino;
using DALSALIO.GH.Structure;
using DALSALIO.IFC;
    
    
namespace DALSALIO.GH.IFC
{
    
    public class ggCreateIFCReinforcingBarPropertySS : ggCreateIFCElementGeneric
    {
        
        public ggCreateIFCReinforcingBarPropertySS() : 
                base((IfcCommon.NamePrefix + "Create IFC Reinforcing Bar Property"), "RebarProperty", "Create IFC Reinforcing Bar Property with\nsingle diameter and cross-sectional area", IfcCommon.Category, (IfcCommon.SubCategoryPrefix + "reinforcement")) {
        }
        
        public override GH_Exposure Exposure {
            get {
                return GH_Exposure.hidden;
            }
        }
        
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            pManager.AddNumberParameter("Diameter", "Type", "Diameter", GH_ParamAccess.item);
            pManager.AddNumberParameter("Cross Sectional Area", "A", "Cross Sectional Area", GH_ParamAccess.item);
            ParamAreaUnit paramAreaUnit = new ParamAreaUnit();
            paramAreaUnit.PersistentData.Append(new GH_AreaUnit());
            pManager.AddParameter(paramAreaUnit, "Unit", "u", "Unit", GH_ParamAccess.item);
            ParamIfcReinforcingBarRole paramIfcReinforcingBarRole = new ParamIfcReinforcingBarRole();
            paramIfcReinforcingBarRole.PersistentData.Append(new GH_IFCReinforcingBarRole());
            pManager.AddParameter(paramIfcReinforcingBarRole, "Role", "i", "Role", GH_ParamAccess.item);
            ParamIfcReinforcingBarSurface paramIfcReinforcingBarSurface = new ParamIfcReinforcingBarSurface();
            paramIfcReinforcingBarSurface.PersistentData.Append(new GH_IFCReinforcingBarSurface());
            pManager.AddParameter(paramIfcReinforcingBarSurface, "Surface", "SS", "Surface", GH_ParamAccess.item);
            // Inputs 1 to 4 are optional. The unit, role and surface inputs also carry default
            // persistent values, so they normally supply data even when unwired.
            pManager[1].Optional = (pManager[2].Optional = (pManager[3].Optional = pManager[4].Optional = true));
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGenericParameter("Prop Rebar", "prReb", "IFC Reinforcing Bar Property", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_Number diameter = null;
            if (!DA.GetData(0, ref diameter)) {
                return;
            }
            // The scaled diameter is both stored in the property and used for the default area.
            double d = (diameter.Value * GGRhino.mScaleFromCAD);
            // The default area is πd²/4 of the scaled diameter; for example, d = 0.02 gives about
            // 0.000314.
            double crossSectionArea = ((Math.PI * d) * d / 4.0);
            GH_Number area = null;
            if (DA.GetData(1, ref area)) {
                GH_AreaUnit unit = null;
                // An explicit area replaces the default only when a unit is also read; without a
                // unit, the computed area stays.
                if (DA.GetData(2, ref unit)) {
                    double factor = 1.0;
                    if (unit.Value != AreaUnit.Unset) {
                        factor = Units.getAreaUnitFactor(unit.Value);
                    }
                    // The given area is divided by the unit factor and is not scaled by
                    // mScaleFromCAD. An Unset unit keeps the factor at 1, so the area passes
                    // through unchanged.
                    crossSectionArea = (area.Value / factor);
                }
            }
            GH_IFCReinforcingBarRole role = null;
            // A role is required, so a wired but empty Role input stops here with no output.
            if (!DA.GetData(3, ref role)) {
                return;
            }
            GH_IFCReinforcingBarSurface surface = null;
            // If no surface is read, the method ends without setting any output and without a
            // message.
            if (DA.GetData(4, ref surface)) {
                List<int> list = new List<int>();
                // The property is built against IfcCommon.Database from the scaled diameter and
                // the chosen area.
                IFCReinforcingBarProperty property = new IFCReinforcingBarProperty(IfcCommon.Database, d, ((IfcMaterial) null), crossSectionArea, role.Value, surface.Value, list);
                DA.SetData(0, new GH_IFCReinforcingBarProperty(property));
            }
        }
        
        public override Guid ComponentGuid {
            get {
                return new Guid("134CF226-5576-4DE8-ABB5-BCB9D2969900");
            }
        }
        
        protected override System.Drawing.Bitmap Icon {
            get {
                return DALSALIO.Properties.Resources.qfm;
            }
        }
    }
}
