/*
 * Two Grasshopper components build an IFC building storey from a name, a description and an
 * elevation, wrap it for Grasshopper, register it on an incoming building and output it. Both
 * follow the same solve path. They read every scalar input and then the building on AttachTo. They
 * construct the storey with a fresh ID list, add it to that building, pass the list to setData and
 * emit the wrapper. The second class drops the CompositionType input, uses the hidden exposure and
 * has its own component Guid; the rest of its flow is the same. When iter is set, both hand the
 * whole solve to the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;

using DALSALIO.GH;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBuildingStorey : ggGuidComp
    {
        public ggCreateIFCBuildingStorey()
            : base("BP.CreateIFCBuildingStorey", "IfcBuildingStorey", "Creates an IFC Building Storey", ModName, SubModName)
        {
            Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item, "");

            pManager.AddNumberParameter("Elevation", "Elevation", "Elevation", GH_ParamAccess.item, 0);
            pManager.AddTextParameter("CompositionType", "CompositionType", "CompositionType", GH_ParamAccess.item, "");
            // Indices 1 to 3 (Description, Elevation, CompositionType) become optional. Name at 0
            // stays required, but its empty-string default still supplies a value. AttachTo is
            // added after this loop, so it stays required.
            for (int i = 1; i < 4; i++) pManager[i].Optional = true;

            pManager.AddGenericParameter("AttachTo", "AttachTo", "AttachTo", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Storey", "Storey", "Storey", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!iter)
            {
                string name = "";
                string desc = "";
                double elev = 0;
                string comp = "";
                // The chained && stops at the first input that yields no data, so any missing or
                // unconvertible value leaves the output empty.
                if (DA.GetData(0, ref name) && DA.GetData(1, ref desc) && DA.GetData(2, ref elev) && DA.GetData(3, ref comp))
                {
                    GH_IFCBuilding ifcbuilding = null;
                    // AttachTo is a generic input, so this succeeds only when the incoming item
                    // can be read as a GH_IFCBuilding; any other item yields no storey.
                    if (DA.GetData(4, ref ifcbuilding))
                    {
                        // Created on each solve and shared by the storey constructor and setData,
                        // so each solution starts from an empty list.
                        List<int> GnIDs = new List<int>();

                        // The wrapper's Value is cast to IfcBuilding for the constructor, and the
                        // CompositionType text is what gets passed to getGuid to set Guid.
                        IfcBuildingStorey buildingstorey = new IfcBuildingStorey((IfcBuilding)ifcbuilding.Value, name, elev, GnIDs) { Guid = getGuid(comp), Description = desc };

                        GH_IFCBuildingStorey gh_buildingstorey = new GH_IFCBuildingStorey(buildingstorey);

                        // The storey is added to the incoming building wrapper before it is
                        // output, so the building object itself is changed by this solve.
                        ifcbuilding.AddStorey(gh_buildingstorey);

                        // Called after construction and AddStorey, so the list carries whatever
                        // those calls recorded in it.
                        this.setData(GnIDs);

                        DA.SetData(0, gh_buildingstorey);
                    }
                }
            }
            else base.SolveInstance(DA);
        }
        
        public override Guid ComponentGuid
        {
            get { return new Guid("0b6dd36f-ea0b-4722-bd4d-4cdd27664de3"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qgi;
            }
        }
    }
    /// <summary>
    /// Name here has no default and is not optional, so an unconnected Name produces no storey;
    /// getGuid receives an empty string because there is no CompositionType input.
    /// </summary>
    public class ggCreateIFCBuildingStoreySS : ggGuidComp
    {
        public ggCreateIFCBuildingStoreySS()
            : base("BP.CreateIFCBuildingStorey", "IfcBuildingStorey", "Creates an IFC Building Storey", ModName, SubModName)
        {
            Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item, "");

            pManager.AddNumberParameter("Elevation", "Elevation", "Elevation", GH_ParamAccess.item, 0);
            // Only Description (1) and Elevation (2) become optional, and AttachTo therefore sits
            // at index 3 in this variant.
            for (int i = 1; i < 3; i++) pManager[i].Optional = true;

            pManager.AddGenericParameter("AttachTo", "AttachTo", "AttachTo", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Storey", "Storey", "Storey", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            if (!iter)
            {
                string name = "";
                string desc = "";
                double elev = 0;
                if (DA.GetData(0, ref name) && DA.GetData(1, ref desc) && DA.GetData(2, ref elev))
                {
                    GH_IFCBuilding ifcbuilding = null;
                    if (DA.GetData(3, ref ifcbuilding))
                    {
                        List<int> GnIDs = new List<int>();

                        IfcBuildingStorey buildingstorey = new IfcBuildingStorey((IfcBuilding)ifcbuilding.Value, name, elev, GnIDs) { Guid = getGuid(""), Description = desc };
                        GH_IFCBuildingStorey gh_buildingstorey = new GH_IFCBuildingStorey(buildingstorey);

                        ifcbuilding.AddStorey(gh_buildingstorey);

                        this.setData(GnIDs);

                        DA.SetData(0, gh_buildingstorey);
                    }
                }
            }
            else base.SolveInstance(DA);
        }

        public override Guid ComponentGuid
        {
            // This Guid differs from the other storey component's Guid only in its third group, so
            // the two register as distinct components.
            get { return new Guid("0b6dd36f-ea0b-3288-bd4d-4cdd27664de3"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qgi;
            }
        }
    }
}
