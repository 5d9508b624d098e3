/*
 * Builds an IfcWallType from a predefined type number, a material input, a name, and optional text
 * and property-set inputs. The type number and name gate all work. The material must be either a
 * layer set, used as is, or a single layer, which is wrapped into a new set named after the type.
 * The GUID text goes through getGuid, and any connected property sets are attached before the
 * wrapped type is emitted. Each IFC object constructed in the solve receives the shared data1
 * list, which is passed to setData before output.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Properties;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Create an IfcWallType which can be used to instantiate a wall.
    /// </summary>

    public class ggCreateIFCWallType : ggGuidComp
    {

        #region Constructors (1) 

        /// <summary>
        /// Public constructor
        /// </summary>
        public ggCreateIFCWallType()
            : base
              (prireVik.DisplayName + "Wall Type",
              "WallType",
              "Creates an IfcWallType which can be used to instantiate a wall",
              prireVik.ShortDisplayName,
              prireVik.SubCategory + "Tag")
        { }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        /// The exposure of the component.
        /// </summary>
        public override GH_Exposure Exposure { get { return GH_Exposure.primary; } }
        /// <summary>
        /// Component unique identifier
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("{2C1A9B48-4AF3-459C-AE35-9E3196E71D30}"); } }
        /// <summary>
        /// Return component image
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ggWallCommonPSet_24;
            }
        }

        #endregion Properties 

        #region Methods (2) 

        // Protected Methods (2) 

        /// <summary>
        /// Registers the input parameters of this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {

            // The enum names are read once and used both for the tooltip text and for the value
            // list printed onto the integer input.
            string[] IfcWallTypeEnumValues = System.Enum.GetNames( typeof( IfcWallTypeEnum ) );

            // The default is the integer value of STANDARD, so an unconnected input still selects
            // a type. AddIntegerParameter returns the new parameter's index, which is used for the
            // lookup below.
            int IfcWallTypeEnumIndex =
                pManager.AddIntegerParameter("Predefined Type", "PT", "Predefined type of the IfcWallType" + ggGHBasic.toolTipText(IfcWallTypeEnumValues), GH_ParamAccess.item, (int)IfcWallTypeEnum.STANDARD);

            // The as-cast gives null if the parameter at that index is not a Param_Integer.
            Param_Integer pIn = pManager[IfcWallTypeEnumIndex] as Param_Integer;
            ggGHBasic.printEnumKeyValuePairsToAParam(pIn, IfcWallTypeEnumValues);

            pManager.AddGenericParameter("Material Layer Set", "MLS", "Material layer set or material layer of the IfcWallType", GH_ParamAccess.item);
            pManager.AddTextParameter("IfcGUID", "GUID", "Global unique identifier of the IfcWallType", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description of the IfcWallType", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Abbreviation", "Abbr", "Abbreviation of the IfcWallType", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("Property Sets", "IfcPropertySet", "Property sets of the IfcWallType", GH_ParamAccess.list);

            // Inputs 0, 1 and 3 (predefined type, material and name) are left required, and the
            // remaining five are optional.
            pManager[2].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
            pManager[6].Optional = true;
            pManager[7].Optional = true;
        }

        /// <summary>
        /// Registers the output parameters of this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IfcWallType", "WT", "IfcWallType", GH_ParamAccess.item);
        }

        /// <summary>
        /// Function containing all the actions of this component.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Text holders start as empty strings, so any optional text input that returns no data
            // passes "" on.
            int intIfcWallTypeEnum = 0;
            IGH_Goo lIn = null;
            string guid = "";
            string name = "";
            string description = ""; string tag = ""; string pqw = "";

            // Output is produced only when both the type number and the name are read. The name is
            // fetched before the material because it also names a set built from a single layer.
            if (DA.GetData(0, ref intIfcWallTypeEnum))
                if (DA.GetData(3, ref name))
                {

                    DA.GetData(4, ref description);
                    // A missing material input ends the solve with no output.
                    if (!DA.GetData(1, ref lIn)) return;
                    IfcMaterialLayerSet ims = null;
                    List<int> data1 = new List<int>();
                    // A GH_IFCMaterialLayerSet supplies its set directly. A GH_IFCMaterialLayer is
                    // wrapped into a new set. Any other input adds an error message and stops.
                    GH_IFCMaterialLayerSet ml = lIn as GH_IFCMaterialLayerSet;
                    
                        if (ml != null) ims = (IfcMaterialLayerSet)ml.Value;
                        else
                        {
                            GH_IFCMaterialLayer l = lIn as GH_IFCMaterialLayer;
                            if (l == null) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "The material input is neither an IfcMaterialLayerSet nor an IfcMaterialLayer"); return; }
                            IfcMaterialLayer aa = (IfcMaterialLayer)l.Value;
                            // The new one-layer set takes the wall type's name and description.
                            // For example, name "W1" gives a set also named "W1".
                            ims = new IfcMaterialLayerSet(aa, name, description, data1);
                        }
                        DA.GetData(2, ref guid);
                    
                    DA.GetData(5, ref tag);
                    // The Abbreviation input, held in pqw, is stored as ElementTypeName.
                    DA.GetData(6, ref pqw);

                    List<GH_IFCPropertySet> propertySets = new List<GH_IFCPropertySet>();
                    // With no sets connected the list stays empty, and HasPropertySets is left
                    // unassigned.
                    DA.GetDataList(7, propertySets);

                    // The constructor takes the name, the layer set, the predefined type and
                    // data1. The initializer then sets the GUID, description, tag and
                    // abbreviation.
                    IfcWallType element = new IfcWallType(name, ims, (IfcWallTypeEnum)intIfcWallTypeEnum, data1)
                            {  Guid = getGuid(guid),      
                                Description = description,   
                                Tag = tag,    
                                ElementTypeName = pqw
                            };

                    if (propertySets.Count > 0)
                    {
                        // Each wrapper's Value is cast with as, so an item whose value is not an
                        // IfcPropertySetDefinition becomes a null entry.
                        element.HasPropertySets = propertySets.ConvertAll(a => a.Value as IfcPropertySetDefinition);
                    }


                    GH_IFCWallType goo = new GH_IFCWallType(element);
                    // setData is called after the wall type has been built and before the output
                    // is set.
                    setData(data1);
                    DA.SetData(0, goo);
                }
        }

        #endregion Methods
    }
}
