/*
 * Builds an IFC property set for a bolt from eight optional inputs, following the same pattern as
 * the weld property component. SolveInstance reads each input and adds a single-value property for
 * each one that has data. Numbers are typed as positive length measures, integers as IFC integers
 * and text as labels. The set, named ggPset_MechanicalFastenerBolt, is then wrapped for output. A
 * shared historyIds list goes to every property, to the set and to setData.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
  public class ggCreateIFCMechanicalFastenerBoltPset : ggGHComp
  {
    public ggCreateIFCMechanicalFastenerBoltPset() : base(prireVikCategory.ggCategoryId + @"Material", @"CreatePropertyMechanicalFastenerBolt", @"Create IfcPropertySet for bolts", prireVikCategory.SubCategoryName, prireVikCategory.DisciplineName + @" Dev.")
    {
    }
    public override GH_Exposure Exposure { get { return GH_Exposure.senary | GH_Exposure.obscure; } }
    /// <summary>
    /// Parameter order defines the indices 0 to 7 used by GetData; ThreadDiameter and ThreadPitch
    /// are integer inputs and reach the set as IfcInteger rather than as length measures.
    /// </summary>
    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      int idx = 0;
      idx = pManager.AddNumberParameter(@"NominalDiameter", @"NominalDiameter", @"The nominal diameter of the bolt", GH_ParamAccess.item);//0
      idx = pManager.AddNumberParameter(@"NominalLength", @"NominalLength", @"The nominal length of the bolt", GH_ParamAccess.item);//1
      idx = pManager.AddIntegerParameter(@"ThreadDiameter", @"ThreadDiameter", @"The thread diameter of the bolt", GH_ParamAccess.item);//2
      pManager.AddIntegerParameter(@"ThreadPitch", @"ThreadPitch", @"The thread pitch of the bolt", GH_ParamAccess.item);//3
      pManager.AddTextParameter(@"ThreadStandard", @"ThreadStandard", @"A unique reference to relevant export document describing the standard used for the bolt's threads", GH_ParamAccess.item);//4
      pManager.AddTextParameter(@"HeadStandard", @"HeadStandard", @"A unique reference to relevant export document describing the standard used for the bolt's head", GH_ParamAccess.item);//5
      pManager.AddTextParameter(@"DesignationNumber", @"DesignationNumber", @"", GH_ParamAccess.item);//6
      pManager.AddTextParameter(@"NominalDesignation", @"NominalDesignation", @"", GH_ParamAccess.item);//7
      // All eight inputs are optional; each missing one only drops its own property.
      pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.AddGenericParameter(@"Data", @"Data", @"The data" + " stored" + @"in a GH wrapper", GH_ParamAccess.item);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      base.SolveInstance(DA);
      // Null initial values let each check below tell a connected input from an empty one, since
      // GetData leaves the ref unchanged when there is no data.
      GH_Number _NominalDiameter = null;
      GH_Number _NominalLength = null;
      GH_Integer _ThreadDiameter = null;
      GH_Integer _ThreadPitch = null;
      GH_String _ThreadStandard = null;
      GH_String _HeadStandard = null;
      GH_String _DesignationNumber = null;
      GH_String _NominalDesignation = null;
      DA.GetData(0, ref _NominalDiameter);
      DA.GetData(1, ref _NominalLength);
      DA.GetData(2, ref _ThreadDiameter);
      DA.GetData(3, ref _ThreadPitch);
      DA.GetData(4, ref _ThreadStandard);
      DA.GetData(5, ref _HeadStandard);
      DA.GetData(6, ref _DesignationNumber);
      DA.GetData(7, ref _NominalDesignation);
      //Primer será crear la lista de propiedades:
      var historyIds = new List<int>();
      var l = new List<IfcProperty>();
 
      // Diameter and length are written as positive length measures without unit conversion, so an
      // input of 16 is stored as 16.
      if (_NominalDiameter != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"NominalDiameter", @"", new IfcPositiveLengthMeasure(_NominalDiameter.Value), null, historyIds));

      if (_NominalLength != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"NominalLength", @"", new IfcPositiveLengthMeasure(_NominalLength.Value), null, historyIds));

      // Integer inputs map directly to IfcInteger, so a pitch of 2 is stored as 2.
      if (_ThreadDiameter != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"ThreadDiameter", @"", new IfcInteger(_ThreadDiameter.Value), null, historyIds));

      if (_ThreadPitch != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"ThreadPitch", @"", new IfcInteger(_ThreadPitch.Value), null, historyIds));

      // Standards and designations are free text, stored as labels exactly as entered.
      if (_ThreadStandard != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"ThreadStandard", @"", new IfcLabel(_ThreadStandard.Value), null, historyIds));

      if (_HeadStandard != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"HeadStandard", @"", new IfcLabel(_HeadStandard.Value), null, historyIds));

      if (_DesignationNumber != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"DesignationNumber", @"", new IfcLabel(_DesignationNumber.Value), null, historyIds));

      if (_NominalDesignation != null)
        l.Add(new IfcPropertySingleValue(GHConstants.ifcModel, @"NominalDesignation", @"", new IfcLabel(_NominalDesignation.Value), null, historyIds));

      // If no input had data, no set is created, setData is skipped and output 0 is left unset.
      if (l.Count > 0)
      {

        //Creamos la pset:
        var pset = new IfcPropertySet(@"ggPset_MechanicalFastenerBolt", l, historyIds);

        //Creo el resultado y lo paso por la función que guarda los resultados
        var result = new GH_IFCPropertySet(pset);
        setData(historyIds);

        DA.SetData(0, result);
      }
    }
    /// <summary>
    /// Grasshopper uses this identifier to restore the component from saved files, so it has to
    /// stay fixed.
    /// </summary>
    public override Guid ComponentGuid { get { return new Guid(@"{b05d6bd2-3a3f-4222-1111-feab48bb6ce6}"); } }
    protected override System.Drawing.Bitmap Icon { get { return DALSALIO.Properties.Resources.ggCreateIFCMechanicalFastenerBoltPset; } }
  }
}
