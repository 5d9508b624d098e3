/*
 * Builds IFC distribution flow elements along a polyline path, and defines a selectable pipe
 * segment type parameter. The component needs a product (input 0), the path, a predefined type and
 * an actual type. If any of these is missing, or if the path is not a polyline, it produces
 * nothing. Otherwise it hands them to IfcDistributionFlowElement.BuildPolylineFlow together with
 * empty result lists, then outputs the returned flow segments and distribution elements as
 * GH_IFCElement lists. ParamIfcPipeSegmentType follows the same menu pattern as the duct fitting
 * parameter: it snapshots the data on menu build, restores it on Escape or Cancel, and stores the
 * chosen enum on Enter.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCFlowElements : ggCreateIFCElementGeneric
    {
  public ggCreateIFCFlowElements() : base("gg－Create IFC Flow Elements", "FlowElements", "Create IFC Flow Element of different types.", "JALVEDOR", "IFC")
  {
  }

    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.tertiary;
      }
    }

  protected override void RegisterInputParams(
  GH_InputParamManager pManager)
  {
    // Although declared as a geometry parameter, input 0 is read in SolveInstance as a
    // GH_IFCProduct.
    pManager.AddGeometryParameter("[I]Shape", "Shape", "Shape Rep contained in an IFC Product.", GH_ParamAccess.item);
    pManager.AddCurveParameter("[I]Path", "Path", "[I]Path", GH_ParamAccess.item);
    pManager.AddGenericParameter("[I]Predefined Type", "PredefinedType", "Ifc Pipe Segment Enum type.", GH_ParamAccess.item);
    pManager.AddGenericParameter("[I]Actual Type", "ActualType", "Ifc Actual Type.", GH_ParamAccess.item);
    pManager[1].Optional = true;
  }

  protected override void RegisterOutputParams(
  GH_OutputParamManager pManager)
  {
    pManager.AddGeometryParameter("[IFC]Distribution Flow Elements", "DistributionFlowElements", "[IFC]Distribution Flow Elements", GH_ParamAccess.list);
    pManager.AddGeometryParameter("[IFC]DistributionElement", "DistributionElement", "[IFC]DistributionElement", GH_ParamAccess.list);
  }

  protected override void SolveInstance(
  IGH_DataAccess DA)
  {
    base.SolveInstance(DA);
    GH_IFCProduct ghIfcProduct = null;
    if (!DA.GetData<GH_IFCProduct>(0, ref ghIfcProduct))
      return;
    GH_IFCPipeSegmentType value1 = null;
    GH_Curve value2 = null;
    GH_IFCPipeFittingType value3 = null;
    // The three reads short-circuit in the order 2, 1, 3. The first one that fails ends the solve,
    // so nothing further is read and no output is set.
    if (!DA.GetData<GH_IFCPipeSegmentType>(2, ref value1) || !DA.GetData<GH_Curve>(1, ref value2) || !DA.GetData<GH_IFCPipeFittingType>(3, ref value3))
      return;
    var elementIds = new List<int>();
    var representationMaps = new List<IfcRepresentationItem>();
    var localPlacements = new List<Transform>();
    Polyline crv;
    // TryGetPolyline succeeds only for curves it can express as a polyline, so a path containing
    // arcs or free-form spans takes the error branch and leaves both outputs empty.
    if (!value2.Value.TryGetPolyline(out crv))
    {
      AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "input [Path] must be a polyline");
    }
    else
    {
      var flowElements = new List<IfcFlowSegment>();
      var value4 = new List<IfcDistributionElement>();
      // The lists are passed in empty and read back afterwards as the call's results. The null
      // argument and IfcCardinalPointReference.MID are fixed for every run.
      IfcDistributionFlowElement.BuildPolylineFlow((IfcProduct) ghIfcProduct.Value, crv, (IfcFlowSegmentType) value1.Value, (IfcDistributionFlowElementType) value3.Value, null, IfcCardinalPointReference.MID, elementIds, flowElements, value4, representationMaps, localPlacements);
      // The element id list collected by the build call goes to setData before any output is
      // written.
      setData(elementIds);
      // Output 0 is written only when at least one flow segment came back. Each segment is wrapped
      // as a GH_IFCElement.
      if (flowElements.Count > 0)
        DA.SetDataList(0, (IEnumerable) flowElements.ConvertAll((Converter<IfcFlowSegment, GH_IFCElement>) (a => new GH_IFCElement((IfcElement) a))));
      // With no distribution elements, the method returns here and output 1 is left unset.
      if (value4.Count <= 0)
        return;
      DA.SetDataList(1, (IEnumerable) value4.ConvertAll((Converter<IfcDistributionElement, GH_IFCElement>) (a => new GH_IFCElement((IfcElement) a))));
    }
  }

  public override Guid ComponentGuid
  {
    get
    {
      return new Guid("{0D916315-9AF5-4C44-BF5D-F04FD48D320A}");
    }
  }

    protected override Bitmap Icon
    {
      get
      {
        return Properties.Resources.pipeseg;
      }
    }
}

    /// <summary>
    /// Persistent parameter holding an IfcPipeSegmentTypeEnum, edited through a button panel in its
    /// right-click menu and hidden from the toolbar.
    /// </summary>
    public class ParamIfcPipeSegmentType : GH_PersistentParam<GH_IFCPipeSegmentTypeEnum>
    {
      protected List<GH_IFCPipeSegmentTypeEnum> m_old_options = new List<GH_IFCPipeSegmentTypeEnum>();
      public ParamIfcPipeSegmentType() : base(new GH_InstanceDescription("Pipe Segment Type", "SegmentType", "Pipe Segment Type", "JALVEDOR", "IFC")) { }
      public override Guid ComponentGuid { get { return new Guid("{4E046549-CE2A-4588-BF50-7F3E21602924}"); } }
      protected override Bitmap Icon { get { return Properties.Resources.cntype1; } }
      public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
      protected override ToolStripMenuItem Menu_CustomSingleValueItem()
      {
        var item = new ToolStripMenuItem("Pipe Segment Type");
        //Get local access to the UI

        var ui = new Forms.IFCPipeSegmentTypeUI();

        //Round up existing stuff properly.

        if (PersistentData.DataCount == 1)
          ui.SetActiveButton((int)PersistentData.get_FirstItem(true).Value);
        else
          ui.SetActiveButton(0);

        // Snapshot of the current values, used by the Escape or Cancel branch to undo; it is
        // emptied again when the drop-down closes.
        m_old_options = new List<GH_IFCPipeSegmentTypeEnum>();
        foreach (GH_IFCPipeSegmentTypeEnum ifctype in PersistentData)
          m_old_options.Add(ifctype);

        //And last but not least, add the UI to our menu.
        GH_DocumentObject.Menu_AppendCustomItem(item.DropDown, ui, Menu_LoftOptionsKeyDown, true, 150, true);

        item.DropDownClosed += Menu_LoftOptionsClosed;

        return item;
      }
      protected void Menu_LoftOptionsClosed(Object sender, EventArgs e)
      {
        m_old_options.Clear();
      }

      /// <summary>
      /// Multi-value prompt is accepted untouched, and the single-value prompt below returns a
      /// default-constructed wrapper.
      /// </summary>
      protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCPipeSegmentTypeEnum> values)
      {
        return GH_GetterResult.accept;
      }

      protected override GH_GetterResult Prompt_Singular(ref GH_IFCPipeSegmentTypeEnum value)
      {
        value = new GH_IFCPipeSegmentTypeEnum();
        return GH_GetterResult.success;
      }

      protected void Menu_LoftOptionsKeyDown(Grasshopper.GUI.GH_MenuCustomControl sender, KeyEventArgs e)
      {
        switch (e.KeyCode)
        {
          case Keys.Cancel:
          case Keys.Escape:
            {
              PersistentData.Clear();
              if (m_old_options != null)
                PersistentData.AppendRange(m_old_options);
              break;
            }
          case Keys.Enter:
            {
              PersistentData.Clear();
              var ui = (Forms.IFCPipeSegmentTypeUI)sender.Control;
              // The active button index is cast directly to IfcPipeSegmentTypeEnum, so buttons
              // must be ordered by the enum's numeric values.
              PersistentData.Append(new GH_IFCPipeSegmentTypeEnum((IfcPipeSegmentTypeEnum)ui.GetActiveButton()));
              break;
            }
          default:
            return;
        }

        // Recompute happens only after Escape, Cancel or Enter, since every other key returns from
        // the default case.
        ExpireSolution(true);
      }

    }
}
