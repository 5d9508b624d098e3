/*
 * Exposes the relationship graph of an object definition: its identity texts, assignments, the
 * whole it belongs to and its parts, its declaring context, the objects it types, the object it is
 * assigned to, and its associations. Single relationships (Decomposes, HasDefinitions, Assignment)
 * are followed to their relating object and written only when present. Collections of
 * relationships are flattened into one list of related objects. One list, objDefs, is reused for
 * the parts and then the typed objects, and is cleared between the two uses.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
	public class prireVikObjectDefinition : ggGHComp
	{
		public prireVikObjectDefinition() : base("IfcObjectDefinition", "ObjDef", "IfcObjectDefinition", "prireVik", "dev") { Hidden = true; }

		/// <inheritdoc />
		public override GH_Exposure Exposure => GH_Exposure.tertiary;

		/// <inheritdoc />
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// A generic parameter accepts any data, and SolveInstance relies on GetData converting
			// it to GH_IFCObjectDefinition.
			pManager.AddGenericParameter("IfcObjectDefinition", "IfcObjectDefinition", "IfcObjectDefinition", GH_ParamAccess.item);
		}

		/// <inheritdoc />
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddTextParameter("GlobalId", "Id", "GlobalId", GH_ParamAccess.item);
			pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
			pManager.AddTextParameter("Description", "Description", "Description", GH_ParamAccess.item);
			pManager.AddGenericParameter("Relations", "IfcRelAssigns", "IfcRelAssigns", GH_ParamAccess.list);
			pManager.AddGenericParameter("Decomposes", "Decomposes", "Decomposes", GH_ParamAccess.item);
			pManager.AddGenericParameter("Is Decomposed By", "Is Decomposed By", "Is Decomposed By", GH_ParamAccess.list);
			pManager.AddGenericParameter("Defines Type", "Defines Type", "Defines Type", GH_ParamAccess.item);
			pManager.AddGenericParameter("Typed Objects", "Typed Objects", "Typed Objects", GH_ParamAccess.list);
			pManager.AddGenericParameter("Assigned to", "Assigned to", "Assigned to", GH_ParamAccess.item);
			pManager.AddGenericParameter("Associations", "IfcRelAssociates", "IfcRelAssociates", GH_ParamAccess.list);
		}

		/// <inheritdoc />
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);

			GH_IFCObjectDefinition goo = null;
			// If there is no input or it cannot be converted, every output is left unset.
			if (!DA.GetData(0, ref goo)) return;

			if (goo.Value == null) return;
			IfcObjectDefinition def = (IfcObjectDefinition)goo.Value;

			DA.SetData(0, new GH_String(def.GlobalId));
			DA.SetData(1, new GH_String(def.Name));
			DA.SetData(2, new GH_String(def.Description));
			// Assignment relationships are output as root wrappers, one per relationship, not as
			// the objects they point to.
			DA.SetDataList(3, def.Assignments.ConvertAll(i => new GH_IFCRoot(i)));

			// Decomposes holds at most one relationship, and its relating object is the whole this
			// definition belongs to. When it is null, output 4 stays unset.
			if (def.Decomposes != null) DA.SetData(4, GH_IFCObjectDefinition.newGoo(def.Decomposes.RelatingObject));
			List<IfcObjectDefinition> objDefs = new List<IfcObjectDefinition>();
			// Several decomposition relationships may exist, and their related objects are joined
			// in relationship order. For example, two relationships with 3 and 2 parts give 5
			// entries.
			for (int i = 0; i < def.IsDecomposedBy.Count; i++) objDefs.AddRange(def.IsDecomposedBy[i].RelatedObjects);
			// Output 5 is written only when at least one part was found, so a definition with no
			// parts leaves it unset instead of writing an empty list.
			if (objDefs.Count > 0) DA.SetDataList(5, objDefs.ConvertAll(i => GH_IFCObjectDefinition.newGoo(i)));


			// The relating object is wrapped as a context, the container that declares this
			// definition.
			if (def.HasDefinitions != null) DA.SetData(6, new GH_IFCContext(def.HasDefinitions.RelatingObject));
			// The list still holds the parts gathered above. Without clearing it, the typed
			// objects output would include them.
			objDefs.Clear();
			// The typed objects are flattened across every DefinesType relationship in the same
			// way as the parts.
			for (int i = 0; i < def.DefinesType.Count; i++) objDefs.AddRange(def.DefinesType[i].RelatedObjects);
			if (objDefs.Count > 0) DA.SetDataList(7, objDefs.ConvertAll(i => GH_IFCObjectDefinition.newGoo(i)));

			// Only the single Assignment relationship is followed here, separately from the
			// Assignments list sent to output 3.
			if (def.Assignment != null) DA.SetData(8, GH_IFCObjectDefinition.newGoo(def.Assignment.RelatingObject));
			// Each association relationship is passed as a root wrapper, and the list may be
			// empty.
			DA.SetDataList(9, def.HasAssociations.ConvertAll(i => new GH_IFCRoot(i)));
		}

		/// <inheritdoc />
		public override Guid ComponentGuid => new Guid(new byte[] { 98, 188, 48, 46, 71, 213, 156, 76, 174, 65, 63, 214, 20, 0, 146, 254 });
		
		/// <inheritdoc />
		protected override System.Drawing.Bitmap Icon => Properties.Resources.qgl;
	}
}
