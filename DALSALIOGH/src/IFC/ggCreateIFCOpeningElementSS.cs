/*
 * Hidden Grasshopper component that adds an IfcOpeningElement to a host element through an
 * IfcRelVoidsElement. SolveInstance reads a representation item and the host, records the host in
 * the hosts list and sets its preventCreation flag. It then creates the opening with a generated
 * guid and the optional name, and links the opening to the host. ClearData resets preventCreation
 * on every recorded host and empties the list, so each flag lasts from a solve until the next data
 * clear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

using DALSALIO;
using DALSALIO.IFC;

using Rhino.Geometry;
using Rhino.Geometry.Intersect;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCOpeningElementSS : ggCreateIFCElementGeneric
    {
        public ggCreateIFCOpeningElementSS()
          : base("Create IFC/IfcOpeningElement SS", "OpeEleSS", "Create IFC opening element / Sweeping Solid", aba.hvy, "IFC")
        {
            Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden;  }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Rectangle/Extrusion?", "Geom", "Begin and end coordinates are defined by the geometry plane's origin and the extrusion vector.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC/IfcElement", "Ele", "Host element", GH_ParamAccess.item);
            pManager.AddTextParameter("Name?", "Name", "Name of the opening element.", GH_ParamAccess.item);
            pManager[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "Element", "Geometry", GH_ParamAccess.item);
        }

        /// <summary>
        /// Hosts flagged during solving. The list is kept across iterations so ClearData can reset
        /// every one of them.
        /// </summary>
        private List<GH_IFCElement> hosts = new List<GH_IFCElement>();

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Repr item
            GH_IFCRepresentationItem ri = null;
            if (!DA.GetData<GH_IFCRepresentationItem>(0, ref ri)) return;

            // Host
            GH_IFCElement host = null;
            if (!DA.GetData<GH_IFCElement>(1, ref host)) return;
            // The same host can be added several times across iterations. Resetting the flag for a
            // duplicate entry simply sets it to false again.
            hosts.Add(host);
            host.preventCreation = true;
            // The name stays an empty string when input 2 is unconnected.
            GH_String name = new GH_String("");
            DA.GetData<GH_String>(2, ref name);

            List<int> rel = new List<int>();
            IfcOpeningElement ifcOpeningElement = new IfcOpeningElement(ri.Value as IfcRepresentationItem, IfcOpeningElementTypeEnum.NOTDEFINED, rel)
            {
                Guid = getGuid(""),
                Name = name.Value
            };

            // The relation constructor also receives rel, so both constructors may add entries
            // before setData is called.
            IfcRelVoidsElement rve = new IfcRelVoidsElement(host.Value as IfcElement, ifcOpeningElement, rel);
            rve.Name = name.Value;

            GH_IFCOpeningElement opening = new GH_IFCOpeningElement(ifcOpeningElement);

            setData(rel);

            DA.SetData(0, opening);
        }

        public override void ClearData()
        {
            base.ClearData();
            // The flags are reset before the list is emptied; clearing the list first would leave
            // the hosts flagged.
            if (hosts != null)
            {
                for (int i = 0; i < hosts.Count; i++)
                {
                    GH_IFCElement h = hosts[i];
                    h.preventCreation = false;
                }
            }
            hosts.Clear();
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("1af1cc37-04fd-469d-9abf-cafa62e5385b"); }
        }

        protected override Bitmap Icon
        {
            get { return Properties.Resources.qdp; }
        }
    }
}
