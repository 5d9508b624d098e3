namespace DALSALIO.IFC
{
    using System.Collections.Generic;
    /// <summary>
    /// Implementation of IfcWallType entity.
    /// <para>The IfcWallType defines a type for walls, either applicable as an occurrence style or applicable to corresponding instances.</para>
    /// </summary>
    public class IfcWallType : IfcBuildingElementType
    {
        /// <summary>
        /// Stays NOTDEFINED until a constructor, the setter or ReadFields assigns a different
        /// value.
        /// </summary>
        internal IfcWallTypeEnum WallTypeValue = IfcWallTypeEnum.NOTDEFINED;
        /// <summary>
        /// Keyword for adding to IFC STEP data.
        /// </summary>
        public override string KeyWord
        {
            get { return WallKeyWord; }
        }
        /// <summary>
        /// <para>Identifies the predefined types of a wall element from which the type required may be set.  NOTE For IfcWallType, the standard cases include: </para>
        /// <para>CorrespondingIfcEntities: IfcWall. -, IfcWallStandardCase - </para>
        /// </summary>
        public IfcWallTypeEnum PredefinedType
        {
            get { return WallTypeValue; }
            set { WallTypeValue = value; }
        }
        internal IfcWallType() : base() { }

        internal IfcWallType(IfcWallType a) : base(a)
        {
            this.WallTypeValue = a.WallTypeValue;
        }
        /// <summary>
        /// Constructs a predefined instance for a STEPModelData instance. 
        /// The instance should not use material direction and should not be a base case.
        /// </summary>
        /// <param name="m">STEPModelData instance where instance will be added.</param>
        /// <param name="name">The name of the instance.</param>
        /// <param name="type">The type of the instance.</param>
        public IfcWallType(STPModelData m, string name, IfcWallTypeEnum type) : base(m, name, new List<int>())
        {
            this.WallTypeValue = type;
        }

        /// <summary>
        /// Constructs a predefined instance. 
        /// The instance should not use material direction and should not be a base case. 
        /// </summary>
        /// <param name="name">The name of the instance.</param>
        /// <param name="ls">Material layer set for instance.</param>
        /// <param name="type">The type of the instance.</param>
        public IfcWallType(string name, IfcMaterialLayerSet ls, IfcWallTypeEnum type) : this(name, ls, type, new List<int>()) { }

        /// <summary>
        /// The base constructor takes the layer set's model and the given id list; the same layer set
        /// then becomes MaterialSelect.
        /// </summary>
        internal IfcWallType(string a, IfcMaterialLayerSet b, IfcWallTypeEnum c, List<int> d)
            : base(b.mModel, a, d)
        {
            this.WallTypeValue = c;
            this.MaterialSelect = b;
        }
        /// <summary>
        /// Base fields are read first, so c points at the predefined-type field. c advances even
        /// when that field fails to parse.
        /// </summary>
        internal new static void ReadFields(IfcWallType a, List<string> b, ref int c)
        {
            string d;
            IfcBuildingElementType.parseFields(a, b, ref c);
            try
            {
                // Fields matching the looked-up string ignoring case leave the type at NOTDEFINED.
                // Any parse exception is swallowed, so an unknown enum name also keeps NOTDEFINED
                // and reading never fails on this field.
                if (string.Compare(d = b[c++].Replace(ResourceStrings.LookupString(8080), ""), ResourceStrings.LookupString(31672), true) != 0)
                    a.WallTypeValue = (IfcWallTypeEnum)System.Enum.Parse(typeof(IfcWallTypeEnum), d);
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// The loop runs exactly once. ReadFields starts at index 0 of the split field list.
        /// </summary>
        internal static IfcWallType Parse(string strDef)
        {
            int i;
            IfcWallType rv = new IfcWallType();
            for (i = 0; i < 1; i++)
                ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);
            return rv;
        }

        /// <summary>
        /// The predefined type is always written, NOTDEFINED included, after the base fields.
        /// </summary>
        internal override string STPData()
        {
            return base.STPData() + ResourceStrings.LookupString(5656) + WallTypeValue.ToString() + ResourceStrings.LookupString(8080);
        }
        internal override string ElementTypeDescription
        {
            get
            {
                // Only a concrete wall type replaces the base description. NOTDEFINED and
                // USERDEFINED fall back to it.
                if (WallTypeValue != IfcWallTypeEnum.NOTDEFINED && WallTypeValue != IfcWallTypeEnum.USERDEFINED) return WallTypeValue.ToString();
                return base.ElementTypeDescription;
            }
        }
        internal static string WallKeyWord = ResourceStrings.LookupString(31651);
    }
}
