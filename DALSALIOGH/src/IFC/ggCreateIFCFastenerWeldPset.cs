/*
 * Builds one IFC property set describing a weld fastener from sixteen optional Grasshopper inputs.
 * SolveInstance reads every input and turns each one that carries data into a named single-value
 * property, with the IFC value type chosen by input kind. Text becomes a label, the integer
 * connection type becomes an identifier, numbers become positive length measures and booleans
 * become IFC booleans. The properties go into a set named ggPset_WeldingFastener, which is wrapped
 * for output. One historyIds list is shared by every property, by the set and by the final setData
 * call.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  /// <summary>
  /// Keeps no fields of its own, so every solve rebuilds the property list from scratch.
  /// </summary>
  public class ggCreateIFCFastenerWeldPset : ggGHComp
  {
    public ggCreateIFCFastenerWeldPset() : base(prireVikCategory.ggCategoryId + @"Material", @"CreatePropertyFastenerWeld", @"Create IfcPropertySet for fastener welds", prireVikCategory.SubCategoryName, prireVikCategory.DisciplineName + @" Dev.")
    {
    }
    /// <summary>
    /// Places the component in the sixth ribbon group and marks it obscure, so Grasshopper keeps it
    /// off the main toolbar while it stays reachable by search.
    /// </summary>
    public override GH_Exposure Exposure { get { return GH_Exposure.senary | GH_Exposure.obscure; } }
    /// <summary>
    /// The order of these inputs fixes the indices 0 to 15 read in SolveInstance, so inserting or
    /// reordering a parameter means renumbering the GetData calls and the Optional lines as well.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int idx = 0;
      idx = pManager.AddTextParameter(@"WeldThroatDepth", @"WeldThroatDepth", @"The exterior distance from the surface of the base material to the surface of the weld penetration", GH_ParamAccess.item);//0
      idx = pManager.AddTextParameter(@"FlankLength", @"FlankLength", @"The length of a flank of a fillet weld, in the plane of the weld", GH_ParamAccess.item);//1
      idx = pManager.AddTextParameter(@"LegLength", @"LegLength", @"The length of a leg of a fillet weld, in the plane of the parts being joined", GH_ParamAccess.item);//2
      pManager.AddTextParameter(@"GrooveAngle", @"GrooveAngle", @"Angle at which groove walls are oriented", GH_ParamAccess.item);//3
      pManager.AddIntegerParameter(@"ConnectionType", @"ConnectionType", @"Type of fillet weld connection", GH_ParamAccess.item);//4
      pManager.AddTextParameter(@"BasicDesign", @"BasicDesign", @"Definition of how welding is to be carried out", GH_ParamAccess.item);//5
      pManager.AddNumberParameter(@"FlangeThickness", @"FlangeThickness", @"The thickness of a flange", GH_ParamAccess.item);//6
      pManager.AddNumberParameter(@"WebThickness", @"WebThickness", @"The thickness of the web", GH_ParamAccess.item);//7
      pManager.AddNumberParameter(@"FilletRadius", @"FilletRadius", @"The radius of a fillet", GH_ParamAccess.item);//8
      pManager.AddNumberParameter(@"UpperFlangeThickness", @"UpperFlangeThickness", @"The thickness of an upper flange", GH_ParamAccess.item);//9
      pManager.AddNumberParameter(@"LowerFlangeThickness", @"LowerFlangeThickness", @"The thickness of a lower flange", GH_ParamAccess.item);//10
      pManager.AddNumberParameter(@"WebHeight", @"WebHeight", @"The overall height of the web", GH_ParamAccess.item);//11
      pManager.AddNumberParameter(@"WebSpacing", @"WebSpacing", @"The distance between the webs for welded I shape webpost", GH_ParamAccess.item);//12
      pManager.AddNumberParameter(@"FlangeSpacing", @"FlangeSpacing", @"The distance between the flanges for welded channel shape flangepost", GH_ParamAccess.item);//13
      pManager.AddBooleanParameter(@"IsCapping", @"IsCapping", @"", GH_ParamAccess.item);//14
      pManager.AddBooleanParameter(@"SpaceFilledWeld", @"SpaceFilledWeld", @"", GH_ParamAccess.item);//15
      // Every input is optional, across these two statements; an unconnected input leaves its
      // variable null and its property is left out of the set.
      pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = pManager[8].Optional = pManager[9].Optional = true;
      pManager[10].Optional = pManager[11].Optional = pManager[12].Optional = pManager[13].Optional = pManager[14].Optional = pManager[15].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(@"Data", @"Data", @"The data" + " stored" + @"in a GH wrapper", GH_ParamAccess.item);
    }
    /// <summary>
    /// A missing input is not an error here; it only shrinks the property set produced by this run.
    /// </summary>
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      // The wrappers start as null because GetData returns false and leaves the ref untouched when
      // an input has no data, so null after the reads means the input was empty.
      GH_String _WeldThroatDepth = null;
      GH_String _FlankLength = null;
      GH_String _LegLength = null;
      GH_String _GrooveAngle = null;
      GH_Integer _ConnectionType = null;
      GH_String _BasicDesign = null;
      GH_Number _FlangeThickness = null;
      GH_Number _WebThickness = null;
      GH_Number _FilletRadius = null;
      GH_Number _UpperFlangeThickness = null;
      GH_Number _LowerFlangeThickness = null;
      GH_Number _WebHeight = null;
      GH_Number _WebSpacing = null;
      GH_Number _FlangeSpacing = null;
      GH_Boolean _IsCapping = null;
      GH_Boolean _SpaceFilledWeld = null;
      DA.GetData(0, ref _WeldThroatDepth);
      DA.GetData(1, ref _FlankLength);
      DA.GetData(2, ref _LegLength);
      DA.GetData(3, ref _GrooveAngle);
      DA.GetData(4, ref _ConnectionType);
      DA.GetData(5, ref _BasicDesign);
      DA.GetData(6, ref _FlangeThickness);
      DA.GetData(7, ref _WebThickness);
      DA.GetData(8, ref _FilletRadius);
      DA.GetData(9, ref _UpperFlangeThickness);
      DA.GetData(10, ref _LowerFlangeThickness);
      DA.GetData(11, ref _WebHeight);
      DA.GetData(12, ref _WebSpacing);
      DA.GetData(13, ref _FlangeSpacing);
      DA.GetData(14, ref _IsCapping);
      DA.GetData(15, ref _SpaceFilledWeld);
      //Primer será crear la lista de propiedades:
      var historyIds = new List<int>();
      // historyIds, declared just above, is the same list handed to every property constructor, to
      // the property set and to setData, so all of them share one list.
      var l = new List<IfcProperty>();

      // Text inputs are stored as IfcLabel from the string as typed, with no parsing, so a throat
      // depth entered as "5 mm" is kept verbatim.
      if (_WeldThroatDepth != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"WeldThroatDepth", @"", new IfcLabel(_WeldThroatDepth.Value), null, historyIds));

      if (_FlankLength != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"FlankLength", @"", new IfcLabel(_FlankLength.Value), null, historyIds));

      if (_LegLength != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"LegLength", @"", new IfcLabel(_LegLength.Value), null, historyIds));

      if (_GrooveAngle != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"GrooveAngle", @"", new IfcLabel(_GrooveAngle.Value), null, historyIds));

      // ConnectionType arrives as an integer but is stored as an IfcIdentifier holding its decimal
      // text, so 2 becomes "2".
      if (_ConnectionType != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"ConnectionType", @"", new IfcIdentifier(_ConnectionType.Value.ToString()), null, historyIds));

      if (_BasicDesign != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"BasicDesign", @"", new IfcLabel(_BasicDesign.Value), null, historyIds));

      // Numeric inputs become IfcPositiveLengthMeasure from the value as received; no unit
      // conversion happens in this component.
      if (_FlangeThickness != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"FlangeThickness", @"", new IfcPositiveLengthMeasure(_FlangeThickness.Value), null, historyIds));

      if (_WebThickness != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"WebThickness", @"", new IfcPositiveLengthMeasure(_WebThickness.Value), null, historyIds));

      if (_FilletRadius != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"FilletRadius", @"", new IfcPositiveLengthMeasure(_FilletRadius.Value), null, historyIds));

      if (_UpperFlangeThickness != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"UpperFlangeThickness", @"", new IfcPositiveLengthMeasure(_UpperFlangeThickness.Value), null, historyIds));

      if (_LowerFlangeThickness != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"LowerFlangeThickness", @"", new IfcPositiveLengthMeasure(_LowerFlangeThickness.Value), null, historyIds));

      if (_WebHeight != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"WebHeight", @"", new IfcPositiveLengthMeasure(_WebHeight.Value), null, historyIds));

      if (_WebSpacing != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"WebSpacing", @"", new IfcPositiveLengthMeasure(_WebSpacing.Value), null, historyIds));

      if (_FlangeSpacing != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"FlangeSpacing", @"", new IfcPositiveLengthMeasure(_FlangeSpacing.Value), null, historyIds));

      // Booleans map to IfcBoolean; an unconnected boolean input is omitted rather than written as
      // false.
      if (_IsCapping != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"IsCapping", @"", new IfcBoolean(_IsCapping.Value), null, historyIds));

      if (_SpaceFilledWeld != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"SpaceFilledWeld", @"", new IfcBoolean(_SpaceFilledWeld.Value), null, historyIds));

      // When no input carries data the list is empty, so no set is built, setData is not called
      // and the output stays empty for this run.
      if (l.Count > 0)
      {

        //Creamos la pset:
        var pset = new IfcPropertySet(@"ggPset_WeldingFastener", l, historyIds);

        //Creo el resultado y lo paso por la función que guarda los resultados
        var result = new GH_IFCPropertySet(pset);
        // setData is called only after every constructor above has been handed historyIds, and
        // before the result is set on the output.
        setData(historyIds);

        DA.SetData(0, result);
      }
    }
    /// <summary>
    /// Grasshopper uses this GUID to identify the component in saved definitions, so changing it
    /// breaks files that already contain the component.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid(@"{b05d6bd2-3a3f-4222-7777-feab48bb6ce6}"); } }
    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.ggCreateIFCFastenerWeldPset; } }
  }
}
