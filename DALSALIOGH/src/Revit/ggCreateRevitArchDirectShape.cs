/*
 * Turns one Brep, Mesh or existing IFC representation item into an IFC building element, choosing
 * the element class from the integer Type input and adding a material, a tag and an optional
 * property set. The geometry is first converted into a representation item in the shared Context.
 * That item is then wrapped in an element hosted by the project's uppermost building. Finally
 * setData receives the unit assignment list that every constructor along the way filled.
 * Conversion problems stop the solve with a runtime message, and any exception nulls the output.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.GH.IFC;
using DALSALIO.DALSALIORhino;
using System.Runtime.InteropServices;

using Rhino.Geometry;

using DALSALIO.IFC;
using GH_IO.Serialization;

using static DALSALIO.IFC.IfcExporter;

namespace DALSALIO.GH.Revit
{
	/// <summary>
	/// Create Architectural elements in Revit
	/// </summary>
	public class ggCreateRevitArchDirectShape : IFC.ggCreateRevitElementGeneric
	{
		/// <summary>
		/// Cached converter that casts each parameter's Value to IfcProperty; it is created on
		/// first use when building the property set and reused by later solves.
		/// </summary>
		static Converter<GH_RvtParameter, IfcProperty> toIfcProperty;
		public ggCreateRevitArchDirectShape() : base("IfcExport", "ggCreateRevitArchDirectShape", "Export DirectShape for Revit using FreeFormElement", "PrileRiaConv", "export_IFC")
		{
		}

		public override GH_Exposure Exposure => GH_Exposure.primary;

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// User selections
			String[] names = Enum.GetNames(typeof(RevitArchCategories));
			// Each enum name gets the indicator for its own position, so an integer on the Type
			// input can be matched to a category name.
			for (int i = 0; i < names.Length; i++)
				names[i] = $"{names[i]}{ggGHBasic.EnumOptionIndicator(i)}";
			// Defaults to GenericModel, so an unconnected Type input produces a proxy element.
			int index0 = pManager.AddIntegerParameter("Type", "Type", $"Type Options\r\n{ggGHBasic.EnumOptionIndicator()}", GH_ParamAccess.item, (int)RevitArchCategories.GenericModel);
			Grasshopper.Kernel.Parameters.Param_Integer param_i0 = pManager[0] as Grasshopper.Kernel.Parameters.Param_Integer;
			ggGHBasic.EnumOptionSetup(param_i0, names);

			// Input
			pManager.AddGeometryParameter("Geometry", "Geometry", "Geometry", GH_ParamAccess.item);
			pManager.AddGenericParameter("Material", "Material", "Material for geometry. Also can be used for layer.", GH_ParamAccess.item);
			pManager.AddTextParameter("ObjectName", "ObjectName", "The corresponding IFC name. Typically has a form, for example, DtagenEntity, R2oIfcExport.forgev3:Roof.Monoslope:2182435", GH_ParamAccess.item);
			pManager.AddTextParameter("ObjectType", "ObjectType", "The description of specific types for IFC object. E.g., Wall Entity", GH_ParamAccess.item);
			pManager.AddGenericParameter("Property", "Property", "IfcPropertySet. Collection of Ifc Properties", GH_ParamAccess.list);
			pManager.AddGenericParameter("PredefinedType", "PredefinedType", "Predefined Types including NOTDEFINED, USERDEFINED, and other specific types", GH_ParamAccess.item);

			// omittable input 
			pManager.AddNumberParameter("scale", "scale", "scale factor that has to be multiplied to the geometry", GH_ParamAccess.item, 0.001 * GGRhino.mScaleToCAD);

			// Set Optional
			pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("ifcElement", "IFC", "Export to IFC", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			try
			{
				base.SolveInstance(DA);

				// Input geometry
				RevitArchCategories eCategory = RevitArchCategories.GenericModel;
				int iCategory = (int)RevitArchCategories.GenericModel;
				if (DA.GetData<int>(0, ref iCategory))
					try
					{
						// Casting an int to an enum accepts any value; an out-of-range integer
						// keeps that value and falls through to the final else branch, giving a
						// proxy element.
						eCategory = (RevitArchCategories)iCategory;
					}
					catch (Exception ex) { }

				string ObjectName = "";
				DA.GetData<string>(3, ref ObjectName);

				// Collects unit assignment entries from each IFC constructor below and is handed
				// to setData at the end.
				List<int> unitAsgn = new List<int>();

				IGH_GeometricGoo goo = null;
				// Same default as the scale input; only the solid Brep path uses it.
				double scale = 0.001 * GGRhino.mScaleToCAD;
				DA.GetData<double>(7, ref scale);
				// With no geometry, the output is cleared and the solve returns without a message.
				if (!DA.GetData<IGH_GeometricGoo>(1, ref goo)) { DA.SetData(0, null); return; }
				IfcRepresentationItem repItem = null;

				if (goo is GH_IFCRepresentationItem)
				{
					repItem = (goo as GH_IFCRepresentationItem).Value as IfcRepresentationItem;
					// Representation items from another model context are rejected, since the
					// element must live in this Context.
					if (repItem.ModelContext != Context) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Have to specify geometry context of same file"); return; }
				}

				else
				{
					Brep brep = null;
					if (goo.CastTo<Brep>(out brep))
					{
						bool solid = brep.IsSolid;
						// IsSolid is read first, then the converters receive a copy rather than
						// the upstream Brep.
						brep = brep.DuplicateBrep();

						// Closed Breps become a scaled solid model; open Breps become a
						// shell-based surface model, which takes no scale argument.
						if (solid) repItem = IfcSolidModel.CreateRepresentation(Context, brep, scale, true, ObjectName, unitAsgn);
						else repItem = new IfcShellBasedSurfaceModel(Context, brep, unitAsgn);
					}

					else
					{
						Mesh m = null;
						if (goo.CastTo<Mesh>(out m))
						{
							m = m.DuplicateMesh();
							// A BrepFaceted context always uses a connected face set; otherwise
							// the face types decide the representation.
							if (Context.RepData == RepDataType.BrepFaceted) repItem = new IfcConnectedFaceSet(Context, m, unitAsgn);
							else
							{
								bool isTriSet = true;
								// One quad is enough to switch: a mesh of 100 triangles and 1 quad
								// becomes a connected face set, while all triangles gives a
								// triangulated face set.
								foreach (var face in m.Faces) if (face.IsQuad) { isTriSet = false; break; }
								if (isTriSet) repItem = IfcTriangulatedFaceSet.FromMesh(Context, m, unitAsgn);
								else repItem = new IfcConnectedFaceSet(Context, m, unitAsgn);
							}
						}
						else { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Have to input Brep or Mesh type"); return; }
					}
				}
				if (repItem == null) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Geometry creation error"); return; }
				IfcElement bldgElement = null;

				IfcBuilding bldg = Context.Project.UppermostBuilding;
				GH_RvtMaterial ghMaterial = null;
				IfcMaterial ifcMaterial = null;

				// Material is optional; when it is absent or not an IfcMaterial, MaterialSelect
				// ends up null.
				if (DA.GetData<GH_RvtMaterial>(2, ref ghMaterial)) ifcMaterial = ghMaterial.Value as IfcMaterial;
				// GenericModel and Furniture both become proxies, but only GenericModel gets the
				// "FreeForm:" ObjectType.
				if (eCategory == RevitArchCategories.GenericModel) bldgElement = new IfcBuildingElementProxy(bldg, repItem, unitAsgn) { ObjectType = "FreeForm:" };
				else if (eCategory == RevitArchCategories.Ceiling) bldgElement = new IfcCovering(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Floor) bldgElement = new IfcSlab(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Furniture) bldgElement = new IfcBuildingElementProxy(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.CurtainPanel) bldgElement = new IfcPlate(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Ramp) bldgElement = new IfcRamp(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Roof) bldgElement = new IfcRoof(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Stair) bldgElement = new IfcStair(bldg, repItem, unitAsgn);
				else if (eCategory == RevitArchCategories.Wall) bldgElement = new IfcWall(bldg, repItem, unitAsgn);
				else bldgElement = new IfcBuildingElementProxy(bldg, repItem, unitAsgn);

				if (bldgElement != null)
				{
					bldgElement.Guid = getGuid();
					// The ObjectName input is stored as the element's Tag.
					bldgElement.Tag = ObjectName;
					bldgElement.MaterialSelect = ifcMaterial;

					List<GH_RvtParameter> ghProperties = new List<GH_RvtParameter>();
					// Index 5 is the Property list; with nothing connected, GetDataList returns
					// false and no property set is made.
					if (DA.GetDataList<GH_RvtParameter>(5, ghProperties))
					{
						var pSet = new IfcPropertySet("Pset_FreeFormCommon", ghProperties.ConvertAll<IfcProperty>(toIfcProperty ?? (toIfcProperty = (parameter) => (parameter.Value as IfcProperty)))
						, unitAsgn);
						// The property set reaches the element through its DefinesByProperties
						// relation.
						pSet.DefinesByProperties.AddRelatedObject(bldgElement);
					}
				}
				// Executes
				setData(Context, unitAsgn);
				// By this point setData has been called with the accumulated unit assignments.
				DA.SetData(0, new GH_RvtElement(bldgElement));
			}
			catch (Exception ex)
			{
				DA.SetData(0, null);
				// The stack trace is appended straight after the message in the runtime error.
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Error: " + ex.Message + ex.StackTrace);
			}
		}

		public override Guid ComponentGuid => new Guid("0e03d813-fe7b-4f9b-976d-ad01036983bd");

		protected override System.Drawing.Bitmap Icon => DALSALIO.Properties.Resources.ggCreateRevitArchDirectShape;
	}
}
