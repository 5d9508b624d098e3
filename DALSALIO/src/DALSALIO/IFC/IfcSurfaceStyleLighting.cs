/*
 * The lighting part of a surface style: four colours, each stored as the entity index of a colour
 * record in the same model. The model-taking constructor creates a colour record for each
 * non-empty colour and keeps its index. ParseFields reads the four references after the
 * presentation-item fields in the order diffuse transmission, diffuse reflection, transmission,
 * reflectance, and STPData writes them in that same order. The class's own setAtts does nothing,
 * so lighting leaves Rhino object attributes unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.Forms;
using Rhino.DocObjects;

namespace DALSALIO.IFC
{
    //addition to standard
   // https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD1/HTML/schema/ifcpresentationappearanceresource/lexical/ifcsurfacestylelighting.htm
    
    /// <summary>
    /// ENTITY IfcSurfaceStyleLighting;
    /// SUBTYPE OF (IfcPresentationItem);
    ///   DiffuseTransmissionColour : IfcColourRgb;
    ///   DiffuseReflectionColour :   IfcColourRgb;
    ///   TransmissionColour :        IfcColourRgb;
    ///   ReflectanceColour :         IfcColourRgb;
    ///  END_ENTITY;
    /// </summary>
    public class IfcSurfaceStyleLighting : IfcPresentationItem, IfcSurfaceStyleElementSelect, IfcInterface
    { 
        #region stp stuff 

        public override string KeyWord { get { return KeyWordText; } }


        /// <summary>
        /// These hold entity indices of colour records, not colours. On the model-taking
        /// constructor path, an index stays 0 when its colour was empty.
        /// </summary>
        internal int DiffuseTransmissionColour, DiffuseReflectionColour, TransmissionColour, ReflectanceColour;
        internal static string KeyWordText = "IFCSURFACESTYLELIGHTING";


        #endregion

        #region constructors

        internal IfcSurfaceStyleLighting() : base() { }
        /// <summary>
        /// Copies only the indices, so the copy and the source refer to the same colour records.
        /// </summary>
        internal IfcSurfaceStyleLighting(IfcSurfaceStyleLighting i) : base(i) 
        {
            this.DiffuseTransmissionColour = i.DiffuseTransmissionColour;
            this.DiffuseReflectionColour = i.DiffuseReflectionColour;
            this.TransmissionColour = i.TransmissionColour;
            this.ReflectanceColour = i.ReflectanceColour;
        }
        /// <summary>
        /// genData is handed to the base and also to every colour record created here.
        /// </summary>
        internal IfcSurfaceStyleLighting(STPModelData m, Color diffuseTransmissionColour, Color diffuseReflectionColour, Color transmissionColour, Color reflectanceColour, List<int>genData):base(m,genData)
        {
            // Color.IsEmpty is true only for an uninitialised Color, so an explicit colour such as
            // Color.Black still creates a record.
            if (!diffuseTransmissionColour.IsEmpty) 
            {
                this.DiffuseTransmissionColour =new ColourRgbItem(m,"",diffuseTransmissionColour,genData).Index;
            }

            if (!diffuseReflectionColour.IsEmpty)
            {
                this.DiffuseReflectionColour = new ColourRgbItem(m, "", diffuseReflectionColour, genData).Index;
            }

            if (!transmissionColour.IsEmpty)
            {
                this.TransmissionColour = new ColourRgbItem(m, "", transmissionColour, genData).Index;
            }

            if (!reflectanceColour.IsEmpty)
            {
                this.ReflectanceColour = new ColourRgbItem(m, "", reflectanceColour, genData).Index;
            }
        }

        /// <summary>
        /// The field order must match STPData. After the base fields, ipos advances by exactly
        /// four.
        /// </summary>
        internal static void ParseFields(IfcSurfaceStyleLighting s, List<string> arrFields, ref int ipos)
        {
            IfcPresentationItem.parseFields(s, arrFields, ref ipos);

            s.DiffuseTransmissionColour = UtilityIFC.Options.Parse_Int32_From_Ref(arrFields[ipos++]);
            s.DiffuseReflectionColour = UtilityIFC.Options.Parse_Int32_From_Ref(arrFields[ipos++]);
            s.TransmissionColour = UtilityIFC.Options.Parse_Int32_From_Ref(arrFields[ipos++]);
            s.ReflectanceColour = UtilityIFC.Options.Parse_Int32_From_Ref(arrFields[ipos++]);
        }

        internal static IfcSurfaceStyleLighting Parse(string strDef)
        {
            IfcSurfaceStyleLighting instance = new IfcSurfaceStyleLighting();
            int parsePosition = 0;
            ParseFields(instance, UtilityIFC.Options.SplitLineFields(strDef), ref parsePosition);

            return instance;
        }

        /// <summary>
        /// Returns an empty string when Model.ForIFC is set. An index left at 0 is still passed to
        /// Format_Ref like any other.
        /// </summary>
        internal override string STPData()
        {
            if (!this.Model.ForIFC)
            {
                return base.STPData() + "," + UtilityIFC.Options.Format_Ref(DiffuseTransmissionColour) + "," + UtilityIFC.Options.Format_Ref(DiffuseReflectionColour) + "," + UtilityIFC.Options.Format_Ref(TransmissionColour) + "," + UtilityIFC.Options.Format_Ref(ReflectanceColour);
            }
            return "";
        }
        #endregion

        #region custom
        /// <summary>
        /// Leaves the attributes unchanged. It is virtual, so a subclass can apply lighting values.
        /// </summary>
        public virtual void setAtts(ObjectAttributes atts)
        {
        }
        #endregion

    }
    
}
