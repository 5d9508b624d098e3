/*
 * Adds web and flange thickness to the depth-width section and gives subclasses three overridable
 * hooks, whose base versions do nothing or return null.
 */
namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A section given by depth and width plus web (tw) and flange (tf) thickness.
    /// </summary>
    public partial class StructBasePropertiesTypPerim : StructBasePropertiesTyp, IStructProfileTypPerim
    {
        internal double tw;
        internal double tf;

        public double WebThickness { get { return tw; } }
        public double FlangeThickness { get { return tf; } }

        internal StructBasePropertiesTypPerim(string name) : base(name)
        {
        }

        /// <summary>
        /// Copies tw and tf; depth and width come through the base copy.
        /// </summary>
        protected StructBasePropertiesTypPerim(StructBasePropertiesTypPerim p) : base(p)
        {
            tw = p.tw;
            tf = p.tf;
        }

        internal virtual void ComputeSectionProperties()
        {
        }

        /// <summary>
        /// Null here, so callers must allow for a section without extents.
        /// </summary>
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
