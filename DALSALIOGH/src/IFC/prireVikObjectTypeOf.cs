/*
 * Lists the objects that a given IFC type object is assigned to, through its ObjectTypeOf
 * relation. SolveInstance reads one wrapped type object, walks the relation's TypedObjects and
 * emits one wrapper per object, keeping their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class prireVikObjectTypeOf : ggGHComp
    {
        public prireVikObjectTypeOf()
          : base("IFC.ObjectTypeOf", "gg_OTyps", "gg_IFC_ObjectTypeOf", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcTypeObject", "IfcTypeObject", "IfcTypeObject", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("TypeOf", "TypeOf", "To get: IfcObject objects from ObjectTypeOf.Relate - _RelatedObjects", GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCTypeObject ghTypeObject = null;
            if (DA.GetData(0, ref ghTypeObject))
            {
                IfcTypeObject typeObject = (IfcTypeObject)ghTypeObject.Value;
                // A missing type object, or a type with no ObjectTypeOf relation, ends the solve
                // and leaves the output empty.
                if (typeObject == null || typeObject.ObjectTypeOf == null) return;

                List<IfcObject> relatedObjs = typeObject.ObjectTypeOf.TypedObjects;

                // Capacity matches the source list because exactly one wrapper is added per
                // related object.
                List<GH_IFCObject> ghTypeOfs = new List<GH_IFCObject>(relatedObjs.Count);

                for (int i = 0; i < relatedObjs.Count; i++)
                {
                    IfcObject ifcObj = relatedObjs[i];
                    // Building elements go through GH_IFCProduct.constructClass, which receives
                    // the concrete element. Every other object gets a plain GH_IFCObject wrapper.
                    // For example, three related objects of which one is a building element yield
                    // one constructClass result and two plain wrappers, in their original
                    // positions.
                    IfcBuildingElement ifcBulildingElement = ifcObj as IfcBuildingElement;
                    if (ifcBulildingElement != null)
                    {
                        ghTypeOfs.Add(GH_IFCProduct.constructClass(ifcBulildingElement));
                    }
                    else ghTypeOfs.Add(new GH_IFCObject(ifcObj));
                }

                DA.SetDataList(0, ghTypeOfs);
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("4006FC77-6F53-4CCA-8502-E77A645A50ED"); }
        }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCElementType; } }
    }
}
