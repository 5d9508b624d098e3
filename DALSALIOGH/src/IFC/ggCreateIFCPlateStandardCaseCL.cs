/*
 * Grasshopper component that creates an IFC plate from a plate type, an IFC product and either a
 * Brep or a closed curve, then outputs it as a GH_IFCPlate. The type is read first and decides the
 * class: a type with a PredefinedType yields an IfcPlateStandardCase, otherwise a plain IfcPlate.
 * Element parameters, optional placement planes and the document tolerance are collected before
 * the geometry input is cast, trying Brep first and then curve. Geometry that is neither, like a
 * missing product, ends the solve without output.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using DALSALIO.IFC;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCPlateStandardCaseCL : ggCreateIFCElementGeneric
    {
        public ggCreateIFCPlateStandardCaseCL()
            : base("Create IFC Plate Standard Case (CL)", "AddPlateSC", "Create an IfcPlateStandardCase element", DALSALIO.Properties.Resources.tab_name, dalsaLio.component_category)
        { }

        public override GH_Exposure Exposure { get { return GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Net Curves / Closed Curve", "Curves", "Net Curve boundary / Closed Curve", GH_ParamAccess.item);
            pManager.AddGenericParameter("ELement Parameter (PR)", "ElemParam", "Element parameter from IFC BIM element to connect reference, such as building storey and etc.", GH_ParamAccess.item);
            pManager.AddGenericParameter("IFC Plate (CL)", "iPl", "IFC model scope class warpping BIM element (sheet type)", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Closed Curve / Net Brep / Geometry", "Edge", "Closed curve of the plate / Brep of the plate / Set of axis with BrepSection", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Custom Axis", "Axis", "Local coordinate system", GH_ParamAccess.list);

            // Element parameters and planes are optional, while the type, product and geometry
            // inputs are required.
            pManager[1].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Set of Brep / Set of Wireframe", "Geom", "Set of Brep / set of wireframe w. BrepSection", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCPlateType ifcType = null;

            // The type is read before anything else, so without it the solve ends before the
            // product or geometry are looked at.
            if (!DA.GetData(2, ref ifcType)) { return; }
            IfcPlateType ifctype = ifcType.Value as IfcPlateType;
            // The type's PredefinedType alone chooses between the standard case and the plain
            // plate in both geometry branches below.
            bool isSC = ifctype.PredefinedType != null ? true : false;
            // Tolerance comes from the active Rhino document and is passed to every plate
            // constructor here.
            double tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            
            GH_IFCElemParams inElemParam = new GH_IFCElemParams();
            // Without connected element parameters, the empty wrapper receives a new Guid from
            // getGuid.
            if (!DA.GetData(1, ref inElemParam))
            {
                inElemParam.Value.Guid = getGuid(string.Empty);
            }
            GH_IFCProduct ifcProd = null;

            if (DA.GetData(0, ref ifcProd))
            {
                List<int> entityIds = new List<int>();
                IGH_GeometricGoo product = null;
                List<GH_Plane> v = new List<GH_Plane>();
                List<Plane> outAxis = null;
                // Planes are passed on as read, and when none are connected outAxis stays null.
                if (DA.GetDataList(4, v))
                {
                    outAxis = new List<Plane>(v.Count);
                    for (int i = 0; i < v.Count; i++)
                        outAxis.Add(v[i].Value);
                }
                if (!DA.GetData(3, ref product)) { return; }

                Brep brep = null;
                // Brep is tried first, so geometry that can cast to both a Brep and a curve is
                // handled as a Brep.
                if (product.CastTo<Brep>(out brep))
                {
                    // The Brep is duplicated so the constructor gets its own copy rather than the
                    // upstream geometry.
                    brep = brep.DuplicateBrep();
                    IfcPlate ifc = isSC ? new IfcPlateStandardCase((IfcProduct)ifcProd.Value, ifctype, brep, outAxis, tol, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        ObjectType = inElemParam.Value.InternalObjectType,
                        Tag = inElemParam.Value.Tag
                    } : new IfcPlate((IfcProduct)ifcProd.Value, ifctype, brep, outAxis, tol, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        Tag = inElemParam.Value.Tag,
                        ObjectType = inElemParam.Value.InternalObjectType
                    };

                    if (ifc != null)
                    {
                        var obj = new GH_IFCPlate(ifc);
                        // entityIds is filled by the constructor and must be passed to setData
                        // before the output is set.
                        setData(entityIds);
                        DA.SetData(0, obj);
                    }
                    // Returning here keeps a Brep input from also entering the curve branch.
                    return;
                }
                Curve curve = null;
                if (product.CastTo(out curve))
                {
                    // An open curve is rejected with an error message and produces no plate.
                    if (!curve.IsClosed)
                    {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The profile curve is not closed.");
                        return;
                    }
                    // This makes the same type-driven choice as the Brep branch, with the closed
                    // curve taking the place of the Brep.
                    IfcPlate ifc = isSC ? new IfcPlateStandardCase((IfcProduct)ifcProd.Value, ifctype, curve, outAxis, tol, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        ObjectType = inElemParam.Value.InternalObjectType,
                        Tag = inElemParam.Value.Tag
                    } : new IfcPlate((IfcProduct)ifcProd.Value, ifctype, curve, outAxis, tol, entityIds)
                    {
                        GlobalId = inElemParam.Value.GlobalId,
                        Name = inElemParam.Value.Name,
                        Description = inElemParam.Value.Description,
                        ObjectType = inElemParam.Value.InternalObjectType,
                        Tag = inElemParam.Value.Tag
                    };

                    if (ifc != null)
                    {
                        var obj = new GH_IFCPlate(ifc);
                        setData(entityIds);
                        DA.SetData(0, obj);
                    }
                    // Geometry that casts to neither a Brep nor a curve falls past both branches
                    // and leaves the output empty with no message.
                    return;
                }

            }

        }

        public override Guid ComponentGuid
        {
            // Grasshopper uses this fixed identifier to reload the component from saved
            // definitions, so it must not change.
            get { return new Guid("8c031130-252b-43d7-9804-a370ea39919c"); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.Create_IFC_CurtainWall_SC_S;
            }
        }
    }
}
