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
  /// Component that places a sanitary terminal in a spatial structure element with a chosen
  /// predefined kind.
  /// </summary>
  public class ggCreateIFCSanitaryTerminalElement : ggGuidComp
    {
      /// <summary>
      /// Public constructor without any arguments. 
      /// Category represents the Tab in which the component will appear, 
      /// Subcategory the panel. If you use non-existing tab or panel names, 
      /// new tabs/panels will automatically be created.
      /// </summary>
      public ggCreateIFCSanitaryTerminalElement()
        : base(ggHypUtil.ggHypNamePrefix + "IfcSanitaryTerminal", "SanitaryTerminal",
               "Create an IFCSanitaryTerminal-Element",
               ggHypUtil.ggHypHIUUI, ggHypUtil.ggHypHHmPnl + "\\components for IFC")
      {
        // Starts hidden so the element is not previewed until shown.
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

        var param = new ParamIfcSanitaryTerminalType();
        pManager.AddParameter(param, "IfcSanitaryTerminalType", "typeproduct","IfcSanitaryTerminalType", GH_ParamAccess.item);

        // Name (1) and the type kind (3) are optional; Geometry (0) and position (2) end the solve
        // early when missing.
        pManager[1].Optional = pManager[3].Optional = true;
      }

      /// <summary>
      /// Registers all the output parameters for this component.
      /// </summary>
      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        pManager.AddGeometryParameter("IfcSanitaryTerminal", "typeproduct", "IfcSanitaryTerminal", GH_ParamAccess.item);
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

        // Starts empty so an unwired Name input still yields a usable empty string.
        GH_String guid = new GH_String("");
        DA.GetData(1, ref guid);

        GH_IFCSpatialStructureElement panel = null;

        if (!DA.GetData(2, ref panel)) return;

        // Keeps its default value when input 3 gives nothing, so PredefinedType is always
        // assigned.
        GH_IFCSanitaryTerminalType elType = new GH_IFCSanitaryTerminalType();
        DA.GetData(3, ref elType);

        // Filled by the element constructor, then passed to setData once the element exists.
        List<int> entityIds = new List<int>();

        // Each solve takes a Guid from an empty seed, and the Name input is used as the element
        // name.
        IfcSanitaryTerminal new_Element = new IfcSanitaryTerminal((IfcProduct)panel.Value, null, (IfcRepresentationItem)shape.Value, null, entityIds)
        {
          Guid = getGuid(""),
          Name = guid.Value,
          PredefinedType = elType.Value
        };

        // Unlike the stack terminal, this element is not saved back into the spatial element.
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
        get { return new Guid("53bd5b40-b3b6-4dfb-ad66-d407ea9b76ad"); }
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
