/*
 * Models a named aspect of a product's shape: a list of shape model ids, an encoded name and
 * description, a logical flag and a reference to the owning product representation. It is read
 * from and written to a STEP record through ParseFields and STPData, or built from shape models
 * through public constructors that funnel into a private one storing the model, name and
 * description. AttachToProduct then wires the back-links, so it needs the referenced entities to
 * be present in the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using System.Windows.Forms;

namespace DALSALIO.IFC
{
    public class IfcShapeAspect:STPEntity
    {
        public override string KeyWord
        {
            get
            {
                return EntityKeyword;
            }
        }

         #region Attributes
        public override string Name
        {
            get
            {
                // The STEP null marker "$" reads back as an empty string; any other stored value
                // is decoded.
                if (AspectName == "$")
                    return "";
                else
                    return UtilityIFC.Options.Decode(AspectName);
            }
            set
            {
                // Each backslash-quote pair is removed before encoding. An empty or null name is
                // stored as "" rather than "$", so STPData writes it as an empty quoted string.
                AspectName = string.IsNullOrEmpty(value) ? "" : UtilityIFC.Options.Encode(value.Replace("\u005c\u0027", ""));
            }
        }

        public string Description
        {
            get
            {
                if (AspectDescription == "$")
                    return "";
                else
                    return UtilityIFC.Options.Decode(AspectDescription);
            }
            set
            {
                // Unlike Name, an empty description becomes the null marker "$", which STPData
                // writes unquoted.
                AspectDescription = string.IsNullOrEmpty(value) ? "$" : UtilityIFC.Options.Encode(value.Replace("\u005c\u0027", ""));
            }
        }

        private IfcLogicalEnum productDefinitional;
        public IfcLogicalEnum ProductDefinitional
        {
            get
            {
                return productDefinitional;
            }
            set
            {
                productDefinitional = value;
            }
        }

        #endregion

        #region Inverse attributes

        /// <summary>
        /// Holds entity ids of the shape models; ShapeModels resolves them into a new list on each
        /// access.
        /// </summary>
        internal List<int> RepresentationIds = new List<int>();
        internal List<IfcShapeModel> ShapeModels
        {
            get
            {
                return RepresentationIds.ConvertAll<IfcShapeModel>(ShapeModelAt);
            }
        }

        #endregion

        #region STP attribute
        internal string AspectName = "$";
        internal string AspectDescription = "$";

        internal int ProductRepresentationId;
        internal IfcProductRepresentationSelect ProductRepresentation
        {
            get
            {
                // Gives null when the id does not resolve to a product representation select.
                return mModel.Entities[ProductRepresentationId] as IfcProductRepresentationSelect;
            }
        }

        #endregion
        internal static string EntityKeyword = "IFCSHAPEASPECT";




        #region Constructor
        internal IfcShapeAspect()
        { }

        internal IfcShapeAspect(IfcShapeAspect other)
        {
            // The id list is copied, so the two entities do not share it.
            RepresentationIds = new List<int>(other.RepresentationIds.ToArray());
            AspectName = other.AspectName;
            AspectDescription = other.AspectDescription;
            productDefinitional = other.productDefinitional;
            ProductRepresentationId = other.ProductRepresentationId;
        }
        #endregion

        #region Input
        //#1666= IFCSHAPEASPECT((#1667, #1839, #2046), 'flansetop', $, #2417.$);

        internal static void ParseFields(IfcShapeAspect entity, List<string> fields, ref int index)
        {
            // Fields are read in record order: representation list, name, description, logical
            // flag, product representation reference. Name and description are stored as raw field
            // text with backslash-quote pairs removed.
            entity.RepresentationIds = UtilityIFC.Options.ParseRefs(fields[index++]);
            entity.AspectName = fields[index++].Replace("\u005c\u0027", "");
            entity.AspectDescription = fields[index++].Replace("\u005c\u0027", "");
            entity.productDefinitional = UtilityIFC.Options.ParseLogicalEnum(fields[index++]);
            entity.ProductRepresentationId = UtilityIFC.Options.ParseRefValue(fields[index++]);
        }

        internal static IfcShapeAspect Parse(string strDef)
        {
            IfcShapeAspect ifcShape = new IfcShapeAspect();

            int index = 0;
            IfcShapeAspect.ParseFields(ifcShape, UtilityIFC.Options.Split(strDef), ref index);

            return ifcShape;
        }

        #endregion

        #region STP Trailer Data
        internal override string STPData()
        {
            // At least one representation id is required, since index 0 is read directly.
            string strTemp = base.STPData() + "," + "(" + UtilityIFC.Options.FormatRefValue(RepresentationIds[0]);

            for (int i = 1; i < RepresentationIds.Count; i++)
                strTemp += "," + UtilityIFC.Options.FormatRefValue(RepresentationIds[i]);

            // Name and description are quoted unless they hold "$", and the logical flag is
            // written through FormatBoolean.
            return strTemp + ")" + ","
                + ((AspectName == "$") ? "$" : "\u0027" + AspectName + "\u0027") + ","
                + ((AspectDescription == "$") ? "$" : "\u0027" + AspectDescription + "\u0027") + ","
                + UtilityIFC.Options.FormatBoolean(productDefinitional)  + ","
                + UtilityIFC.Options.FormatRefValue(ProductRepresentationId);
        }
        #endregion

        #region Constructor

        public IfcShapeAspect(List<IfcShapeModel> reps, string name, string desc, IfcProductRepresentationSelect pr):this(reps, name, desc, pr, new List<int>())
        {
        }
        public IfcShapeAspect(IfcShapeModel rep, string name, string desc, IfcProductRepresentationSelect pr):this(new List<IfcShapeModel>() { rep }, name, desc, pr, new List<int>())
        {
        }

        /// <summary>
        /// A single geometric item is first wrapped in a new IfcShapeRepresentation.
        /// </summary>
        public IfcShapeAspect(IfcGeometricRepresentationItem rep, string name, string desc, IfcProductRepresentationSelect pr):this(new IfcShapeRepresentation(rep), name, desc, pr, new List<int>())
        {
        }



        internal IfcShapeAspect(List<IfcShapeModel> models, string name, string desc, IfcProductRepresentationSelect pr, List<int> indices) : this(models[0].mModel, name, desc, pr, indices)
        {
            // Replaces the ids with the StepIds of the given models. The model list must be
            // non-empty, since the model data is taken from its first entry.
            RepresentationIds = models.ConvertAll<int>(ShapeModelId);
        }

        internal IfcShapeAspect(IfcShapeModel model, string name, string desc,IfcProductRepresentationSelect pr, List<int> indices) : this(model.mModel, name, desc, pr, indices)
        {
            RepresentationIds.Add(model.StepId);
        }

        private IfcShapeAspect(STPModelData data, string name, string desc, IfcProductRepresentationSelect pr, List<int> indices) : base(data, indices)
        {
            // Assigning through the properties applies their encoding and empty-value rules. A
            // null pr leaves ProductRepresentationId at 0.
            Name = name;
            Description = desc;
            if (pr != null)
                ProductRepresentationId = pr.Index;
        }
        #endregion

        internal void AttachToProduct()
        {
            // Each shape model is pointed back to this aspect. Each call appends this aspect again
            // to the product representation's HasShapeAspects, so repeated calls add duplicates.
            var temp = ShapeModels;
            for(int i=0;i<temp.Count;++i)
            temp[i].ShapeAspect = this;

            var p = ProductRepresentation;
            if (p != null)
                p.HasShapeAspects.Add(this);
        }

        private IfcShapeModel ShapeModelAt(int index)
        {
            return mModel.Entities[index] as IfcShapeModel;
        }

        private static IfcRepresentationItem AsRepresentationItem(IfcGeometricRepresentationItem item)
        {
            return item as IfcRepresentationItem;
        }

        private static int ShapeModelId(IfcShapeModel model)
        {
            return model.StepId;
        }
    }
}
