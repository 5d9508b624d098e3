/*
 * Grasshopper components that unpack IFC spatial objects (a project, a site and a building) into
 * separate outputs. Each solve reads one wrapped item from input 0 and casts its Value to the
 * expected IFC type. Matching items have their names, identifiers and child elements written to
 * outputs by index. The three project components differ only in which outputs they register and
 * which values go to each index. The site and building components also list children and contained
 * products, and they write null to their list outputs when nothing usable arrives. All five share
 * the same category, subcategory and description strings passed to the ggGHComp base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Shows a project's identifiers and names and its uppermost site or building. Outputs are
    /// written by index, so the registration order below fixes what each index means.
    /// </summary>
    public class prireVikProject : ggGHComp
    {
        /// <summary>
        /// Setting Hidden to true turns off this component's viewport preview by default, so the
        /// site or building geometry it passes on is not drawn twice.
        /// </summary>
        public prireVikProject() : base(IFCGH.cat1_1, "IFCPrj", "IFCPrj", IFCGH.subcat1, IFCGH.doc1_3){ Hidden = true; }
        
        /// <summary>
        /// Secondary exposure puts the component in the second group of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The input name comes from the hidden_IfcProject member of ggGHComp.
            pManager.AddGeometryParameter(hidden_IfcProject, "Ifc Project Data", hidden_IfcProject, GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Each registration here fixes an index from 0 to 7 that SolveInstance writes to, so
            // inserting or reordering a parameter shifts every later index and silently misroutes
            // values.
            pManager.AddTextParameter("GlobalId", "G", "GlobalId", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("ObjectTypes", "OT", "ObjectTypes", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Site", "S", "Site", GH_ParamAccess.item);
            pManager.AddTextParameter("Spatial Element", "SE", "Spatial Element", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LN", "LongName", GH_ParamAccess.item);
            // List access is needed because index 6 is filled with SetDataList rather than
            // SetData.
            pManager.AddGenericParameter("Relating Type List", "RT", "Relating Type List", GH_ParamAccess.list);
            // Output 7 is always set to the identity transform when a project is read.
            pManager.Register_TransformParam("Transform", "T", "Transform", GH_ParamAccess.item);
        } 
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base solve step runs before any input is read, and it runs even when the input
            // turns out to be empty.
            base.SolveInstance(DA);
            GH_IFCProject ifcProject = null;
            // If the input is missing or not an IfcProject, no output is set.
            if (DA.GetData(0, ref ifcProject))
            {
                // Using "as" means a Value of another IFC type yields null instead of throwing,
                // which the next check turns into an empty result.
                IfcProject projectS = ifcProject.Value as IfcProject;
                if (projectS != null)
                {
                    DA.SetData(0, projectS.GlobalId);
                    DA.SetData(1, projectS.Name);
                    // Index 2 is registered as "ObjectTypes" but receives Description, because the
                    // written values follow index order rather than the parameter names.
                    DA.SetData(2, projectS.Description);
                    // The Site output (3) holds a site when one exists. Otherwise it falls back to
                    // the uppermost building, and it stays empty when there is neither.
                    IfcSite site = projectS.GetUppermostSite();
                    // With a site present, the building lookup is never made, so a project with
                    // both yields only the site.
                    if (site != null)
                    {
                        DA.SetData(3, new GH_IFCSite(site));
                    }
                    else
                    {
                        IfcBuilding building = projectS.UppermostBuilding;
                        if (building != null)
                        {
                            DA.SetData(3, new GH_IFCBuilding(building));
                        }
                    }
                    // Index 4, registered as "Spatial Element", receives the project's ObjectType.
                    DA.SetData(4, new GH_String(projectS.ObjectType));
                    DA.SetData(5, new GH_String(projectS.LongName));
                    // Each declared type is wrapped by GH_IFCTypeProduct.info. An empty type list
                    // gives an empty output.
                    DA.SetDataList(6, projectS.GetDeclaredTypes().ConvertAll(x => GH_IFCTypeProduct._create(x)));
                    DA.SetData(7, new GH_Transform(Transform.Identity));
                }
            }
        }

        /// <summary>
        /// Grasshopper uses this GUID to match saved definitions to the component, so changing it
        /// stops existing files from finding it.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{FD96427C-1346-4014-9A9B-A0ED351EA3ED}");
        /// <summary>
        /// The same resource icon is shared by all three project components.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfk;
    }
    
    /// <summary>
    /// Unlike prireVikProject, site and building get separate outputs here, and both are filled
    /// independently when present.
    /// </summary>
    public class prireVikProjectSS2 : ggGHComp
    {
        /// <summary>
        /// Shares its display name and nickname with prireVikProject, so the two are told apart
        /// only by their GUIDs.
        /// </summary>
        public prireVikProjectSS2() : base(IFCGH.cat1_1, "IFCPrj", "IFCPrj", IFCGH.subcat1, IFCGH.doc1_3){  Hidden = true;}

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar, while saved definitions that hold
        /// its GUID can still create it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(hidden_IfcProject, "Ifc Project Data", hidden_IfcProject, GH_ParamAccess.item);
        }
        
        /// <summary>
        /// Five outputs, indices 0 to 4, and unlike prireVikProject there is no GlobalId,
        /// ObjectTypes, type list or transform output.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Site", "S", "Site", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Building", "BLD", "Building", GH_ParamAccess.item);
            pManager.AddTextParameter("Spatial Element", "SE", "Spatial Element", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LN", "LongName", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCProject ifcProject = null;
            if (DA.GetData(0, ref ifcProject))
            {
                IfcProject projectS = ifcProject.Value as IfcProject;
                if (projectS != null)
                {
                    // Name is passed as the raw property value, not wrapped in GH_String like the
                    // later text outputs.
                    DA.SetData(0, projectS.Name);
                    // The site and the building are looked up separately. A project with a site
                    // and a building therefore fills both index 1 and index 2, and a project with
                    // neither leaves both unset.
                    IfcSite site = projectS.GetUppermostSite();
                    if (site != null)
                    {
                        DA.SetData(1, new GH_IFCSite(site));
                    }
                    // UppermostBuilding is read as a property, while the site comes from the
                    // GetUppermostSite method.
                    IfcBuilding building = projectS.UppermostBuilding;
                    if (building != null)
                    {
                        DA.SetData(2, new GH_IFCBuilding(building));
                    }
                    // Index 3 is registered as "Spatial Element" and index 4 as "LongName". The
                    // values written to them follow index order.
                    DA.SetData(3, new GH_String(projectS.Description));
                    DA.SetData(4, new GH_String(projectS.GlobalId));
                }
            }
        }

        /// <summary>
        /// GUID distinct from the other project components, so each variant is loaded independently
        /// from saved files.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{FF713397-0D91-46b0-B3CC-86FBC7C93EFC}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfk;
    }

    /// <summary>
    /// Same reading as prireVikProjectSS2, but without the building output.
    /// </summary>
    public class prireVikProjectSS : ggGHComp
    {
        /// <summary>
        /// Same constructor arguments as the other project variants, so only the GUID separates it
        /// from them.
        /// </summary>
        public prireVikProjectSS() : base(IFCGH.cat1_1, "IFCPrj", "IFCPrj", IFCGH.subcat1, IFCGH.doc1_3){  Hidden = true;}

        public override GH_Exposure Exposure => GH_Exposure.hidden;
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter(hidden_IfcProject, "Ifc Project Data", hidden_IfcProject, GH_ParamAccess.item);
        }
        
        /// <summary>
        /// Four outputs, indices 0 to 3, so the values written in SolveInstance are shifted one
        /// place down compared with prireVikProjectSS2.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Site", "S", "Site", GH_ParamAccess.item);
            pManager.AddTextParameter("Spatial Element", "SE", "Spatial Element", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LN", "LongName", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)   {
            base.SolveInstance(DA);
            GH_IFCProject ifcProject = null;
            if (DA.GetData(0, ref ifcProject))
            {
                IfcProject projectS = ifcProject.Value as IfcProject;
                if (projectS != null)
                {
                    // Name goes to index 0 as the raw property value.
                    DA.SetData(0, projectS.Name);
                    // Only the site is looked up here, and there is no fallback to a building, so
                    // a project without a site leaves index 1 unset.
                    IfcSite site = projectS.GetUppermostSite();
                    if (site != null)
                    {
                        DA.SetData(1, new GH_IFCSite(site));
                    }
                    // Index 2 ("Spatial Element") gets Description and index 3 ("LongName") gets
                    // GlobalId, matching the order used in prireVikProjectSS2.
                    DA.SetData(2, new GH_String(projectS.Description));
                    DA.SetData(3, new GH_String(projectS.GlobalId));
                }
            }
        }

        public override Guid ComponentGuid => new Guid("{f54c4d2b-5cad-492a-802f-cb28cbbe1bab}");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfk;
    }

    /// <summary>
    /// Lists a site's buildings and products. When the input is missing or empty, both list outputs
    /// are set to null instead of being left unset.
    /// </summary>
    public class prireVikSite : ggGHComp
    {
        /// <summary>
        /// Display name and nickname "IFCSte" distinguish it from the project components, which all
        /// use "IFCPrj".
        /// </summary>
        public prireVikSite() : base(IFCGH.cat1_1, "IFCSte", "IFCSte", IFCGH.subcat1, IFCGH.doc1_3){ Hidden = true; }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 is the wrapped site, usually taken from a project component's Site output.
            pManager.AddGeometryParameter(hidden_IfcSite, "Ifc Site Data", hidden_IfcSite, GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            // Building and Product are list outputs, so they are written with SetDataList at
            // indices 1 and 2.
            pManager.AddGeometryParameter("Building", "B", "Building", GH_ParamAccess.list);
            pManager.AddGeometryParameter("Product", "P", "Product", GH_ParamAccess.list);
            pManager.AddTextParameter("Spatial Element", "SE", "Spatial Element", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LN", "LongName", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCSite ifcSite = null;
            // GetData fails when nothing is connected or the data cannot be taken as a GH_IFCSite,
            // and control then falls through to the null writes at the end.
            if (DA.GetData(0, ref ifcSite))
            {
                IfcSite site = ifcSite.Value as IfcSite;
                if (site != null)
                {
                    // Name is written as the raw property value.
                    DA.SetData(0, site.Name);
                    // GetBuildings is used without a null check, so it must return a list
                    // (possibly empty).
                    List<IfcBuilding> building  = site.GetBuildings();
                    if (building.Count>0)
                    {
                        // The list is sized to the building count up front, so adding the wrappers
                        // does not reallocate it. For example, a site with 3 buildings gives a
                        // list of 3 GH_IFCBuilding items at index 1.
                        List<GH_IFCBuilding> gh_IFCBuilding = new List<GH_IFCBuilding>(building.Count);
                        for (int i = 0; i < building.Count; i++)
                        {
                            gh_IFCBuilding.Add(new GH_IFCBuilding(building[i]));
                        }
                        DA.SetDataList(1, gh_IFCBuilding);
                    }
                    else
                    {
                        // An empty building list writes null, not an empty list.
                        DA.SetDataList(1, null);
                    }
                    // CollectContainedProducts is also used without a null check, so like
                    // GetBuildings it must return a list.
                    List<IfcProduct> product=site.CollectContainedProducts();
                    if (product.Count > 0)
                    {
                        // Each product is wrapped with the GH_IFCProduct constructor. A site with
                        // 2 buildings and no products outputs 2 buildings at index 1 and null at
                        // index 2.
                        List<GH_IFCProduct> gh_IFCProduct = new List<GH_IFCProduct>(product.Count);
                        for (int i = 0; i < product.Count; i++)
                        {
                            gh_IFCProduct.Add(new GH_IFCProduct(product[i]));
                        }
                        DA.SetDataList(2, gh_IFCProduct);
                    }
                    else
                    {
                        DA.SetDataList(2, null);
                    }
                    // Index 3 ("Spatial Element") gets Description and index 4 ("LongName") gets
                    // GlobalId, in the same order as the project variants.
                    DA.SetData(3, new GH_String(site.Description));
                    DA.SetData(4, new GH_String(site.GlobalId));
                    // The return skips the null assignments at the end, which only apply when no
                    // site was read.
                    return;
                }
            }
            // Only the list outputs are cleared here. The text outputs at indices 0, 3 and 4 are
            // left unset when no site was read.
            DA.SetDataList(1, null);
            DA.SetDataList(2, null);
        }

        /// <summary>
        /// Fixed identity used by saved definitions to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("221A87E5-627F-4fe5-B1F7-24E10F25066B");
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qfx;
    }
    /// <summary>
    /// Lists a building's storeys and products, following the same pattern as prireVikSite.
    /// </summary>
    public class prireVikBuilding : ggGHComp
    {
        /// <summary>
        /// Display name and nickname "IFCBld" mark the building reader.
        /// </summary>
        public prireVikBuilding() : base(IFCGH.cat1_1, "IFCBld", "IFCBld", IFCGH.subcat1, IFCGH.doc1_3){ Hidden = true; }

        public override GH_Exposure Exposure => GH_Exposure.secondary;
        
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Input 0 is the wrapped building, as produced at the Building output of the site or
            // project components.
            pManager.AddGeometryParameter(hidden_IfcBuilding, "Ifc Building Data", hidden_IfcBuilding, GH_ParamAccess.item);
        }
        
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            // Storey and Products are list outputs at indices 1 and 2, written with SetDataList.
            pManager.AddGeometryParameter("Storey", "bst", "Storey", GH_ParamAccess.list);
            pManager.AddGeometryParameter("Products", "P", "Products", GH_ParamAccess.list);
            pManager.AddTextParameter("Spatial Element", "SE", "Spatial Element", GH_ParamAccess.item);
            pManager.AddTextParameter("LongName", "LN", "LongName", GH_ParamAccess.item);
        }
        
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCBuilding ifcBuilding = null;
            if (DA.GetData(0, ref ifcBuilding))
            {
                // A Value of any other type gives null here, and control falls through to the null
                // writes below.
                IfcBuilding building = ifcBuilding.Value as IfcBuilding;
                if (building != null)
                {
                    DA.SetData(0, building.Name);
                    // GetStoreys is used without a null check, so it must return a list, possibly
                    // empty.
                    List<IfcBuildingStorey> bstorey = building.GetStoreys();
                    // Storeys follow the site pattern: null when there are none.
                    if (bstorey.Count > 0)
                    {
                        // Each storey is wrapped one to one. A building with 4 storeys outputs 4
                        // GH_IFCBuildingStorey items at index 1.
                        List<GH_IFCBuildingStorey> GHbstorey = new List<GH_IFCBuildingStorey>(bstorey.Count);
                        for (int i = 0; i < bstorey.Count; i++)
                        {
                            GHbstorey.Add(new GH_IFCBuildingStorey(bstorey[i]));
                        }
                        DA.SetDataList(1, GHbstorey);
                    }
                    else
                    {
                        DA.SetDataList(1, null);
                    }
                    List<IfcProduct> product = building.CollectContainedProducts();
                    // Products do not follow that pattern. ConvertAll of an empty list writes an
                    // empty list, never null.
                    DA.SetDataList(2, product.ConvertAll(x => GH_IFCProduct.constructClass(x)));
                    // Description goes to index 3 and GlobalId to index 4, in the same order as
                    // the site component.
                    DA.SetData(3, new GH_String(building.Description));
                    DA.SetData(4, new GH_String(building.GlobalId));
                    // Returning here keeps the final null writes from overwriting the lists that
                    // were just set.
                    return;
                }
            }
            // Reached only when the input is missing or not an IfcBuilding.
            DA.SetDataList(1, null);
            DA.SetDataList(2, null);
        }

        /// <summary>
        /// Fixed identity used by saved definitions to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("9B42A8A7-713A-42d5-BB8E-9D7C78871F5F");
        /// <summary>
        /// Uses its own icon resource, separate from the project and site components.
        /// </summary>
        protected override System.Drawing.Bitmap Icon => Properties.Resources.qgh;
    }
}
