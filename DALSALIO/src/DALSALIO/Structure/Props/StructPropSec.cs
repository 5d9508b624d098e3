/*
 * Holds a structural cross-section property: a definition text that is parsed into a
 * StructBaseProperties object, along with placement, capping, mesh and fillet options. It turns
 * that object into Rhino curves, breps, meshes, a Rhino block and IFC material profiles. The
 * definition can also be built from an existing profile object, or from a planar curve or a
 * single-face brep. Most geometry accessors first call initSection, which parses DefText while
 * DefChanged is set and, when asked, generates the section geometry; GeometryGenerated, the two
 * cached depths and the cached block record how much of that work is current. The Def setter and
 * the SetFrom methods clear these so later calls rebuild, and static helpers map insertion points
 * to IFC cardinal points and back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using DALSALIO.DALSALIORhino;
using DALSALIO.Structure.Props;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// Declares properties of structural objects as cross sections.
    /// </summary>
    [Serializable]
    public class StructPropSec : StructProp, IStructCrossSectProfile
    {
        #region STRUCTURES
        /// <summary>
        /// Scale factors applied to the section's area, second moments, torsion constant, shear
        /// areas, mass and weight; every factor starts at 1, so a freshly built instance leaves
        /// each value unchanged.
        /// </summary>
        public class PROP_SEC_MOD
        {
            public PROP_SEC_MOD()
            {
            }

            /// <summary>
            /// The copy constructor copies the area, inertia, torsion, shear, mass and weight
            /// factors.
            /// </summary>
            public PROP_SEC_MOD(PROP_SEC_MOD psm)
            {
                // Copies all eight factors field by field, so the new instance does not share
                // state with the source.
                mA = psm.mA;
                mM = psm.mM;
                mW = psm.mW;
                mI11 = psm.mI11;
                mI22 = psm.mI22;
                mJ = psm.mJ;
                mK1 = psm.mK1;
                mK2 = psm.mK2;
            }

            /// <summary>
            /// The parameter order (area, two shear factors, torsion, two inertias, mass, weight)
            /// differs from the field declaration order, so callers must pass values positionally
            /// in this order.
            /// </summary>
            public PROP_SEC_MOD(double areaMod, double shear1Mod, double shear2Mod,
                double JMod, double I1Mod, double I2Mod, double massMod, double weightMod)
            {
                mA = areaMod;
                mK1 = shear1Mod;
                mK2 = shear2Mod;
                mJ = JMod;
                mI11 = I1Mod;
                mI22 = I2Mod;
                mM = massMod;
                mW = weightMod;
            }

            internal double mA = 1;
            internal double mI11 = 1;
            internal double mI22 = 1;
            internal double mJ = 1;
            internal double mK1 = 1;
            internal double mK2 = 1;
            internal double mM = 1;
            internal double mW = 1;
        }

        /// <summary>
        /// Section manufacturing kind with explicit numeric values; NA (0) is what the descriptive
        /// constructor chain passes when no kind is given.
        /// </summary>
        public enum TYPE
        {
            NA = 0,
            WELDED = 1,
            ROLLED = 2,
            FORMED = 3
        }

        /// <summary>
        /// Bundles a section's kind, modifiers, cost, tolerance, colour and an integer id; the id
        /// defaults to 1 and the colour to Color.Empty when the parameterless constructor is used.
        /// </summary>
        public class Parameters
        {
            public Parameters()
            {
            }

            public Parameters(int loid, TYPE type, PROP_SEC_MOD mod, double cost, double tol, Color col)
            {
                mLoID = loid;
                mCost = cost;
                mType = type;
                mMod = mod;
                mTol = tol;
                mColor = col;
            }

            internal TYPE mType;
            internal PROP_SEC_MOD mMod;
            internal double mCost;
            internal double mTol;
            internal int mLoID = 1;
            internal Color mColor = Color.Empty;
        }

        /// <summary>
        /// Copy constructor: Modifiers is deep-copied through the PROP_SEC_MOD copy constructor,
        /// while BaseProperties is assigned as the same object. GeometryGenerated, the cached
        /// depths and the cached block are not copied, so the copy regenerates its geometry on
        /// first use.
        /// </summary>
        public StructPropSec(StructPropSec sps)
            : base(sps)
        {
            mPrincipal = sps.mPrincipal;
            SectionType = sps.SectionType;
            Cost = sps.Cost;
            if (sps.Modifiers != null)
            {
                Modifiers = new PROP_SEC_MOD(sps.Modifiers);
            }
            IsSectionLocked = sps.IsSectionLocked;
            HasCap = sps.HasCap;
            mIsExplicit = sps.mIsExplicit;
            InsertionPoint = sps.InsertionPoint;
            DefChanged = sps.DefChanged;
            DefText = sps.DefText;
            BaseProperties = sps.BaseProperties;
            // InitDefaults switches fillets on, so useMesh and useFillets must be restored after
            // it; reversing the order would always leave fillets enabled on the copy.
            InitDefaults();
            useMesh = sps.useMesh;
            useFillets = sps.useFillets;
        }

        /// <summary>
        /// Builds from another profile by taking its Def text; DefChanged is set so the next
        /// initSection parses that text into BaseProperties.
        /// </summary>
        internal StructPropSec(IStructCrossSectProfile profile)
            : base(profile)
        {
            DefText = profile.Def;
            DefChanged = true;
            InitDefaults();
        }

        #endregion
        // ------------------------------------------------------------------------------------
        #region VARIABLES

        internal StructBaseProperties BaseProperties;
        /// <summary>
        /// Stored as given by the principal-flag constructor; it starts as NO for every other
        /// constructor.
        /// </summary>
        protected ACCEPT mPrincipal = ACCEPT.NO;
        internal TYPE SectionType;
        internal double Cost;
        internal PROP_SEC_MOD Modifiers;
        internal bool IsSectionLocked;
        internal bool HasCap = true;
        /// <summary>
        /// True only after initSection(true); initSection(false) leaves it false, so accessors that
        /// need geometry call initSection again.
        /// </summary>
        internal bool GeometryGenerated;
        /// <summary>
        /// While true and DefText is not empty, each initSection call re-parses DefText and
        /// replaces BaseProperties; SetFromProfile and SetFromGeometry clear it so their directly
        /// built BaseProperties is kept.
        /// </summary>
        internal bool DefChanged = true;
        internal string DefText = "";
        internal InsertPoint InsertionPoint = InsertPoint.MID;
        /// <summary>
        /// Set when the section values were supplied numerically; initSection then returns before
        /// parsing or generating anything.
        /// </summary>
        public bool mIsExplicit;
        /// <summary>
        /// Cached Rhino block for this section, filled by GetOrCreateBlock and cleared by
        /// resetSection.
        /// </summary>
        private InstanceDefinition blockDefinition;
        internal DALSALIO.IFC.IfcMaterialProfileSet MaterialProfileSet;
        /// <summary>
        /// Zero means not yet computed; if the profile itself reports a depth of 0, the value is
        /// recomputed on every call.
        /// </summary>
        private double cachedDepth;
        private double cachedSecondaryDepth;
        private bool useMesh;
        private bool useFillets;

        #endregion
        // ------------------------------------------------------------------------------------
        #region PROPERTIES

        /// <summary>
        /// Gets a 'flat' brep of the profile transformed to the CAD units.
        /// </summary>
        public Brep Face
        {
            // Builds a new planar brep on every call and transforms it with GGRhino.mXformToCAD;
            // null when no planar brep can be made from the profile curves.
            get
            {
                var b = CreatePlanarBrep();
                if (b == null)
                    return null;
                b.Transform(GGRhino.mXformToCAD);
                return b;
            }
        }

        /// <summary>
        /// Gets the cross-section geometry.
        /// </summary>
        public IStructCrossSectGeom Geometry
        {
            // Forces geometry generation the first time it is read; returns null when the
            // definition could not be parsed.
            get
            {
                if (!GeometryGenerated)
                    initSection(true);
                return BaseProperties?.mGeom;
            }
        }

        /// <summary>
        /// Gets or sets the definition of the section.
        /// </summary>
        public string Def
        {
            // Non-catalogue, non-explicit, non-form sections report the text regenerated from
            // their parsed values, so Def can differ from the stored DefText. Any exception while
            // reading falls back to DefText.
            get
            {
                try
                {
                    var ints = BaseProperties;
                    // The generated text is used only for sections that are not flagged haveRealName, not
                    // explicit and not form properties. For those, the stored DefText is returned
                    // unchanged.
                    if (ints != null && !BaseProperties.haveRealName && !BaseProperties.mIsExplicit && !(BaseProperties is StructFormProperties))
                    {
                        var sdef = BaseProperties.ToString();
                        // An empty generated string falls back to the stored text instead of
                        // returning "".
                        return sdef == "" ? DefText : sdef;
                    }
                }
                catch (Exception)
                {
                }

                return DefText;
            }
            // Invalidates generated geometry and both cached depths. DefChanged is left as it is,
            // so a new text is parsed only if DefChanged is already true.
            set
            {
                GeometryGenerated = false;
                cachedDepth = 0.0;
                cachedSecondaryDepth = 0.0;
                DefText = value;
            }
        }

        /// <summary>
        /// Gets or sets a <b>InsertPoint</b> enumeration that defines the point in which a section is placed within the x-section.
        /// </summary>
        public InsertPoint IP
        {
            get => InsertionPoint;
            set => InsertionPoint = value;
        }

        /// <summary>
        /// Gets or sets whether the ends of the element are capped.
        /// </summary>
        public bool Cap
        {
            get => HasCap;
            set => HasCap = value;
        }

        /// <summary>
        /// Selects whether GetOrCreateBlock builds the block from a mesh instead of a brep; the
        /// flag is also encoded in the block name.
        /// </summary>
        public bool Mesh
        {
            get => useMesh;
            set => useMesh = value;
        }

        /// <summary>
        /// Passed to every curve, mesh and brep request on the profile; InitDefaults turns it on.
        /// </summary>
        public bool Fillets
        {
            get => useFillets;
            set => useFillets = value;
        }

        /// <summary>
        /// Checks to whether the element is part of the section catalogue.
        /// </summary>
        public bool IsCatalogue => isCat();

        /// <summary>
        /// Gets the <see cref="IStructProfile"/> instance.
        /// </summary>
        public IStructProfile Profile
        {
            // Unlike Geometry, this also regenerates when BaseProperties is null, even if geometry
            // was marked as generated.
            get
            {
                if (!GeometryGenerated || BaseProperties == null)
                {
                    initSection(true);
                }
                return BaseProperties;
            }
        }

        #endregion
        // ------------------------------------------------------------------------------------
        #region STATIC METHODS

        public static BindingList<InsertPoint> findBindingList()
        {
            // Adds one entry per InsertPoint value in enum declaration order, DEFAULT included,
            // for data-bound selection lists.
            var bindingList = new BindingList<InsertPoint>();
            foreach (InsertPoint ip in Enum.GetValues(typeof(InsertPoint)))
            {
                bindingList.Add(ip);
            }

            return bindingList;
        }

        #endregion
        // ------------------------------------------------------------------------------------
        #region PUBLIC METHODS

        private void InitDefaults()
        {
            // Shared by the constructors: sets the base keyword from a resource string and enables
            // fillets.
            mKeyWord = ResourceStrings.LookupString(120105);
            Fillets = true;
        }

        public StructPropSec()
        {
            InitDefaults();
        }

        internal StructPropSec(int id)
            : base(id)
        {
            InitDefaults();
        }

        internal StructPropSec(int id, string name)
            : base(id, name)
        {
            InitDefaults();
        }

        /// <summary>
        /// Had to store material/aggregate name in constructor due to duplicate strength function signature problem
        /// </summary>
        public StructPropSec(int ID, string name, string material, string desc, TYPE type, double cost)
            : base(ID, name, material)
        {
            // The description string becomes the definition text; DefChanged keeps its default of
            // true, so the first initSection parses it.
            DefText = desc;
            SectionType = type;
            Cost = cost;
            InitDefaults();
        }

        internal StructPropSec(int id, string name, Color color, string material, string desc, ACCEPT principal, TYPE type, double cost)
            : this(id, name, material, desc, type, cost)
        {
            InitDefaults();
            // The principal flag and colour are assigned after the chained constructor, so they
            // override anything it set.
            mPrincipal = principal;
            mColor = color;
        }

        internal StructPropSec(int id, string name, string material, string desc, Color color)
            : this(id, name, material, desc, TYPE.NA, 0)
        {
            mColor = color;
        }

        /// <summary>
        /// Builds an explicit section from numeric properties. Shear factors are turned into shear
        /// areas by multiplying by the area: area 100 with k1Factor 0.8 gives a shear area of 80.
        /// </summary>
        internal StructPropSec(int id, string name, string material, string desc, TYPE type, double cost,
            double area, double i11, double i22, double j, double k1Factor, double k2Factor)
            : this(id, name, material, desc, type, cost)
        {
            InitDefaults();
            // Marks the section as explicit so initSection never replaces these numeric properties
            // by parsing DefText.
            mIsExplicit = true;
            BaseProperties = new StructBaseProperties(name, area, i11, i22, j, k1Factor * area, k2Factor * area);
        }

        /// <summary>
        /// determines is this member is part of the section catalogue.
        /// </summary>
        internal virtual bool isCat()
        {
            // Only parses, without generating geometry, because the answer depends solely on the
            // parsed properties' haveRealName flag.
            if (!GeometryGenerated)
                initSection(false);
            return BaseProperties != null && BaseProperties.haveRealName;
        }

        /// <summary>
        /// Rewrites a catalogue definition: two resource-string tokens are removed, the leading run
        /// of letters is split from the rest, and the result is stored through Def. Input that is
        /// empty after removal leaves the section unchanged.
        /// </summary>
        internal virtual void genCatDef(string def)
        {
            def = def.Replace(ResourceStrings.LookupString(6385), "");
            def = def.Replace(ResourceStrings.LookupString(6137), "");
            if (def == "")
                return;
            var text1 = "";
            var rest = "";
            // Collects letters up to the first non-letter, which starts rest; an all-letter
            // definition leaves rest empty and text1 equal to the whole text.
            for (var i = 0; i < def.Length; i++)
            {
                var c = def[i];
                if (!char.IsLetter(c))
                {
                    rest = def.Substring(i);
                    break;
                }

                text1 += c;
            }

            var prefix = ResourceStrings.LookupString(99404);
            // When the letter run starts with the prefix (case-insensitive, current culture), the
            // letters after its first two characters are moved behind the non-letter rest, and the
            // letter part becomes just the prefix.
            if (text1.StartsWith(prefix, true, CultureInfo.CurrentCulture))
            {
                def = prefix + rest + text1.Substring(2);
                text1 = prefix;
            }

            // Assigning through Def resets generated geometry; DefChanged is then set so the next
            // initSection parses the new text.
            Def = ResourceStrings.LookupString(120272) + text1 + ResourceStrings.LookupString(6385) + def;
            DefChanged = true;
        }

        /// <summary>
        /// Drops the parsed properties and the cached block so the next accessor rebuilds both;
        /// DefChanged is unchanged, so reparsing still depends on it.
        /// </summary>
        internal virtual void resetSection()
        {
            BaseProperties = null;
            GeometryGenerated = false;
            blockDefinition = null;
        }

        /// <summary>
        /// Makes sure the definition is parsed without generating geometry, then lets the profile
        /// update its own section values.
        /// </summary>
        internal void RefreshProfile()
        {
            if (!GeometryGenerated)
                initSection(false);
            BaseProperties?.UpdateSection();
        }

        internal void DoNothing()
        {
        }

        /// <summary>
        /// GeometryGenerated is recorded before the early returns, so a negative id or an explicit
        /// section counts as generated without any geometry being built.
        /// </summary>
        public virtual void initSection(bool genGeometry)
        {
            GeometryGenerated = genGeometry;
            if (mID < 0)
                return;
            if (mIsExplicit)
                return;
            // Parses only while DefChanged is set; with an empty DefText the existing
            // BaseProperties is kept.
            if (DefChanged && !string.IsNullOrEmpty(DefText))
                BaseProperties = StructBaseProperties.Parse(DefText);
            // The document's absolute tolerance is read first and written back after generation,
            // so it holds its value once this method ends.
            var tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = tolerance;
            if (genGeometry)
            {
                try
                {
                    // Geometry is built at the model tolerance; any exception during generation is
                    // swallowed, and a missing parse result only prints a message with the id and
                    // Def.
                    if (BaseProperties != null)
                        BaseProperties.genGeomXSect(RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
                    else
                        ggBasic.printMessage(ResourceStrings.LookupString(120279) + mID + ResourceStrings.LookupString(120286) + Def);
                }
                catch (Exception)
                {
                }
            }

            RhinoDoc.ActiveDoc.ModelAbsoluteTolerance = tolerance;
        }

        /// <summary>
        /// Builds the IFC material profile set once and caches it in MaterialProfileSet, so later
        /// calls return the same object whatever arguments they pass.
        /// </summary>
        internal virtual DALSALIO.IFC.IfcMaterialProfileSet GetMaterialProfileSet(DALSALIO.IFC.STPModelData md, StructModelBase m, List<int> genData)
        {
            if (MaterialProfileSet != null)
                return MaterialProfileSet;
            return MaterialProfileSet = new DALSALIO.IFC.IfcMaterialProfileSet(mName, BuildMaterialProfile(md, m, genData), genData);
        }

        /// <summary>
        /// Starts from an empty generation list instead of one the caller provides.
        /// </summary>
        internal DALSALIO.IFC.IfcMaterialProfile CreateMaterialProfile(DALSALIO.IFC.STPModelData modelData, StructModelBase model)
        {
            return BuildMaterialProfile(modelData, model, new List<int>());
        }

        /// <summary>
        /// Parses the definition without generating geometry, then builds the IFC profile
        /// definition from the parsed properties; with no parsed properties the material profile
        /// gets a null profile definition.
        /// </summary>
        internal DALSALIO.IFC.IfcMaterialProfile BuildMaterialProfile(DALSALIO.IFC.STPModelData modelData, StructModelBase model, List<int> genData)
        {
            if (!GeometryGenerated)
            {
                initSection(false);
            }

            DALSALIO.IFC.IfcMaterial material = null;
            // Catalogue sections, those flagged haveRealName, are described by their title. All others are
            // described by the raw definition text.
            var text = BaseProperties is { haveRealName: true } ? BaseProperties.Title : DefText;
            // The profile name is the section title, or the property name when there is no title;
            // it is then replaced through the model's lowercase alias table when a match exists.
            var text2 = BaseProperties == null || string.IsNullOrEmpty(BaseProperties.Title) ? mName : BaseProperties.Title;
            if (model.GroupAliases.ContainsKey(text2.ToLower()))
            {
                text2 = model.GroupAliases[text2.ToLower()];
            }

            var ifcProfileDef = BaseProperties != null ? BaseProperties.getIFC(modelData, text2, genData) : null;
            // The material argument is always null here; the description set below comes from the
            // title for catalogue sections and from DefText otherwise.
            DALSALIO.IFC.IfcMaterialProfile materialProfile = new DALSALIO.IFC.IfcMaterialProfile(modelData, mName, material, ifcProfileDef, 0.0, "", genData);
            materialProfile.Description = text;
            return materialProfile;
        }

        protected override string genName(int prefixLength)
        {
            // Appends a resource-string separator and the current Def to the base name.
            return base.genName(prefixLength) + ResourceStrings.LookupString(6385) + Def;
        }

        /// <summary>
        /// Builds a block name that joins with '|' the keyword, id, name (with one resource string
        /// substituted), Def and insertion point. An uncapped or meshed section gets an extra
        /// marker, so changing any of these produces a different block name and a different block.
        /// </summary>
        internal string BuildBlockName()
        {
            char c = '|';
            var text = mKeyWord + c + ResourceStrings.LookupString(120103) + mID + c
                + mName.Replace(ResourceStrings.LookupString(6385), ResourceStrings.LookupString(119215)) + c + Def + c + InsertionPoint;
            if (HasCap == false)
            {
                text = text + c + ResourceStrings.LookupString(120294);
            }

            if (Mesh == true)
            {
                text = text + c + ResourceStrings.LookupString(120300);
            }

            return text;
        }

        /// <summary>
        /// Returns the cached depth when positive; otherwise generates the geometry and stores the
        /// profile's depth.
        /// </summary>
        internal double GetDepth()
        {
            if (cachedDepth > 0.0)
            {
                return cachedDepth;
            }

            if (!GeometryGenerated)
            {
                initSection(true);
            }

            if (BaseProperties != null)
            {
                cachedDepth = BaseProperties.getDepth();
            }

            return cachedDepth;
        }

        /// <summary>
        /// Same caching scheme as GetDepth, but the value comes from the profile's width.
        /// </summary>
        internal double GetSecondaryDepth()
        {
            if (cachedSecondaryDepth > 0.0)
            {
                return cachedSecondaryDepth;
            }

            if (!GeometryGenerated)
            {
                initSection(true);
            }

            if (BaseProperties != null)
            {
                cachedSecondaryDepth = BaseProperties.getWidth();
            }

            return cachedSecondaryDepth;
        }

        /// <summary>
        /// Returns the outer profile curve placed at the section's insertion point, or null when
        /// the definition could not be parsed.
        /// </summary>
        internal Curve GetOuterCurve()
        {
            if (!GeometryGenerated)
            {
                initSection(true);
            }

            return BaseProperties != null ?
                BaseProperties.getOuterProfileCurveSI(InsertionPoint, Fillets) : null;
        }

        /// <summary>
        /// Mesh placed at the insertion point, honouring the cap and fillet options; null without
        /// parsed properties.
        /// </summary>
        internal Mesh GetMesh()
        {
            if (!GeometryGenerated)
            {
                initSection(true);
            }

            return BaseProperties != null ?
                BaseProperties.getMesh(InsertionPoint, HasCap, Fillets) : null;
        }

        /// <summary>
        /// Brep counterpart of GetMesh, using the same insertion point, cap and fillet options.
        /// </summary>
        internal Brep GetBrep()
        {
            if (!GeometryGenerated)
            {
                initSection(true);
            }

            return BaseProperties != null ? BaseProperties.GetBrep(InsertionPoint, HasCap, Fillets) : null;
        }

        internal List<Curve> GetProfileCurves()
        {
            return GetProfileCurves(InsertPoint.DEFAULT);
        }

        /// <summary>
        /// DEFAULT means use the section's own insertion point; any other value overrides it for
        /// this call only.
        /// </summary>
        internal List<Curve> GetProfileCurves(InsertPoint insertPoint)
        {
            if (!GeometryGenerated)
            {
                initSection(true);
            }

            return BaseProperties != null ? BaseProperties.getProfileCurvesSI(insertPoint == InsertPoint.DEFAULT ? InsertionPoint : insertPoint, Fillets) : null;
        }

        /// <summary>
        /// Joins the profile curves into planar breps and keeps only the first; null when there are
        /// no curves or no brep results.
        /// </summary>
        internal Brep CreatePlanarBrep()
        {
            var list = GetProfileCurves(InsertPoint.DEFAULT);
            Brep result;
            if (list == null || list.Count == 0)
            {
                result = null;
            }
            else
            {
                var array = Brep.CreatePlanarBreps(list);
                result = array == null || array.Length == 0 ? null : array[0];
            }

            return result;
        }

        /// <summary>
        /// Resolves the Rhino block in three steps: the cached definition, then a document
        /// definition with the same generated name, and only then a newly created one.
        /// </summary>
        internal InstanceDefinition GetOrCreateBlock()
        {
            var instanceDefinition = blockDefinition;
            if (instanceDefinition != null)
            {
                return blockDefinition;
            }

            if (!GeometryGenerated)
            {
                initSection(true);
            }

            if (BaseProperties == null)
            {
                return null;
            }

            var item = BuildBlockName();
            // Reusing an existing definition by name avoids adding duplicate geometry when several
            // sections share the same name.
            var instanceDefinition2 = RhinoDoc.ActiveDoc.InstanceDefinitions.Find(item, false);
            if (instanceDefinition2 != null)
            {
                blockDefinition = instanceDefinition2;
                return instanceDefinition2;
            }
            var dstLayerIndex = get3DLayer();
            RhinoObject rhinoObject;
            // The Mesh option decides whether a mesh or a brep is added to the document as the
            // block's source object.
            if (Mesh)
            {
                var mesh = BaseProperties.getMesh(InsertionPoint, HasCap, Fillets);
                var id = RhinoDoc.ActiveDoc.Objects.AddMesh(mesh);
                rhinoObject = RhinoDoc.ActiveDoc.Objects.Find(id);
            }
            else
            {
                var brep = BaseProperties.GetBrep(InsertionPoint, HasCap, Fillets);
                var id2 = RhinoDoc.ActiveDoc.Objects.AddBrep(brep);
                rhinoObject = RhinoDoc.ActiveDoc.Objects.Find(id2);
            }

            // Without a document object to wrap, no block is made and nothing is cached, so the
            // next call tries again.
            if (rhinoObject == null)
                return null;
            GGRhino.createBlock(rhinoObject, item, dstLayerIndex);
            // The block is looked up again by name after creation so the cache holds the
            // document's definition.
            blockDefinition = RhinoDoc.ActiveDoc.InstanceDefinitions.Find(item, true);
            return blockDefinition;
        }

        /// <summary>
        /// Replaces the parsed properties with ones built from another profile, scaled by scale.
        /// DefChanged is cleared so initSection keeps these properties instead of re-parsing
        /// DefText. The first matching test wins, so reordering the checks changes which builder
        /// handles a profile that satisfies more than one.
        /// </summary>
        internal bool SetFromProfile(IStructProfile profile, string name, double scale)
        {
            GeometryGenerated = false;
            cachedDepth = 0.0;
            cachedSecondaryDepth = 0.0;
            DefChanged = false;
            if (profile is StructWeldedBox w)
            {
                // A welded box is stored as the same object and is not scaled.
                BaseProperties = w;
                DefText = BaseProperties.ToString();
                return true;
            }

            if (profile is IStructIProfile ip)
            {
                BaseProperties = new StructIProperties("", ip.Height * scale, ip.Width * scale, ip.WebThickness * scale, ip.FlangeThickness * scale, ip.FilletRadius * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            if (profile is IStructRHSProfile srp)
            {
                // The last argument is an inner radius of (CornerRadius - WebThickness) * scale:
                // corner radius 10, wall 4 and scale 2 give 12.
                BaseProperties = new StructRHSProperties("", srp.Height * scale, srp.Width * scale, srp.WebThickness * scale, srp.FlangeThickness * scale, srp.CornerRadius * scale, (srp.CornerRadius - srp.WebThickness) * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            if (profile is IStructRectProfile srp1)
            {
                BaseProperties = new StructRectProperties("", srp1.Height * scale, srp1.Width * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            // Double-angle profiles are copied without scaling, and DefText is set to a fixed
            // resource string instead of the generated text.
            if (profile is StructAngleDoubleProperties p1)
            {
                BaseProperties = new StructAngleDoubleProperties(p1);
                DefText = ResourceStrings.LookupString(120211);
                DefChanged = false;
                return true;
            }

            if (profile is IStructAngleProfile sap)
            {
                BaseProperties = new StructAngleProperties("", sap.Height * scale, sap.Width * scale, sap.WebThickness * scale, sap.FlangeThickness * scale, sap.FilletRadius * scale, sap.EdgeRadius * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            // Double-channel profiles are likewise copied unscaled, with a fixed resource string
            // as DefText.
            if (profile is StructChannelDoubleProperties scd)
            {
                BaseProperties = new StructChannelDoubleProperties(scd);
                DefText = ResourceStrings.LookupString(120223);
                DefChanged = false;
                return true;
            }

            if (profile is IStructChannelProfile sc)
            {
                BaseProperties = new StructChannelProperties("", sc.Height * scale, sc.Width * scale, sc.WebThickness * scale, sc.FlangeThickness * scale, sc.FilletRadius * scale, sc.EdgeRadius * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            if (profile is IStructCHSProfile chsp)
            {
                BaseProperties = new StructCHSProperties("", chsp.Diameter * scale, chsp.WallThickness * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            if (profile is IStructCircProfile circ)
            {
                BaseProperties = new StructCircProperties("", circ.Diameter * scale);
                DefText = BaseProperties.ToString();
                return true;
            }

            // The tapered tee is rebuilt from the source values with the scale applied.
            if (profile is StructTapTeeProperties p)
            {
                BaseProperties = new StructTapTeeProperties("", p.h * scale, p.b * scale, p.WebThickTop * scale, p.WebThickBot * scale, p.tf * scale);
                DefText = BaseProperties.ToString();
                return true;
            }
            
            // User-curve profiles are copied unscaled; any profile type not listed here returns
            // false and leaves BaseProperties as it was.
            if (!(profile is StructUserCurveProperties p2)) return false;
            BaseProperties = new StructUserCurveProperties(p2);
            DefText = profile.ToString();
            return true;
        }

        /// <summary>
        /// Builds the section from a planar curve or a single-face brep. It first clears the
        /// generated flags and DefChanged so the new properties survive the next initSection.
        /// </summary>
        internal bool SetFromGeometry(GeometryBase geometry, double tol)
        {
            GeometryGenerated = false;
            cachedDepth = 0.0;
            cachedSecondaryDepth = 0.0;
            DefChanged = false;
            var plane = Plane.Unset;
            var ang = RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;

            if (geometry is Curve inputCurve)
            {
                // Works on a duplicate so the caller's curve is never transformed; a non-planar
                // curve is rejected.
                var curve = inputCurve.DuplicateCurve();
                if (!curve.TryGetPlane(out plane))
                {
                    return false;
                }

                // A circle within tolerance becomes a solid circular section with the circle's
                // diameter.
                if (curve.IsCircle(tol) && curve.TryGetCircle(out var circle))
                {
                    BaseProperties = new StructCircProperties("", circle.Diameter);
                    DefText = BaseProperties.ToString();
                    return true;
                }

                // A curve already in a plane with origin X within tolerance and normal parallel to
                // world X is left as is. Otherwise it is remapped by a change of basis with world
                // YZ, from world XY when the curve lies in that plane and from its own plane in
                // other cases.
                if (Math.Abs(plane.OriginX) > tol || plane.ZAxis.IsParallelTo(Vector3d.XAxis, ang) == 0)
                {
                    if (Math.Abs(plane.OriginZ) < tol && plane.ZAxis.IsParallelTo(Vector3d.ZAxis, ang) != 0)
                    {
                        curve.Transform(Transform.ChangeBasis(Plane.WorldYZ, Plane.WorldXY));
                    }
                    else
                    {
                        curve.Transform(Transform.ChangeBasis(Plane.WorldYZ, plane));
                    }
                }

                var rect = DALSALIO.Geometry.BasicOpenNurbs.isRect(curve, tol);
                if (rect != Point2d.Unset)
                {
                    // isRect returns the two side lengths; Y is passed as height and X as width.
                    BaseProperties = new StructRectProperties("", rect.Y, rect.X);
                    DefText = BaseProperties.ToString();
                    return true;
                }

                // Any other planar curve is approximated by a polyline at the given tolerance.
                var polyline = CurveUtilities.CurveToPolyline(curve, tol);
                BaseProperties = new StructPolylineProperties(polyline, 1);
                DefText = BaseProperties.Title;
                return true;
            }

            // Breps are accepted only with exactly one face; any other geometry type is rejected.
            if (!(geometry is Brep inputBrep) || inputBrep.Faces.Count != 1)
            {
                return false;
            }

            var brep = inputBrep.DuplicateBrep();
            // Works on a duplicate with shrunk faces, and the face must be planar within
            // tolerance.
            brep.Faces.ShrinkFaces();
            if (!brep.Faces[0].TryGetPlane(out plane, tol))
            {
                return false;
            }

            // Same reorientation rule as for curves, applied to the whole duplicate brep.
            if (Math.Abs(plane.OriginX) > tol || plane.ZAxis.IsParallelTo(Vector3d.XAxis, ang) == 0)
            {
                if (Math.Abs(plane.OriginZ) < tol && plane.ZAxis.IsParallelTo(Vector3d.ZAxis, ang) != 0)
                {
                    brep.Transform(Transform.ChangeBasis(Plane.WorldYZ, Plane.WorldXY));
                }
                else
                {
                    brep.Transform(Transform.ChangeBasis(Plane.WorldYZ, plane));
                }
            }

            // The face's edges are duplicated and joined into closed loops at the tolerance.
            int[] adjacentEdgeIndices = brep.Faces[0].AdjacentEdges();
            var curves = new List<Curve>(adjacentEdgeIndices.Length);
            for (var i = 0; i < adjacentEdgeIndices.Length; i++)
            {
                curves.Add(brep.Edges[adjacentEdgeIndices[i]].DuplicateCurve());
            }

            var curveArray = Curve.JoinCurves(curves, tol);
            // Finds the longest joined loop: with lengths 40, 12 and 12 index 0 is kept; only the
            // index is used afterwards.
            var mainCurveIndex = 0;
            var mainCurve = curveArray[0];
            var curveLength = mainCurve.GetLength();
            for (var i = 1; i < curveArray.Length; i++)
            {
                mainCurve = curveArray[i];
                var nextLength = mainCurve.GetLength();
                if (nextLength > curveLength)
                {
                    curveLength = nextLength;
                    mainCurveIndex = i;
                }
            }

            // The longest loop goes first in the list and the remaining loops follow in their
            // joined order.
            var polylines = new List<Polyline> { CurveUtilities.CurveToPolyline(curveArray[mainCurveIndex], tol) };
            for (var j = 0; j < curveArray.Length; j++)
            {
                if (j != mainCurveIndex)
                {
                    polylines.Add(CurveUtilities.CurveToPolyline(curveArray[j], tol));
                }
            }

            BaseProperties = new StructPolylineProperties(polylines, tol, 1);
            DefText = BaseProperties.Title;
            return true;
        }

        /// <summary>
        /// Returns the 3D layer index held by the base class; GetOrCreateBlock uses it as the
        /// block's layer.
        /// </summary>
        public int get3DLayer()
        {
            return mInd3DLayer;
        }

        #endregion
        // ------------------------------------------------------------------------------------
        #region STATIC METHODS
        internal static InsertPoint ToInsertPoint(DALSALIO.IFC.IfcCardinalPointReference reference)
        {
            // Maps each of the ten named IFC cardinal points to the InsertPoint of the same name;
            // any other value becomes MID.
            if (reference == DALSALIO.IFC.IfcCardinalPointReference.BOTLEFT)
            {
                return InsertPoint.BOTLEFT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.BOTMID)
            {
                return InsertPoint.BOTMID;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.BOTRIGHT)
            {
                return InsertPoint.BOTRIGHT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.CENTROID)
            {
                return InsertPoint.CENTROID;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.MIDLEFT)
            {
                return InsertPoint.MIDLEFT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.MIDRIGHT)
            {
                return InsertPoint.MIDRIGHT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.TOPLEFT)
            {
                return InsertPoint.TOPLEFT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.TOPRIGHT)
            {
                return InsertPoint.TOPRIGHT;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.MID)
            {
                return InsertPoint.MID;
            }

            if (reference == DALSALIO.IFC.IfcCardinalPointReference.TOPMID)
            {
                return InsertPoint.TOPMID;
            }

            return InsertPoint.MID;
        }

        /// <summary>
        /// Inverse of ToInsertPoint for the ten named points; DEFAULT and any other value map to
        /// MID.
        /// </summary>
        internal static DALSALIO.IFC.IfcCardinalPointReference ToCardinalPoint(InsertPoint point)
        {
            if (point == InsertPoint.BOTLEFT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.BOTLEFT;
            }

            if (point == InsertPoint.BOTMID)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.BOTMID;
            }

            if (point == InsertPoint.BOTRIGHT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.BOTRIGHT;
            }

            if (point == InsertPoint.CENTROID)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.CENTROID;
            }

            if (point == InsertPoint.MIDLEFT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.MIDLEFT;
            }

            if (point == InsertPoint.MIDRIGHT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.MIDRIGHT;
            }

            if (point == InsertPoint.TOPLEFT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.TOPLEFT;
            }

            if (point == InsertPoint.TOPRIGHT)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.TOPRIGHT;
            }

            if (point == InsertPoint.MID)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.MID;
            }

            if (point == InsertPoint.TOPMID)
            {
                return DALSALIO.IFC.IfcCardinalPointReference.TOPMID;
            }

            return DALSALIO.IFC.IfcCardinalPointReference.MID;
        }
        #endregion
    }
}
