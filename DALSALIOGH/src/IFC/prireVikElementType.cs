/*
 * Unpacks an IFC element type, supplied as a wrapped Grasshopper value, into separate outputs:
 * identity strings, a geometry-or-material list, its type description and the entity it
 * references. SolveInstance reads the single input, casts its Value to IfcElementType and fills
 * outputs by index, so the output order here must match RegisterOutputParams. The list output
 * takes one source from representation maps, a material profile set or a material layer set, tried
 * in that order.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.Properties;

namespace DALSALIO.GH.IFC
{
    public class prireVikElementType : ggGHComp
    {
        public prireVikElementType()
          : base("IFC.ElementType", "gg_ET", "gg_IFC_ElementType", ResourceString.CategoryName_IFC, ResourceString.SubCategory_IFC)
        { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }
        /// <summary>
        /// The single input is generic, so any wrapped value can be connected; SolveInstance only
        /// proceeds when the value can be read as GH_IFCElementType.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcElementType", "IfcET", "IfcElementType", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("GlobalId", "GlobalId", "GlobalId", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "From Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
            pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item);
            // Filled from one of three sources, depending on what the element type carries;
            // SolveInstance makes the choice.
            pManager.AddGenericParameter("RepresentationMaps", "RepresentationMaps", "From RepresentationMaps", GH_ParamAccess.list);
            pManager.AddTextParameter("ElementTypeDescription", "ElementTypeDescription", "ElementTypeDescription", GH_ParamAccess.item);
            pManager.AddTextParameter("PropertySetDefinitions", "PropertySetDefinitions", "From Name", GH_ParamAccess.list);
            pManager.AddTextParameter("Referenced", "Referenced", "Referenced", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCElementType ghIfcElementType = null;
            if (DA.GetData(0, ref ghIfcElementType))
            {
                IfcElementType ifcElementType = (IfcElementType)ghIfcElementType.Value;
                // A wrapper holding no element type leaves every output empty.
                if (ifcElementType == null) return;

                DA.SetData(0, new GH_String(ifcElementType.GlobalId));
                DA.SetData(1, new GH_String(ifcElementType.Name));
                DA.SetData(2, new GH_String(ifcElementType.Description));
                DA.SetData(3, new GH_String(ifcElementType.Tag));
                List<IfcRepresentationMap> representationMaps = ifcElementType.RepresentationMaps;
                // Representation maps take precedence. When at least one exists, materials are not
                // consulted, even if the type also has a profile or layer set.
                if (representationMaps.Count > 0)
                {
                    DA.SetDataList(4, representationMaps.ConvertAll<GH_IFCEntity>(a => { return new GH_IFCEntity(a); }));
                }
                else
                {
                    // With no maps, a profile set is tried next. It contributes exactly one item,
                    // the profile that GetMaterialProfile returns.
                    IfcMaterialProfileSet matProfileSet = ifcElementType.GetMaterialProfileSet();
                    if (matProfileSet != null)
                    {
                        List<GH_IFCMaterialProfile> ghMatProfiles = new List<GH_IFCMaterialProfile>();
                        ghMatProfiles.Add(new GH_IFCMaterialProfile(matProfileSet.GetMaterialProfile()));
                        DA.SetDataList(4, ghMatProfiles);
                    }
                    else
                    {
                        // This is the last fallback and gives one output item per material layer,
                        // in layer order. If there is no layer set either, output 4 stays empty.
                        IfcMaterialLayerSet matLayerSet = ifcElementType.GetMaterialLayerSet();
                        if (matLayerSet != null) DA.SetDataList(4, matLayerSet.Layers.ConvertAll<GH_IFCMaterialLayer>(a => { return new GH_IFCMaterialLayer(a); }));
                    }
                }
                DA.SetData(5, ifcElementType.ElementTypeDescription);
                List<IfcPropertySetDefinition> propSetDefinitions = ifcElementType.HasPropertySets;
                int propCount = propSetDefinitions.Count;
                STPEntity referenced = ifcElementType.Referenced;
                // Output 7 is set only when a referenced entity exists.
                if (referenced != null) DA.SetData(7, new GH_IFCEntity(referenced));
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("649212C0-6D58-4D96-8230-D619CEDD116D"); }
        }
        protected override System.Drawing.Bitmap Icon { get { return Resources.IFCElementType; } }
    }
}
