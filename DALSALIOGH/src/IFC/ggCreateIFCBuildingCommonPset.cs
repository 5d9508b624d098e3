/*
 * A Grasshopper component gathers up to twelve optional building attributes, turns each one
 * supplied into an IFC single-value property and bundles them into a Pset_BuildingCommon property
 * set. Inputs are read in index order into Grasshopper wrapper variables that stay null when
 * nothing arrives, and a null variable means that property is left out. The area unit input gates
 * the whole build and supplies the factor applied to both floor areas. One ID list is passed to
 * every property, then to the set, and finally to setData. The set is output only when at least
 * one property exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino;
using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.GH.Structure;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCBuildingCommonPset : ggGHComp
    {
        public ggCreateIFCBuildingCommonPset()
            : base("BP.CreateBuildingCommonPset", "IfcBuildingCommonPropertySet", "Creates an IFC Property Set for Building", ModName, SubModName) { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.secondary | GH_Exposure.obscure; }
        }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter("ReferenceID", "ReferenceID", "User-defined reference identifier", GH_ParamAccess.item);
            pManager.AddTextParameter("NominalDimensions", "NominalDimensions", "Nominal dimensions of subject (asdesigned shape)", GH_ParamAccess.item);
            pManager.AddBooleanParameter("IsExterior", "IsExterior", "Exterior building", GH_ParamAccess.item);
            pManager.AddTextParameter("Entrances", "Entrances", "Entrances / exits", GH_ParamAccess.item);
            pManager.AddTextParameter("FunctionType", "FunctionType", "Function type", GH_ParamAccess.item);
            pManager.AddNumberParameter("GrossFloorArea", "GrossFloorArea", "Gross floor area of space, measured between the finished surfaces of the space enclosing elements, including corridors in that space.", GH_ParamAccess.item);
            pManager.AddNumberParameter("NetFloorArea", "NetFloorArea", "The  floor area consumed by a facility component, excluding corridors, structures, and  elements of permanent construction, measured between the finished surfaces of the space enclosing elements in that space.", GH_ParamAccess.item);
            pManager.AddIntegerParameter("NumberOfStoreys", "NumberOfStoreys", "NumberOfStoreys", GH_ParamAccess.item);
            pManager.AddTextParameter("Comments", "Comments", "Comments", GH_ParamAccess.item);

            pManager.AddTextParameter("ReferenceExtIdentifier", "ReferenceExtIdentifier", "ReferenceExtIdentifier", GH_ParamAccess.item);
            // FireEvacuationReference gets a default GH_IFCLogical as persistent data, so unless
            // that default is removed it yields a value and its property is written.
            var pLogical = new ParamIfcLogical(); pLogical.PersistentData.Append(new GH_IFCLogical());
            pManager.AddParameter(pLogical, "FireEvacuationReference", "FireEvacuationReference", "FireEvacuationReference", GH_ParamAccess.item);
            pManager.AddTextParameter("StatusOfBuilding", "StatusOfBuilding", "StatusOfBuilding", GH_ParamAccess.item);

            // Runs before AreaUnits is added, so inputs 0 to 11 are optional and AreaUnits alone
            // stays required.
            for (int i = 0; i < pManager.ParamCount; i++) pManager[i].Optional = true;

            // AreaUnits defaults to a GH_AreaUnit instance, so the build below still runs when
            // nothing is connected, using whatever unit that default holds.
            var pAreaUnit = new ParamAreaUnit(); pAreaUnit.PersistentData.Append(new GH_AreaUnit());
            pManager.AddParameter(pAreaUnit, "AreaUnits", "AreaUnits", "AreaUnits", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFCPropertySet", "IFCPropertySet", "Property Set that can be input as a component for the GH_IFC Building", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Values are kept as wrapper types so that null can mark an unconnected input; a plain
            // double or bool could not be told apart from a supplied zero or false.
            GH_String ReferenceID = null;
            GH_String NominalDimensions = null;
            GH_Boolean IsExterior = null;
            GH_String Entrances = null;
            GH_String FunctionType = null;
            GH_Number GrossFloorArea = null;
            GH_Number NetFloorArea = null;
            GH_Integer NumberOfStoreys = null;
            GH_String Comments = null;

            GH_String ReferenceExtIdentifier = null;
            GH_IFCLogical FireEvacuationReference = null;
            GH_String StatusOfBuilding = null;
          

            // Return values are ignored here, because an optional input with no data simply leaves
            // its variable null.
            DA.GetData<GH_String>(0, ref ReferenceID);
            DA.GetData<GH_String>(1, ref NominalDimensions);
            DA.GetData<GH_Boolean>(2, ref IsExterior);
            DA.GetData<GH_String>(3, ref Entrances);
            DA.GetData<GH_String>(4, ref FunctionType);
            DA.GetData<GH_Number>(5, ref GrossFloorArea);
            DA.GetData<GH_Number>(6, ref NetFloorArea);
            DA.GetData<GH_Integer>(7, ref NumberOfStoreys);
            DA.GetData<GH_String>(8, ref Comments);


            DA.GetData<GH_String>(9, ref ReferenceExtIdentifier);
            DA.GetData<GH_IFCLogical>(10, ref FireEvacuationReference);
            DA.GetData<GH_String>(11, ref StatusOfBuilding);

            GH_AreaUnit unitlength = null;
            // Without a readable unit, no property set is built and the output stays empty.
            if (DA.GetData<GH_AreaUnit>(12, ref unitlength))
            {
                double factor = 1;
                // Square metres keep factor 1 and skip the lookup. Every other unit scales both
                // floor areas by Units.getAreaUnitFactor, so an area of 50 with factor 2 is stored
                // as 100.
                if (unitlength.Value != Units.Area.m2) factor = Units.getAreaUnitFactor(unitlength.Value);

                // One list is shared by every property constructor and by the property set, then
                // handed to setData once the set exists.
                List<int> GnIDs = new List<int>();

                List<IfcProperty> Properties = new List<IfcProperty>();

                // Value types follow the field: ReferenceID and NominalDimensions use IfcText, the
                // other text fields use IfcLabel, IsExterior uses IfcBoolean and NumberOfStoreys
                // uses IfcInteger.
                if (ReferenceID != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "ReferenceID", "", new IfcText(ReferenceID.Value), null, GnIDs));

                if (NominalDimensions != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "NominalDimensions", "", new IfcText(NominalDimensions.Value), null, GnIDs));
                if (IsExterior != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsExterior", "", new IfcBoolean(IsExterior.Value), null, GnIDs));
                if (Entrances != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Entrances", "", new IfcLabel(Entrances.Value), null, GnIDs));
                if (FunctionType != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "FunctionType", "", new IfcLabel(FunctionType.Value), null, GnIDs));
                // Only the two area properties are multiplied by factor; no other value is
                // converted.
                if (GrossFloorArea != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "GrossFloorArea", "", new IfcAreaMeasure(GrossFloorArea.Value * factor), null, GnIDs));
                if (NetFloorArea != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "NetFloorArea", "", new IfcAreaMeasure(NetFloorArea.Value * factor), null, GnIDs));
                if (NumberOfStoreys != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "NumberOfStoreys", "", new IfcInteger(NumberOfStoreys.Value), null, GnIDs));
                if (Comments != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Comments", "", new IfcLabel(Comments.Value), null, GnIDs)); 

                if (ReferenceExtIdentifier != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "ReferenceExtIdentifier", "", new IfcLabel(ReferenceExtIdentifier.Value), null, GnIDs));
                // The logical is written as its ToString text inside an IfcIdentifier rather than
                // as a logical IFC value.
                if (FireEvacuationReference != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "FireEvacuationReference", "", new IfcIdentifier(FireEvacuationReference.Value.ToString()), null, GnIDs));
                if (StatusOfBuilding != null) Properties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "StatusOfBuilding", "", new IfcLabel(StatusOfBuilding.Value), null, GnIDs));
              


                // When every optional input is empty and the FireEvacuationReference default has
                // been removed, Properties is empty, and neither setData nor the output is
                // reached.
                if (Properties.Count > 0)
                {
                    // The set name is fixed, so the result is always named Pset_BuildingCommon
                    // whichever properties were supplied.
                    IfcPropertySet Pset = new IfcPropertySet("Pset_BuildingCommon", Properties, GnIDs);
                    GH_IFCPropertySet gh_ifcpset = new GH_IFCPropertySet(Pset);

                    // setData gets the list only after the property set has been constructed, so
                    // it includes any entries the set's constructor adds.
                    this.setData(GnIDs);

                    DA.SetData(0, gh_ifcpset);
                }
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("5ce56b6e-59de-479b-9fbb-c2b7e9445c1d"); }
        }

        protected override Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.qgh;
            }
        }


    }
}
