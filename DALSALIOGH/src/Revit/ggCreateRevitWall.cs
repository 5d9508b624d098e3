/*
 * Builds a Revit-oriented IFC wall from a wall type, a planar baseline and sizes. A closed curve
 * lying in a non-horizontal plane becomes an IfcWall shaped by that curve. Any other curve needs a
 * Length and must be a straight line or an arc, which gives an IfcWallStandardCase. Optional
 * element parameters are attached as a property set named RevitParameters, and the ids of the
 * entities created are handed to setData. Any exception clears the output and reports the message.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using DALSALIO.GH.IFC;
using DALSALIO.IFC;
using DALSALIO;

using Rhino.Geometry;
using DALSALIO.Properties;
using System.Drawing;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.Revit
{
	/// <summary>
	/// Create a wall with according to IfcWallStandardCase, but 
	/// include an axis per Autodesk's pf_IFCTypesVersion150311.
	/// </summary>
	public class ggCreateRevitWall : ggCreateRevitElementGeneric
	{
		public ggCreateRevitWall()
			: base(GH_Revit.sRvtPrefix + "Wall", "WallObject", "Create a wall in Revit.", GH_Revit.sGGRevit, GH_Revit.sSubCat + "Element") { }

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.secondary;
			}
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGenericParameter("Wall type", "T", "Type of wall"
				, GH_ParamAccess.item);
			pManager.AddNumberParameter("Height", "H", "Height of wall\nOptional only when baseline is linear.", GH_ParamAccess.item, 0);
			pManager.AddBooleanParameter("Orientation", "Flip", "Flip to align wall's base above (TRUE) or to the left (FALSE) of the baseline.", GH_ParamAccess.item, false);
			pManager.AddCurveParameter("Baseline", "B", "Baseline curve", GH_ParamAccess.item);
			pManager.AddNumberParameter("Length", "L", "Length\nRequired for open curves.", GH_ParamAccess.item);
			pManager.AddTextParameter("Tag", "Tag", "Tag", GH_ParamAccess.item, "");
			pManager.AddGenericParameter("Element parameters", "Param", "Element parameters.", GH_ParamAccess.list);
			pManager.AddGenericParameter("Previous ids", "← ID", "For flipflop", GH_ParamAccess.item);

			// Wall type, Flip and Baseline stay required, though Flip has a default value anyway.
			pManager[1].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter("Wall", "R", "Resulting wall", GH_ParamAccess.item);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			base.SolveInstance(DA);
			try
			{
				GH_Curve ghBase = null;
				GH_RvtWallType ghWallType = null;
				
				if (DA.GetData(0, ref ghWallType))
				{
					double height = 0, length = 0;
					DA.GetData(1, ref height);
					bool flipped = false;
					DA.GetData(2, ref flipped);
					if (DA.GetData(3, ref ghBase))
					{
						string tag = "";
						DA.GetData(5, ref tag);

						Plane p;
						// Curves that are not planar within the model's absolute tolerance are
						// rejected before anything is created.
						if (!ghBase.Value.TryGetPlane(out p, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
						{
							DA.SetData(0, null);
							AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Cycling curve not allowed.");
							return;
						}

						List<int> iCreatedInstances = new List<int>();
						Rhino.Geometry.Curve curve = ghBase.Value.DuplicateCurve();
						// A wall-type value of any other type throws here, and the catch block
						// reports it.
						IfcWallType t = (IfcWallType)ghWallType.Value;

						var tol = Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

						var b = ggRevit.activeModel.Project.UppermostBuilding;

						if (ghBase.Value.IsClosed)
						{
							// IsParallelTo returns 0 only when the normal is neither parallel nor
							// antiparallel to world Z. A closed rectangle drawn in the XZ plane
							// qualifies, while one drawn in the XY plane falls through to the
							// Length path.
							if (p.ZAxis.IsParallelTo(Vector3d.ZAxis, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians) == 0)
							{
								IfcWall wall = new IfcWall(b, t, curve, height, flipped, tol, iCreatedInstances) { Guid = getGuid(""), Tag = tag };
								GH_RvtWall w = new GH_RvtWall(wall);
								List<GH_RvtParameter> ghParams = new List<GH_RvtParameter>();

								// GetDataList fails when no parameters are supplied, so the
								// property set is made only when there is something to put in it.
								// Items whose value is not an IfcProperty become null entries.
								if (DA.GetDataList(6, ghParams))
								{
									IfcPropertySet setIfc = new IfcPropertySet("RevitParameters",
										ghParams.ConvertAll(a => a.Value as IfcProperty), iCreatedInstances);
									setIfc.DefinesOccurrence.AssignObject(wall);
								}
								
								DA.SetData(0, w);
								setData(ggRevit.activeModel, iCreatedInstances);
								return;
							}
						}

						List<Rhino.Geometry.Plane> list = null;

						// Open curves, and closed curves in a horizontal plane, arrive here and
						// need Length.
						if (DA.GetData(4, ref length))
						{
							IfcWall wall = null;
							if (curve.IsLinear(tol))
							{
								wall = new IfcWallStandardCase(b, t, new Line(curve.PointAtStart, curve.PointAtEnd), length, height, flipped, list, iCreatedInstances) { Guid = getGuid(""), Tag = tag };
							}
							else if (curve.IsArc(tol))
							{
								// The arc passes through the start, the point at the middle of the
								// parameter domain and the end; for a domain of 0 to 10, the
								// middle point is at parameter 5.
								wall = new IfcWallStandardCase(b, t, new Arc(curve.PointAtStart, curve.PointAt(curve.Domain.Mid), curve.PointAtEnd), length, height, flipped, list, iCreatedInstances) { Guid = getGuid(""), Tag = tag };
							}
							else
							{
								// Returns without setting the output, so it stays empty.
								AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No plane was fitted to an open curve.");
								return;
							}

							if (wall != null)
							{
								GH_RvtWall w = new GH_RvtWall(wall);
								List<GH_RvtParameter> ghParams = new List<GH_RvtParameter>();

								if (DA.GetDataList(6, ghParams))
								{
									IfcPropertySet setIfc = new IfcPropertySet("RevitParameters",
										ghParams.ConvertAll(a => a.Value as IfcProperty), iCreatedInstances);
									setIfc.DefinesOccurrence.AssignObject(wall);
								}

								setData(ggRevit.activeModel, iCreatedInstances);
								DA.SetData(0, w);
								return;
							}
						}
						else
						{
							AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No length for open curve found.");
						}
					}
				}
				// Reached when the wall type, the baseline or the length is missing.
				DA.SetData(0, null);
			}
			catch (Exception e) {
				DA.SetData(0, null);
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Error occurred. Report me! "
					+ e.Message + e.StackTrace);
			}
		}

		public override Guid ComponentGuid
		{
			get { return new Guid("{bc8c7f44-18cd-4e83-9657-1357bc7ff821}"); }
		}

		protected override Bitmap Icon
		{
			get
			{
				return Resources.RevitWall;
			}
		}
	}
}
