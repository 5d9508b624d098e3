/*
 * Converts one Guid input into its compact text form with GuidEncoder.Encode and outputs it as
 * text; when no Guid is connected, nothing is output.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters;

namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Turns a standard Guid input into the compact global id text form used by the other components.
  /// </summary>
  public class ggGHIFCConvertGuid : GH_Component
  {
    public ggGHIFCConvertGuid()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,107,161,131,162,119,170,159,163,143,116,131,150,157"), Key.tln("97,160,120,107,161,131,97,151,157,120"), Key.tln("97,151,157,107,161,131,144,142,156,120,119,170,159,163,143,116,131,150,157"), PluginInfo.SUBCATEGORY_1, ggGHComp.IconBasePath + Key.tln("84,88,97,49,97,97,97,38,52,84,84,58,49,42"))
    { }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // A Param_Guid input, so connected values arrive as GH_Guid, which is the type SolveInstance
      // reads.
      pManager.AddParameter(new Grasshopper.Kernel.Parameters.Param_Guid(), Key.tln("32,151,89,160,160,151"), Key.tln("123,161,99,144,131,144,148,156,49,116"), Key.tln("32,151,89,160,160,151"), GH_ParamAccess.item);
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddTextParameter(Key.tln("32,151,89,160,160,151"), Key.tln("49,88,97,88"), Key.tln("32,151,89,160,160,151"), GH_ParamAccess.item);
    }

    /// <summary>
    /// With item access on both sides, Grasshopper calls this once per Guid, so a list of Guids
    /// yields a matching list of encoded texts.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      Grasshopper.Kernel.Types.GH_Guid guid = null;
      // With no Guid on the input, no output is set.
      if (DA.GetData(0, ref guid))
      {
        // GuidEncoder is the same encoder whose Decode the type components apply to their global
        // id text input.
        DA.SetData(0, DALSALIO.IFC.GuidEncoder.Encode(guid.Value));
      }
    }

    /// <summary>
    /// Fixed identity Grasshopper uses to match saved instances to this class.
    /// </summary>
    public override Guid ComponentGuid
    {
      get { return new Guid(HiddenText.GuidOf("106,74,76,71,110,65,97,66,46,84,123,71,42,86,89,59,88,48,74,88,48,59,43,101,60,70,89,77,93,93,112,45,85,69,96,75,81,117,92,51,74,82,78,99,111,95,94,57,71,107,72,59,84,59,103,93,117,67,119,111")); }
    }


    /// <summary>
    /// Secondary exposure places the component in the second group of its subcategory's panel.
    /// </summary>
    public override GH_Exposure Exposure
    {
      get
      {
        return GH_Exposure.secondary;
      }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        return DALSALIO.Properties.Resources.prireVikGuid;
      }
    }

  }
}
