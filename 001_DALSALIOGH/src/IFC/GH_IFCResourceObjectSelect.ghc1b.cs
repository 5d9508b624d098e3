using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Wraps an IfcResourceObjectSelect; a goo that wraps one (a profile, …) or an entity goo that holds one casts to it.
    /// </summary>
    public partial class GH_IFCResourceObjectSelect : GH_IFCInterface
    {
        public GH_IFCResourceObjectSelect() { }
        internal GH_IFCResourceObjectSelect(IfcResourceObjectSelect value) : base(value) { }
        internal IfcResourceObjectSelect ResourceObject { get { return Value as IfcResourceObjectSelect; } }

        public override bool CastFrom(object source)
        {
            IGH_IFC_IfcResourceObjectSelectWrapper w = source as IGH_IFC_IfcResourceObjectSelectWrapper;
            if (w != null && w.__IfcResourceObjectSelect != null) { Value = w.__IfcResourceObjectSelect; return true; }
            GH_IFCEntity e = source as GH_IFCEntity;
            if (e == null || !(e.Value is IfcResourceObjectSelect)) return false;
            Value = e.Value;
            return true;
        }
    }
}
