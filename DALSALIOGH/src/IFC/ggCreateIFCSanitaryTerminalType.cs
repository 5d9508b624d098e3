#region Using directives

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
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
    /// Component that builds a sanitary terminal type from a kind, representation map, optional
    /// material and text fields.
    /// </summary>
    public class ggCreateIFCSanitaryTerminalType : ggGuidComp
    {
      /// <summary>
      /// Initializes a new instance of the ggCreateIFCSanitaryTerminalType class.
      /// </summary>
      public ggCreateIFCSanitaryTerminalType()
        : base(ggHypUtil.ggHypNamePrefix + "IfcSanitaryTerminalType", "SanitaryTerminalType",
            "Create an IFCSanitaryTerminalType-Element",
            ggHypUtil.ggHypHIUUI, ggHypUtil.ggHypHHmPnl + "\\components for IFC")
      {
        // Starts hidden so the output is not previewed on the canvas.
        this.Hidden = true;
      }

      public override GH_Exposure Exposure
      {
        get { return GH_Exposure.quarternary; }
      }

      /// <summary>
      /// Registers all the input parameters for this component.
      /// </summary>
      protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
      {
        string[] typestring = Enum.GetNames(typeof(IfcSanitaryTerminalTypeEnum));
        // Default kind is enum value 11; the description lists every name so users can match
        // integers to kinds.
        pManager.AddIntegerParameter("TypeEnum", "t", "IfcSanitaryTerminalTypeEnum\n" + ggGHBasic.Join(typestring), GH_ParamAccess.item,11);
        var select_enum = pManager[0] as Param_Integer;
        // Attaches the enum names as named values so the integer input can offer them by name.
        ggGHBasic.AddNamedValue(select_enum, typestring);
        pManager.AddGenericParameter("Geometry", "geo", "Representation-Maps", GH_ParamAccess.item);
        pManager.AddGenericParameter("Material", "mat", "Material", GH_ParamAccess.item);
        pManager.AddTextParameter("Name", "N", "Name of element", GH_ParamAccess.item, "");
        pManager.AddTextParameter("Type Name", "tn", "Type Name", GH_ParamAccess.item);
        pManager.AddTextParameter("Description", "dsc", "Description of product", GH_ParamAccess.item, "");
        pManager.AddTextParameter("Tag", "t", "Tag", GH_ParamAccess.item, "");
        pManager.AddTextParameter("GUID", "g", "GUID", GH_ParamAccess.item, "");

        // Geometry (1) and Type Name (4) stay required; the solve returns early without them.
        pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
      }

      /// <summary>
      /// Registers all the output parameters for this component.
      /// </summary>
      protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
      {
        pManager.AddGenericParameter("CreateIFCSanitaryTerminalType", "t", "CreateIFCSanitaryTerminalType", GH_ParamAccess.item);
      }

      /// <summary>
      /// This is the method that actually does the work.
      /// </summary>
      /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
      /// to store data in output parameters.</param>
      protected override void SolveInstance(IGH_DataAccess DA)
      {
        // The base solve runs first; setData below relies on state it prepares.
        base.SolveInstance(DA);

        #region ---------------- Prepare Variables for an IFCSanitaryTerminalType.         ------------------

        int nameEnum = 0;
        // Used when the input gives nothing; it must match the parameter default of 11.
        IfcSanitaryTerminalTypeEnum typeEnum = (IfcSanitaryTerminalTypeEnum)11;
        if (DA.GetData(0, ref nameEnum))
        {
          // Casting an int to an enum never throws, so out-of-range integers pass through
          // unchanged rather than reaching the catch.
          try { typeEnum = (IfcSanitaryTerminalTypeEnum)nameEnum; }
          catch (Exception) { }
        }

        GH_IFCRepresentationMap shape = null;
        if (!DA.GetData(1, ref shape)) return;

        GH_IFCMaterial select_material = null;
        // Stays null when no material is wired, and the type is then created without a material.
        IfcMaterial material = null;
        if (DA.GetData(2, ref select_material))
        {
          material = (IfcMaterial)select_material.Value;
        }

        string name = "";
        string typeName = "";
        string description = "";
        string tag = "";
        string guid = "";
        DA.GetData(3, ref name);
        if (!DA.GetData(4, ref typeName)) return;
        DA.GetData(5, ref description);
        DA.GetData(6, ref tag);
        DA.GetData(7, ref guid);
        // The type's Guid comes from the GUID input; an empty one leaves the choice to getGuid.
        System.Guid typeguid = getGuid(guid);
        #endregion ------------- Prepare Variables for an IFCSanitaryTerminalType.         ------------------
        #region ---------------- Creates an IFCSanitaryTerminalType and feedbacks to gg Doc. ------------------
        // Filled by the type's constructor and handed to setData afterwards, so the order of these
        // two calls matters.
        List<int> entityIds = new List<int>();

        IfcSanitaryTerminalType new_TypeProduct = new IfcSanitaryTerminalType(GHConstants.ifcModel, typeName, typeEnum, entityIds);
        new_TypeProduct.Guid = typeguid;
        new_TypeProduct.Description = description;
        new_TypeProduct.Tag = tag;
        // The element name is the occurrence this type applies to.
        new_TypeProduct.ApplicableOccurrence = name;
        new_TypeProduct.MaterialSelect = material;
        // Exactly one representation map is attached, the required Geometry input.
        new_TypeProduct.RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)shape.Value };

        GH_IFCTypeProduct new_Element = new GH_IFCTypeProduct(new_TypeProduct);
        setData(entityIds);
        #endregion------------------ Creates an IFCSanitaryTerminalType and feedbacks to gg Doc. ------------------

        DA.SetData(0, new_Element);
      }

      /// <summary>
      /// Gets the unique ID for this component. Do not change this ID after release.
      /// </summary>
      public override Guid ComponentGuid
      {
        get { return new Guid("caa1aa73-6700-41ae-88e9-061dca26a8d9"); }
      }

      /// <summary>
      /// Provides an Icon for the component.
      /// </summary>
      protected override System.Drawing.Bitmap Icon
      {
        get { return DALSALIO.Properties.Resources.sn02; }
      }
    }
}
