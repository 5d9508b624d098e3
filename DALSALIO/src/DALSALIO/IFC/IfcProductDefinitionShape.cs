/*
 * Represents a product's shape as a product representation that also tracks the products using it
 * and its shape aspects. Each constructor that takes a non-null product adds it to DefinedProducts
 * and sets that product's Representation to this shape, linking both directions at creation.
 * Parsing reads only the base representation attributes, and STPData writes nothing while
 * ModelContext.SuppressOutput is set. Destruct refuses to remove the shape while any product is
 * still listed. GetShapeModels and FindStyledItem walk the base Representations list.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using static DALSALIO.Units;
using Rhino.Geometry;
using Rhino.DocObjects;
using DALSALIO.DALSALIORhino;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
	public class IfcProductDefinitionShape : IfcProductRepresentation, IfcProductRepresentationSelect, IfcInterface
	{
		/// <summary>
		/// Returns the ShapeAspects list object itself, so a caller that changes it changes this
		/// shape.
		/// </summary>
		public List<IfcShapeAspect> HasShapeAspects
		{
			get { return ShapeAspects; }
		}
		public override string KeyWord
		{
			get { return ProductDefinitionKeyWord; }
		}
		internal List<IfcProduct> DefinedProducts = new List<IfcProduct>();
		internal List<IfcShapeAspect> ShapeAspects = new List<IfcShapeAspect>();
		internal IfcProductDefinitionShape() { }
		/// <summary>
		/// Copies only the base fields; DefinedProducts and ShapeAspects start empty in the copy.
		/// </summary>
		internal IfcProductDefinitionShape(IfcProductDefinitionShape a) : base((IfcProductRepresentation)a) { }
		internal IfcProductDefinitionShape(IfcRepresentationMap representationMap,
											IfcProduct product, List<int> entity_id)
			: base(representationMap, entity_id)
		{
			// A null product leaves DefinedProducts empty, which lets Destruct pass straight to
			// the base.
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		/// <summary>
		/// Public form with no product and a new empty entity id list.
		/// </summary>
		public IfcProductDefinitionShape(string name, string desc, IfcShapeRepresentation rep)
			: base(name, desc, rep, new List<int>()) { }
		internal IfcProductDefinitionShape(string name, string desc, IfcRepresentationItem item,
										IfcProduct product, List<int> entity_id)
			: base(name, desc, item, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		internal IfcProductDefinitionShape(string name, string desc, IfcShapeRepresentation rep,
										IfcProduct product, List<int> entity_id)
			: base(name, desc, rep, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		internal IfcProductDefinitionShape(string name, string desc, List<IfcRepresentationItem> items,
											IfcProduct product, List<int> entity_id)
			: base(name, desc, items, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		internal IfcProductDefinitionShape(string name, string desc, List<IfcRepresentation> reps,
											IfcProduct product, List<int> entity_id)
			: base(name, desc, reps, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		internal IfcProductDefinitionShape(List<IfcRepresentation> reps,
											IfcProduct product, List<int> entity_id)
			: base("", "", reps, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}
		internal IfcProductDefinitionShape(string name, string desc, IfcRepresentation rep,
											IfcProduct product, List<int> entity_id)
			: base(name, desc, rep, entity_id)
		{
			if (product != null)
			{
				this.DefinedProducts.Add(product);
				product.Representation = this;
			}
		}

		internal static IfcProductDefinitionShape Parse(string strDef)
		{
			IfcProductDefinitionShape res = new IfcProductDefinitionShape();
			int index = 0;
			{
				ReadAttributes(res, UtilityIFC.Helper.Split(strDef), ref index);
				return res;
			}
		}

		/// <summary>
		/// Fills only base representation attributes; DefinedProducts and ShapeAspects are not
		/// restored from the text.
		/// </summary>
		internal static void ReadAttributes(IfcProductDefinitionShape shape, List<string> strList, ref int ptr)
		{ IfcProductRepresentation.ParseAttributes(shape, strList, ref ptr); }

		/// <summary>
		/// When ModelContext.SuppressOutput is set, the shape writes no attributes.
		/// </summary>
		internal override string STPData()
		{ return ((ModelContext.SuppressOutput ? "" : (base.STPData()))); }

		/// <summary>
		/// Keeps only the representations that are IfcShapeModel, in their original order; with no
		/// match it returns an empty list, not null.
		/// </summary>
		internal List<IfcShapeModel> GetShapeModels()
		{
			List<IfcShapeModel> res = new List<IfcShapeModel>();
			List<IfcRepresentation> reps = Representations;
			foreach (IfcRepresentation rep in reps)
			{
				IfcShapeModel m1 = rep as IfcShapeModel;
				if (m1 != null) { res.Add(m1); }
			}
			return res;
		}

		/// <summary>
		/// Returns false without calling the base while any product is still listed, so a shape in
		/// use is kept; with none listed it defers to the base.
		/// </summary>
		public override bool Destruct(bool children)
		{
			if (this.DefinedProducts.Count != 0) { return false; }
			return base.Destruct(children);
		}

		/// <summary>
		/// Calls StyleItems on every representation with the same styles and ids and returns the
		/// result from the last one only; with no representations it returns null.
		/// </summary>
		internal IfcStyledItem FindStyledItem(
			 STPModelData stpModelData, List<IfcStyleAssignmentSelect> styles,
			 List<int> entity_id)
		{
			List<IfcRepresentation> reps = Representations;
			IfcStyledItem res = null;
			foreach (IfcRepresentation rep in reps)
			{
				res = rep.StyleItems(stpModelData, styles, entity_id);
			}
			return res;
		}

		internal static string ProductDefinitionKeyWord = ResourceStrings.LookupString(23181);
	}
}
