/*
 * Base for records that point at a material by its step id. ParseFields reads the id first, and
 * STPData appends it after the base data. RegisterWithMaterial adds this record to the material's
 * mHasPropertiesSS list when the id resolves to an IfcMaterial.
 */
using DALSALIO.IFC;

internal abstract class MaterialReferenceBase : DALSALIO.IFC.STPEntity
{



        internal int materialId;



        protected MaterialReferenceBase() { }


        /// <summary>
        /// Nothing from a is passed to STPEntity; only the material id is carried over.
        /// </summary>
        protected MaterialReferenceBase(MaterialReferenceBase a)
        {
            materialId = a.materialId;
        }




        protected MaterialReferenceBase(DALSALIO.IFC.IfcMaterial a, System.Collections.Generic.List<int> b)


        : base(a.mModel, b)

        {

            // The material id is stored only under Ifc2x3Final export; any other flag throws after
            // the base constructor has run.
            if (a.mModel.ExportFlag == DALSALIO.IFC.Schema.Ifc2x3Final)
            {

                materialId = a.StepId;
                return;

            }

            throw new System.Exception(DALSALIO.IFC.STPEntity.anq + ResourceStrings.LookupString(12093));
        }




        protected static void ParseFields(MaterialReferenceBase a, System.Collections.Generic.List<string> b, ref int c)
        {

            // Consumes exactly one field, so subclass fields start at the next position.
            a.materialId = UtilityIFC.Options.ParseRefValue(b[c++]);
        }




        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(materialId);
        }




        /// <summary>
        /// Each call adds this record again. An id that resolves to anything other than an
        /// IfcMaterial adds nothing.
        /// </summary>
        internal void RegisterWithMaterial()
        {

            IfcMaterial mat = mModel.Entities[materialId] as IfcMaterial;

            if (mat != null)
            {

                mat.mHasPropertiesSS.Add(this);

            }
        }
}
