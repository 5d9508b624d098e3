/*
 * Represents an IFC element quantity record. It keeps a measurement-method string and a list of
 * model indices that point at physical-quantity entities, and it resolves those indices through
 * Model only when they are read. Parse splits a STEP definition into fields, and ParseFields lets
 * the base read its own fields first before taking two more. STPData writes the same fields back
 * in that order. Tree nodes for the referenced quantities are requested from the model by index.
 */
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
    /// <summary>
    ///	Entity: IfcElementQuantity
    /// </summary>
    public class IfcElementQuantity : IfcPropertySetDefinition
    {
        /// <summary>
        /// "$" is the STEP marker for an unset value. MethodOfMeasurement turns it into an empty
        /// string, and STPData writes it back unquoted.
        /// </summary>
        internal string MethodOfMeasurementText = "$";

        internal List<int> QuantityIndices = new List<int>();

        internal static string KeyWordName = "IFCELEMENTQUANTITY";

        public override string KeyWord
        {
            get
            {
                return KeyWordName;
            }
        }

        public string MethodOfMeasurement
        {
            get
            {
                if (!(MethodOfMeasurementText == "$"))
                {
                    return MethodOfMeasurementText;
                }

                return "";
            }
        }

        public List<IfcPhysicalQuantity> Quantities
        {
            get
            {
                // Each index is looked up in Model on every read. An entity that is not an
                // IfcPhysicalQuantity yields a null entry rather than being skipped.
                return QuantityIndices.ConvertAll(ResolveQuantity);
            }
        }

        internal IfcElementQuantity()
        {
        }

        internal IfcElementQuantity(IfcElementQuantity other) : base(other)
        {
            MethodOfMeasurementText = other.MethodOfMeasurementText;
            // A new list is built, so later changes to this copy's indices leave the source's list
            // untouched.
            QuantityIndices = new List<int>(other.QuantityIndices.ToArray());
        }

        /// <summary>
        /// The quantities list must have at least one entry, because its first item supplies the
        /// Model passed to the base.
        /// </summary>
        internal IfcElementQuantity(string name, string methodOfMeasurement, List<IfcPhysicalQuantity> quantities, List<int> indices) : base(quantities[0].Model, name, indices)
        {
            // An empty method keeps the "$" marker. Otherwise single quotes are stripped, so
            // "'Gross'" is stored as "Gross".
            if (methodOfMeasurement != "")
            {
                MethodOfMeasurementText = methodOfMeasurement.Replace("'", "");
            }

            // Only each quantity's Index is stored; the objects are looked up again through Model
            // when needed.
            QuantityIndices = quantities.ConvertAll(GetQuantityIndex);
        }

        internal static IfcElementQuantity Parse(string strDef)
        {
            IfcElementQuantity quantity = new IfcElementQuantity();
            int pos = 0;
            ParseFields(quantity, UtilityIFC.Options.Split(strDef), ref pos);
            return quantity;
        }

        internal static void ParseFields(IfcElementQuantity quantity, List<string> fields, ref int pos)
        {
            IfcPropertySetDefinition.ReadFields(quantity, fields, ref pos);
            // The base call has already moved pos past its own fields, so this reads the field
            // right after them. A raw $ passes through unchanged and stays "$".
            quantity.MethodOfMeasurementText = fields[pos++].Replace("'", "");
            quantity.QuantityIndices = UtilityIFC.Options.ParseRefs(fields[pos++]);
        }

        internal override string STPData()
        {
            // With method "Gross" and indices 5 and 7, the loop below completes
            // ",'Gross',(#5,#7)". With no indices the result is ",(" followed by ")", an empty
            // list.
            string data = base.STPData() + (MethodOfMeasurementText == "$" ? ",$" : ",'" + MethodOfMeasurementText + "'") + ",(" + (QuantityIndices.Count > 0 ? "#" + QuantityIndices[0] : "");

            for (int i = 1; i < QuantityIndices.Count; i++)
            {
                data = data + ",#" + QuantityIndices[i];
            }
            return data + ")";
        }

        internal List<IfcPhysicalQuantity> GetQuantities()
        {
            return QuantityIndices.ConvertAll(LookupQuantity);
        }

        public override void RequestRootNode(TreeNodeBase node, bool expand)
        {
            // The caller's expand argument is ignored, and true is always passed on.
            base.RequestRootNode(node, true);
        }

        public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
        {
            foreach (int i in QuantityIndices)
            {
                // Model[i] is used without a cast, so an entity of any type at a listed index gets
                // its node requested.
                Model[i].RequestRootNode(node, false);
            }
        }

        private IfcPhysicalQuantity ResolveQuantity(int index)
        {
            return Model[index] as IfcPhysicalQuantity;
        }

        private static int GetQuantityIndex(IfcPhysicalQuantity quantity)
        {
            return quantity.Index;
        }

        /// <summary>
        /// Performs the same lookup as ResolveQuantity.
        /// </summary>
        private IfcPhysicalQuantity LookupQuantity(int index)
        {
            return Model[index] as IfcPhysicalQuantity;
        }
    }
}
