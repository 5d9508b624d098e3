/*
 * RelAssignsToProduct extends the actor assignment with a RelatingProductId that points to an
 * IfcScheduleTimeControl. That product points back through ProductAssignment. The link is set by
 * the constructors and by RegisterReferences, and cleared by Destruct before the base teardown.
 * Fields are read and written as the IfcRelAssigns fields, then the actor id, then the product id.
 * GetRelatedProducts narrows the related objects to IfcTask through a converter that all instances
 * share.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;
using DALSALIO.Forms;

/// <summary>
/// Assigns the related objects of an actor to a relating product.
/// </summary>
internal class RelAssignsToProduct : RelAssignsToActor {
	#region Fields
	internal static string ProductKeyWord = "IFCRELASSIGNSTOPRODUCT";
	internal int RelatingProductId;
	/// <summary>
	/// Created on the first call to GetRelatedProducts and shared by all instances afterwards.
	/// </summary>
	private static Converter<IfcObjectDefinition, IfcTask> parentProcessConverter;
	#endregion

	#region Properties
	public override string KeyWord { get { return ProductKeyWord; } }
	#endregion
	#region Constructor
	internal RelAssignsToProduct() { }
	internal RelAssignsToProduct(RelAssignsToProduct r) : base(r) { RelatingProductId = r.RelatingProductId; }
	internal RelAssignsToProduct(IfcWorkControl actor, IfcScheduleTimeControl product, List<int> genData)
		: base(actor, genData) {
		if(product != null){
			RelatingProductId = product.StepId;
			// The product is optional; when null, RelatingProductId stays zero and no back-link is
			// set.
			product.ProductAssignment = this;
		}
	}
	internal RelAssignsToProduct(IfcWorkControl actor, IfcTask related, IfcScheduleTimeControl product, List<int> genData)
		: base(actor, related, genData) {
		if(product != null){
			RelatingProductId = product.StepId;
			product.ProductAssignment = this;
		}
	}
	#endregion
	#region Object Internals
	internal static RelAssignsToProduct Parse(string strDef) {
		RelAssignsToProduct obj = new RelAssignsToProduct();
		int pos = 0;
		ParseProductFields(obj, UtilityIFC.Options.SplitFields(strDef), ref pos);
		return obj;
	}

	internal static void ParseProductFields(RelAssignsToProduct obj, List<string> arrFields, ref int ipos)
	{
		// The actor fields come first in the record, so they are parsed before the product id.
		RelAssignsToActor.ParseAssignsFields(obj, arrFields, ref ipos);
		obj.RelatingProductId = UtilityIFC.Options.ParseId(arrFields[ipos++]);
	}
	internal override string STPData() {
		ModelView modelView = model.IFCModelView;
		// Uses the same test as the actor base, so both levels either write data or return an
		// empty string together.
		if(modelView != ModelView.Design && RelatedObjectIds.Count != 0){
			return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingProductId);
		}
		return "";
	}
	/// <summary>
	/// Sets the product back-link before the actor and assignment registration in the base.
	/// </summary>
	internal override void RegisterReferences(){
		IfcScheduleTimeControl product = model.Entities[RelatingProductId] as IfcScheduleTimeControl;
		if(product != null){ product.ProductAssignment = this; }
		base.RegisterReferences();
	}
	/// <summary>
	/// The product's back-link is cleared before the base destruct runs.
	/// </summary>
	public override bool Destruct(bool children) {
		IfcScheduleTimeControl product = model.Entities[RelatingProductId] as IfcScheduleTimeControl;
		if(product != null){ product.ProductAssignment = null; }
		return base.Destruct(children);
	}
	#endregion
	#region Queries
	internal IfcScheduleTimeControl GetRelatingProduct(){ return model.Entities[RelatingProductId] as IfcScheduleTimeControl; }
	/// <summary>
	/// Returns null when the actor entity is not an IfcWorkControl.
	/// </summary>
	internal IfcWorkControl GetTypedRelatingActor(){ return model.Entities[RelatingActorId] as IfcWorkControl; }
	internal List<IfcTask> GetRelatedProducts(){
		List<IfcObjectDefinition> arrRelatedObjs = RelatedObjects;
		if(parentProcessConverter == null){
			parentProcessConverter = new Converter<IfcObjectDefinition, IfcTask>(ToParentProcess);
		}
		// Entries that are not IfcTask come back as null, so the list keeps the same length
		// as RelatedObjectIds.
		return arrRelatedObjs.ConvertAll(parentProcessConverter);
	}
	#endregion
	#region Data Conversions
	private static IfcTask ToParentProcess(IfcObjectDefinition x){ return x as IfcTask; }
	#endregion
}
