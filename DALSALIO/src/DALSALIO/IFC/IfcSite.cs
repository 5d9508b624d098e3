/*
 * Represents an IFC site: a spatial structure element plus reference latitude, longitude,
 * elevation, land title number and a postal address reference. Latitude, longitude and land title
 * are kept as raw STEP text ("$" when unset), so parsed values are written back as read. The
 * address is stored as an entity id and resolved through mModel.Entities on each read. A site is
 * built from a Rhino layer, whose child layers are passed on to mModel.makeContainer, and is baked
 * back into Rhino as a layer. Sub-sites and external spatial elements are attached through
 * IfcRelAggregates relationships, reusing an existing one where its description or first related
 * object matches.
 */
using Rhino;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DALSALIO.IFC
{
	public class IfcSite : IfcSpatialStructureElement
	{
		internal static string SiteKeyWord = "IFCSITE";
		public override string KeyWord { get { return SiteKeyWord; } }
		/// <summary>
		/// There is only a setter. It converts the angle to text at once, so STPData writes
		/// RefLatitudeText directly, and a null value gives "$".
		/// </summary>
		internal IfcCompoundPlaneAngle RefLatitude { set { RefLatitudeText = (value == null ? "$" : value.ToString()); }}
		internal string RefLatitudeText = "$";
		internal IfcCompoundPlaneAngle RefLongitude { set { RefLongitudeText = (value == null ? "$" : value.ToString()); }}
		internal string RefLongitudeText = "$";
		/// <summary>
		/// ElevationOfRefHeight and RefElevation both end in RefElevationValue, so setting either
		/// changes the single elevation that STPData writes.
		/// </summary>
		internal double ElevationOfRefHeight { get { return RefElevation; } set { RefElevation = value; } }
		internal double RefElevationValue;
		internal string LandTitleNumber = "$";
		internal double RefElevation { get { return RefElevationValue; } set { RefElevationValue = value; } }
		internal int PostalAddressIndex;
		/// <summary>
		/// Index 0 means no address. The getter looks the address up in mModel.Entities on every read.
		/// </summary>
		internal IfcPostalAddress PostalAddress { get { return mModel.Entities[PostalAddressIndex] as IfcPostalAddress; } set { PostalAddressIndex = (value == null ? 0 : value.StepId); } }

        internal IfcSite()
        { }

        /// <summary>
        /// The copy takes the text and index forms of the fields, so it refers to the same postal
        /// address id as the source.
        /// </summary>
        internal IfcSite(IfcSite a):base(a)
        {
            RefLatitudeText = a.RefLatitudeText;
            RefLongitudeText = a.RefLongitudeText;
            RefElevationValue = a.RefElevationValue;
            LandTitleNumber = a.LandTitleNumber;
            PostalAddressIndex = a.PostalAddressIndex;
        }

        internal IfcSite(STPModelData m, string name, List<int> ints):base(m,name,ints)
        {
        }

        internal IfcSite(string name,IfcRepresentationItem _optRep, List<int> ints) : base(_optRep.mModel, name, _optRep, ints)
        {

        }
        /// <summary>
        /// After base construction, the new site is attached to a's aggregation through AddSubSite.
        /// </summary>
        internal IfcSite(IfcSite a, string name, IfcRepresentationItem _optRep, List<int> ints) : base(a.mModel, name, _optRep, ints)
        {
            if (a != null)
                a.AddSubSite(this);
        }

        /// <summary>
        /// The base fields are read first, followed by five site fields in the order latitude,
        /// longitude, elevation, land title and address reference. STPData writes them in that same
        /// order.
        /// </summary>
        internal static void ParseSiteFields(IfcSite ss, List<string> fields, ref int pos)
        {
            IfcSpatialStructureElement.parseFields(ss, fields, ref pos);
            ss.RefLatitudeText = fields[pos++];
            ss.RefLongitudeText = fields[pos++];
            ss.RefElevationValue = UtilityIFC.Options.ParseReal(fields[pos++]);
            ss.LandTitleNumber = fields[pos++];
            ss.PostalAddressIndex = UtilityIFC.Options.ParseRefValue(fields[pos++]);

        }

        internal override string STPData()
        {
            // The eleven pieces are the base text and then the five site fields, each preceded by
            // a comma, in the order ParseSiteFields reads them.
            string[] strs = new string[11];
            strs[0] = base.STPData();
            strs[1] = ",";
            strs[2] = RefLatitudeText; strs[3] = ",";
            strs[4] = RefLongitudeText; strs[5] = ",";
            strs[6] = UtilityIFC.Options.FormatReal(RefElevationValue); strs[7] = ",";
            strs[8] = LandTitleNumber; strs[9] = ",";
            strs[10] = UtilityIFC.Options.FormatRefValue(PostalAddressIndex);
            return strs[0] + strs[1] + strs[2] + strs[3] + strs[4] + strs[5] + strs[6] + strs[7] + strs[8] + strs[9] + strs[10];
        }

        internal static IfcSite Parse(string strDef)
		{
			IfcSite a = new IfcSite();
			int fieldCount = 0;
			List<string> fields = UtilityIFC.Options.Split(strDef);
			ParseSiteFields(a, fields, ref fieldCount);
			return a;

		}


        /// <summary>
        /// Setting PostalAddress to null stores index 0, so the written record no longer refers to
        /// an address entity.
        /// </summary>
        internal override void repair()
        {
            PostalAddress = null;
            base.repair();
        }

        /// <summary>
        /// Builds a sub-site named after the layer with no representation. The chained constructor
        /// registers it with _f before import reads the layer.
        /// </summary>
        internal IfcSite(IfcSite _f, Layer l, double zScale, Dictionary<System.Guid, IfcRepresentationMap> _id, Dictionary<string, IfcMaterial> _mats, HashSet<int> dupes): this(_f,l.Name,null,new List<int>())
        {
            import(l, zScale, _id, _mats, dupes);
        }

        /// <summary>
        /// Builds a site directly in model _f, named after the layer, and then fills it from the
        /// layer.
        /// </summary>
        internal IfcSite(STPModelData _f, Layer l, double zScale, Dictionary<System.Guid, IfcRepresentationMap> _id, Dictionary<string, IfcMaterial> _mats, HashSet<int> dupes): this(_f,l.Name,new List<int>())
        {
            import(l, zScale, _id, _mats, dupes);
        }
        
        /// <summary>
        /// Site data comes from the layer's user strings and a named construction plane. Each child
        /// layer is passed to mModel.makeContainer with this site as parent.
        /// </summary>
        void import(Layer l, double zScale, Dictionary<System.Guid, IfcRepresentationMap> _id, Dictionary<string, IfcMaterial> _mats, HashSet<int> dupes)
        {
            Guid = l.Id;
            string LN = l.GetUserString(ResourceStrings.LookupString(7937));
            LongName = LN;
            // IfcCompoundPlaneAngle.Parse receives the raw user string. The RefLongitude setter
            // stores its text, or "$" if it returns null.
            RefLongitude = IfcCompoundPlaneAngle.Parse(l.GetUserString(ResourceStrings.LookupString(20336)));
            RefLatitude = IfcCompoundPlaneAngle.Parse(l.GetUserString(ResourceStrings.LookupString(20351)));
            // Find returns a negative index when no construction plane has that name, and in that
            // case RefElevation keeps its current value.
            int num2 = RhinoDoc.ActiveDoc.NamedConstructionPlanes.Find(ResourceStrings.LookupString(20331));
            if(num2 >=0)
            {
                Plane pln = RhinoDoc.ActiveDoc.NamedConstructionPlanes[num2].Plane;
                // The elevation is the negated z of the plane origin. For example, an origin at z
                // = 3.5 gives RefElevation = -3.5.
                RefElevation = -pln.OriginZ;
            }
            Layer[] childLayers = l.GetChildren();
            if (childLayers != null)
            {
                foreach (Layer level in childLayers)
                {
                    // Child layers are processed only after the site's own fields are set, each
                    // with this site as its parent container.
                    mModel.makeContainer(this, level, zScale, _id, _mats, dupes);
                }
            }
        }
        internal override List<System.Guid> BakeIntoDocument(double zScale, Layer l, bool v, ref int naeItem)
        {
            // The layer name falls back from Name to LongName, and then to a resource string when
            // both are null or empty.
            string nl = Name;
            if (string.IsNullOrEmpty(nl))
            {
                nl = LongName;
                if (string.IsNullOrEmpty(nl))
                    nl = ResourceStrings.LookupString(23207);
            }
            // The site's contents are baked into this named layer under l, not into l itself.
            Layer ly = DALSALIO.DALSALIORhino.GGRhino.findLayer(nl, l,true);
            ly.SetUserString(ResourceStrings.LookupString(7407), ResourceStrings.LookupString(7324));
            ggBasic.printMessage("Import Site: " + nl + ResourceStrings.LookupString(3800));

            // When the option is set, the local placement's axis is replaced with a newly
            // constructed IfcAxis2Placement3D before baking. This changes the model's placement,
            // not just the baked result.
            if (VersionInfo.Options.ignoretransformSite)
            {
                IfcLocalPlacement lp = Placement as IfcLocalPlacement;

                if (lp != null)
                {
                    lp.AxisPlacement = new IfcAxis2Placement3D(mModel, new List<int>());
                }
            }

            return base.BakeIntoDocument(zScale, ly, v, ref  naeItem);
        }

        internal bool AddExternalSpatialElement(IfcExternalSpatialElement sp)
        {

            // The first aggregate whose Description ends with "BUILDING" (case-insensitive,
            // current culture) receives sp, and its AddRelatedObject result is returned. If none
            // matches, a new relation described "BUILDING" is created and true is returned.
            for (int agi = 0; agi < Aggregates.Count; ++agi)
            {
                IfcRelAggregates agg = Aggregates[agi];
                if (agg.Description.EndsWith("BUILDING", true, System.Globalization.CultureInfo.CurrentCulture))
                    return agg.AddRelatedObject(sp);
            }
            new IfcRelAggregates(mModel, KeyWord, "BUILDING", this, sp, new List<int>());
            return true;
        }

        internal bool AddSpace2(IfcSpace sp)
        {
            return AddSpace(sp);
        }

        internal bool AddSubSite(IfcSite sp)
        {
            // The first aggregate that either has a description ending in "SITE" or whose first
            // related object is an IfcSite receives sp. An aggregate with no related objects and a
            // different description is skipped.
            for (int agi = 0; agi < Aggregates.Count; ++agi)
            {
                IfcRelAggregates agg = Aggregates[agi];
                if (agg.Description.EndsWith("SITE", true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    agg.AddRelatedObject(sp);
                    return true;
                }
                else if (agg.RelatedObjectIds.Count > 0)
                {
                    IfcSite s = mModel.Entities[agg.RelatedObjectIds[0]] as IfcSite;
                    if (s == null)
                        continue;
                    agg.AddRelatedObject(sp);
                    return true;
                }

            }

            List<int> intg = new List<int>();
            // When no suitable aggregate exists, a new relation is created with a resource-string
            // description, so the method always returns true.
            new IfcRelAggregates(mModel, KeyWord, ResourceStrings.LookupString(23207), this, sp, intg);
            return true;
        }


    }
}
