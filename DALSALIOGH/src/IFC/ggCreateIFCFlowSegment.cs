/*
 * Creates an IFC flow segment from a host object, a flow segment type and a curve, picking the
 * geometry form from the curve's shape. When the host is a distribution system, that system is
 * passed to the segment and its spatial element is used as the product host. The curve is tested
 * in order as a line, an arc, a polyline and then a general curve, with the active Rhino
 * document's absolute tolerance used for the first two tests. Each branch copies the element
 * parameters onto the new segment, hands the shared entityIds list to setData and outputs the
 * segment as goo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using Rhino;

using DALSALIO.IFC;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Rhino.DocObjects;
using Grasshopper.Kernel.Data;
using System.IO;
using Rhino.FileIO;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFlowSegment : ggCreateIFCElementGeneric
    {
        public override GH_Exposure Exposure => GH_Exposure.tertiary;
        public ggCreateIFCFlowSegment()
          : base(Ds.ggFLOW, Cs.ggio, Ds.gec, Cs.tg, "Type") { }
        protected override void RegisterInputParams(GH_InputParamManager pManager) {
            // Input 0 is declared as geometry, but SolveInstance reads it as GH_IFCObject; element
            // parameters at index 1 are the only optional input.
            pManager.AddGeometryParameter(Ps.hrf, Fs.jau, Ns.hqt, GH_ParamAccess.item);
            pManager.AddGenericParameter(Fs.jia, Fs.jdm, Fs.jap, GH_ParamAccess.item);

            pManager.AddGenericParameter(Fs.jag, Ns.hwt, Fs.jag, GH_ParamAccess.item);
            pManager.AddCurveParameter(Es.hbf, Er.dxr, Fs.jaq, GH_ParamAccess.item);
            ParamIfcCardinalPointReference cardinalPoint = new ParamIfcCardinalPointReference();
            cardinalPoint.PersistentData.Append(new GH_IFCCardinalPointReference());
            // The cardinal point input starts with one default reference as persistent data, so
            // input 4 has a value unless the user removes it.
            pManager.AddParameter(cardinalPoint, Fs.jbk, Ms.hwp, Fs.jbk, GH_ParamAccess.item);
            pManager[1].Optional = true;
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
            pManager.AddGeometryParameter("Pipe", Er.dxt, "Pipe", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA) {
            base.SolveInstance(DA);
            GH_IFCObject def = null;
            if (!DA.GetData<GH_IFCObject>(0, ref def)) return;

            IfcObject ro = def.Value as IfcObject;
            // host stays null when the object is neither a product nor a distribution system, and
            // that null is passed on to the segment constructors.
            IfcProduct host = ro as IfcProduct;
            IfcDistributionSystem distributionSystem = ro as IfcDistributionSystem;
            // For a distribution system, the product host becomes its spatial element while
            // distributionSystem stays set; for any other object, distributionSystem is null.
            if (distributionSystem != null) host = distributionSystem.GetSpatialElement();

            GH_IFCElemParams elemParams = new GH_IFCElemParams();
            // Without element parameters, a default set is used, with its GUID taken from getGuid
            // on an empty string.
            if (!DA.GetData<GH_IFCElemParams>(1, ref elemParams)) elemParams.Value.Guid = getGuid(string.Empty);
            GH_IFCFlowSegmentType typeGoo = null;
            if (!DA.GetData<GH_IFCFlowSegmentType>(2, ref typeGoo)) return;
            IfcFlowSegmentType segmentType = typeGoo.Value as IfcFlowSegmentType;

            Grasshopper.Kernel.Types.GH_Curve curveGoo = null;
            if (!DA.GetData<Grasshopper.Kernel.Types.GH_Curve>(3, ref curveGoo)) return;
            GH_IFCCardinalPointReference cardinalPoint = new GH_IFCCardinalPointReference();
            DA.GetData<GH_IFCCardinalPointReference>(4, ref cardinalPoint);
            List<int> entityIds = new List<int>();

            // Lines are tested first, so a straight polyline also takes this branch:
            // (0,0,0)-(5,0,0)-(10,0,0) becomes the single line (0,0,0)-(10,0,0).
            if (curveGoo.Value.IsLinear(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
            {
                Line line = new Line(curveGoo.Value.PointAtStart, curveGoo.Value.PointAtEnd);
                // Only this branch builds through the type's CreateSegment, and a null result ends
                // the solve with no output.
                IfcFlowSegment segment = segmentType.CreateSegment(host, distributionSystem, line, cardinalPoint.Value, entityIds);
                if (segment == null) return;
                segment.Guid = elemParams.Value.Guid; segment.Name = elemParams.Value.Name; segment.Description = elemParams.Value.Description;
                segment.ObjectType = elemParams.Value.ObjectType; segment.Tag = elemParams.Value.Tag;
                GH_IFCFlowSegment segmentGoo = GH_IFCFlowSegment.Create(segment);
                setData(entityIds);
                DA.SetData(0, segmentGoo);
            }
            else
            {
                Arc arc = Arc.Unset;
                // Arc detection uses the same model tolerance, so a curve that matches an arc only
                // within that tolerance is treated as an arc.
                if (curveGoo.Value.TryGetArc(out arc, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                {
                    // The arc, polyline and general curve branches make a pipe segment for a pipe
                    // segment type and a plain flow segment for any other, as the line branch does.
                    IfcFlowSegment pipe = segmentType is IfcPipeSegmentType ? new IfcPipeSegment(host, (IfcPipeSegmentType)segmentType, distributionSystem, arc, cardinalPoint.Value, entityIds) : new IfcFlowSegment(host, segmentType, distributionSystem, arc, cardinalPoint.Value, entityIds);
                    pipe.Guid = elemParams.Value.Guid; pipe.Name = elemParams.Value.Name; pipe.Description = elemParams.Value.Description; pipe.ObjectType = elemParams.Value.ObjectType; pipe.Tag = elemParams.Value.Tag;
                    GH_IFCFlowSegment pipeGoo = GH_IFCFlowSegment.Create(pipe);
                    setData(entityIds);
                    DA.SetData(0, pipeGoo);
                }
                else
                {

                    Polyline polyline = new Polyline();
                    // TryGetPolyline takes no tolerance here, and the polyline constructors take
                    // no cardinal point, so input 4 has no effect on this branch.
                    if (curveGoo.Value.TryGetPolyline(out polyline))
                    {
                        IfcFlowSegment pipe = segmentType is IfcPipeSegmentType ? new IfcPipeSegment(host, (IfcPipeSegmentType)segmentType, distributionSystem, polyline, entityIds) : new IfcFlowSegment(host, segmentType, distributionSystem, polyline, entityIds);
                        pipe.Guid = elemParams.Value.Guid; pipe.Name = elemParams.Value.Name; pipe.Description = elemParams.Value.Description; pipe.ObjectType = elemParams.Value.ObjectType; pipe.Tag = elemParams.Value.Tag;
                        GH_IFCFlowSegment pipeGoo = GH_IFCFlowSegment.Create(pipe);
                        setData(entityIds);
                        DA.SetData(0, pipeGoo);
                    }
                    else
                    {
                        // Any remaining curve, such as a freeform NURBS curve, is passed whole
                        // together with the cardinal point.
                        Curve crv = curveGoo.Value;
                        IfcFlowSegment pipe = segmentType is IfcPipeSegmentType ? new IfcPipeSegment(host, (IfcPipeSegmentType)segmentType, distributionSystem, crv, cardinalPoint.Value, entityIds) : new IfcFlowSegment(host, segmentType, distributionSystem, crv, cardinalPoint.Value, entityIds);
                        pipe.Guid = elemParams.Value.Guid; pipe.Name = elemParams.Value.Name; pipe.Description = elemParams.Value.Description; pipe.ObjectType = elemParams.Value.ObjectType; pipe.Tag = elemParams.Value.Tag;

                        GH_IFCFlowSegment pipeGoo = GH_IFCFlowSegment.Create(pipe);
                        setData(entityIds);
                        DA.SetData(0, pipeGoo);
                    }
                }
            }
        }
        /// <summary>
        /// This GUID identifies the component in saved definitions, so changing it breaks files
        /// that already use the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("B557F405-4326-4D69-ACEB-FE08E9A5EACD");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfm;
    }
}
