using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Wraps an IfcResourceObjectSelect; an entity goo that holds one, or a goo that gives one
    /// (such as a profile), casts to it.
    /// </summary>
    public partial class GH_IFCResourceObjectSelect : GH_IFCInterface
    {
        public GH_IFCResourceObjectSelect() { }
        internal GH_IFCResourceObjectSelect(IfcResourceObjectSelect value) : base(value) { }
        internal IfcResourceObjectSelect ResourceObject { get { return Value as IfcResourceObjectSelect; } }

        public override bool CastFrom(object source)
        {
            IGH_IFC_IfcResourceObjectSelectWrapper w = source as IGH_IFC_IfcResourceObjectSelectWrapper;
            GH_IFCEntity e = source as GH_IFCEntity;
            IfcResourceObjectSelect r = w != null ? w.__IfcResourceObjectSelect : e != null ? e.Value as IfcResourceObjectSelect : null;
            if (r == null) return false;
            Value = r;
            return true;
        }
    }
}
