namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A section given by its overall depth (h) and width (b).
    /// </summary>
    public partial class StructBasePropertiesTyp : StructBaseProperties, IStructProfileTyp
    {
        internal double h;
        internal double b;

        public double Height { get { return h; } }
        public double Width { get { return b; } }

        internal StructBasePropertiesTyp(string name) : base(name)
        {
        }

        protected StructBasePropertiesTyp(StructBasePropertiesTyp p) : base(p)
        {
            h = p.h;
            b = p.b;
        }
    }
}
