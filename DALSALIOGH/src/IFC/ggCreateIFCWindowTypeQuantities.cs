/*
 * Grasshopper component that takes a window type entity and four numbers and outputs the quantity
 * set created by that window type's createQuantitySet method. Only the first input is required;
 * the four numeric inputs are optional and fall back to zero. The entity ids gathered by
 * createQuantitySet are handed to setData from the ggGHComp base after the output is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Rhino;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCWindowTypeQuantities : ggGHComp
  {
    public ggCreateIFCWindowTypeQuantities()
      : base(IFCConsts.classNamePrefix + Key.tln("119,168,136,156,162,126,159,143,162,141,74,128,165,146,167,138,163,142,142,120,157,163,156,162,141,82,109,168,161,168,158,156,161,76"),
            Key.tln("119,168,136,156,162,130,142,142,120,157,163,156,162,141,83,121,168,162,154,167,162,163,143,162,141"),
            Key.tln("119,168,136,156,162,130,142,142,120,157,163,156,162,141,119,156,159,133,130,119,168,148,145,162,156,158,143"),
            PluginInfo.SUBCATEGORY_1,
            IconBasePath + Key.tln("84,88,97,49,71,74,74,57,46,37,37,43")) { }

    public override GH_Exposure Exposure { get { return GH_Exposure.septenary; } }

    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      // Input 0 is registered as generic, but SolveInstance reads it as a GH_IFCWindowType and
      // produces output only when that read succeeds.
      int I0 = pManager.AddGenericParameter(Key.tln("119,168,136,156,162,126,159,143,162,141,117,153"),
              Key.tln("49,83,81"),
              Key.tln("119,168,136,156,162,126,159,143,162,141,117,153"),
              GH_ParamAccess.item);

      int I1 = pManager.AddNumberParameter(Key.tln("115,153,162,156,146,157,120"), Key.tln("93,50"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,131,159,120,155,149"), GH_ParamAccess.item);
      pManager.AddNumberParameter(Key.tln("115,153,162,156,146,157,125"), Key.tln("93,83"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,131,159,120,142,120,151,149"), GH_ParamAccess.item);
      pManager.AddNumberParameter(Key.tln("119,168,163,170,97,98"), Key.tln("49,132,125,97,120"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,131,159,120,151,163,143,149"), GH_ParamAccess.item);
      pManager.AddNumberParameter(Key.tln("119,168,163,170,100,99"), Key.tln("49,51,51,45,146"), Key.tln("67,143,162,143,141,143,162,163,141,117,153,104,131,159,120,156,151,151,149"), GH_ParamAccess.item);

      // I1 is 1, so the expressions mark inputs 1 to 4 optional and leave only input 0 required.
      pManager[I1].Optional = pManager[1 + 1].Optional = pManager[2 + 1].Optional = pManager[3 + 1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(Key.tln("119,168,136,156,162,126,159,143,162,141,81,151,156,156,146,161,156,156,153,101,131,159,120"),
      Key.tln("49,76,71"),
      Key.tln("119,168,136,156,162,126,159,143,162,141,73,117,82"),
      GH_ParamAccess.item);
    }

    #region IGH_Component Members

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_IFCWindowType windowType = null;
      // Nothing is output unless a window type is read from input 0.
      if (DA.GetData(0, ref windowType))
      {
        // Each number starts at 0, and an empty optional input leaves it there. For example,
        // wiring only input 1 with 0.3 passes 0.3, 0, 0, 0 to createQuantitySet.
        GH_Number overhangDepth = new GH_Number(0);
        GH_Number overhangLeft = new GH_Number(0);
        GH_Number overhangRight = new GH_Number(0);
        GH_Number t = new GH_Number(0);

        DA.GetData(1, ref overhangDepth);
        DA.GetData(2, ref overhangLeft);
        DA.GetData(3, ref overhangRight);
        DA.GetData(4, ref t);

        List<int> entityIds = new List<int>();

        // The wrapped value is cast to the IFC window type whose createQuantitySet builds the
        // quantity entity.
        DALSALIO.IFC.IfcWindowType ifcWindowType = windowType.Value as DALSALIO.IFC.IfcWindowType;

        // entityIds is filled by the call and handed to setData afterwards, so this order
        // must stay.
        DA.SetData(0, new GH_IFCEntity(ifcWindowType.createQuantitySet(overhangDepth.Value, overhangLeft.Value, overhangRight.Value, t.Value, entityIds)));

        setData(entityIds);
      }
    }

    /// <summary>
    /// Fixed identity of this component type; Grasshopper uses it to match saved definitions with
    /// the component, so it must not change.
    /// </summary>
    public override Guid ComponentGuid
    {
      get
      {
        return new Guid(HiddenText.GuidOf("80,111,92,39,76,97,97,117,64,97,70,91,115,106,100,42,58,63,63,46,81,100,91,100,78,69"));
      }
    }


    protected override System.Drawing.Bitmap Icon
    {
      get
      {
        // Icon shown on the canvas and in the toolbar.
        return DALSALIO.Properties.Resources.ggCreateIFCWindowTypeQuantities_Icon;
      }
    }

    #endregion

  }

}
