/*
 * Records which material an IFC object definition uses, and carries that link through STEP
 * parsing, export, post-load linking, Rhino attribute assignment and the tree view. The material
 * is kept only as an index into mModel.Entities. The related objects are held by the base class
 * and added through Add or adhereTo. Both the constructor that takes a material and
 * LinkToAssociates point the material's Associates back at this relation. A parsed relation
 * therefore gets that back-link only once LinkToAssociates runs.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Microsoft.CSharp;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;

using DALSALIO.Forms;

namespace DALSALIO.IFC
{
	/// <summary>
	/// Links one material definition to its related objects. The material is stored as an index
	/// into mModel.Entities and looked up again on each access.
	/// </summary>
	public class IfcRelAssociatesMaterial : IfcRelAssociates
	{
		internal static string TypeKeyword = "IFCRELASSOCIATESMATERIAL";

		private int materialIndex;

		public override string KeyWord => TypeKeyword;
		/// <summary>
		/// The as cast gives null when the entry at materialIndex is not an IfcMaterialSelect, so
		/// callers must handle a null material.
		/// </summary>
		internal IfcMaterialSelect SelectedMaterial => mModel.Entities[materialIndex] as IfcMaterialSelect;
		// Other names of the material and of the related objects used by callers.
		internal IfcMaterialSelect RelatingMaterial => SelectedMaterial;
		internal List<int> HasAssociations => RelatedObjectIndices;
		internal void Add(IfcObjectDefinition o) { AddRelated(o); }
		internal void adhereTo(IfcObjectDefinition o) { AddRelated(o); }

		internal IfcRelAssociatesMaterial()
		{
		}

		internal IfcRelAssociatesMaterial(IfcRelAssociatesMaterial a)
			: base(a)
		{
			materialIndex = a.materialIndex;
		}

		internal IfcRelAssociatesMaterial(IfcMaterialSelect a, List<int> b) : base(a.Model, b)
		{
			// Name and Description are set to empty strings here, while the parameterless
			// constructor used by Parse leaves them for parseString to fill.
			Name = "";
			Description = "";
			materialIndex = a.Index;
			a.Associates = this;
		}

		internal static IfcRelAssociatesMaterial Parse(string strDef)
		{
			IfcRelAssociatesMaterial ifcRelAssociatesMaterial = new IfcRelAssociatesMaterial();
			int ipos = 0;
			parseString(ifcRelAssociatesMaterial, strDef, ref ipos);
			// The base fields are read first. ParseRef continues from the same ipos, so the material
			// reference must be the field right after them.
			ifcRelAssociatesMaterial.materialIndex = UtilityIFC.Options.ParseRef(strDef, ref ipos);
			return ifcRelAssociatesMaterial;
		}

		internal override string STPData()
		{
			// For IFC2x3 export, a relation writes nothing at all when its material is missing or
			// its ToString is null or empty. The null-conditional call makes a missing material
			// count as empty.
			if (mModel.ExportFlag == Schema.IFC2x3 && string.IsNullOrEmpty(SelectedMaterial?.ToString()))
			{
				return "";
			}
			return base.STPData() + ",#" + materialIndex;
		}

		internal override void LinkToAssociates()
		{
			base.LinkToAssociates();
			IfcMaterialSelect ifcMaterialSelect = mModel.Entities[materialIndex] as IfcMaterialSelect;
			if (ifcMaterialSelect != null)
			{
				ifcMaterialSelect.Associates = this;
			}
		}

		/// <summary>
		/// Reduces the material select to a single IfcMaterial. It tries a direct material first,
		/// then a profile, a profile set with exactly one profile, or the set of a profile-set
		/// usage. Failing that, it tries a layer, a one-layer set, or the set of a layer-set usage.
		/// A set with two or more entries yields no material, so the attributes are left unchanged.
		/// </summary>
		internal override void SetAssociatedAttributes(ObjectAttributes a)
		{
			IfcMaterialSelect ifcMaterialSelect = SelectedMaterial;
			IfcMaterial ifcMaterial = ifcMaterialSelect as IfcMaterial;
			if (ifcMaterial == null)
			{
				IfcMaterialProfile ifcMaterialProfile = ifcMaterialSelect as IfcMaterialProfile;
				if (ifcMaterialProfile == null)
				{
					IfcMaterialProfileSet ifcMaterialProfileSet = ifcMaterialSelect as IfcMaterialProfileSet;
					if (ifcMaterialProfileSet == null)
					{
						IfcMaterialProfileSetUsage ifcMaterialProfileSetUsage = ifcMaterialSelect as IfcMaterialProfileSetUsage;
						if (ifcMaterialProfileSetUsage != null)
						{
							ifcMaterialProfileSet = ifcMaterialProfileSetUsage.ForProfileSet;
						}
					}
					if (ifcMaterialProfileSet != null && ifcMaterialProfileSet.MaterialProfiles.Count == 1)
					{
						ifcMaterialProfile = ifcMaterialProfileSet.MaterialProfiles[0];
					}
				}
				if (ifcMaterialProfile != null)
				{
					ifcMaterial = ifcMaterialProfile.Material;
				}
			}
			if (ifcMaterial == null)
			{
				IfcMaterialLayer ifcMaterialLayer = ifcMaterialSelect as IfcMaterialLayer;
				if (ifcMaterialLayer == null)
				{
					IfcMaterialLayerSet ifcMaterialLayerSet = ifcMaterialSelect as IfcMaterialLayerSet;
					if (ifcMaterialLayerSet == null)
					{
						MaterialLayerSetUsage layerSetUsage = ifcMaterialSelect as MaterialLayerSetUsage;
						if (layerSetUsage != null)
						{
							ifcMaterialLayerSet = layerSetUsage.LayerSet;
						}
					}
					if (ifcMaterialLayerSet != null && ifcMaterialLayerSet.Layers.Count == 1)
					{
						ifcMaterialLayer = ifcMaterialLayerSet.Layers[0];
					}
				}
				if (ifcMaterialLayer != null)
				{
					ifcMaterial = ifcMaterialLayer.Material;
				}
			}
			// A negative mRhinoMaterial means no Rhino material is bound, so the attributes stay
			// untouched. Otherwise the object is switched to take its material from its own
			// attributes.
			if (ifcMaterial != null && ifcMaterial.mRhinoMaterial >= 0)
			{
				a.MaterialIndex = ifcMaterial.mRhinoMaterial;
				a.MaterialSource = ObjectMaterialSource.MaterialFromObject;
			}
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			// A material index above zero forces the node open even when the caller asked for it
			// collapsed.
			base.RequestRootNode(node, expand || materialIndex > 0);
		}

		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			if (materialIndex > 0)
			{
				// The material is added as a collapsed child under this relation's node.
				mModel.Entities[materialIndex].RequestRootNode(node, expand: false);
			}
		}
	}
}
