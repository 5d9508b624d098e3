using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	/// <summary>
	/// Provides a Grasshopper component to deconstruct IfcProductRepresentation.
	/// </summary>
	public class prireVikProductRepresentation : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.tertiary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikProductRepresentation"/> class.
		/// </summary>/// 
		public prireVikProductRepresentation() : base(ComponentInfo.NamePrefix + StringTable.Get(191314), "3D", StringTable.Get(191240), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			// Hidden turns off the viewport preview by default for this component. The outputs are
			// still computed.
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // This uses item access, so each branch passes one product representation per
            // solution.
            pManager.AddGeometryParameter("P", StringTable.Get(111861), "P", GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(189812), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(193323), StringTable.Get(9244), StringTable.Get(193323), GH_ParamAccess.item);
            // List access lets one solution return every representation of the product.
            pManager.AddGeometryParameter("R", StringTable.Get(111861), "R", GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base solve runs before any early return, so it runs on every solution, including
            // those that produce no output.
            base.SolveInstance(DA);

            GH_IFCProductRepresentation x = null;
            if (!DA.GetData(0, ref x))
                return;
            // A wrapper that holds another entity type gives null here. The early return then
            // leaves every output unset for this solution.
            DALSALIO.IFC.IfcProductRepresentation d = x.Value as DALSALIO.IFC.IfcProductRepresentation;
            if (d == null)
                return;
            DA.SetData(0, new GH_String(d.Name));
            DA.SetData(1, new GH_String(d.Description));
            List<GH_IFCRepresentation> items = null;
            // Representations are only converted when at least one exists. Otherwise null is
            // passed to the list output, which leaves it empty.
            if (d.Representations != null && d.Representations.Count > 0)
            {
                // Each representation is wrapped one to one, so the output keeps both the order
                // and the count of the source list.
                items = d.Representations.ConvertAll(new Converter<DALSALIO.IFC.IfcRepresentation, GH_IFCRepresentation>(delegate (DALSALIO.IFC.IfcRepresentation r)
                {
                    return new GH_IFCRepresentation(r);
                }));
            }
            DA.SetDataList(2, items);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // The component ID comes from the string table. That entry must keep the same text, or
            // saved documents will no longer find this component.
            get { return new Guid(StringTable.Get(191196)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }

	/// <summary>
	/// Provides a Grasshopper component to convert IfcRepresentation.
	/// </summary>
	public class prireVikRepresentation : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.tertiary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikRepresentation"/> class.
		/// </summary>/// 
		public prireVikRepresentation() : base(ComponentInfo.NamePrefix + StringTable.Get(191221), StringTable.Get(133283), StringTable.Get(191132), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			// The viewport preview is off by default here as well.
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("G", StringTable.Get(111861), "G", GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // This is a list output, so one representation can give many items.
            pManager.AddGeometryParameter("S", StringTable.Get(111861), "S", GH_ParamAccess.list);
            pManager.AddGenericParameter(StringTable.Get(142953), StringTable.Get(9246), StringTable.Get(142953), GH_ParamAccess.list);
            pManager.AddTextParameter(StringTable.Get(191046), StringTable.Get(116145), StringTable.Get(191046), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(191063), StringTable.Get(29784), StringTable.Get(191063), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This is called first for the same reason, before the input is read.
            base.SolveInstance(DA);

            GH_IFCRepresentation x = null;
            DALSALIO.IFC.IfcRepresentation d = null;
            if (DA.GetData(0, ref x))
                d = x.Value as DALSALIO.IFC.IfcRepresentation;
            if (d != null)
            {
                List<GH_IFCRepresentationItem> items = null;
                // The list stays null when there are no items, so an empty or null Items
                // collection writes an empty output rather than an empty wrapper.
                if (d.Items != null && d.Items.Count > 0)
                    items = GH_IFCRepresentationItem.Convert(d.Items);
                DA.SetDataList(0, items);
                DA.SetData(1, new GH_IFCEntity(d.Context));
                DA.SetData(2, new GH_String(d.Identifier));
                DA.SetData(3, new GH_String(d.RepType));
                return;
            }

            // This is reached when the input is missing or holds some other entity. Only the item
            // list is cleared here; the context, identifier and type outputs are not set on this
            // path.
            DA.SetDataList(0, null);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This ID is also read from the string table and must stay fixed after release.
            get { return new Guid(StringTable.Get(191103)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }

    /// <summary>
    /// Provides a Grasshopper component to convert IfcRepresentationMap.
    /// </summary>
    public class prireVikRepresentationMap : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikRepresentationMap"/> class.
		/// </summary>/// 
		public prireVikRepresentationMap() : base(ComponentInfo.NamePrefix + StringTable.Get(190992), StringTable.Get(191027), StringTable.Get(185802), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(185833), StringTable.Get(24079), StringTable.Get(185833), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(185842), StringTable.Get(112340), StringTable.Get(185842), GH_ParamAccess.item);
            pManager.AddGeometryParameter(StringTable.Get(185728), StringTable.Get(111861), StringTable.Get(185728), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCRepresentationMap x = null;
            if (!DA.GetData(0, ref x))
                return;
            // As with the other deconstructors, a value of the wrong type ends the solution with
            // nothing written.
            DALSALIO.IFC.IfcRepresentationMap k = x.Value as DALSALIO.IFC.IfcRepresentationMap;
            if (k == null)
                return;
            DALSALIO.IFC.IfcAxis2Placement m = k.Placement;
            // A 2D placement is tested first and gets its own wrapper. Any other origin is passed
            // on as a 3D placement inside a generic entity wrapper.
            DALSALIO.IFC.IfcAxis2Placement2D o = m as DALSALIO.IFC.IfcAxis2Placement2D;
            if (o != null)
                DA.SetData(0, new GH_IFCAxis2Placement2D(o));
            else
                DA.SetData(0, new GH_IFCEntity(m as DALSALIO.IFC.IfcAxis2Placement3D));
            // The mapped representation is wrapped whether or not the origin was 2D, so output 1
            // is always set once the map is valid.
            DA.SetData(1, new GH_IFCRepresentation(k.MappedRepresentation));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // The string table entry behind this ID must not change, or saved documents lose the
            // link to this component.
            get { return new Guid(StringTable.Get(185750)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }

	/// <summary>
	/// Provides a Grasshopper component to convert IfcExtrudedAreaSolid.
	/// </summary>
	public class prireVikExtrudedAreaSolid : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikExtrudedAreaSolid"/> class.
		/// </summary>/// 
		public prireVikExtrudedAreaSolid() : base(ComponentInfo.NamePrefix + StringTable.Get(185679), StringTable.Get(185705), StringTable.Get(185703), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(163117), StringTable.Get(111775), StringTable.Get(163120), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(162331), StringTable.Get(112340), StringTable.Get(162331), GH_ParamAccess.item);
            pManager.AddPlaneParameter(StringTable.Get(185605), StringTable.Get(112340), StringTable.Get(185605), GH_ParamAccess.item);
            pManager.AddLineParameter(StringTable.Get(185643), StringTable.Get(9242), StringTable.Get(185643), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCExtrudedAreaSolid x = null;
            if (!DA.GetData(0, ref x))
                return;
            DALSALIO.IFC.IfcExtrudedAreaSolid d = x.Value as DALSALIO.IFC.IfcExtrudedAreaSolid;
            if (d == null)
                return;
            // The profile output is only set when a swept area exists. Otherwise that output stays
            // empty, while the plane and the line are still written.
            if (d.SweptArea != null)
                DA.SetData(0, new GH_IFCProfileDef(d.SweptArea));
            // The identity transform, a scale of 1.0 about the origin, returns the position plane
            // in the solid's own coordinates without resizing.
            DA.SetData(1, new GH_Plane(d.GetOrientationPlane(Transform.Scale(Point3d.Origin, 1.0))));
            // The same identity scale is used here, so the extrusion line and the position plane
            // share the same units and frame.
            DA.SetData(2, new GH_Line(d.GetExtrusionLine(Transform.Scale(Point3d.Origin, 1.0))));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This ID is tied to saved documents in the same way and must stay fixed.
            get { return new Guid(StringTable.Get(185636)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qey; }
        }
        #endregion
    }

	/// <summary>
	/// Provides a Grasshopper component to convert IfcMappedItem.
	/// </summary>
	public class prireVikMappedItem: ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikMappedItem"/> class.
		/// </summary>/// 
		public prireVikMappedItem()
			: base(ComponentInfo.NamePrefix + StringTable.Get(185565), StringTable.Get(185575), StringTable.Get(185598), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(185476), StringTable.Get(24079), StringTable.Get(185476), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(194065), StringTable.Get(111861), StringTable.Get(185833), GH_ParamAccess.item);
            pManager.AddGenericParameter(StringTable.Get(185492), StringTable.Get(9246), StringTable.Get(185528), GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCMappedItem m = null;
            if (!DA.GetData(0, ref m))
                return;
            // The mapping source and target are both wrapped without a null check, so a missing
            // part still produces a wrapper on its output.
            DALSALIO.IFC.IfcMappedItem d = m.Value as DALSALIO.IFC.IfcMappedItem;
            if (d == null)
                return;
            DA.SetData(0, new GH_IFCRepresentationMap(d.RepresentationMap));
            DA.SetData(1, new GH_IFCCartesianTransformationOperator(d.ItemPlacement));
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This ID must not change once documents that use it have been saved.
            get { return new Guid(StringTable.Get(185426)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }

	/// <summary>
	/// Provides a Grasshopper component to convert IfcMaterial.
	/// </summary>
	public class prireVikMaterial : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikMaterial"/> class.
		/// </summary>/// 
		public prireVikMaterial()
			: base(ComponentInfo.NamePrefix + StringTable.Get(185355), StringTable.Get(185374), StringTable.Get(185366), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(151538), StringTable.Get(24079), StringTable.Get(151538), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(107970), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(28935), StringTable.Get(9244), StringTable.Get(28935), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(99140), StringTable.Get(9246), StringTable.Get(99140), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCMaterial x = null;
            if (!DA.GetData(0, ref x))
                return;
            DALSALIO.IFC.IfcMaterial o = x.Value as DALSALIO.IFC.IfcMaterial;
            if (o == null)
                return;

            // The raw strings are passed without GH_String wrappers, and Grasshopper converts them
            // for the text outputs. A null name, description or category gives an empty output.
            DA.SetData(0, o.Name);
            DA.SetData(1, o.Description);
            DA.SetData(2, o.Category);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // The string table text here defines the component's identity in saved documents.
            get { return new Guid(StringTable.Get(185400)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }

	/// <summary>
	/// Provides a Grasshopper component to convert IfcMaterialLayer.
	/// </summary>
	public class prireVikMaterialLayer : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikMaterialLayer"/> class.
		/// </summary>/// 
		public prireVikMaterialLayer() : base(ComponentInfo.NamePrefix + StringTable.Get(186321), StringTable.Get(186367), StringTable.Get(186358), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(186259), StringTable.Get(24079), StringTable.Get(186259), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(151538), StringTable.Get(24079), StringTable.Get(151538), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(157979), StringTable.Get(29784), StringTable.Get(186274), GH_ParamAccess.item);
            pManager.AddBooleanParameter(StringTable.Get(186290), StringTable.Get(107829), StringTable.Get(186290), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(107970), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(28935), StringTable.Get(9244), StringTable.Get(28935), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(99140), StringTable.Get(9246), StringTable.Get(99140), GH_ParamAccess.item);
            pManager.AddNumberParameter(StringTable.Get(102987), StringTable.Get(112340), StringTable.Get(102987), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCMaterialLayer x = null;
            if (!DA.GetData(0, ref x))
                return;

            DALSALIO.IFC.IfcMaterialLayer y = x.Value as DALSALIO.IFC.IfcMaterialLayer;
            if (y == null)
                return;
            // The material is wrapped even when it is null, so a null material still reaches the
            // material output.
            DA.SetData(0, new GH_IFCMaterial(y.Material));
            DA.SetData(1, y.LayerThickness);
            // Only the TRUE value of the logical enum gives true. Every other value of
            // IsVentilated gives false, so an unknown state cannot be told apart from FALSE.
            DA.SetData(2, (y.IsVentilated == DALSALIO.IFC.IfcLogicalEnum.TRUE));
            DA.SetData(3, y.Name);
            // The description is written only when it differs from the string at table entry
            // 32195. When it matches, the output is left empty.
            if (y.Description != StringTable.Get(32195))
                DA.SetData(4, y.Description);
            // The category follows the same rule as the description, compared against the same
            // table entry.
            if (y.Category != StringTable.Get(32195))
                DA.SetData(5, y.Category);
            DA.SetData(6, y.Priority);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This ID must stay fixed, like the other IDs read from the table.
            get { return new Guid(StringTable.Get(186191)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
        #endregion
    }
	/// <summary>
	/// Provides a Grasshopper component to convert IfcGeometricSet.
	/// </summary>
	public class prireVikGeometricSet : ggGHComp
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.quinary;

        /// <summary>
		/// Initializes a new instance of the <see cref="prireVikGeometricSet"/> class.
		/// </summary>/// 
		public prireVikGeometricSet() : base(ComponentInfo.NamePrefix + StringTable.Get(186208), StringTable.Get(186126), StringTable.Get(186117), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(192729))
		{
			this.Hidden = true;
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(186146), StringTable.Get(62609), StringTable.Get(186146), GH_ParamAccess.item);
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // This list lines up one to one with the set's elements, with nulls kept for
            // unsupported elements.
            pManager.AddGeometryParameter(StringTable.Get(186162), StringTable.Get(108821), StringTable.Get(186052), GH_ParamAccess.list);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCGeometricSet c = null;
            // The list is created before the input is read. When the input is missing or is not a
            // geometric set, an empty list is still written, which clears the previous output.
            var items = new List<GH_IFCRepresentationItem>();
            if (DA.GetData(0, ref c))
            {
                var gs = c.Value as DALSALIO.IFC.IfcGeometricSet;
                if (gs != null)
                {
                    for (int i = 0; i < gs.Elements.Count; i++)
                    {
                        // The type checks run in order: point, then curve, then surface. The first
                        // match wins and continue skips the rest, so an element is added only
                        // once.
                        var pt = gs.Elements[i] as DALSALIO.IFC.IfcPoint;
                        if (pt != null)
                        {
                            items.Add(new GH_IFCPoint(pt));
                            continue;
                        }
                        var crv = gs.Elements[i] as DALSALIO.IFC.IfcCurve;
                        if (crv != null)
                        {
                            items.Add(new GH_IFCCurve(crv));
                            continue;
                        }
                        var srf = gs.Elements[i] as DALSALIO.IFC.IfcSurface;
                        if (srf != null)
                        {
                            items.Add(new GH_IFCSurface(srf));
                            continue;
                        }
                        // A null is added for any element that is not a point, curve or surface.
                        // This keeps each output index matched to the same index in Elements, so
                        // item i of the output always comes from element i.
                        items.Add(null);
                    }
                }
            }

            DA.SetDataList(0, items);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Changing this table entry would break saved documents that use this component.
            get { return new Guid(StringTable.Get(186080)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qgl; }
        }
		#endregion
	}
	
    /// <summary>
    /// Provides a Grasshopper component for IfcCardinalPointReference.
    /// </summary>
    public class ggCardinalPoint : GH_Component
	{
		/// <summary>
		/// Gets the exposure of this component.
		/// </summary>
		public override GH_Exposure Exposure => GH_Exposure.tertiary;

        /// <summary>
		/// Initializes a new instance of the <see cref="ggCardinalPoint"/> class.
		/// </summary>/// 
		public ggCardinalPoint()
			: base(ComponentInfo.NamePrefix + StringTable.Get(186009), "CP", StringTable.Get(186018), ComponentInfo.Category, ComponentInfo.SubCategoryPrefix + StringTable.Get(153428))
		{
		}

        #region Overrides
        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The registered default of 5 should match the fallback value set in SolveInstance.
            pManager.AddIntegerParameter(StringTable.Get(108199), StringTable.Get(116145), StringTable.Get(185934), GH_ParamAccess.item, 5);
            // The input is optional so the component can solve with nothing connected and fall
            // back to the default of 5.
            pManager[0].Optional = true;
        }
        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(StringTable.Get(184697), StringTable.Get(9246), StringTable.Get(184697), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // This starts at 5, the same default the input registers. If the optional input has no
            // data, GetData leaves this value as it is, so the component still returns cardinal
            // point 5.
            GH_Integer ghci = new GH_Integer(5);
            DA.GetData(0, ref ghci);
            // Only values from 1 to 19 are turned into a cardinal point reference. Zero, negatives
            // and anything of 20 or more are dropped without a warning, so the output stays empty.
            // For example, 5 gives a reference and 20 gives nothing.
            if (ghci.Value > 0 && ghci.Value < 20)
            {
                // The integer is cast straight to the enum. This relies on the enum's numbering
                // lining up with the 1 to 19 range checked above.
                DA.SetData(0, new GH_IFCCardinalPointReference((DALSALIO.IFC.IfcCardinalPointReference)ghci.Value));
            }
        }
        #endregion

        #region Write
        /// <summary>
        /// This only defers to the base writer, so the component saves no state of its own. The
        /// integer input's default is handled by the parameter itself.
        /// </summary>
        public override bool Write(GH_IWriter writer)
        {
            return base.Write(writer);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            // This ID must remain fixed across releases.
            get { return new Guid(StringTable.Get(184590)); }
        }
        /// <summary>
        /// Provides an Icon for every component that will be visible in the User Interface.
        /// Icons need to be 24x24 pixels.
        /// </summary>
        protected override Bitmap Icon
        {
            get { return Properties.Resources.qdy; }
        }
        #endregion
    }
}
