/*
 * Represents a solid made by sweeping a circular disk along a directrix curve, which is held
 * elsewhere in the model by entity number. Parsing, the copy constructor and STPData all carry the
 * same five values in one order: directrix, radius, inner radius and the two trim parameters.
 * GetBrep resolves the directrix and trims it when an end parameter is set. It then places a
 * circle of the stored radius at the curve start and sweeps it along the curve.
 */
using System.Collections.Generic;
using DALSALIO.Forms;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
	public class IfcSweptDiskSolid : IfcSolidModel
	{
		internal static string DiskKeyWord = "IFCSWEPTDISKSOLID";

		internal int DirectrixId;

		internal double Radius;

		internal double InnerRadius;

		internal double StartParam;

		internal double EndParam;

		public override string KeyWord
		{
			get
			{
				return DiskKeyWord;
			}
		}

		internal IfcCurve Directrix
		{
			get
			{
				return mModel.Entities[DirectrixId] as IfcCurve;
			}
		}

		internal IfcSweptDiskSolid()
		{
		}

		internal IfcSweptDiskSolid(IfcSweptDiskSolid other)
			: base((IfcSolidModel)other)
		{
			DirectrixId = other.DirectrixId;
			Radius = other.Radius;
			InnerRadius = other.InnerRadius;
			StartParam = other.StartParam;
			EndParam = other.EndParam;
		}

		public IfcSweptDiskSolid(IfcCurve directrix, double radius, double innerRadius)
			: base(directrix.mModel, new List<int>())
		{
			DirectrixId = directrix.StepId;
			Radius = radius;
			InnerRadius = innerRadius;
		}

		internal IfcSweptDiskSolid(STPModelData model, Curve directrix, double radius, double innerRadius, List<int> ids)
			: base(model, ids)
		{
			// The Rhino curve is turned into a bounded curve entity within the model tolerance,
			// and that entity's number becomes the directrix reference.
			IfcCurve ifcCurve = IfcBoundedCurve.CreateWithTolerance(model, directrix, model.Tolerance, ids);
			DirectrixId = ifcCurve.StepId;
			Radius = radius;
			InnerRadius = innerRadius;
			// The trim parameters are filled from the curve domain only when ExportFlag is 0;
			// otherwise they stay 0.
			if (mModel.ExportFlag == 0)
			{
				Interval interval = ifcCurve.domain();
				StartParam = interval.Min;
				EndParam = interval.Max;
			}
		}

		internal override string STPData()
		{
			string[] array = new string[9];
			array[0] = base.STPData();
			array[1] = ",";
			array[2] = UtilityIFC.Options.FormatRefValue(DirectrixId);
			array[3] = ",";
			array[4] = UtilityIFC.Options.FormatReal(Radius);
			array[5] = ",";
			array[6] = UtilityIFC.Options.FormatDouble(InnerRadius);
			array[7] = ",";
			// The trim parameters are written with FormatReal when ExportFlag is 0 and with
			// FormatDouble otherwise. ReadDiskAttributes reads all five values with ParseReal
			// whatever the flag.
			array[8] = ((mModel.ExportFlag != 0) ? (UtilityIFC.Options.FormatDouble(StartParam) + "," + UtilityIFC.Options.FormatDouble(EndParam)) : (UtilityIFC.Options.FormatReal(StartParam) + "," + UtilityIFC.Options.FormatReal(EndParam)));
			return string.Concat(array);
		}

		internal static void ReadDiskAttributes(IfcSweptDiskSolid entity, List<string> fields, ref int index)
		{
			IfcSolidModel.ReadSolidFields(entity, fields, ref index);
			entity.DirectrixId = UtilityIFC.Options.ParseRefValue(fields[index++]);
			entity.Radius = UtilityIFC.Options.ParseReal(fields[index++]);
			entity.InnerRadius = UtilityIFC.Options.ParseReal(fields[index++]);
			entity.StartParam = UtilityIFC.Options.ParseReal(fields[index++]);
			entity.EndParam = UtilityIFC.Options.ParseReal(fields[index++]);
		}

		internal static IfcSweptDiskSolid Parse(string strDef)
		{
			IfcSweptDiskSolid ifcSweptDiskSolid = new IfcSweptDiskSolid();
			int startIndex = 0;
			ReadDiskAttributes(ifcSweptDiskSolid, UtilityIFC.Options.Split(strDef), ref startIndex);
			return ifcSweptDiskSolid;
		}

		public override Brep GetBrep(bool precise)
		{
			IfcCurve ifcCurve = mModel.Entities[DirectrixId] as IfcCurve;
			if (ifcCurve != null)
			{
				Curve curve;
				// An EndParam of 0 means no trim, so the whole directrix is used. For example,
				// StartParam 2 and EndParam 5 sweep only that span of the curve parameter.
				if (EndParam == 0.0)
				{
					curve = ifcCurve.getCurve();
				}
				else
				{
					curve = ifcCurve.getCurve(new Interval(StartParam, EndParam));
				}
				if (curve == null)
				{
					return null;
				}
				// The circle is centred at the world origin in the XY plane. The basis change
				// moves it onto a plane through the curve start whose normal is the start tangent,
				// so the disk sits square to the path.
				Curve profile = new ArcCurve(new Circle(Radius));
				Plane plane = new Plane(curve.PointAtStart, curve.TangentAtStart);
				profile.Transform(Transform.ChangeBasis(plane, Plane.WorldXY));
				return DALSALIO.DALSALIORhino.GGRhino.mySweep1(curve, profile, true, Vector3d.Unset, mModel.Tolerance);
			}
			return null;
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			base.RequestRootNode(node, expand: true);
		}

		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			mModel.Entities[DirectrixId].RequestRootNode(node, expand: false);
		}
	}
}
