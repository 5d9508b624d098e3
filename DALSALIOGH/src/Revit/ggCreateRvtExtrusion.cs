/*
 * Extrudes a Brep or a curve along a vector into an extruded area solid in the shared Revit-export
 * model and outputs it wrapped as GH_IFCSweptAreaSolid. Both inputs are required. SolveInstance
 * chooses the conversion by what the geometry casts to and passes the document's absolute model
 * tolerance. The ids list is handed to setData only when a solid was produced.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using DALSALIO.GH;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRvtExtrusion : ggGHComp 
    {
        public ggCreateRvtExtrusion(): base( aba.hwq + acf.pmp(151624),
                                             acf.pmp(151622),
                                             acf.pmp(151647),
                                             aba.hvz,
                                             aba.hws)
        {

        }
        
        public override Grasshopper.Kernel.GH_Exposure Exposure
        { get { return GH_Exposure.senary; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(acf.pmp(22004), acf.pmp(112340), acf.pmp(151674), GH_ParamAccess.item);
            pManager.AddVectorParameter(acf.pmp(102327), acf.pmp(9244), acf.pmp(161399), GH_ParamAccess.item);
            
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(acf.pmp(151568), acf.pmp(111775), acf.pmp(151587), GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            IGH_Goo obj = null;
            Vector3d v = Vector3d.Unset;

            // The vector is read first; because of the &&, a missing vector skips reading the
            // geometry, and the solve ends with no output and no message.
            if(!(DA.GetData(1, ref v) && DA.GetData(0, ref obj)))
            {
                return;
            }

            var ids = new List<int>();

            // The Brep cast is tried first, so a value that casts to both Brep and Curve takes the
            // Brep path.
            if(obj.CastTo<Brep>(out Brep brep))
            {
                // The conversion works on a duplicate, so anything done to the Brep during
                // conversion stays off the input value.
                Brep brep2 = brep.DuplicateBrep();
                var rvtSweptSolid = IfcExtrudedAreaSolid.FromBrepAlongVector( GHConstants.rvtModel, brep2, v, ids, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance );

                // A null result is reported as an error and ends the solve before setData is
                // called, so nothing is output.
                if(rvtSweptSolid is null)
                {
                    AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(163032) );
                    return;
                }

                setData(ids);
                DA.SetData(0, new GH_IFCSweptAreaSolid(rvtSweptSolid) );
            }
            else if(obj.CastTo<Curve>(out Curve curve))
            {
                Curve curve2 = curve.DuplicateCurve();
                // The curve path mirrors the Brep path, on a duplicated curve and with an empty
                // string as the fourth argument.
                var rvtSweptSolid = IfcExtrudedAreaSolid.FromCurveAlongVector( GHConstants.rvtModel, curve2, v, "", ids, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance );

                if(rvtSweptSolid is null)
                {
                    AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(163032) );
                    return;
                }

                setData(ids);
                DA.SetData(0, new GH_IFCSweptAreaSolid(rvtSweptSolid) );
            }
            else
            {
                // Geometry that casts to neither Brep nor Curve gets an error and no output.
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(162963) );
                return;
            }


        }
        
        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(151603)); } }
        
        protected override System.Drawing.Bitmap Icon 
        { get { return Properties.Resources.qfy; } }

        }
}
