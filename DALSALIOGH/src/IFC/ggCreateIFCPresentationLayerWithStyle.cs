/*
 * Two Grasshopper components turn their inputs into IFC presentation-layer entities in the active
 * model. Each one reads its inputs in SolveInstance and stops quietly unless the identifier and
 * the required lists arrive. It then builds one entity against ComponentSettings.ActiveModel and
 * passes a fresh index list to the entity constructor and afterwards to the inherited setData. The
 * entity is output wrapped as GH_IFCEntity. The first component takes already wrapped layered
 * items; the second also accepts grids and products, expands them into layered items, and adds
 * three flags and a list of presentation styles.
 */
using DALSALIO.GH;
using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds an IfcPresentationLayerAssignment from an identifier, an optional name, a list of
    /// wrapped layered items and the text of the '?' input, which SolveInstance reads as the
    /// description.
    /// </summary>
    public class prireVikPresentationLayer : ggGHComp
    {
        public prireVikPresentationLayer()
          : base(ComponentSettings.NamePrefix + "Create IFC PresentationLayer", "Presentation_Layer", "Create an IfcPresentationLayerAssignment entity. That entity aggregates all table rows in all tables that must refer to the same layer or the same layer set (Geometry like shape_representation is object-oriented to the Layers). An IfcPresentationLayerAssignment needs as input the items to be assigned to the layer. Only one style of element can be aggregated (assumption taken that one Layer = one type of element to fit into IFC architecture). No more than one layer may be assigned to any one element item no more than one layer assignment may be given per representation. Having named layers collecting all IfcProduct (beam, column, slab…) assure that the model remain lighter and be filtered in multiple ways. It does not assign colour or style (would have to do IfcPresentationLayerWithStyle), but in the file secondly allow for internal layers listing to allow that layer be called simultaneously. It does not allow for multiple layering for an identication code identification, cannot intermix the IfcGrid or IfcPostalAddress (not allow for representation in the IFC file).", ComponentSettings.Category, ComponentSettings.SubCategoryPrefix + "04 Style")
        {
            // Hidden starts as true, so this component's preview is switched off when it is
            // placed.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure => ComponentExposure.Style;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // Registration order fixes the indices SolveInstance reads by number: 0 identifier, 1
            // name, 2 assigned items, 3 the '?' text. Reordering these calls shifts every GetData
            // index.
            var id = pManager.AddTextParameter("Identifier", "Identifier", "", GH_ParamAccess.item);

            var pname = pManager.AddTextParameter("PresentationLayerName", "PresentationLayerName", "Name", GH_ParamAccess.item, "");

            // Index 1 is PresentationLayerName, the second parameter registered, whose default is
            // an empty string.
            pManager[1].Optional = true;

            pManager.AddGenericParameter("AssignedItems", "AssignedItems", "AssignedItems", GH_ParamAccess.list);
            pManager.AddTextParameter("?", "?", "", GH_ParamAccess.item, "");
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("PresentationLayer", "PresentationLayer", "PresentationLayer", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            var identifier = "";
            var pname = "";
            // Without an identifier nothing is output. Name and description keep the empty strings
            // set above when their inputs give nothing.
            if (DA.GetData(0, ref identifier))
            {
                DA.GetData(1, ref pname);
                var assignedItems = new List<IGH_IFC_IfcLayeredItemWrapper>();

                    // Items must convert to IGH_IFC_IfcLayeredItemWrapper. If the list cannot be
                    // read, the solve ends with no output and no message from this code.
                    if (!DA.GetDataList(2, assignedItems))
                        return;
                    var pDescription = "";
                    DA.GetData(3, ref pDescription);
                    var pIndList = new List<int>();
                    // Unwraps each wrapper through __IfcLayeredItem and keeps the input order, so
                    // three wrappers give three layered items in the same order.
                    var ifcPresentationLayerList = assignedItems.ConvertAll(a => a.__IfcLayeredItem);
                    // pIndList starts empty, and the same list object goes to the constructor and
                    // then to setData. Any entries the constructor records in it reach setData
                    // only while this order is kept.
                    var ifcPresentationLayerAssignment = new IfcPresentationLayerAssignment(ComponentSettings.ActiveModel, identifier, pname, ifcPresentationLayerList, pDescription, pIndList);

                    setData(pIndList);
                    DA.SetData(0, new GH_IFCEntity(ifcPresentationLayerAssignment));

            }
        }

        public override Guid ComponentGuid => new Guid("037bb2ad-3986-4190-b655-cc0045594326");

        protected override System.Drawing.Bitmap Icon => Resources.qgh;

    }
    /// <summary>
    /// Builds an IfcPresentationLayerWithStyle from raw IFC entities. Unlike the component above,
    /// it derives layered items from grids and products and adds visibility, frozen and '?' flags
    /// plus presentation styles.
    /// </summary>
    public class ggCreateIFCPresentationLayerWithStyle : ggGHComp
    {
        public ggCreateIFCPresentationLayerWithStyle()
          : base(ComponentSettings.NamePrefix + "Create IFC PresentationLayer With Style", "PL_STYLE", "Create an IfcPresentationLayerWithStyle entity. Like any IfcPresentationLayerAssignment entity, this entity refines its name and description by adding logical values defining element visibility, whether it is frozen, or must be printed but is not active.", ComponentSettings.Category, ComponentSettings.SubCategoryPrefix + "04 Style") { }

        public override GH_Exposure Exposure => ComponentExposure.Style;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Each Add call returns the new parameter's index. Nesting on 0, 1 and 2 keeps the
            // first three inputs at the indices SolveInstance uses. Inputs 3 to 7 follow in order:
            // description, visibility (default true), frozen (default false), '?' (default false)
            // and the style list.
            if (pManager.AddTextParameter("Identifier", "Identifier", "", GH_ParamAccess.item) == 0)
            {
                if (pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item, "") == 1)
                {
                    if (pManager.AddGenericParameter("LayeredItem", "LayeredItem", "The description and title can be customised to communicate the role of the layer to the user, i.e. its layering strategy.", GH_ParamAccess.list) == 2)
                    {
                        pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item, "");
                        pManager.AddBooleanParameter("LayerVisibility", "", "LayerVisibility = Visibility = Display", GH_ParamAccess.item, true);
                        pManager.AddBooleanParameter("Frozen", "Frozen", "Can be set as false since the entity is designed for active IFC model elements (IfcProduct), authoring tools are encouraged to remove all IfcPresentationLayerWithStyle entities that specify\r\nin order to avoid out-of-date comments. Can be used for transient layers (grid construction lines, grid extends, grid axes and grid markers) at it involved defining a predefined (non-modified) representation for representation of a grid.", GH_ParamAccess.item, false);
                        pManager.AddBooleanParameter("?", "?", "?", GH_ParamAccess.item, false);
                        pManager.AddGenericParameter("PresentationStyle", "PresentationStyle", "Applies to the IfcLayeredItem:\r\n1.if a potion of a geometry representation, model or annotation, then all representation items originating from that portion;\r\n2.it applies to an IfcGrid entity:\r\n(A) if a subset shall be isolated, then it applies to a pre-defined representation (one explitly defied with a given identifier)\r\n(B) if the entire grid entity is to be  siloted, then it applies to all pre-defined representations of the grid for the applicable representation context.", GH_ParamAccess.list);
                        // Only name and description are marked optional. Identifier, layered items
                        // and styles must all arrive for an entity to be built.
                        pManager[1].Optional = pManager[3].Optional = true;
                    }
                }
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcPresentationLayerWithStyle", "IfcPresentationLayerWithStyle", "IfcPresentationLayerWithStyle", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // The identifier is read as GH_String and unwrapped with .Value when the entity is
            // constructed.
            GH_String identifier = null;
            if (DA.GetData(0, ref identifier))
            {
                GH_String default1 = new GH_String("");
                GH_String default2 = new GH_String("");
                DA.GetData(1, ref default1);
                // These defaults match the registered ones: visibility true, frozen false, third
                // flag false. They stay in place when inputs 4 to 6 give nothing.
                GH_Boolean ghBoolean1 = new GH_Boolean(true);
                GH_Boolean ghBoolean2 = new GH_Boolean(false);
                GH_Boolean ghBoolean3 = new GH_Boolean(false);
                var ghIfcgEntityList = new List<GH_IFCGEntity>();
                if (DA.GetDataList(2, ghIfcgEntityList))
                {
                    var ifcLayeredItemList = new List<IfcLayeredItem>(ghIfcgEntityList.Count);
                    for (var index = 0; index < ghIfcgEntityList.Count; ++index)
                    {
                        var stpEntity = ghIfcgEntityList[index].Value;
                        // Cases are tested top to bottom. An entity that already is an
                        // IfcLayeredItem is added as it is, even if it is also a grid or a
                        // product.
                        switch (stpEntity)
                        {
                            case IfcLayeredItem _:
                                ifcLayeredItemList.Add((IfcLayeredItem)stpEntity);
                                continue;
                            // A grid contributes the axis curve of every U axis, then every V
                            // axis, then every W axis. For example, a grid with 2 U axes, 3 V axes
                            // and no W axes adds 5 items.
                            case IfcGrid _:
                                IfcGrid ifcGrid = (IfcGrid)stpEntity;
                                List<IfcGridAxis> ifcGridAxisList1 = ifcGrid.UAxes;
                                foreach (var pnt in ifcGridAxisList1)
                                    ifcLayeredItemList.Add((IfcLayeredItem)pnt.AxisCurve);
                                List<IfcGridAxis> ifcGridAxisList2 = ifcGrid.VAxes;
                                foreach (var pnt in ifcGridAxisList2)
                                    ifcLayeredItemList.Add((IfcLayeredItem)pnt.AxisCurve);
                                List<IfcGridAxis> ifcGridAxisList3 = ifcGrid.WAxes;
                                foreach (var pnt in ifcGridAxisList3)
                                    ifcLayeredItemList.Add((IfcLayeredItem)pnt.AxisCurve);
                                continue;
                            // A product adds each of its representations as a layered item. A
                            // product with no Representation, or with a null Representations list,
                            // adds nothing and raises no message.
                            case IfcProduct _:
                                IfcProduct ifcProduct = (IfcProduct)stpEntity;
                                if (ifcProduct.Representation != null)
                                {
                                    List<IfcRepresentation> representations = ifcProduct.Representation.Representations;
                                    if (representations != null)
                                    {
                                        List<IfcLayeredItem> ifcLayeredItemList2 = ifcLayeredItemList;
                                        List<IfcRepresentation> ifcRepresentationList = representations;
                                        // The identity converter compiles because
                                        // IfcRepresentation converts to IfcLayeredItem. ConvertAll
                                        // keeps the representations in their order.
                                        var layeredItem = new Converter<IfcRepresentation, IfcLayeredItem>(a => a);
                                        ifcLayeredItemList2.AddRange(ifcRepresentationList.ConvertAll(layeredItem));
                                        continue;
                                    }
                                    continue;
                                }
                                continue;
                            // Any other entity ends the whole solve with an error. Items already
                            // gathered are discarded, so one unsupported input blocks output for
                            // the entire list.
                            default:
                                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Could not convert input to named layer for IFC.");
                                return;
                        }
                    }
                    // The list can be empty even though input arrived, for example when every item
                    // is a product without representations. In that case the error below is raised
                    // instead of any output.
                    if (ifcLayeredItemList.Count > 0)
                    {
                        var pIndList = new List<int>();
                        // Inputs 3 to 7 are read only once at least one layered item exists.
                        DA.GetData(3, ref default2);
                        DA.GetData(4, ref ghBoolean1);
                        DA.GetData(5, ref ghBoolean2);
                        DA.GetData(6, ref ghBoolean3);
                        var ghPresentationStyleList = new List<GH_IFCPresentationStyle>();
                        // The style list is required. If it cannot be read, the solve stops with
                        // no output and no message from this code.
                        if (!DA.GetDataList(7, ghPresentationStyleList))
                            return;
                        // Each style wrapper's Value is cast to IfcPresentationStyle. The three
                        // flags are passed in input order: visibility, frozen, then the '?' flag.
                        DA.SetData(0, new GH_IFCEntity(new IfcPresentationLayerWithStyle(
                            ComponentSettings.ActiveModel,
                            identifier.Value, 
                            default1.Value, 
                            ifcLayeredItemList, 
                            default2.Value, 
                            ghBoolean1.Value, 
                            ghBoolean2.Value, 
                            ghBoolean3.Value,
                            ghPresentationStyleList.ConvertAll(a => (IfcPresentationStyle)a.Value), 
                            pIndList)));
                        // setData runs after SetData here, but still after the constructor has
                        // received pIndList.
                        setData(pIndList);
                    }
                    else
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No valid IFC rigid body items found.");
                }
            }
        }

        public override Guid ComponentGuid => new Guid("deb2e766-0b3b-4090-a587-57a83ad15d1a");

        protected override System.Drawing.Bitmap Icon => Resources.qfe;

    }
}
