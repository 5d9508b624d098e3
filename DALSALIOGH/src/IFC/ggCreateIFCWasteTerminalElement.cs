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
  /// Component that places a waste terminal in a spatial structure element with a chosen predefined
  /// kind.
  /// </summary>
  public class ggCreateIFCWasteTerminalElement : ggGuidComp
    {
      /// <summary>
      /// Public constructor without any arguments. 
      /// Category represents the Tab in which the component will appear, 
      /// Subcategory the panel. If you use non-existing tab or panel names, 
      /// new tabs/panels will automatically be created.
      /// </summary>
      public ggCreateIFCWasteTerminalElement()
        : base(ggHypUtil.ggHypNamePrefix + "IfcWasteTerminal", "WasteTerminal",
               "Create an IFCWasteTerminal-Element",
               ggHypUtil.ggHypHIUUI, ggHypUtil.ggHypHHmPnl + "\\components for IFC")
      {
        // Starts hidden so there is no preview at first.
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
        int geometry = pManager.AddGeometryParameter("Representation-Item or Map or Sweptsolid", "geo", 
                                                     "Representation-Item or Map or Sweptsolid", GH_ParamAccess.item);
        pManager.AddTextParameter("Name", "N", "Name of element", GH_ParamAccess.item);
        pManager.AddGeometryParameter("Position in WCS", "WCS", "Position in World Coordinate Sys", 
                                      GH_ParamAccess.item);

        var param = new ParamIfcWasteTerminalType();
        pManager.AddParameter(param, "IfcWasteTerminalType", "typeproduct","IfcWasteTerminalType", GH_ParamAccess.item);

        // Name (1) and kind (3) are optional; Geometry (0) and position (2) stop the solve when
        // absent.
        pManager[1].Optional = pManager[3].Optional = true;
      }

      /// <summary>
      /// Registers all the output parameters for this component.
      /// </summary>
      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        pManager.AddGeometryParameter("IfcWasteTerminal", "element", "IfcWasteTerminal", GH_ParamAccess.item);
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

        // Read as a plain string; stays empty when no Name is supplied.
        string guid = "";
        DA.GetData(1, ref guid);

        GH_IFCSpatialStructureElement panel = null;

        if (!DA.GetData(2, ref panel)) return;

        // Keeps its default when input 3 is empty, so PredefinedType is always filled.
        GH_IFCWasteTerminalType elType = new GH_IFCWasteTerminalType();
        DA.GetData(3, ref elType);

        // Filled during construction and handed to setData afterwards.
        List<int> entityIds = new List<int>();

        // Guid comes from an empty seed; the Name input becomes the element name.
        IfcWasteTerminal new_Element = new IfcWasteTerminal((IfcProduct)panel.Value, null, (IfcRepresentationItem)shape.Value, entityIds)
        {
          Guid = getGuid(""),
          Name = guid,
          PredefinedType = elType.Value
        };

        // Unlike the stack terminal, the element is not saved into the spatial element.
        GH_IFCElement element = new GH_IFCElement(new_Element);
          
        setData(entityIds);
        DA.SetData(0, element);
      }

      /// <summary>
      /// Each component must have a unique Guid to identify it. 
      /// It is vital this Guid doesn't change otherwise old ghx files 
      /// that use the old ID will partially fail during loading.
      /// </summary>
      public override Guid ComponentGuid
      {
        get { return new Guid("c85fb237-4840-4862-8536-b3a8c6564e19"); }
      }

      /// <summary>
      /// Provides an Icon for the component.
      /// </summary>
      protected override System.Drawing.Bitmap Icon
      {
        get {
        return DALSALIO.Properties.Resources.sn03;
        }
      }
    }//end class
}
