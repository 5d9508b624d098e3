/*
 * Grasshopper component that places an instance of an IFC type product at a plane and outputs the
 * created element wrapped as a Revit element. The type must be an IfcTypeProduct with at least one
 * representation map. The element itself comes from the type's genMappedItemElement, under the
 * current model's uppermost building. Guid and tag are set after creation, and a property set from
 * the parameter list can be attached. The index list passed through these calls is then given to
 * the base class's setData with the current model. Exceptions clear the output and are reported as
 * errors.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitInstance : ggCreateRevitElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitInstance class.
        /// </summary>
        public ggCreateRevitInstance()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(154550), ggStrings.Get(154439), ggStrings.Get(154463), ggGlobals.Category, ggGlobals.SubCategory + ggStrings.Get(153047))
        {
            // Hidden turns off this component's viewport preview by default.
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(ggStrings.Get(32408), ggStrings.Get(29784), ggStrings.Get(154491), GH_ParamAccess.item);

            pManager.AddPlaneParameter(ggStrings.Get(108023), ggStrings.Get(43973), ggStrings.Get(108023), GH_ParamAccess.item);
            pManager.AddTextParameter(ggStrings.Get(158570), ggStrings.Get(24079), ggStrings.Get(154480), GH_ParamAccess.item);
            pManager.AddGenericParameter(ggStrings.Get(158573), ggStrings.Get(112340), ggStrings.Get(158586), GH_ParamAccess.list);
            pManager.AddGenericParameter(ggStrings.Get(158207), ggStrings.Get(9242), ggStrings.Get(158473), GH_ParamAccess.item);
            // Type product and plane are required; the tag, parameter list and last generic input
            // are optional.
            pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggStrings.Get(154370), ggStrings.Get(116145), ggStrings.Get(154370), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                #region 入力受け取り
                GH_RvtTypeProduct typeproductg = null;
                // A missing type product or plane sets a null output and returns before anything
                // is created.
                if (!DA.GetData(0, ref typeproductg))
                {
                    DA.SetData(0, null);
                    return;
                }

                Grasshopper.Kernel.Types.GH_Plane position = null;
                if (!DA.GetData(1, ref position))
                {
                    DA.SetData(0, null);
                    return;
                }

                string v_tag = "";
                // Input 2 has no default value, so when it is empty GetData returns false and the
                // tag stays the empty string set above.
                DA.GetData(2, ref v_tag);

                List<int> resultIdx = new List<int>();

                Plane position_p = position.Value;
                // The wrapped value is cast with as. A value of another type gives null, which is
                // reported as an error and returns without setting the output.
                IfcTypeProduct typeProduct = typeproductg.Value as IfcTypeProduct;
                if (typeProduct == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(154393));
                    return;
                }
                // A type with no representation maps is rejected with an error before
                // genMappedItemElement is called; the output is likewise left unset.
                if (typeProduct.RepresentationMaps.Count == 0) 
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(154403));
                    return;
                }

                // The element is created in the current project's uppermost building at the input
                // plane; a null result gives a null output.
                IfcElement elementcreated = typeProduct.genMappedItemElement(
                    ggGlobals.CurrentModel.Project.UppermostBuilding, position_p, resultIdx);
                if (elementcreated == null)
                {
                    DA.SetData(0, null);
                    return;
                }

                // Guid and Tag are assigned after creation because the element comes from a
                // factory method, not from a constructor with an initializer.
                elementcreated.Guid = getGuid("");
                elementcreated.Tag = v_tag;

                List<GH_RvtParameter> par_lst = new List<GH_RvtParameter>();
                // A property set is built and assigned only when input 3 yields data; parameter
                // values that are not IfcProperty become null entries.
                if (DA.GetDataList(3, par_lst))
                {
                    string propName0 = ggStrings.Get(158522);
                    new IfcPropertySet(propName0, par_lst.ConvertAll(a => a.Value as IfcProperty), resultIdx).DefinesByProperties.Assign(elementcreated);
                }
                #endregion

                GH_RvtElement w = new GH_RvtElement(elementcreated);
                // setData comes after the property set so that its indices are included, and
                // before the wrapped element is output.
                setData(ggGlobals.CurrentModel, resultIdx);
                #region 出力
                DA.SetData(0, w);
                #endregion
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(111266) + e.Message + e.StackTrace);
            }
        }
        #region Menu_IExId
        public override Guid ComponentGuid => new Guid(ggStrings.Get(154326));
        #endregion Menu_IExId


        #region プロパティでリソースから
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qfq;
            }
        }
        #endregion プロパティでリソースから
    }
}
