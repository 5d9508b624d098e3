#region Using directives

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.GUI;

using DALSALIO.Properties;
using DALSALIO.IFC;
using DALSALIO.Forms;

using System;
using System.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

#endregion Using directives

namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component that places a stack terminal in a spatial structure element with a chosen predefined
  /// kind.
  /// </summary>
  public class ggCreateIFCStackTerminalElement : ggGuidComp
    {
      /// <summary>
      /// Public constructor without any arguments. 
      /// Category represents the Tab in which the component will appear, 
      /// Subcategory the panel. If you use non-existing tab or panel names, 
      /// new tabs/panels will automatically be created.
      /// </summary>
      public ggCreateIFCStackTerminalElement()
        : base(ggHypUtil.ggHypNamePrefix + "IfcStackTerminal", "StackTerminal",
               "Create an IFCStackTerminal-Element",
               ggHypUtil.ggHypHIUUI, ggHypUtil.ggHypHHmPnl + "\\components for IFC")
      {
        // Starts hidden so the element is not previewed at first.
        this.Hidden = true; // sets the initial state of the component to hidden

      }//end constructor

      public override GH_Exposure Exposure
      {
        get { return GH_Exposure.quarternary; }
      }

      /// <summary>
      /// Registers all the input parameters for this component.
      /// </summary>
      protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
      {
        int geometry = pManager.AddGeometryParameter("Geometry", "geo", 
                                                     "Representation-Item or Map or Sweptsolid", GH_ParamAccess.item);
        pManager.AddTextParameter("Name", "N", "Name of element", GH_ParamAccess.item);
        pManager.AddGeometryParameter("Position in WCS", "WCS", "Position in World Coordinate Sys", 
                                      GH_ParamAccess.item);

        var param = new ParamIfcStackTerminalType();
        pManager.AddParameter(param, "IfcStackTerminalType", "typeproduct","IfcStackTerminalType", GH_ParamAccess.item);

        // Name (1) and kind (3) are optional; Geometry (0) and position (2) are required by the
        // early returns.
        pManager[1].Optional = pManager[3].Optional = true;
      }

      /// <summary>
      /// Registers all the output parameters for this component.
      /// </summary>
      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        pManager.AddGeometryParameter("IfcStackTerminal", "element", "IfcStackTerminal", GH_ParamAccess.item);
      }

      /// <summary>
      /// This is the method that actually does the work.
      /// </summary>
      /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
      /// to store data in output parameters.</param>
      protected override void SolveInstance(IGH_DataAccess DA)
      {
        base.SolveInstance(DA);

        GH_IFCRepresentationItem shape = null;
        if (!DA.GetData(0, ref shape))
          return;

        // Empty default so an unwired Name gives an empty element name.
        GH_String guid = new GH_String("");
        DA.GetData(1, ref guid);

        GH_IFCSpatialStructureElement panel = null;

        if (!DA.GetData(2, ref panel)) return;

        // Default value remains when input 3 is empty, so PredefinedType is always set.
        GH_IFCStackTerminalType elType = new GH_IFCStackTerminalType();
        DA.GetData(3, ref elType);

        // Collected by the constructor and passed to setData after the element is built.
        List<int> entityIds = new List<int>();

        // Guid comes from an empty seed; the Name input becomes the element name.
        var new_Element = new IfcStackTerminal((IfcProduct)panel.Value, null, (IfcRepresentationItem)shape.Value, null, entityIds)
        {
          Guid = getGuid(""),
          Name = guid.Value,
          PredefinedType = elType.Value
        };

        GH_IFCElement element = new GH_IFCElement(new_Element);
        setData(entityIds);
        // The wrapped element is also saved into the spatial element it is placed in.
        panel.AddElm(element);

        DA.SetData(0, element);
      }

      /// <summary>
      /// Each component must have a unique Guid to identify it. 
      /// It is vital this Guid doesn't change otherwise old ghx files 
      /// that use the old ID will partially fail during loading.
      /// </summary>
      public override Guid ComponentGuid
      {
        get { return new Guid("cb86c68a-a16f-402f-8262-14c42fa9dc53"); }
      }

      /// <summary>
      /// Provides an Icon for the component.
      /// </summary>
      protected override System.Drawing.Bitmap Icon
      {
        get {
        return DALSALIO.Properties.Resources.sn02;
        }
      }
    }//end class
}
