namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// A section given by its overall depth (hnf) and width (hng).
    /// </summary>
    public partial class StructBasePropertiesTyp : StructBaseProperties, IStructProfileTyp
    {
        internal double hnf;
        internal double hng;

        public double Height { get { return hnf; } }
        public double Width { get { return hng; } }
        internal double h { get { return hnf; } set { hnf = value; } }
        internal double b { get { return hng; } set { hng = value; } }

        internal StructBasePropertiesTyp(string name) : base(name)
        {
        }

        protected StructBasePropertiesTyp(StructBasePropertiesTyp p) : base(p)
        {
            hnf = p.hnf;
            hng = p.hng;
        }
    }
}
