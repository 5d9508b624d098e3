/*
 * Base class for flow elements that can own a source port and a sink port. The curve constructors
 * pass the geometry to the base element and then call genPorts with one plane at each end.
 * genPorts creates ports only for flow segment types. BuildPolylineFlow splits a polyline into
 * straight segments and collects their first representation items. It then joins consecutive
 * segments by asking type d for a connecting element between one segment's sink port and the next
 * one's source port.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public class IfcDistributionFlowElement : IfcDistributionElement
    {
        /// <summary>
        /// Both ports stay null unless genPorts runs with a flow segment type.
        /// </summary>
        internal IfcDistributionPort SourcePort;
        internal IfcDistributionPort SinkPort;
        public override string KeyWord { get { return FlowElementKeyWord; } }

        internal IfcDistributionFlowElement()
        { }
        internal IfcDistributionFlowElement(IfcDistributionFlowElement a) : base(a) { }

        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionFlowElementType b, IfcObjectPlacement c, IfcRepresentationItem d, List<int> e) : base(a, b, c, d, e) { }
        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionSystem b, IfcDistributionFlowElementType c, List<int> d) : base(a, c, b, d) { }
        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionFlowElementType b, IfcRepresentationItem c, IfcDistributionSystem d, List<int> e) : base(a, b, c, d, e) { }
        internal static void ReadFields(IfcDistributionFlowElement a, List<string> b, ref int c)
        {
            IfcElement.parseFields(a, b, ref c);
        }

        internal static IfcDistributionFlowElement Parse(string strDef)
        {
            IfcDistributionFlowElement ifcDistributionFlowElement = new IfcDistributionFlowElement();
            int ipos = 0;
            do
            {
                ReadFields(ifcDistributionFlowElement, UtilityIFC.Helper.Split(strDef), ref ipos);
            }
            while (false);
            return ifcDistributionFlowElement;
        }


        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionFlowElementType b, IfcDistributionSystem c, Line d, IfcCardinalPointReference e, List<int> f) : base(a, b, d, e, c, f)
        {
            // The source plane sits at the start point with its normal pointing back past the
            // start, and the sink plane sits at the end pointing forward, so both face outward.
            // For a line from (0,0,0) to (5,0,0) the normals are (-5,0,0) and (5,0,0).
            genPorts(new Plane(d.From, d.From - d.To), new Plane(d.To, d.To - d.From), b, f);
        }

        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionFlowElementType b, IfcDistributionSystem c, Arc d, IfcCardinalPointReference e, List<int> f) : base(a, b, d, e, c, f)
        {
            // Both normals follow the arc's tangent at the ends of its angle domain. Unlike the
            // line case, the start plane therefore faces into the arc rather than outward.
            genPorts(new Plane(d.StartPoint, d.TangentAt(d.AngleDomain.Min)),
                new Plane(d.EndPoint, d.TangentAt(d.AngleDomain.Max)), b, f);
        }

        internal IfcDistributionFlowElement(IfcProduct a, IfcDistributionFlowElementType b, IfcDistributionSystem c, Curve d, IfcCardinalPointReference e, List<int> f) : base(a, b, d, e, c, f)
        {
            genPorts(new Plane(d.PointAtStart, d.TangentAtStart), new Plane(d.PointAtEnd, d.TangentAtEnd), b, f);
        }

        internal static void BuildPolylineFlow(IfcProduct a, Polyline b, IfcFlowSegmentType c, IfcDistributionFlowElementType d, IfcDistributionSystem e,
            IfcCardinalPointReference f, List<int> g, List<IfcFlowSegment> h, List<IfcDistributionElement> i, List<IfcRepresentationItem> l, List<Transform> m)
        {
            // A polyline with n points yields n-1 segments; with fewer than two points no segment
            // is made.
            for (int j = 1; j < b.Count; j++)
            {
                var line0 = new Line(b[j - 1], b[j]);
                IfcFlowSegment segment = c.CreateSegment(a, e, line0, f, g);
                h.Add(segment);
                l.Add(segment.GetRepresentationItems()[0]);
            }

            // If h already held segments, the first join pairs the last of those with the first
            // new segment, because the loop runs over all of h.
            for (int k = 1; k < h.Count; k++)
                i.Add(d.CreateDistributionElement(h[k - 1].SinkPort, h[k].SourcePort, e, g));
        }

        protected virtual void genPorts(Plane source, Plane sink, IfcDistributionFlowElementType t, List<int> genData)
        {
            // For any other type, SourcePort and SinkPort are left unchanged.
            if (t is IfcFlowSegmentType)
            {
                IfcDistributionPortTypeEnum portType;
                if (t is IfcCableSegmentType) portType = IfcDistributionPortTypeEnum.CABLE;
                else if (t is IfcCableCarrierSegmentType) portType = IfcDistributionPortTypeEnum.CABLECARRIER;
                else if (t is IfcDuctSegmentType) portType = IfcDistributionPortTypeEnum.DUCT;
                else if (t is IfcPipeSegmentType) portType = IfcDistributionPortTypeEnum.PIPE;
                else portType = IfcDistributionPortTypeEnum.NOTDEFINED;
                // The ports take the system type from getDistributionSystem(), or NOTDEFINED when
                // it returns null.
                IfcDistributionSystem distributionSystem = getDistributionSystem();
                IfcDistributionSystemEnum predefinedType = distributionSystem != null
                    ? distributionSystem.SystemType
                    : IfcDistributionSystemEnum.NOTDEFINED;
                SourcePort = new IfcDistributionPort(IfcFlowDirectionEnum.SOURCE, portType, predefinedType, this, source,
                    genData);
                SinkPort = new IfcDistributionPort(IfcFlowDirectionEnum.SINK, portType, predefinedType, this, sink,
                    genData);
            }
        }

        internal static string FlowElementKeyWord = ResourceStrings.LookupString(2938);
        internal enum SubTypes { IfcDistributionChamberElement, IfcEnergyConversionDevice, IfcFlowController, IfcFlowFitting, IfcFlowMovingDevice, IfcFlowSegment, IfcFlowStorageDevice, IfcFlowTerminal, IfcFlowTreatmentDevice }
    }
}
