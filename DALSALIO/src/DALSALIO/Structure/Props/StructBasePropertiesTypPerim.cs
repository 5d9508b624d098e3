namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A section given by depth and width plus web (hnk) and flange (hnl) thickness.
    /// </summary>
    public partial class StructBasePropertiesTypPerim : StructBasePropertiesTyp, IStructProfileTypPerim
    {
        internal double hnk;
        internal double hnl;

        public double WebThickness { get { return hnk; } }
        public double FlangeThickness { get { return hnl; } }
        internal double tw { get { return hnk; } set { hnk = value; } }
        internal double tf { get { return hnl; } set { hnl = value; } }

        internal StructBasePropertiesTypPerim(string name) : base(name)
        {
        }

        protected StructBasePropertiesTypPerim(StructBasePropertiesTypPerim p) : base(p)
        {
            hnk = p.hnk;
            hnl = p.hnl;
        }

        internal virtual void ComputeSectionProperties()
        {
        }

        internal virtual SectionExtents GetDepthExtents()
        {
            return null;
        }

        internal virtual SectionExtents GetWidthExtents()
        {
            return null;
        }
    }
}
