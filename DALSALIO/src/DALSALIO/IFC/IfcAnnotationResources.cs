/*
 * Models IFC door entities, door lining and panel property sets and a door type record. Each can
 * be parsed from a STEP field list and written back through STPData. Parse splits a definition
 * into fields, and ReadFields consumes them through a shared ref position, calling the base reader
 * first so derived fields follow inherited ones; STPData mirrors that order by starting with
 * base.STPData(). Reading checks the global UtilityIFC.ModelData export flag, while writing checks
 * each object's own ModelContext, and fields beyond IFC2x3 are skipped for that schema. The
 * wall-based IfcDoor constructor cuts an extruded rectangular opening into the wall and places the
 * door inside it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
	public partial class IfcDoor : IfcBuildingElement
	{
		/// <summary>
		/// Declared before OverallWidth, but ReadFields and STPData both handle width first and
		/// height second.
		/// </summary>
		internal double OverallHeight;

		internal double OverallWidth;

		/// <summary>
		/// Returns the static KeywordText; DoorInWall overrides this to choose between two
		/// keywords.
		/// </summary>
		public override string KeyWord
		{
			get
			{
				return KeywordText;
			}
		}

		public IfcDoorTypeEnum PredefinedType
		{
			get
			{
				return this.PredefinedTypeEnum;
			}
			set
			{
				this.PredefinedTypeEnum = value;
			}
		}

		internal IfcDoorTypeEnum PredefinedTypeEnum = IfcDoorTypeEnum.NOTDEFINED;

		internal IfcDoorTypeOperationEnum OperationType = IfcDoorTypeOperationEnum.NOTDEFINED;

		/// <summary>
		/// This default doubles as an "unset" marker: STPData compares against the same lookup and
		/// writes resource string 11119 instead of the value when they match.
		/// </summary>
		internal string UserDefinedOperationType = ResourceStrings.LookupString(6139);

		internal IfcDoor()
		{
		}

		/// <summary>
		/// The base copy constructor handles inherited state; only the door's own five fields are
		/// copied here.
		/// </summary>
		internal IfcDoor(IfcDoor d) : base(d)
		{
			this.OverallHeight = d.OverallHeight;
			this.OverallWidth = d.OverallWidth;
			this.PredefinedTypeEnum = d.PredefinedTypeEnum;
            OperationType = d.OperationType;
			this.UserDefinedOperationType = d.UserDefinedOperationType;
		}

		public IfcDoor(IfcProduct container, IfcRepresentationItem optRep) : base(container, optRep, new List<int>())
		{
		}

		internal IfcDoor(IfcProduct container, IfcDoorType type, IfcRepresentationItem prodRep, List<int> genData) : base(container, type, null, prodRep, genData)
		{
		}

		internal IfcDoor(IfcProduct container, IfcRepresentationItem prodRep, List<int> genData) : base(container, prodRep, genData)
		{
		}

		/// <summary>
		/// The door plane p is given in world coordinates. Points on it are re-expressed first in
		/// the wall placement frame and then in the opening frame, so the door's placement ends up
		/// relative to the opening, which is relative to the wall.
		/// </summary>
		internal IfcDoor(IfcWall w, IfcDoorType type, double width, double height, Rhino.Geometry.Plane p, List<int> genData) : base(w.ContainedInStructure.RelatingStructure, type, null, genData)
		{
			this.OverallHeight = height;
			this.OverallWidth = width;
			IfcObjectPlacement placement = w.Placement;
			Rhino.Geometry.Plane plane = placement.GetPlane();
			Rhino.Geometry.Point3d origin = p.Origin;
			Rhino.Geometry.Point3d pointd = p.Origin + p.XAxis;
			Rhino.Geometry.Point3d pointd1 = p.Origin + p.YAxis;
			// ChangeBasis from WorldXY to the wall plane maps world coordinates into coordinates
			// relative to the wall's placement plane; the door origin and its two axis tips are
			// moved with it.
			Rhino.Geometry.Transform transform = Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane);
			origin.Transform(transform);
			pointd.Transform(transform);
			pointd1.Transform(transform);
			Rhino.Geometry.Plane plane1 = new Rhino.Geometry.Plane(origin, pointd, pointd1);
			double num = 0;
			double num1 = 0;
			double num2 = 0;
			double num3 = 0;
			bool flag = true;
			// GetBaseCurve fills num, num1, num2 and flag by ref. num1 and num2 set the sideways
			// offset at the plane3 origin below, num2 is also the opening's extrusion depth, and
			// flag chooses whether num2 is subtracted.
			Rhino.Geometry.Curve curve = w.GetBaseCurve(ref num, ref num1, ref num2, ref flag);
			// The wall curve is moved into the same frame as the door points so that the
			// closest-point parameter num3 is measured consistently.
			curve.Transform(transform);
			curve.ClosestPoint(origin, out num3);

			Rhino.Geometry.Vector3d vector3d = curve.TangentAt(num3);
			// flag1 is true when the door's X axis points more than 90 degrees away from the wall
			// tangent, so the door runs against the curve direction.
			bool flag1 = DALSALIO.Geometry.BasicOpenNurbs.calcAngleBetweenVectors(vector3d, pointd - origin) > Math.PI / 2;

			// X follows the wall tangent, and Y is ZAxis × tangent, the tangent turned a quarter
			// turn about Z; for a tangent (1,0,0) the Y axis is (0,1,0).
			Rhino.Geometry.Plane plane2 = new Rhino.Geometry.Plane(curve.PointAt(num3), vector3d, Rhino.Geometry.Vector3d.CrossProduct(Rhino.Geometry.Vector3d.ZAxis, vector3d));
            // Offsets the curve point across the wall by num1, less num2 when flag is false, steps
            // back along the tangent by height when flag1 is true, and lifts it by the door
            // origin's Z. Example: num1 0.1, num2 0.3, flag false gives a Y offset of −0.2; with
            // flag1 true and height 2.1 it also moves 2.1 back along the tangent.
            Rhino.Geometry.Point3d origin1 = plane2.Origin + plane2.YAxis * (num1 - (flag ? 0 : num2)) - (flag1 ? plane2.XAxis * height : new Rhino.Geometry.Vector3d(0, 0, 0)) + new Rhino.Geometry.Vector3d(0, 0, origin.Z);
			Rhino.Geometry.Plane plane3 = new Rhino.Geometry.Plane(origin1, plane2.XAxis, plane2.YAxis);
			IfcLocalPlacement ifcLocalPlacement = new IfcLocalPlacement(placement, new IfcAxis2Placement3D(ModelContext, plane3, genData), genData);
			// The default axes are created once on the shared ModelContext and reused by every
			// later opening extrusion.
			if (ModelContext.localDefaultAxes == null)
			{
				ModelContext.localDefaultAxes = new IfcAxis2Placement3D(ModelContext.OriginAxes, ModelContext.ZAxis, ModelContext.XAxis);
			}
			// The profile position is set to (width/2, height/2); for a 0.9 by 2.1 door that is
			// (0.45, 1.05).
			IfcRectangleProfileDef ifcRectangleProfileDef = new IfcRectangleProfileDef(ModelContext, ResourceStrings.LookupString(11111), height, width, genData)
			{
				Position = new IfcAxis2Placement2D(ModelContext, new Rhino.Geometry.Point2d(width / 2, height / 2), genData)
			};
			// The opening is extruded to depth num2, the same value GetBaseCurve reported, along
			// the shared default axes.
			IfcOpeningStandardCase ifcOpeningStandardCase = new IfcOpeningStandardCase(ModelContext, ifcLocalPlacement, new IfcExtrudedAreaSolid(ifcRectangleProfileDef, ModelContext.localDefaultAxes, num2, genData), genData);
			// The door points already carry the first transform, so this second change of basis
			// makes them relative to plane3, the opening's frame.
			transform = Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane3);
			origin.Transform(transform);
			pointd.Transform(transform);
			pointd1.Transform(transform);
			// The door's own placement is nested under the opening placement rather than the wall
			// placement.
			IfcLocalPlacement ifcLocalPlacement1 = new IfcLocalPlacement(this, ifcLocalPlacement, new IfcAxis2Placement3D(ModelContext, new Rhino.Geometry.Plane(origin, pointd, pointd1), genData), genData);
			// The opening is linked in two directions: the door fills it, and the opening voids
			// the wall.
			new IfcRelFillsElement(ifcOpeningStandardCase, this, genData);
			new IfcRelVoidsElement(w, ifcOpeningStandardCase, genData);
			// The type supplies the 2D polyline for these dimensions, and it becomes the door's
			// shape representation.
			IfcPolyline ifcPolyline = type.GetOrCreatePolyline(width, height);
			new IfcProductDefinitionShape("", "", new IfcShapeRepresentation(ifcPolyline, genData), this, genData);
			ifcLocalPlacement1.GetPlane();
		}

		internal static IfcDoor Parse(string strDef)
		{
			IfcDoor ifcDoor = new IfcDoor();
			int num = 0;
			IfcDoor.ReadFields(ifcDoor, UtilityIFC.Options.parseFields(strDef), ref num);
			return ifcDoor;
		}

		/// <summary>
		/// Consumes base fields, then width and height. For IFC2x3 nothing more is read. Otherwise
		/// it reads predefined type, operation type and an optional user-defined operation string,
		/// in that order.
		/// </summary>
		internal static void ReadFields(IfcDoor a, List<string> arrFields, ref int ipos)
		{
			IfcBuildingElement.parseFields(a, arrFields, ref ipos);
			a.OverallWidth = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
			a.OverallHeight = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
			if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
			{
				return;
			}
			string str = arrFields[ipos++];
			// Only dot-wrapped tokens are treated as enum values: ".NOTDEFINED." has its first and
			// last characters stripped before Enum.Parse. Any other token leaves the NOTDEFINED
			// default, and an unknown name makes Enum.Parse throw.
			if (str[0] == '.')
			{
				a.PredefinedTypeEnum = (IfcDoorTypeEnum)Enum.Parse(typeof(IfcDoorTypeEnum), str.Substring(1, str.Length - 2));
			}
			str = arrFields[ipos++];
			if (str[0] == '.')
			{
				a.OperationType = (IfcDoorTypeOperationEnum)Enum.Parse(typeof(IfcDoorTypeOperationEnum), str.Substring(1, str.Length - 2));
			}
			// If the field is absent or cannot be read, the exception is swallowed and the 6139
			// default stays in place. Otherwise every occurrence of resource string 6137 is
			// removed from the token.
			try
			{
				a.UserDefinedOperationType = arrFields[ipos++].Replace(ResourceStrings.LookupString(6137), "");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Emits fields in the same order ReadFields consumes them: base fields, width, height,
		/// then for non-IFC2x3 models the predefined type, operation type and user-defined string
		/// wrapped in 5661 and 6137.
		/// </summary>
		internal override string STPData()
		{
			string[] strArrays = new string[] { null, null, null, null, null, null };
			strArrays[0] = base.STPData();
			strArrays[1] = ResourceStrings.LookupString(5752);
			strArrays[2] = UtilityIFC.Options.writeDouble(this.OverallWidth);
			strArrays[3] = ResourceStrings.LookupString(5752);
			strArrays[4] = UtilityIFC.Options.writeDouble(this.OverallHeight);
			strArrays[5] = (ModelContext.ExportFlag == Schema.IFC2x3 ? "" : string.Concat(ResourceStrings.LookupString(5656), (this.PredefinedTypeEnum).ToString(), ResourceStrings.LookupString(10662), (this.OperationType).ToString(), (this.UserDefinedOperationType == ResourceStrings.LookupString(6139) ? ResourceStrings.LookupString(11119) : string.Concat(ResourceStrings.LookupString(5661), this.UserDefinedOperationType, ResourceStrings.LookupString(6137)))));
			return string.Concat(strArrays);
		}

		internal static string KeywordText = ResourceStrings.LookupString(11027);
	}
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Holds the relationship links shared by property definitions: material and other associations
    /// in AssociationList, plus an optional declaring context.
    /// </summary>
    public abstract class IfcPropertyDefinition : IfcRoot, IfcDefinitionSelect, IfcInterface
    {
        internal IfcRelDeclares ContextDeclaration;
        public IfcRelDeclares HasContext
        {
            get
            {
                return this.ContextDeclaration;
            }
            set
            {
                this.ContextDeclaration = value;
            }
        }

        /// <summary>
        /// Returns the live list itself, so changes made by callers affect what Destruct and
        /// FindMaterial see.
        /// </summary>
        public List<IfcRelAssociates> HasAssociations
        {
            get
            {
                return this.AssociationList;
            }
        }

        /// <summary>
        /// Explicit interface member; the model is reachable only when the object is viewed through
        /// IfcDefinitionSelect.
        /// </summary>
        STPModelData DALSALIO.IFC.IfcDefinitionSelect.Model
        {
            get
            {
                return this.ModelContext;
            }
        }

        internal List<IfcRelAssociates> AssociationList = new List<IfcRelAssociates>();

        protected IfcPropertyDefinition(IfcPropertyDefinition i) : base(i)
        {
        }

        protected IfcPropertyDefinition()
        {
        }

        internal IfcPropertyDefinition(STPModelData m, List<int> genData) : base(m, genData)
        {
        }

        /// <summary>
        /// Detaches this definition from each association's relatedObjects by ID and from its
        /// declaring context before the base teardown runs.
        /// </summary>
        public override bool Destruct(bool children)
        {
            for (int i = 0; i < this.AssociationList.Count; i++)
            {
                bool flag = this.AssociationList[i].relatedObjects.Remove(base.ID);
            }
            if (this.ContextDeclaration != null)
            {
                this.ContextDeclaration.RemoveDefinition(this);
            }
            return base.Destruct(children);
        }

        protected static void parseFields(IfcPropertyDefinition p, List<string> arrFields, ref int ipos)
        {
            IfcRoot.parseFields(p, arrFields, ref ipos);
        }

        internal virtual void AddAssociation(IfcRelAssociates a)
        {
            this.AssociationList.Add(a);
        }

        /// <summary>
        /// Returns the material of the first IfcRelAssociatesMaterial in list order, or null if
        /// there is none; later material associations are ignored.
        /// </summary>
        internal IfcMaterialSelect FindMaterial()
        {
            for (int i = 0; i < this.AssociationList.Count; i++)
            {
                IfcRelAssociatesMaterial ifcRelAssociatesMaterial = this.AssociationList[i] as IfcRelAssociatesMaterial;
                if (ifcRelAssociatesMaterial != null)
                {
                    return ifcRelAssociatesMaterial.SelectedMaterial;
                }
            }
            return null;
        }
    }

	public abstract class IfcPropertySetDefinition : IfcPropertyDefinition
	{
		/// <summary>
		/// Backing relationship for DefinesByProperties. Destruct and AssignObjectDefinition read
		/// the field directly so that they do not force it into existence.
		/// </summary>
		private IfcRelDefinesByProperties maindp;

		internal List<IfcTypeObject> ObjectTypes = new List<IfcTypeObject>();
		internal IfcRelDefinesByProperties RelationaDefines { get { return DefinesByProperties; } }

		/// <summary>
		/// The getter never returns null. On first read it creates a relationship tied to this set,
		/// with a fresh empty genData list, and gives it the set's Name.
		/// </summary>
		internal IfcRelDefinesByProperties DefinesByProperties
		{
			get
			{
				if (this.maindp == null)
				{
					this.maindp = new IfcRelDefinesByProperties(this, new List<int>())
					{
						Name = this.Name
					};
				}
				return this.maindp;
			}
			set
			{
				this.maindp = value;
			}
		}

		protected IfcPropertySetDefinition()
		{
		}

		protected IfcPropertySetDefinition(IfcPropertySetDefinition i) : base(i)
		{
		}

		protected IfcPropertySetDefinition(STPModelData m, string name, List<int> genData) : base(m, genData)
		{
			this.Name = name;
		}

		internal static void ReadFields(IfcPropertySetDefinition p, List<string> arrFields, ref int ipos)
		{
			IfcPropertyDefinition.parseFields(p, arrFields, ref ipos);
		}

		/// <summary>
		/// Removes this set's ID from each linked type object, then destroys the property
		/// relationship only if one was created, passing false, before the base teardown.
		/// </summary>
		public override bool Destruct(bool children)
		{
			for (int i = 0; i < this.ObjectTypes.Count; i++)
			{
				bool flag = this.ObjectTypes[i].hasPropertySets.Remove(base.ID);
			}
			if (this.maindp != null)
			{
				this.maindp.Destruct(false);
			}
			return base.Destruct(children);
		}

		/// <summary>
		/// Links both sides: the type object is recorded here, and this set's ID is added to the
		/// type's hasPropertySets.
		/// </summary>
		internal void AddTypeObject(IfcTypeObject o)
		{
			this.ObjectTypes.Add(o);
			o.hasPropertySets.Add(base.ID);
		}

		/// <summary>
		/// Objects implementing IfcObjectDefinitionSelect join the existing relationship, or a new
		/// one is built around them. Failing that, type objects are linked as types, and anything
		/// else is ignored.
		/// </summary>
		public void AssignObjectDefinition(IfcObjectDefinition od)
		{
			IfcObjectDefinitionSelect ifcObjectDefinitionSelect1 = od as IfcObjectDefinitionSelect;
			if (ifcObjectDefinitionSelect1 == null)
			{
				IfcTypeObject ifcTypeObject = od as IfcTypeObject;
				if (ifcTypeObject != null)
				{
					this.AddTypeObject(ifcTypeObject);
				}
			}
			else if (this.maindp != null)
			{
				this.maindp.AddRelatedObject(ifcObjectDefinitionSelect1);
			}
			else
			{
				this.maindp = new IfcRelDefinesByProperties(ifcObjectDefinitionSelect1, this, new List<int>());
			}
		}

		/// <summary>
		/// Reverses AddTypeObject for each type in the list, removing both directions of the link.
		/// </summary>
		internal void RemoveTypeObjects(List<IfcTypeObject> t)
		{
			for (int i = 0; i < t.Count; i++)
			{
				bool flag = this.ObjectTypes.Remove(t[i]);
				t[i].hasPropertySets.Remove(base.ID);
			}
		}

		/// <summary>
		/// Empty virtual hook; derived sets can override it to react to shape attributes.
		/// </summary>
		internal virtual void registerShape(Rhino.DocObjects.ObjectAttributes a_)
		{
		}
	}
}

/// <summary>
/// Pass-through layer whose constructors and ReadFields forward unchanged to
/// IfcPropertySetDefinition.
/// </summary>
internal abstract class PropertyDefinitionBase : IfcPropertySetDefinition
{
	protected PropertyDefinitionBase() : base()
	{
	}

	protected PropertyDefinitionBase(PropertyDefinitionBase i) : base(i)
	{
	}

	protected PropertyDefinitionBase(STPModelData m, string name, List<int> genData) : base(m, name, genData)
	{
	}

	protected static void ReadFields(PropertyDefinitionBase p, List<string> arrFields, ref int ipos)
	{
		IfcPropertySetDefinition.ReadFields(p, arrFields, ref ipos);
	}
}

namespace DALSALIO.IFC
{
/// <summary>
/// Lining property set with twelve double values and an integer casingThickness between the tenth
/// and eleventh.
/// </summary>
internal class IfcDoorLiningProperties : PropertyDefinitionBase
{
    internal double ValueOne;
    internal double ValueTwo;
    internal double ValueThree;
    internal double ValueFour;
    internal double ValueFive;
    internal double ValueSix;
    internal double ValueSeven;
    internal double ValueEight;
    internal double ValueNine;
    internal double ValueTen;
    private int casingThickness;
    internal double ValueEleven;
    internal double ValueTwelve;
    public override string KeyWord
    {
        get
        {
            return KeywordText;
        }
    }

    internal IfcDoorLiningProperties()
    {
    }

    internal IfcDoorLiningProperties(IfcDoorLiningProperties i) : base(i)
    {
        this.ValueOne = i.ValueOne;
        this.ValueTwo = i.ValueTwo;
        this.ValueThree = i.ValueThree;
        this.ValueFour = i.ValueFour;
        this.ValueFive = i.ValueFive;
        this.ValueSix = i.ValueSix;
        this.ValueSeven = i.ValueSeven;
        this.ValueEight = i.ValueEight;
        this.ValueNine = i.ValueNine;
        this.ValueTen = i.ValueTen;
        this.casingThickness = i.casingThickness;
        this.ValueEleven = i.ValueEleven;
        this.ValueTwelve = i.ValueTwelve;
    }

    /// <summary>
    /// casingThickness has no parameter and stays 0 after this constructor.
    /// </summary>
    internal IfcDoorLiningProperties(STPModelData m, string name, double ld, double lt, double td, double tt, double tr, double to, double cd, double cta, double lo, double to1, double cto, double cj, List<int> genData) : base(m, name, genData)
    {
        this.ValueOne = ld;
        this.ValueTwo = lt;
        this.ValueThree = td;
        this.ValueFour = tt;
        this.ValueFive = tr;
        this.ValueSix = to;
        this.ValueSeven = cd;
        this.ValueEight = cta;
        this.ValueNine = lo;
        this.ValueTen = to1;
        this.ValueEleven = cto;
        this.ValueTwelve = cj;
    }

    internal static IfcDoorLiningProperties Parse(string strDef)
    {
        IfcDoorLiningProperties ifcDoorLiningProperty = new IfcDoorLiningProperties();
        int num = 0;
        IfcDoorLiningProperties.ReadFields(ifcDoorLiningProperty, UtilityIFC.Options.parseFields(strDef), ref num);
        return ifcDoorLiningProperty;
    }

    /// <summary>
    /// Always consumes ten doubles and one int after the base fields. Only non-IFC2x3 models supply
    /// the last two doubles, so 11 or 13 own fields are read.
    /// </summary>
    internal static void ReadFields(IfcDoorLiningProperties f, List<string> arrFields, ref int ipos)
    {
        IfcPropertySetDefinition.ReadFields(f, arrFields, ref ipos);
        f.ValueOne = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueTwo = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueThree = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueFour = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueFive = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueSix = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueSeven = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueEight = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueNine = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueTen = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.casingThickness = UtilityIFC.Options.parseInt(arrFields[ipos++]);
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        {
            return;
        }
        f.ValueEleven = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
        f.ValueTwelve = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
    }

    /// <summary>
    /// Values are joined with the 5752 separator in reader order. The two trailing doubles appear
    /// only outside IFC2x3, each with its leading separator.
    /// </summary>
    internal override string STPData()
    {
        string separator = ResourceStrings.LookupString(5752);
        string[] strArrays = new string[]
        {
            base.STPData(), separator,
            UtilityIFC.Options.writeDouble(this.ValueOne), separator,
            UtilityIFC.Options.writeDouble(this.ValueTwo), separator,
            UtilityIFC.Options.writeDouble(this.ValueThree), separator,
            UtilityIFC.Options.writeDouble(this.ValueFour), separator,
            UtilityIFC.Options.writeDouble(this.ValueFive), separator,
            UtilityIFC.Options.writeDouble(this.ValueSix), separator,
            UtilityIFC.Options.writeDouble(this.ValueSeven), separator,
            UtilityIFC.Options.writeDouble(this.ValueEight), separator,
            UtilityIFC.Options.writeDouble(this.ValueNine), separator,
            UtilityIFC.Options.writeDouble(this.ValueTen), separator,
            UtilityIFC.Options.writeInt(this.casingThickness),
            (ModelContext.ExportFlag == Schema.IFC2x3 ? "" : string.Concat(separator, UtilityIFC.Options.writeDouble(this.ValueEleven), separator, UtilityIFC.Options.writeDouble(this.ValueTwelve)))
        };
        return string.Concat(strArrays);
    }

    internal static string KeywordText = ResourceStrings.LookupString(11035);
}
}

namespace DALSALIO.IFC
{
/// <summary>
/// Panel property set with two sizes, two enumerations and an integer shapeAspectStyle.
/// </summary>
internal class IfcDoorPanelProperties : PropertyDefinitionBase
{
	internal double PanelWidth;

	internal IfcDoorPanelOperationEnum PanelOperation;

	internal double PanelHeight;

	internal IfcDoorPanelPositionEnum PanelPosition;

	private int shapeAspectStyle;

	public override string KeyWord
	{
		get
		{
			return KeywordText;
		}
	}

	internal IfcDoorPanelProperties()
	{
	}

	internal IfcDoorPanelProperties(IfcDoorPanelProperties i) : base(i)
	{
		this.PanelWidth = i.PanelWidth;
		this.PanelOperation = i.PanelOperation;
		this.PanelHeight = i.PanelHeight;
		this.PanelPosition = i.PanelPosition;
		this.shapeAspectStyle = i.shapeAspectStyle;
	}

	/// <summary>
	/// shapeAspectStyle has no parameter and stays 0 after this constructor.
	/// </summary>
	internal IfcDoorPanelProperties(STPModelData m, string name, double pd, IfcDoorPanelOperationEnum o, double pw, IfcDoorPanelPositionEnum p, List<int> genData) : base(m, name, genData)
	{
		this.PanelWidth = pd;
		this.PanelOperation = o;
		this.PanelHeight = pw;
		this.PanelPosition = p;
	}

	internal static IfcDoorPanelProperties Parse(string strDef)
	{
		IfcDoorPanelProperties ifcDoorPanelProperty = new IfcDoorPanelProperties();
		int num = 0;
		IfcDoorPanelProperties.ReadFields(ifcDoorPanelProperty, UtilityIFC.Options.parseFields(strDef), ref num);
		return ifcDoorPanelProperty;
	}

	internal static void ReadFields(IfcDoorPanelProperties f, List<string> arrFields, ref int ipos)
	{
		IfcPropertySetDefinition.ReadFields(f, arrFields, ref ipos);
		f.PanelWidth = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
		// Every occurrence of resource string 8080 is stripped from the enum token before
		// Enum.Parse; a name that does not match throws.
		f.PanelOperation = (IfcDoorPanelOperationEnum)Enum.Parse(typeof(IfcDoorPanelOperationEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
		f.PanelHeight = UtilityIFC.Options.parseDouble(arrFields[ipos++]);
		f.PanelPosition = (IfcDoorPanelPositionEnum)Enum.Parse(typeof(IfcDoorPanelPositionEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
		f.shapeAspectStyle = UtilityIFC.Options.parseInt(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		// Eleven parts in reader order. Each enum value is wrapped between resource strings 5656
		// and 2932, and the numbers are written with writeDouble and writeInt.
		string[] strArrays = new string[] { null, null, null, null, null, null, null, null, null, null, null };
		strArrays[0] = base.STPData();
		strArrays[1] = ResourceStrings.LookupString(5752);
		strArrays[2] = UtilityIFC.Options.writeDouble(this.PanelWidth);
		strArrays[3] = ResourceStrings.LookupString(5656);
		strArrays[4] = (this.PanelOperation).ToString();
		strArrays[5] = ResourceStrings.LookupString(2932);
		strArrays[6] = UtilityIFC.Options.writeDouble(this.PanelHeight);
		strArrays[7] = ResourceStrings.LookupString(5656);
		strArrays[8] = (this.PanelPosition).ToString();
		strArrays[9] = ResourceStrings.LookupString(2932);
		strArrays[10] = UtilityIFC.Options.writeInt(this.shapeAspectStyle);
		return string.Concat(strArrays);
	}

	internal static string KeywordText = ResourceStrings.LookupString(11059);
}
}

/// <summary>
/// Door subtype that reuses IfcDoor's wall-placement constructor, field reading and writing,
/// changing only the keyword.
/// </summary>
internal class DoorInWall : IfcDoor
{
	public override string KeyWord
	{
		get
		{
			// KeywordText2 is used only when the model is not IFC2x3 and CurrentModelView is
			// nonzero; otherwise the IfcDoor keyword applies.
			if (ModelContext.ExportFlag != Schema.IFC2x3 && ModelContext.CurrentModelView != 0)
			{
				return KeywordText2;
			}
			return base.KeyWord;
		}
	}

	internal DoorInWall()
	{
	}

	internal DoorInWall(DoorInWall d) : base(d)
	{
	}

	internal DoorInWall(IfcWall w, IfcDoorType type, double width, double height, Rhino.Geometry.Plane p, List<int> genData) : base(w, type, width, height, p, genData)
	{
	}

	internal static DoorInWall Parse(string strDef)
	{
		DoorInWall ifcDoorStandardCase = new DoorInWall();
		int num = 0;
		DoorInWall.ReadFields(ifcDoorStandardCase, UtilityIFC.Options.parseFields(strDef), ref num);
		return ifcDoorStandardCase;
	}

	/// <summary>
	/// Adds no fields of its own, so the field layout is exactly IfcDoor's.
	/// </summary>
	internal static void ReadFields(DoorInWall f, List<string> arrFields, ref int ipos)
	{
		IfcDoor.ReadFields(f, arrFields, ref ipos);
	}

	internal static string KeywordText2 = ResourceStrings.LookupString(11048);
}

/// <summary>
/// Door type product carrying an operation type, a construction style and two boolean flags.
/// </summary>
internal class TypeKeywords : IfcTypeProduct
{
	internal bool IsSelfClosing;

	internal bool HasSideLight;

	public override string KeyWord
	{
		get
		{
			return KeywordText;
		}
	}

    internal IfcDoorTypeOperationEnum OperationType = IfcDoorTypeOperationEnum.NOTDEFINED;

    internal IfcDoorStyleConstructionEnum ConstructionStyle = IfcDoorStyleConstructionEnum.NOTDEFINED;

	internal TypeKeywords()
	{
	}

	internal TypeKeywords(TypeKeywords i) : base(i)
	{
		this.OperationType = i.OperationType;
		this.ConstructionStyle = i.ConstructionStyle;
		this.IsSelfClosing = i.IsSelfClosing;
		this.HasSideLight = i.HasSideLight;
	}

	internal static TypeKeywords Parse(string strDef)
	{
		TypeKeywords ifcDoorStyle = new TypeKeywords();
		int num = 0;
		TypeKeywords.ReadFields(ifcDoorStyle, UtilityIFC.Options.parseFields(strDef), ref num);
		return ifcDoorStyle;
	}

	/// <summary>
	/// After the product fields it reads two enums, with resource string 8080 stripped, and then
	/// the two booleans, in declaration order.
	/// </summary>
	internal static void ReadFields(TypeKeywords q, List<string> arrFields, ref int ipos)
	{
		IfcTypeProduct.ParseProductFields(q, arrFields, ref ipos);
		q.OperationType = (IfcDoorTypeOperationEnum)Enum.Parse(typeof(IfcDoorTypeOperationEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
		q.ConstructionStyle = (IfcDoorStyleConstructionEnum)Enum.Parse(typeof(IfcDoorStyleConstructionEnum), arrFields[ipos++].Replace(ResourceStrings.LookupString(8080), ""));
		q.IsSelfClosing = UtilityIFC.Options.parseBool(arrFields[ipos++]);
		q.HasSideLight = UtilityIFC.Options.parseBool(arrFields[ipos++]);
	}

	internal override string STPData()
	{
		// Nine parts matching the reader's order; the final slot is filled on the next line with
		// HasSideLight.
		string[] strArrays = new string[] { base.STPData(), ResourceStrings.LookupString(5656), (this.OperationType).ToString(), ResourceStrings.LookupString(10662), (this.ConstructionStyle).ToString(), ResourceStrings.LookupString(2932), UtilityIFC.Options.writeBool(this.IsSelfClosing), ResourceStrings.LookupString(5752), null };
		strArrays[8] = UtilityIFC.Options.writeBool(this.HasSideLight);
		return string.Concat(strArrays);
	}

	internal static string KeywordText = ResourceStrings.LookupString(11228);
}
