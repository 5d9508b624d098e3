using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Wraps an IfcResourceObjectSelect; an entity goo that holds one casts to it.
    /// </summary>
    public partial class GH_IFCResourceObjectSelect : GH_IFCInterface
    {
        public GH_IFCResourceObjectSelect() { }
        internal GH_IFCResourceObjectSelect(IfcResourceObjectSelect value) : base(value) { }
        internal IfcResourceObjectSelect ResourceObject { get { return Value as IfcResourceObjectSelect; } }

        public override bool CastFrom(object source)
        {
            GH_IFCEntity e = source as GH_IFCEntity;
            if (e == null || !(e.Value is IfcResourceObjectSelect)) return false;
            Value = e.Value;
            return true;
        }
    }
}
