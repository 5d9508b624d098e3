/*
 * Builds an IFC mechanical fastener type for a bolt. The threaded flag, the diameter and a project
 * context are required inputs. SolveInstance reads each optional input in turn and turns it into a
 * single-value property when it is present; numeric inputs must also be greater than zero. These
 * properties are gathered into one property set. The fastener type is then created with that set
 * and registered with the first entry of the context's cp list. One id list goes to every IFC
 * object built in a run and is handed to setData at the end.
 */
using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Grasshopper component derived from ggGuidComp, which supplies the getGuid and setData
    /// members called in SolveInstance.
    /// </summary>
    public class ggCreateIFCBoltProperty : ggGuidComp
    {
        public ggCreateIFCBoltProperty()
            : base(GG_ting.NAME_PREFIX + "",
                "Bolt_123",
                "creates IfcPropertySet",
                GG_ting.CATEGORY_NAME,
                GG_ting.SUBCATEGORY_NAME)
        {

        }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return DALSALIO.Properties.Resources.iElement;
            }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps the component off the Grasshopper toolbar panels.
                return GH_Exposure.hidden;
            }
        }


        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("5f5789e0-0b73-43e1-90e9-ec2ec05edfcd"); }
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The order of registration fixes the indices that SolveInstance reads: 0 Threaded, 1
            // D, 2 classification, 3 Standard, 4 Motorized, 5 Strength, 6 G, 7 shank diameter, 8
            // shank type, 9 K, 10 H, 11 DH. Inserting a parameter shifts every later index.
            pManager.AddBooleanParameter("Threaded", "Th", "Threaded", GH_ParamAccess.item, true);
            // These defaults are multiplied by GGRhino.mScaleToCAD; with a factor of 1000, this
            // default becomes 12.
            pManager.AddNumberParameter("D_diamater", "d", "D_diamater", GH_ParamAccess.item, 0.012* GGRhino.mScaleToCAD);
            // It has no default, so it must be connected; SolveInstance later casts its value to
            // IfcProjectContext.
            pManager.AddGenericParameter("IFCClassification", "cl", "IFCClassification", GH_ParamAccess.item);

            pManager.AddBooleanParameter("Standard", "sta", "Standard", GH_ParamAccess.item,true);
            pManager.AddBooleanParameter("Motorized", "mtd", "Motorized", GH_ParamAccess.item,true);
            pManager.AddNumberParameter("Strength", "sth", "Strength", GH_ParamAccess.item, 0.1 * GGRhino.mScaleToCAD);
            // The zero defaults mean the matching property is left out, because SolveInstance only
            // adds numbers above zero.
            pManager.AddNumberParameter("G_diamater", "gd", "G_diamater", GH_ParamAccess.item, 0.0);
            pManager.AddNumberParameter("ShankDiameter", "shkd", "ShankDiameter", GH_ParamAccess.item, 0.002 * GGRhino.mScaleToCAD);
            pManager.AddTextParameter("ShankType", "shkt", "ShankType", GH_ParamAccess.item, "");

            pManager.AddNumberParameter("K_height", "k", "K_height", GH_ParamAccess.item, 0.0);

            pManager.AddNumberParameter("H_shank_length", "h", "H_shank_length", GH_ParamAccess.item, 0.0);

            pManager.AddNumberParameter("DH_diameter", "dh", "DH_diameter", GH_ParamAccess.item, 0.0);




        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFCBoltProperty", "info", "bolt info", GH_ParamAccess.item);
        }


        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        /// <param name="DA">The DA object can be used to retrieve data from input parameters and 
        /// to store data in output parameters.</param>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Boolean ghThreaded = null;
            GH_Number gH_Number = null;
            // Starts at 0 and is read from input 5, and its value becomes the fastener's nominal
            // length.
            GH_Number gH_Number2 = new GH_Number(0);
            GH_IFCClassification ghC = null;
            // Nothing is built or output unless the threaded flag, the diameter and the context
            // all arrive; the && chain stops at the first one missing.
            if (DA.GetData(0, ref ghThreaded) && DA.GetData(1, ref gH_Number) && DA.GetData(2, ref ghC))
            {
                DA.GetData(5, ref gH_Number2);

                // A shared id list is passed to every IFC constructor in this run and finally to
                // setData.
                List<int> lstID = new List<int>();

                List<IfcProperty> hasProperties = new List<IfcProperty>();
                GH_Boolean _bStd = null;
                if (DA.GetData(3, ref _bStd))
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "IsStandard", "", new IfcBoolean(_bStd.Value), null, lstID));

                }

                GH_Boolean  _bMotorized = null;
                if (DA.GetData(4, ref _bMotorized)) 
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "Motorized", "", new IfcBoolean(_bMotorized.Value), null, lstID));
                }

                GH_Number ghD = null;
                // Numeric properties are added only for values above zero, so a value of 0 or a
                // negative number leaves the property out.
                if (DA.GetData(6, ref ghD) && ghD.Value > 0)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "G_diameter", "", new IfcDecimalMeasure(ghD.Value), null, lstID));
                }

                GH_Number ghH2 = null;
                if (DA.GetData(7, ref ghH2) && ghH2.Value > 0)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "H_Shank_Length", "", new IfcDecimalMeasure(ghH2.Value), null, lstID));
                }


                GH_String ghStr = null;
                // bThread stays false for a missing or empty shank type. It becomes true only for
                // a non-empty type other than Plain.
                bool bThread = false;
                if (DA.GetData(8, ref ghStr))
                {

                    if (string.IsNullOrEmpty(ghStr.Value) == false)
                    {
                        hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "ShankType", "", new IfcLabel(ghStr.Value), null, lstID));


                        // The comparison ignores case: "plain" or "PLAIN" keep bThread false,
                        // while "Full" sets it true.
                        if (string.Compare("Plain", ghStr.Value, true) != 0)
                        {
                            bThread = true;

                        }
                    }

                }

                GH_Number gH_Number3 = new GH_Number(0);
                if (DA.GetData(9, ref gH_Number3) && gH_Number3.Value > 0)
                {
                    // The property name follows bThread. For example, shank type Plain with input
                    // 9 set to 30 yields NonThreadedShankLength = 30.
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, bThread ? "ThreadedShankLength" : "NonThreadedShankLength", "", new IfcDecimalMeasure(gH_Number3.Value), null, lstID));
                }




                GH_Number ghH = new GH_Number(0);
                if (DA.GetData(10, ref ghH) && ghH.Value > 0)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "K_height", "", new IfcDecimalMeasure(ghH.Value), null, lstID));
                }
                GH_Number ghD2 = new GH_Number(0);
                if (DA.GetData(11, ref ghD2) && ghD2.Value > 0)
                {
                    hasProperties.Add(new IfcPropertySingleValue(GHConstants.ifcModel, "G_diameter", "", new IfcDecimalMeasure(ghD2.Value), null, lstID));
                }


                List<IfcPropertySetDefinition> lstPset = new List<IfcPropertySetDefinition>();
                // No property set is created when no property was added, so the type then gets an
                // empty HasPropertySets list.
                if (hasProperties.Count > 0)
                {
                    lstPset.Add(new IfcPropertySet("BaseQuantities", hasProperties, lstID));

                }


                // Threaded=false gives predefined type USERDEFINED, and the element type becomes
                // "Non-Standard" through ElementTypeName.
                IfcMechanicalFastenerType ifcBolt = new IfcMechanicalFastenerType(
                      GHConstants.ifcModel,//Name
                       "",//Description
                       gH_Number.Value,//NominalDiameter
                       gH_Number2.Value,//NominalLength
                       ghThreaded.Value ? IfcMechanicalFastenerTypeEnum.BOLT : IfcMechanicalFastenerTypeEnum.USERDEFINED,
                       lstID//IDList
                       )
                {

                    Guid = getGuid(""),//Guid

                    ElementTypeName = ghThreaded.Value ? "" : "Non-Standard",//ElementType 



                    HasPropertySets= lstPset.ConvertAll(a => a as IfcPropertySetDefinition),//PSetList

                };

                ((IfcProjectContext)ghC.Value).cp[0].AddMechanicalFastenerType(ifcBolt);

                // The type is registered with the context before it is wrapped and sent to the
                // single output.
                DA.SetData(0, new GH_IFCMechanicalFastenerType(ifcBolt));

                // setData receives the ids gathered while the properties, the property set and the
                // fastener type were built.
                setData(lstID);
            }
        }
    }
}
