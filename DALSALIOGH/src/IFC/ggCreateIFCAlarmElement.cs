using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Component that places an IfcAlarm; unlike the actuator element it derives from ggGHComp and
  /// assigns no Guid.
  /// </summary>
  public class ggCreateIFCAlarmElement : ggGHComp
  {
    /// <summary>
    /// Initializes a new instance of the ggCreateIFCAlarmElement class.
    /// </summary>
    public ggCreateIFCAlarmElement()
      : base(Strings.GUID_PREFIX + "ggCreateIFCAlarmElement", "ggCreateIFCAlarmElement", "ggCreateIFCAlarmElement", Strings.CATEGORY_NAME, Strings.SUBCATEGORY_NAME_GENERIC + Strings.SUBCATEGORY_NAME_BUILTELEMENTS)
    {
      Hidden = true;
    }

    public override GH_Exposure Exposure => GH_Exposure.hidden;

    /// <summary>
    /// Registers all the input parameters for this component.
    /// </summary>
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddGeometryParameter("Representation", "Rp", "IfcRepresentationItem", GH_ParamAccess.item);
      pManager.AddTextParameter("Name", "n", "IfcLabel", GH_ParamAccess.item);
      pManager.AddGeometryParameter("Reference Box", "bb", "Aabb", GH_ParamAccess.item);
      ParamIfcAlarmType papt = new ParamIfcAlarmType();
      pManager.AddParameter(papt, "IfcAlarmType", "T", "IfcAlarmType", GH_ParamAccess.item);

      // Name (1) and alarm type (3) may be left unconnected; representation and reference box may
      // not.
      pManager[1].Optional = pManager[3].Optional = true;
    }

    /// <summary>
    /// Registers all the output parameters for this component.
    /// </summary>
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
    {
      pManager.AddGeometryParameter("IfcAlarm", "Ia", "IfcAlarm", GH_ParamAccess.item);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
    /// to store data in output parameters.</param>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);

      GH_IFCRepresentationItem ghRp = null;
      if (!DA.GetData(0, ref ghRp)) return;

      string gName = "";
      // An unconnected name leaves the empty string in place.
      DA.GetData(1, ref gName);

      GH_IFCSpatialStructureElement ghSSE = null;
      // The Reference Box input is read as a spatial structure element; solving stops without it.
      if (!DA.GetData(2, ref ghSSE)) return;

      GH_IFCAlarmType ghPreType = new GH_IFCAlarmType();
      // With input 3 empty, the default-constructed alarm type supplies the predefined type.
      DA.GetData(3, ref ghPreType);

      List<int> indices = new List<int>();
      // Null is passed for the second and fourth arguments; the constructor records indices used
      // below.
      var _Ia = new IfcAlarm((IfcProduct)ghSSE.Value,null,(IfcRepresentationItem)ghRp.Value,null,indices)
      {
        Name = gName,
        PredefinedType = ghPreType.Value,
      };

      var Ia = new GH_IFCElement(_Ia);
      // Must follow construction so setData sees the filled indices.
      setData(indices);
      DA.SetData(0, Ia);
    }

    /// <summary>
    /// Provides an Icon for every component that will be visible in the User Interface.
    /// Icons need to be 24x24 pixels.
    /// </summary>
    protected override System.Drawing.Bitmap Icon
    {
      get { return DALSALIO.Properties.Resources.Iobj_AlarmType_24; }
    }
    public override Guid ComponentGuid
    {
      get { return new Guid("4f68f156-c900-422b-a07d-cecea6eb3ff2"); }
    }
  }
}
