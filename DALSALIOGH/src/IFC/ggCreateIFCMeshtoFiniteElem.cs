/*
 * Converts a Grasshopper mesh into IFC surface members inside a given IfcStructuralAnalysisModel.
 * Each solve reads the mesh, optional name and description, surface type, thickness, material and
 * model. It hands them to the model's CreateSurfaceMembers and wraps each returned entity as a
 * GH_IFCProduct. The id list filled by that call is passed on to setData. Any exception is caught
 * and shown as an error on the component, and the output is left unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;

using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCMeshtoFiniteElem : ggGHComp { 
        public ggCreateIFCMeshtoFiniteElem() : base(ParamIFCComponent.CategoryName + "ggCreateIFCMeshtoFiniteElem", "ggCreateIFCMeshtoFiniteElem", "Mesh Argument must be Quadratic or Triangle.The Result Products are Serialized.", ParamIFCComponent.CategoryName, ParamIFCComponent.ComptsSubCategoryName)
        {
            // Hides the component's preview on the canvas.
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Index 0 is the mesh; the component's description requires quad or triangle faces.
            pManager.AddMeshParameter("Meshs", "Meshs", "Meshs", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "Name Input is an IfcLabel which the name identifies", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description Input is an IfcText which the text describes free hand", GH_ParamAccess.item, "");

            var input_surfaceTypeEnum = new ParamIfcStructuralSurfaceTypeEnum();
            // Set at this point because indices 1 and 2 already exist and the following inputs are
            // added after them. A missing name or description therefore falls back to the empty
            // strings created in SolveInstance.
            pManager[1].Optional = pManager[2].Optional = true;
            // The surface-type parameter is added with no persistent default, so it must be
            // supplied by a wire or set through its menu.
            pManager.AddParameter(input_surfaceTypeEnum, "StructuralSurfaceType", "TypeEnum", "【BENDING】This Arg will be ignored.", GH_ParamAccess.item);
            pManager.AddNumberParameter("Thickness", "Thickness", "Thickness", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "Material", "Material", GH_ParamAccess.item);
            pManager.AddGeometryParameter("IfcStructuralAnalysisModel", "IfcStructuralAnalysisModel", "IfcStructuralAnalysisModel", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Products", "Products", "Products", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);
                GH_Mesh inputMesh = null;
                // Without a mesh the solve ends with no output and no message.
                if (DA.GetData(0, ref inputMesh))
                {
                    GH_String name = new GH_String("");
                    GH_String desciptipn = new GH_String("");
                    DA.GetData(1, ref name);
                    DA.GetData(2, ref desciptipn);
                    GH_IFCStructuralSurfaceTypeEnum input_surfaceTypeEnum = null;
                    GH_Number thickness = null;
                    GH_IFCMaterial material = null;
                    GH_IFCStructuralAnalysisModel IFCModel = null;
                    // The conditions short-circuit left to right: if the type, thickness, material
                    // or model is missing, the later inputs are not read and nothing is output.
                    if (DA.GetData(3, ref input_surfaceTypeEnum) && DA.GetData(4, ref thickness) && DA.GetData(5, ref material) && DA.GetData(6, ref IFCModel))
                    {
                        // Starts empty and is filled by CreateSurfaceMembers, then handed to
                        // setData after the outputs are set.
                        var resultids = new List<int> { };
                        // If the model's Value is not an IfcStructuralAnalysisModel, the as-cast
                        // yields null and the call throws, which the catch turns into an error
                        // message. The tolerance comes from the shared
                        // ParamIFCComponent.ModelSettings.
                        var _products = (IFCModel.Value as IfcStructuralAnalysisModel).CreateSurfaceMembers(name.Value, desciptipn.Value, inputMesh.Value, input_surfaceTypeEnum.Value, thickness.Value, (IfcMaterial)material.Value, ParamIFCComponent.ModelSettings.Tolerance, 1, 1, resultids);
                        // Capacity is preset to the number of returned entities, and each one is
                        // cast to IfcProduct before wrapping.
                        var products = new List<GH_IFCProduct>(_products.Count);
                        for (var i = 0; i < _products.Count; ++i)
                        {
                            products.Add(new GH_IFCProduct((IfcProduct)_products[i]));
                    }
                        DA.SetDataList(0, products);
                        setData(resultids);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are joined with no separator into a single error
                // line.
                base.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Result[Cat,Message,Stack]=" + ex.Message + ex.StackTrace);
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("8443d89f-09a9-43a2-8bcc-02f30eb731b9"); }
        }
        protected override System.Drawing.Bitmap Icon => Properties.Resources.mesh2fem;
    }
}
