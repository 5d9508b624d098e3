/*
 * Converts a Grasshopper surface into an IFC B-spline surface entity, and supplies a persistent
 * parameter for choosing the surface form. The component takes the first face of the input as a
 * NURBS surface. It picks the rational or non-rational IFC entity depending on whether the surface
 * has weights, and writes it into the shared IFCFile.File, collecting the ids of the entities it
 * creates into a list passed to setData. The parameter class stores one form value that is edited
 * through a dropdown panel. In that panel, Enter replaces the stored data with the panel's choice,
 * Escape restores a backup taken when the menu opened, and closing the menu discards that backup.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBSplineSurface : ggGHComp
    {
        public ggCreateIFCBSplineSurface()
            : base("IfcBSplineSurface", "IfcBSpln", "Make IfcBSplineSurface", "YJ", "BIM")
        { }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Nurbs Surface", "IfcSrf", "Nurbs Surface", GH_ParamAccess.item);
            ParamIfcBSplineSurfaceForm surfaceform = new ParamIfcBSplineSurfaceForm();
            pManager.AddParameter(surfaceform, "IfcBSplineSurfaceForm", "SrfForm", "IfcBSplineSurfaceForm", GH_ParamAccess.item);
            // The form input may be left empty; SolveInstance then keeps the default
            // GH_IfcBSplineSurfaceForm it constructs before reading input 1.
            pManager[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcBSplineSurface", "IfcSrf", "IfcBSplineSurface", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Surface surface = null;
            // The body runs at most once because every path ends in break, so each break here acts
            // as an early exit that leaves the output unset.
            while (DA.GetData(0, ref surface))
            {
                GH_IfcBSplineSurfaceForm surfaceForm = new GH_IfcBSplineSurfaceForm();
                // The result of GetData is ignored, so a missing form leaves surfaceForm at its
                // default-constructed value.
                DA.GetData(1, ref surfaceForm);

                List<int> entityIds = new List<int>();
                if (!surface.IsValid)
                    break;
                // Only the first face of the Brep is converted, so the other faces of a
                // polysurface are not used; ToNurbsSurface may give null, which the next check
                // turns into an early exit.
                NurbsSurface nurbsSurface = surface.Value.ToBrep().Faces[0].ToNurbsSurface();
                if (nurbsSurface == null)
                    break;
                // A rational surface carries weights, so it goes to the rational entity; both
                // constructors add to IFCFile.File and fill entityIds with the ids they create.
                if (nurbsSurface.IsRational)
                { 
                    IfcRationalBSplineSurfaceWithKnots result = new IfcRationalBSplineSurfaceWithKnots(IFCFile.File, nurbsSurface, surfaceForm.Value, entityIds);
                    GH_IFCSurface returnValue = new GH_IFCSurface(result);
                    DA.SetData(0, returnValue);
                }
                else
                {
                    IfcBSplineSurfaceWithKnots result = new IfcBSplineSurfaceWithKnots(IFCFile.File, nurbsSurface, surfaceForm.Value, entityIds);
                    GH_IFCSurface returnValue = new GH_IFCSurface(result);
                    DA.SetData(0, returnValue);
                }
                // Runs after either branch, so the ids of whichever entity was built are recorded.
                setData(entityIds);
                break;
            }
        }

        public override Guid ComponentGuid => new Guid("f1e2d109-834d-4937-9f16-db5b4c20487b");
      
        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcbsplinesurface;
    }


    public class ParamIfcBSplineSurfaceForm : GH_PersistentParam<GH_IfcBSplineSurfaceForm>
    {
        /// <summary>
        /// Holds the persistent data as it was when the menu opened, so that Escape can put it
        /// back; it is emptied when the dropdown closes.
        /// </summary>
        protected List<GH_IfcBSplineSurfaceForm> m_old_options = new List<GH_IfcBSplineSurfaceForm>();
        public ParamIfcBSplineSurfaceForm() : base(new GH_InstanceDescription("IfcBSplineSurfaceForm", "SrfForm", "IfcBSplineSurfaceForm", "YJ", "BIM"))
        {
        }
        public override Guid ComponentGuid => new Guid("DDC2AB84-76E5-4B9B-A0BA-F69F344E356F");

        protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ifcgeometricset;

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Windows.Forms.ToolStripMenuItem Menu_CustomSingleValueItem()
        {
            var ret = new System.Windows.Forms.ToolStripMenuItem("IfcBSplineSurfaceForm");
            var panel = new DALSALIO.Forms.IfcBSplineSurfaceFormUI();
            // With exactly one stored value, the panel opens on that value cast to int; with none
            // or several, it opens on 0.
            if (PersistentData.DataCount == 1)
            {
                panel.DropInLoft((int)PersistentData.get_FirstItem(true).Value);
            }
            else // 0 or n（n>1
            {
                panel.DropInLoft(0);
            }
            // backup old options.
            m_old_options = new List<GH_IfcBSplineSurfaceForm>();
            // The item references are copied into a fresh list, so the later PersistentData.Clear
            // does not empty the backup.
            foreach (GH_IfcBSplineSurfaceForm item in this.PersistentData)
            {
                m_old_options.Add(item);
            }

            Grasshopper.GUI.GH_MenuCustomControl.KeyDownEventHandler keyHandle = Menu_LoftOptionsKeyDown;
            // Key presses in the panel are routed to Menu_LoftOptionsKeyDown, and closing the
            // dropdown triggers Menu_LoftOptionsClosed.
            Menu_AppendCustomItem(ret.DropDown, panel, keyHandle, true, 150, true);
            ret.DropDownClosed += Menu_LoftOptionsClosed;

            return ret;
        }
        protected void Menu_LoftOptionsClosed(object sender, EventArgs e)
        {
            // Once the menu closes the backup is gone; a later Escape relies on the copy taken
            // when the next menu opens.
            m_old_options.Clear();
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Plural(ref List<GH_IfcBSplineSurfaceForm> values)
        {
            // Several values cannot be set through the prompt; it always cancels.
            return GH_GetterResult.cancel;
        }

        protected override Grasshopper.Kernel.GH_GetterResult Prompt_Singular(ref GH_IfcBSplineSurfaceForm value)
        {
            // Setting a single value by prompt stores UNSPECIFIED without asking the user
            // anything.
            value = new GH_IfcBSplineSurfaceForm( IfcBSplineSurfaceForm.UNSPECIFIED );
            return GH_GetterResult.success;
        }

        protected void Menu_LoftOptionsKeyDown(Grasshopper.GUI.GH_MenuCustomControl sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Return:
                    // Enter replaces every stored value with the one option selected in the panel
                    // and recomputes, then returns so the shared ExpireSolution at the end does
                    // not run a second time.
                    this.PersistentData.Clear();
                    
                    this.PersistentData.Append(new GH_IfcBSplineSurfaceForm((IfcBSplineSurfaceForm)((DALSALIO.Forms.IfcBSplineSurfaceFormUI)sender.Control).SelectedOption()));
                    this.ExpireSolution(true);
                    return;
                case System.Windows.Forms.Keys.Cancel:
                case System.Windows.Forms.Keys.Escape:
                    // Cancel... 
                    this.PersistentData.Clear();
                    
                    // Escape discards the change and puts back the values backed up when the menu
                    // opened; the break then reaches the ExpireSolution below.
                    if(m_old_options!=null)
                    {
                        this.PersistentData.AppendRange(m_old_options);
                    }
                    
                    break;
                default:
                    // Any other key changes nothing and skips the recompute.
                    return;
            }
            this.ExpireSolution(true);
        }
    }
}
