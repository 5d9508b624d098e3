/*
 * Builds a framing (member) type for the shared Revit-export model from a profile, a material,
 * optional text fields and optional parameters, and outputs it wrapped as GH_RvtMemberType.
 * SolveInstance reads the profile and the material as the two required inputs and takes the name
 * from the profile unless the name input overrides it. It then wraps profile and material in an
 * IfcMaterialProfile, wraps that in an IfcMemberType, and can attach a property set to the type.
 * One ids list is passed to every constructor and then handed to setData together with the model.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using DALSALIO.GH;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitFramingType : ggGuidComp
    {
        public ggCreateRevitFramingType(): base( aba.hwq + acf.pmp(152343),
                                                acf.pmp(157706),
                                                acf.pmp(152355),
                                                aba.hvz,
                                                aba.hws + acf.pmp(157738))
        {

        }
        
        public override Grasshopper.Kernel.GH_Exposure Exposure
        { get { return GH_Exposure.secondary; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(152265), GH_ParamAccess.item);

            pManager.AddGenericParameter(acf.pmp(153199), acf.pmp(112340), acf.pmp(153188), GH_ParamAccess.item);

            pManager.AddGenericParameter(acf.pmp(158103), acf.pmp(24079), acf.pmp(152293), GH_ParamAccess.item);

            pManager.AddTextParameter(acf.pmp(107984), acf.pmp(9244), acf.pmp(28935), GH_ParamAccess.item, "");
            pManager.AddTextParameter(acf.pmp(158570), acf.pmp(24079), acf.pmp(158570), GH_ParamAccess.item, "");

            pManager.AddGenericParameter(acf.pmp(158573), acf.pmp(112340), acf.pmp(158586), GH_ParamAccess.list);
            pManager.AddGenericParameter(acf.pmp(158207), acf.pmp(9242), acf.pmp(158473), GH_ParamAccess.item);

            // Name, description, tag, parameters and the last generic input may be left empty.
            // Profile (index 1) and material (index 2) are required, and a missing one only sets
            // the output to null.
            pManager[0].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;

        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(152249), acf.pmp(29784), acf.pmp(152138), GH_ParamAccess.item);
            
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                GH_RvtProfileDef pr = null;

                if(!(DA.GetData(1, ref pr)))
                {
                    DA.SetData(0, null);
                    return;
                }

                var profile = pr.Value as IfcProfileDef;

                // The profile's own name is the default, and GetData on index 0 leaves it
                // untouched when the optional name input has no data; e.g. a profile named P with
                // no name input gives a type named P.
                string name = profile.Name;
                string description    = "";
                string tag        = "";

                DA.GetData(0, ref name);

                // An explicitly supplied empty text also ends here, because it overwrites the
                // profile's name.
                if(string.IsNullOrEmpty(name))
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(152159) );
                    return;
                }

                DA.GetData(3, ref description);
                DA.GetData(4, ref tag);


                var ids = new List<int>();

                GH_RvtMaterial mat = null;

                // The material is read only after the name check, so a missing name reports its
                // error even when the material is missing too.
                if(!(DA.GetData(2, ref mat)))
                {
                    DA.SetData(0, null);
                    return;
                }

                var rvtMaterialProfile = new IfcMaterialProfile( GHConstants.rvtModel, name, mat.Value as IfcMaterial, profile, 0, "", ids );

                rvtMaterialProfile.Description = description;

                // The description is set on both the material profile and the member type; the tag
                // only on the type.
                var rvtFramingType = new IfcMemberType(name, rvtMaterialProfile, IfcMemberTypeEnum.NOTDEFINED, ids ) { Guid = getGuid(""),
                                                                                                                       Description = description, 
                                                                                                                       Tag = tag };

                var pars = new List<GH_RvtParameter>();

                // GetDataList returns false when the optional parameter input has no items, and
                // then no property set is made. Otherwise each parameter's value is cast to
                // IfcProperty and the set is attached to the new type.
                if(DA.GetDataList(5, pars))
                {
                    var ifcPropSet = new IfcPropertySet( acf.pmp(158522), pars.ConvertAll(new Converter<GH_RvtParameter, IfcProperty>(delegate(GH_RvtParameter a) { return a.Value as IfcProperty; })), ids );
                    ifcPropSet.AddTypeObject(rvtFramingType );
                }
                setData(GHConstants.rvtModel, ids);
                DA.SetData(0, new GH_RvtMemberType( rvtFramingType ) );
            }
            catch(Exception ex)
            {
                // Any exception ends here, for example a profile whose value is not an
                // IfcProfileDef, which leaves profile null at the Name read. The output is set to
                // null and the exception message plus stack trace are reported as an error.
                DA.SetData(0, null);
                AddRuntimeMessage( GH_RuntimeMessageLevel.Error, acf.pmp(111266) + ex.Message + ex.StackTrace);
            }
        }
        
        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(152189)); } }
        
        protected override System.Drawing.Bitmap Icon 
        { get { return Properties.Resources.qgg; } }

    }
}
