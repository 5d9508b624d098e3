/*
 * Exposes the attributes of an IFC opening element: identity strings, its predefined type as text,
 * the opening's geometry and the geometry of any elements that fill it. SolveInstance reads one
 * wrapped opening, casts it to IfcOpeningElement and writes outputs by index, matching
 * RegisterOutputParams.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class prireVikOpeningElement : ggGHComp
    {
        public prireVikOpeningElement()
          : base("IFC.OpeningElement", "gg_OE", "gg_IFC_OpeningElement", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.quarternary; } }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registered as a geometry parameter so that wrapped openings can be connected;
            // SolveInstance still requires the value to read as GH_IFCOpeningElement.
            pManager.AddGeometryParameter("IfcOpeningElement", "IfcOE", "IfcOpeningElement", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("GlobalId", "GlobalId", "GlobalId", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "From Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
            pManager.AddTextParameter("PredefinedType", "PredefinedType", "From PredefinedType", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Profile", "Profile", "From IfcOpeningElement.SweptArea", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Filling(render)", "Filling(render)", "From IfcFillsVoidRelationship.RelatedBuildingElement(renderable)", GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCOpeningElement ghIfcOpeningElment = null;
            if (DA.GetData(0, ref ghIfcOpeningElment))
            {
                IfcOpeningElement ifcOpeningElement = (IfcOpeningElement)ghIfcOpeningElment.Value;
                // A wrapper with no opening leaves all outputs empty.
                if (ifcOpeningElement == null) return;

                DA.SetData(0, new GH_String(ifcOpeningElement.GlobalId));
                DA.SetData(1, new GH_String(ifcOpeningElement.Name));
                DA.SetData(2, new GH_String(ifcOpeningElement.Description));
                // USERDEFINED is replaced by the free text in UserDefinedPredefinedType. Any other
                // value is written through ToString, which yields the enum member's name.
                DA.SetData(3, new GH_String(ifcOpeningElement.PredefinedType == IfcOpeningElementTypeEnum.USERDEFINED ? ifcOpeningElement.UserDefinedPredefinedType : ifcOpeningElement.PredefinedType.ToString()));
                // Geometry is the opening's own swept body.
                DA.SetData(4, GH_IFCElement.GetGeometry(ifcOpeningElement));
                // Filling output stays empty unless there are fillings, so an opening with no
                // fillings yields no list at all.
                if (ifcOpeningElement.IfcFillings.Count > 0)
                {
                    // One entry is made per filling relation, in relation order.
                    List<GH_IFCElement> ghIFCFillings = new List<GH_IFCElement>(ifcOpeningElement.IfcFillings.Count);

                    for (int i = 0; i < ifcOpeningElement.IfcFillings.Count; i++)
                    {
                        // Each filling relation contributes the geometry of the element it points
                        // to, built by the same GetGeometry call used for the opening itself.
                        ghIFCFillings.Add(GH_IFCElement.GetGeometry(ifcOpeningElement.IfcFillings[i].IfcElement));
                    }

                    DA.SetDataList(5, ghIFCFillings);
                }
            }
        }
        public override Guid ComponentGuid { get { return new Guid("103612B1-0DB1-42B6-A15D-8338A23C3412"); } }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCWindow; } }
    }
}
