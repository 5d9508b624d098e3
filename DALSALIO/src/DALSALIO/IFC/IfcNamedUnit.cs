/*
 * Base for named units: it holds a unit type and an optional entity label of dimensional
 * exponents. When gendims is set, the four-argument constructor creates that exponents entity for
 * length, area, volume and plane-angle units. Any other case leaves the label at 0, which STPData
 * writes as '*'. parseFields reads the two fields in the order STPData writes them. GetFactor
 * returns 1 unless a subclass overrides it, and derived units combine these factors.
 */
namespace DALSALIO.IFC
{
	using System.Collections.Generic;

	using System;
	using DALSALIO.Forms;

	public abstract class IfcNamedUnit : STPEntity , IfcUnit, IfcInterface
	{
		internal int dimensionsId;
		private IfcUnitEnum unitType;

		internal IfcUnitEnum UnitEnum
		{
			get
			{
				return unitType;
			}
		}

		STPModelData IfcUnit.Model
		{
			get { return Model; }
		}

		#region Constructors
		protected IfcNamedUnit(IfcNamedUnit p)
		{
			dimensionsId = p.dimensionsId;
			unitType = p.unitType;
		}

		protected IfcNamedUnit() {}
		protected IfcNamedUnit(STPModelData m, IfcUnitEnum unitEnum, bool gendims, List<int> genData)
			: base(m,genData)
		{
			unitType = unitEnum;
			// Length gets exponents (1,0,0,0,0,0,0), area has 2 and volume 3 in the first slot,
			// and plane angle is dimensionless with all seven at zero.
			if(gendims)
			{
				if(unitEnum==IfcUnitEnum.LENGTHUNIT)
				{
					dimensionsId = new DimensionalExponents(m, 1, 0, 0, 0, 0, 0, 0, genData).EntityLabel;
				}
				else if(unitEnum==IfcUnitEnum.AREAUNIT)
				{
					dimensionsId = new DimensionalExponents(m, 2, 0,0,0,0,0,0, genData).EntityLabel;
				}
				else if(unitEnum==IfcUnitEnum.VOLUMEUNIT)
				{
					dimensionsId = new DimensionalExponents(m, 3, 0,0,0,0,0,0, genData).EntityLabel;
				}
				else if(unitEnum==IfcUnitEnum.PLANEANGLEUNIT)
				{
					dimensionsId = new DimensionalExponents(m, 0, 0,0,0,0,0,0, genData).EntityLabel;
				}
			}
		}
		#endregion

		#region STPData
		internal override string STPData()
		{
			return base.STPData() + "," + (dimensionsId==0?"*":UtilityIFC.Options.streamID(dimensionsId)) + ",." + unitType.ToString() + ".";
		}
		#endregion

		#region ParseFields
		protected static void parseFields(IfcNamedUnit u, List<string> arrFields, ref int ipos)
		{
			u.dimensionsId = UtilityIFC.Options.parseID(arrFields[ipos++]);
			// The dots around the enum text are removed first, so '.AREAUNIT.' parses as
			// IfcUnitEnum.AREAUNIT.
			u.unitType = (IfcUnitEnum)Enum.Parse(typeof(IfcUnitEnum),arrFields[ipos++].Replace(".", ""));
		}
		#endregion

		internal virtual double GetFactor()
		{
			return 1;
		}

		public override void RequestRootNode(TreeNodeBase node, bool expand)
		{
			base.RequestRootNode(node, expand || dimensionsId > 0);
		}
		
		public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
		{
			base.RequestNodes(treeView, node);
			Model.ModelInstances[dimensionsId].RequestRootNode(node, false);
		}
	}
}
