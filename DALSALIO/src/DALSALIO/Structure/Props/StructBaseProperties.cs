/*
 * Turns a structural section into section constants and cross-section geometry, and builds
 * sections from text, from profile interfaces or by matching a planar outline. Geometry lives in
 * mGeom. It is built lazily by the virtual genGeomXSect. Face, Profile and getOuterProfileCurveSI
 * then hand it to Rhino as Breps, curves and meshes, and Rotate and ApplyTransform modify it.
 * Parse normalises a text definition, tries catalogue lookups and a long series of compact
 * patterns, then keyword forms, and returns a subclass instance or null. FindCatalogueMatch
 * measures a planar curve along each of its edge directions and asks the shared catalogue for a
 * matching name. Many virtual members here return null, false or nothing, so their useful results
 * come only from subclasses that override them.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DALSALIO.Structure.Props
{
    /// <summary>
    /// This is a standard structural 2nd moment of area object. Generally this represents the physical properties of a section and may
    /// be subclassed to be particular types of sections — that is shapes that may be constructed from hot rolled or extruded shapes marketed by
    /// particular bodies/companies or a public standard, such as BS4:Part1 and the Catalogue of Australian hot rolled product (CouraHRFlats etc) . 
    /// An example of this is the Angle subclass which denotes a generic hot rolled angle shape. Often there are subclasses that are too specific
    /// for a particular body for use here. An example of this would be an extruded angle that only comes in lengths of 3 or 6 metres. It is in
    /// fact an angle, however we may not have much (if any) interest how it compares to other length angles, or be interested in including extra
    /// length angle sections in an settings pane, and so a more specific subclass is created which deals with the particular quirk of the
    /// company, i.e. it is a special length angle.
    /// 
    /// Use the <b>Parse</b> method to perform a simple 'parse' of a string that represents a section, e.g. <b>'160x80RHS5'</b> or <b>'Parse(Taper 228x16mm)'</b>
    /// </summary>
    public partial class StructBaseProperties : IStructProfile
    {
        #region "Geometric Advanced Properties"
        //--------------------------------------------------------------
        public GeomXsect mGeom = null;
        //--------------------------------------------------------------

        /// <summary>
        /// getFace:   XSect geometry at a plane
        /// </summary>
        public Rhino.Geometry.Brep Face(double tol, InsertPoint IP, bool fillets)
        {
            // Geometry is generated on first use. genGeomXSect is virtual and empty in this class,
            // so a type that does not override it leaves mGeom null, and the second check then
            // returns null instead of dereferencing it.
            if (mGeom == null)
                genGeomXSect(tol);
            if (mGeom == null)
                return null;
            Rhino.Geometry.Brep face = mGeom.GetBrepSect(IP, fillets);

            // The face is scaled by GGRhino.mScaleToCAD into document units. GetBrepSect on this
            // class returns the same face unscaled and without generating geometry first.
            if (face != null)
                face.Scale(DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD);

            return face;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// getProfile: XSect Profile(Outer (and for Tees inner profile) at a plane
        /// </summary>
        public Rhino.Geometry.Curve Profile(double tol, InsertPoint IP, bool fillets)
        {
            // Same lazy generation as Face, with the same null result when no geometry could be
            // built.
            if (mGeom == null)
                genGeomXSect(tol);
            if (mGeom == null)
                return null;
            Rhino.Geometry.Curve prof = mGeom.GetOuterProfileCurve(IP, fillets);

            // The outer profile is scaled into document units here. getOuterProfileCurveSI returns
            // the same curve without this scale.
            prof.Scale(DALSALIO.DALSALIORhino.GGRhino.mScaleToCAD);

            return prof;
        }

        //--------------------------------------------------------------
        /// <summary>
        /// title is a simple name that can be used for an instance.
        /// </summary>
        public string Title
        {
            // Title, ToString and MatchesName all read the same mName string, so renaming through
            // Title changes what MatchesName compares against.
            get { return mName; }
            set { mName = value; }
        }
        #endregion

        internal bool mFlag;
        internal double mParam1;
        internal double mParam2;
        /// <summary>
        /// The copy constructor copies all sixteen section constants from here to Iw. The six-value
        /// constructor fills only A, Iyy, Izz, It, Asy and Asz, leaving the rest at zero.
        /// </summary>
        public double Asy;
        public double Asz;
        public double weight;
        public double A;
        public double Iyy;
        public double Welyy;
        public double Wplyy;
        public double iy;
        public double Avz;
        public double Izz;
        public double Welzz;
        public double Wplzz;
        public double iz;
        public double ss;
        public double It;
        public double Iw;
        public bool mIsExplicit;
        protected GeomXsect xSectionGeom;

        internal Rhino.Geometry.Transform XSectToSectSpace = Rhino.Geometry.Transform.Identity;//mesh is in zby space, mult by this to convert to xby space
        /// <summary>
        /// mName starts empty, and the parameterless constructor keeps it that way. ToString
        /// therefore gives "" rather than null unless Title is set to null.
        /// </summary>
        protected string mName = "";

        //--------------------------------------------------------------
        internal StructBaseProperties(string name)
        {
            // The copy constructor and the six-value constructor chain here, so the name is set
            // before any field assignments run.
            mName = name;
        }
        //--------------------------------------------------------------
        protected StructBaseProperties(StructBaseProperties bp) : this(bp.mName)
        {
            // mName was already copied by the chained constructor. This block copies every section
            // constant plus mFlag.
            Asy = bp.Asy;
            Asz = bp.Asz;
            mFlag = bp.mFlag;
            weight = bp.weight;
            A = bp.A;
            Iyy = bp.Iyy;
            Welyy = bp.Welyy;
            Wplyy = bp.Wplyy;
            iy = bp.iy;
            Avz = bp.Avz;
            Izz = bp.Izz;
            Welzz = bp.Welzz;
            Wplzz = bp.Wplzz;
            iz = bp.iz;
            ss = bp.ss;
            It = bp.It;
            Iw = bp.Iw;

            // The copy keeps its Identity default unless the source transform is valid.
            if (bp.XSectToSectSpace.IsValid)
                XSectToSectSpace = bp.XSectToSectSpace;

            // The copy gets its own GeomXsect instance built from the source's. Rotate or
            // ApplyTransform on the copy then act on that instance, not on the source's mGeom.
            if (bp.mGeom != null)
                mGeom = new GeomXsect(bp.mGeom);
        }

        //--------------------------------------------------------------
        public StructBaseProperties()
        {
            // This constructor does not chain to the name constructor, so mName keeps its ""
            // initializer. The zero assignments restate the defaults that double fields already
            // have.
            A = 0;
            Iyy = 0;
            Izz = 0;
            It = 0;
            Asy = 0;
            Asz = 0;
        }

        //--------------------------------------------------------------
        internal StructBaseProperties(string name, double area, double I22, double I33, double J, double As2, double As3) : this(name)
        {
            // The arguments map in order to area, Iyy, Izz, It, Asy and Asz. For example, (name,
            // 10, 20, 30, 1, 2, 3) gives A=10, Iyy=20, Izz=30, It=1, Asy=2, Asz=3.
            A = area;
            Iyy = I22;
            Izz = I33;
            It = J;
            Asy = As2;
            Asz = As3;
        }

        //--------------------------------------------------------------
        private static double ParseLength(string text, double scale)
        {
            // ParseLength parses with ggBasic.NumberInfo, while the TryParse calls in Parse use
            // the current culture. double.Parse throws FormatException on non-numeric text, so
            // branches that call ParseLength throw rather than fall through to the next pattern.
            return double.Parse(text, ggBasic.NumberInfo) * scale;
        }

        //--------------------------------------------------------------
        public static StructBaseProperties Parse(string def)
        {
            // Null or empty input returns null before any catalogue lookup.
            if (string.IsNullOrEmpty(def))
                return null;

            // Two resource tokens become the 'x' separator and four others are deleted. All later
            // matching, catalogue lookups and recursion work on this normalised sect, never on
            // def.
            string sect = def.Replace(ResourceStrings.Get(17521), "x");
            sect = sect.Replace(ResourceStrings.Get(112055), "x");
            sect = sect.Replace(ResourceStrings.Get(5433), "");
            sect = sect.Replace(ResourceStrings.Get(19065), "");
            sect = sect.Replace(ResourceStrings.Get(32205), "");
            sect = sect.Replace(ResourceStrings.Get(5439), "");
            // Splits on every character of a resource string. One part means no separator was
            // found, so the compact forms below are tried. More parts go to the keyword path after
            // that block.
            string[] parts = sect.Split(ResourceStrings.Get(111981).ToCharArray());
            // This is the default factor for keyword definitions. The checks on parts[1] further
            // down may replace it.
            double unitScale = 0.001;

            if (parts.Length == 1)
            {
                // A catalogue name is tried before any pattern. A catalogue entry whose name also
                // fits a pattern is therefore returned as the catalogue section.
                StructBaseProperties found = StructModelBase.mCatalogue.FindSection(sect);
                if (found != null)
                    return found;

                // For example "100x50" gives first=100 and second=50, which produce
                // StructRectProperties("", 0.05, 0.1), with the second number passed first. xPos >
                // 0 rejects a leading 'x'. A second 'x' makes TryParse fail on the right-hand
                // text, so such input moves on to later forms.
                int xPos = sect.IndexOf('x');
                double first, second;
                if (xPos > 0 && double.TryParse(sect.Substring(0, xPos), out first) && double.TryParse(sect.Substring(xPos + 1), out second))
                    return new StructRectProperties("", second * 0.001, first * 0.001);

                double dia;
                // There are four round-bar forms: one suffix and three prefixes, each paired with
                // the diameter. The offsets 5, 4, 5 and 3 skip the token text. The first three
                // test the upper-cased string, while the last is case sensitive. The diameter is
                // scaled by 0.001, so 30 gives 0.03.
                if (sect.ToUpper().EndsWith(ResourceStrings.Get(111970)) && double.TryParse(sect.Substring(0, sect.Length - 5).Trim(), out dia))
                    return new StructCircProperties("", dia * 0.001);
                if (sect.ToUpper().StartsWith(ResourceStrings.Get(111972)) && double.TryParse(sect.Substring(4), out dia))
                    return new StructCircProperties("", dia * 0.001);
                if (sect.ToUpper().StartsWith(ResourceStrings.Get(111970)) && double.TryParse(sect.Substring(5).Trim(), out dia))
                    return new StructCircProperties("", dia * 0.001);
                if (sect.StartsWith(ResourceStrings.Get(111999)) && double.TryParse(sect.Substring(3), out dia))
                    return new StructCircProperties("", dia * 0.001);

                // The remaining forms read sect[0] and sect[1] directly, so they run only for
                // texts longer than two characters.
                if (sect.Length > 2)
                {
                    char ch = ' ';
                    // pos is where a digit scan starts. It defaults to 3 for the prefixed forms
                    // below, and the 'R' form resets it to 1.
                    int pos = 3;
                    // Matches 'R' followed by integer digits, 'x' and more digits. "R100x20" reads
                    // 100 and 20 and returns StructRectProperties("", 0.02, 0.1). A decimal point
                    // ends the scan with ch set to '.', so "R100.5x20" does not match here.
                    if (sect[0] == 'R')
                    {
                        pos = 1;
                        if (char.IsDigit(sect[pos]))
                        {
                            string firstDigits = "";
                            string secondDigits = "";
                            for (; pos < sect.Length; pos++)
                            {
                                ch = sect[pos];
                                if (!char.IsDigit(ch))
                                    break;
                                firstDigits += ch;
                            }
                            // ch holds the character that stopped the first scan, or the last
                            // digit if the text ended. Only an 'x' lets the second number be read.
                            if (ch == 'x')
                            {
                                pos++;
                                int firstValue;
                                if (int.TryParse(firstDigits, out firstValue))
                                {
                                    for (; pos < sect.Length; pos++)
                                    {
                                        ch = sect[pos];
                                        if (!char.IsDigit(ch))
                                            break;
                                        secondDigits += ch;
                                    }
                                    int secondValue;
                                    if (int.TryParse(secondDigits, out secondValue))
                                        return new StructRectProperties("", secondValue * 0.001, firstValue * 0.001);
                                }
                            }
                        }
                    }

                    // Each prefix sets where the digits start: 5, 4, 2 (one less than the default
                    // 3), 3 or 6. Any other text leaves prefixed false and skips the scan.
                    bool prefixed = false;
                    if (sect.StartsWith(ResourceStrings.Get(111987)))
                    {
                        prefixed = true;
                        pos = 5;
                    }
                    else if (sect.StartsWith(ResourceStrings.Get(111989)))
                    {
                        prefixed = true;
                        pos = 4;
                    }
                    else if (sect.StartsWith(ResourceStrings.Get(111880)) || sect.StartsWith(ResourceStrings.Get(111885)))
                    {
                        prefixed = true;
                        pos--;
                    }
                    else if (sect.StartsWith(ResourceStrings.Get(111874)))
                    {
                        prefixed = true;
                    }
                    else if (sect.StartsWith(ResourceStrings.Get(111878)))
                    {
                        prefixed = true;
                        pos = 6;
                    }
                    // This is the same digit-x-digit scan as the 'R' form, but the two values
                    // reach StructRectProperties in the order read. A text with digits 200 and 10
                    // gives (0.2, 0.01).
                    if (prefixed && char.IsDigit(sect[pos]))
                    {
                        string firstDigits = "";
                        string secondDigits = "";
                        for (; pos < sect.Length; pos++)
                        {
                            ch = sect[pos];
                            if (!char.IsDigit(ch))
                                break;
                            firstDigits += ch;
                        }
                        if (ch == 'x')
                        {
                            pos++;
                            int firstValue;
                            if (int.TryParse(firstDigits, out firstValue))
                            {
                                for (; pos < sect.Length; pos++)
                                {
                                    ch = sect[pos];
                                    if (!char.IsDigit(ch))
                                        break;
                                    secondDigits += ch;
                                }
                                int secondValue;
                                if (int.TryParse(secondDigits, out secondValue))
                                    return new StructRectProperties("", firstValue * 0.001, secondValue * 0.001);
                            }
                        }
                    }

                    // Accepts four values, or more than four when the fifth equals a resource
                    // token. The hollow rectangle is built from dims[0], dims[3], dims[1] and
                    // dims[3], each scaled by 0.001. Other counts fall through, and the same
                    // prefix is tested again by the five-value form further down.
                    if (sect.StartsWith(ResourceStrings.Get(111903)))
                    {
                        string[] dims = sect.Substring(2).Split(ResourceStrings.Get(111900).ToCharArray());
                        if (dims.Length == 4 || (dims.Length > 4 && dims[4] == ResourceStrings.Get(29786)))
                            return new StructRHSProperties("", ParseLength(dims[0], 0.001), ParseLength(dims[3], 0.001), ParseLength(dims[1], 0.001), ParseLength(dims[3], 0.001));
                    }

                    // 'D' followed by a number is a solid round, so "D20" gives diameter 0.02.
                    if (sect[0] == 'D' && char.IsDigit(sect[1]))
                    {
                        double rodDia = 0;
                        if (double.TryParse(sect.Substring(1), out rodDia))
                            return new StructCircProperties("", rodDia * 0.001);
                    }

                    // These three prefixes describe a tube: after two characters come the diameter
                    // and then the wall thickness. There is no count check, so a missing second
                    // value throws IndexOutOfRangeException and a non-number throws
                    // FormatException.
                    if (sect.StartsWith(ResourceStrings.Get(111889)) || sect.StartsWith(ResourceStrings.Get(111894)) || sect.StartsWith(ResourceStrings.Get(111915)))
                    {
                        parts = sect.Substring(2).Split(ResourceStrings.Get(111900).ToCharArray());
                        double diameter = ParseLength(parts[0], 0.001);
                        double thickness = ParseLength(parts[1], 0.001);
                        return new StructCHSProperties("", diameter, thickness);
                    }

                    // "U100x50x5" gives depth 0.1, width 0.05 and 0.005 for both thickness
                    // arguments. Any count other than three values falls through.
                    if (sect[0] == 'U' && char.IsDigit(sect[1]))
                    {
                        string[] dims = sect.Substring(1).Split("x".ToCharArray());
                        if (dims.Length == 3)
                        {
                            double depth = 0;
                            double width = 0;
                            double thickness = 0;
                            if (double.TryParse(dims[0], out depth) && double.TryParse(dims[1], out width) && double.TryParse(dims[2], out thickness))
                                return new StructChannelProperties("", depth * 0.001, width * 0.001, thickness * 0.001, thickness * 0.001);
                        }
                    }

                    // Two values give an equal-leg angle: "L50x5" gives legs of 0.05 and thickness
                    // 0.005. Three values give unequal legs, with the thickness used for both
                    // thickness arguments.
                    if (sect[0] == 'L' && char.IsDigit(sect[1]))
                    {
                        string[] dims = sect.Substring(1).Split("x".ToCharArray());
                        if (dims.Length == 2)
                        {
                            double leg = 0;
                            double thickness = 0;
                            if (double.TryParse(dims[0], out leg) && double.TryParse(dims[1], out thickness))
                                return new StructAngleProperties("", leg * 0.001, leg * 0.001, thickness * 0.001, thickness * 0.001);
                        }
                        else if (dims.Length == 3)
                        {
                            double leg1 = 0;
                            double leg2 = 0;
                            double thickness = 0;
                            if (double.TryParse(dims[0], out leg1) && double.TryParse(dims[1], out leg2) && double.TryParse(dims[2], out thickness))
                                return new StructAngleProperties("", leg1 * 0.001, leg2 * 0.001, thickness * 0.001, thickness * 0.001);
                        }
                    }

                    // A case-insensitive three-character prefix followed by leg, leg and
                    // thickness, each scaled by 0.001.
                    if (sect.StartsWith(ResourceStrings.Get(111912), true, CultureInfo.CurrentCulture))
                    {
                        string[] dims = sect.Substring(3).Split("x".ToCharArray());
                        if (dims.Length == 3)
                        {
                            double leg1 = 0;
                            double leg2 = 0;
                            double thickness = 0;
                            if (double.TryParse(dims[0], out leg1) && double.TryParse(dims[1], out leg2) && double.TryParse(dims[2], out thickness))
                                return new StructAngleProperties("", leg1 * 0.001, leg2 * 0.001, thickness * 0.001, thickness * 0.001);
                        }
                    }

                    // The last two characters are dropped before splitting, so dims "60" and "6"
                    // give legs of 0.06 and thickness 0.006. This is the only compact form that
                    // keeps sect as the section name instead of "".
                    if (sect.EndsWith(ResourceStrings.Get(66335), true, CultureInfo.CurrentCulture))
                    {
                        string[] dims = sect.Substring(0, sect.Length - 2).Split("x".ToCharArray());
                        if (dims.Length == 2)
                        {
                            double leg = 0;
                            double thickness = 0;
                            if (double.TryParse(dims[0], out leg) && double.TryParse(dims[1], out thickness))
                                return new StructAngleProperties(sect, leg * 0.001, leg * 0.001, thickness * 0.001, thickness * 0.001);
                        }
                    }

                    if (sect.StartsWith(ResourceStrings.Get(111916)))
                    {
                        // Two resource tokens become 'x' before splitting. The first value is the
                        // depth between flanges, so the overall depth adds two flange thicknesses:
                        // 200, 6, 100, 10 give depth 0.22, width 0.1, web 0.006 and flange 0.01.
                        parts = sect.Substring(3).Replace(ResourceStrings.Get(117485), "x").Replace(ResourceStrings.Get(29764), "x").Split("x".ToCharArray());
                        if (parts.Length == 4)
                        {
                            double webDepth = ParseLength(parts[0], 0.001);
                            double webThk = ParseLength(parts[1], 0.001);
                            double width = ParseLength(parts[2], 0.001);
                            double flangeThk = ParseLength(parts[3], 0.001);
                            return new StructIProperties("", webDepth + 2 * flangeThk, width, webThk, flangeThk, 0);
                        }
                    }

                    if (sect.StartsWith(ResourceStrings.Get(111904)))
                    {
                        // Here parts[0] is the overall depth, and the third and fourth values are
                        // flange thickness then width. So 300, 8, 12, 150 give depth 0.3, width
                        // 0.15, web 0.008 and flange 0.012.
                        parts = sect.Substring(3).Replace(ResourceStrings.Get(117485), "x").Replace(ResourceStrings.Get(29764), "x").Split("x".ToCharArray());
                        if (parts.Length == 4)
                        {
                            double depth = ParseLength(parts[0], 0.001);
                            double webThk = ParseLength(parts[1], 0.001);
                            double width = ParseLength(parts[3], 0.001);
                            double flangeThk = ParseLength(parts[2], 0.001);
                            return new StructIProperties("", depth, width, webThk, flangeThk, 0);
                        }
                    }

                    // Same value order as the previous form, but after a two-character prefix.
                    if (sect.StartsWith(ResourceStrings.Get(111908)))
                    {
                        parts = sect.Substring(2).Replace(ResourceStrings.Get(117485), "x").Replace(ResourceStrings.Get(29764), "x").Split("x".ToCharArray());
                        if (parts.Length == 4)
                        {
                            double depth = ParseLength(parts[0], 0.001);
                            double webThk = ParseLength(parts[1], 0.001);
                            double width = ParseLength(parts[3], 0.001);
                            double flangeThk = ParseLength(parts[2], 0.001);
                            return new StructIProperties("", depth, width, webThk, flangeThk, 0);
                        }
                    }

                    // A bare text of four numbers is read as depth, width, flange thickness and
                    // web thickness. "200x100x10x6" gives depth 0.2, width 0.1, web 0.006, flange
                    // 0.01 and no fillet.
                    if (char.IsDigit(sect[0]))
                    {
                        parts = sect.Split("x".ToCharArray());
                        if (parts.Length == 4)
                            return new StructIProperties("", ParseLength(parts[0], 0.001), ParseLength(parts[1], 0.001), ParseLength(parts[3], 0.001), ParseLength(parts[2], 0.001), 0);
                    }

                    // After a seven-character prefix come depth, width and one wall thickness that
                    // is passed for both thickness arguments. Fewer than three values throws,
                    // because there is no count check.
                    if (sect.StartsWith(ResourceStrings.Get(111929)))
                    {
                        parts = sect.Substring(7).Split("x".ToCharArray());
                        double depth = ParseLength(parts[0], 0.001);
                        double width = ParseLength(parts[1], 0.001);
                        double thickness = ParseLength(parts[2], 0.001);
                        return new StructRHSProperties("", depth, width, thickness, thickness);
                    }

                    // Another seven-character prefix with the same depth, width and wall-thickness
                    // reading as the form above.
                    if (sect.StartsWith(ResourceStrings.Get(111921)))
                    {
                        parts = sect.Substring(7).Split("x".ToCharArray());
                        double depth = ParseLength(parts[0], 0.001);
                        double width = ParseLength(parts[1], 0.001);
                        double thickness = ParseLength(parts[2], 0.001);
                        return new StructRHSProperties("", depth, width, thickness, thickness);
                    }

                    // The same hollow-rectangle reading after a two-character prefix.
                    if (sect.StartsWith(ResourceStrings.Get(111817)))
                    {
                        parts = sect.Substring(2).Split("x".ToCharArray());
                        double depth = ParseLength(parts[0], 0.001);
                        double width = ParseLength(parts[1], 0.001);
                        double thickness = ParseLength(parts[2], 0.001);
                        return new StructRHSProperties("", depth, width, thickness, thickness);
                    }

                    // After a four-character prefix come the diameter and wall thickness of a
                    // tube.
                    if (sect.StartsWith(ResourceStrings.Get(111822)))
                    {
                        parts = sect.Substring(4).Split("x".ToCharArray());
                        double diameter = ParseLength(parts[0], 0.001);
                        double thickness = ParseLength(parts[1], 0.001);
                        return new StructCHSProperties("", diameter, thickness);
                    }

                    // A case-insensitive one-character prefix that must be followed by a digit,
                    // then diameter and wall thickness. For example, 100 and 4 give 0.1 and 0.004.
                    if (sect.StartsWith(ResourceStrings.Get(111809), true, CultureInfo.CurrentCulture) && char.IsDigit(sect[1]))
                    {
                        parts = sect.Substring(1).Split("x".ToCharArray());
                        double diameter = ParseLength(parts[0], 0.001);
                        double thickness = ParseLength(parts[1], 0.001);
                        return new StructCHSProperties("", diameter, thickness);
                    }

                    // The text gives depth, then start, then end, but they are passed as (depth,
                    // end, start). So 300, 200, 100 become StructTaperProperties("", 0.3, 0.1,
                    // 0.2).
                    if (sect.StartsWith(ResourceStrings.Get(111815)))
                    {
                        parts = sect.Substring(5).Split(ResourceStrings.Get(111900).ToCharArray());
                        double depth = ParseLength(parts[0], 0.001);
                        double start = ParseLength(parts[1], 0.001);
                        double end = ParseLength(parts[2], 0.001);
                        return new StructTaperProperties("", depth, end, start);
                    }

                    // Covers five prefixes. start moves from index 2 to the first digit, and the
                    // loop needs a digit somewhere after it. With five values, the parts are read
                    // as depth, thickness, second thickness, width and edge. ch is whatever the
                    // earlier digit scans left (' ' if none ran), and only '\0' selects the hollow
                    // rectangle. The welded box's inner width is width - 2*(edge + thick), so 300,
                    // 20 and 10 give 0.3 - 2*0.03 = 0.24.
                    if (sect.StartsWith(ResourceStrings.Get(111833)) || sect.StartsWith(ResourceStrings.Get(111838)) || sect.StartsWith(ResourceStrings.Get(111825)) || sect.StartsWith(ResourceStrings.Get(111903)) || sect.StartsWith(ResourceStrings.Get(111851)))
                    {
                        int start = 2;
                        while (!char.IsDigit(sect[start]))
                            start++;
                        parts = sect.Substring(start).Split(ResourceStrings.Get(111900).ToCharArray());
                        if (parts.Length == 5)
                        {
                            double edge = ParseLength(parts[4], 0.001);
                            double thick = ParseLength(parts[1], 0.001);
                            double width = ParseLength(parts[3], 0.001);
                            if (ch == '\0')
                                return new StructRHSProperties("", ParseLength(parts[0], 0.001), width, thick, ParseLength(parts[2], 0.001));
                            return new StructWeldedBox("", ParseLength(parts[0], 0.001), width, width - 2 * (edge + thick), thick, ParseLength(parts[2], 0.001));
                        }
                    }

                    // The last three characters are dropped and the rest is read as diameter x
                    // thickness.
                    if (sect.EndsWith(ResourceStrings.Get(76352)))
                    {
                        parts = sect.Substring(0, sect.Length - 3).Split("x".ToCharArray());
                        double diameter = ParseLength(parts[0], 0.001);
                        double thickness = ParseLength(parts[1], 0.001);
                        return new StructCHSProperties("", diameter, thickness);
                    }
                }

                // As a last try, '*' is treated as the separator: "100*50" becomes "100x50" and is
                // parsed again. The retried text has no '*', so this path cannot recurse a second
                // time.
                string replaced = sect.Replace("*", "x");
                if (string.Compare(replaced, sect, true) != 0)
                    return Parse(replaced);
                return null;
            }

            // Each unit check overrides the ones before it, so when several tokens are present the
            // last matching check wins. The possible factors are 1, 0.001, 0.0254 and
            // 0.30479999999999996. With no token present, 0.001 stays.
            if (parts[1].IndexOf(ResourceStrings.Get(111852), System.StringComparison.CurrentCultureIgnoreCase) >= 0)
                unitScale = 1;
            if (parts[1].IndexOf(ResourceStrings.Get(111840), System.StringComparison.CurrentCultureIgnoreCase) >= 0)
                unitScale = 0.001;
            if (parts[1].IndexOf(ResourceStrings.Get(111867), System.StringComparison.CurrentCultureIgnoreCase) >= 0)
                unitScale = 0.0254;
            if (parts[1].IndexOf(ResourceStrings.Get(111870), System.StringComparison.CurrentCultureIgnoreCase) >= 0)
                unitScale = 0.30479999999999996;

            // type is the text of parts[1] up to the first character of a resource string. Every
            // comparison against it, and against parts[0], ignores case.
            string[] typeParts = parts[1].Split(ResourceStrings.Get(29185).ToCharArray());
            string type = typeParts[0];
            // In this keyword path each type reads its dimensions from parts[2] onward, scaled by
            // unitScale. Too few parts throws IndexOutOfRangeException. A type that matches
            // nothing leaves the block and continues to the lookups below.
            if (string.Compare(ResourceStrings.Get(111857), parts[0], true) == 0)
            {
                if (string.Compare(type, ResourceStrings.Get(111861), true) == 0)
                    return new StructRectProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
                if (string.Compare(type, ResourceStrings.Get(65817), true) == 0)
                    return new StructRHSProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111755), true) == 0)
                    return new StructWeldedBox("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[6], unitScale));
                if (string.Compare(type, ResourceStrings.Get(9246), true) == 0)
                    return new StructCircProperties("", ParseLength(parts[2], unitScale));
                if (string.Compare(type, ResourceStrings.Get(76352), true) == 0)
                    return new StructCHSProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
                if (string.Compare(type, ResourceStrings.Get(116145), true) == 0)
                    return new StructIProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), 0);
                // This type and the one tested at the other explicit null return null without
                // trying the later lookups.
                if (string.Compare(type, ResourceStrings.Get(111759), true) == 0)
                    return null;
                // parts[4] fills both the third and fourth dimension arguments, so this type reads
                // parts[2] to parts[5].
                if (string.Compare(type, ResourceStrings.Get(29784), true) == 0)
                    return new StructTapTeeProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111756), true) == 0)
                    return new StructChannelProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111745), true) == 0)
                    return new StructIProperties("", ParseLength(parts[2], unitScale) * 2, ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale) * 2, ParseLength(parts[5], unitScale), 0);
                if (string.Compare(type, ResourceStrings.Get(9242), true) == 0)
                    return new StructAngleProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111749), true) == 0)
                    return null;
                if (string.Compare(type, ResourceStrings.Get(9244), true) == 0)
                    return new StructAngleProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111770), true) == 0)
                    return new StructTaperProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale));
                // parts[4] is read with int.Parse, which throws on non-integers. A value of 1
                // selects the diamond, and any other integer the ellipse.
                if (string.Compare(type, ResourceStrings.Get(111775), true) == 0)
                {
                    if (int.Parse(parts[4]) == 1)
                        return new StructDiamProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
                    return new StructEllipseProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
                }
                // parts[5] fills two consecutive arguments, so this type reads parts[2] to
                // parts[7]. The later tapered-I type reads one more part, up to parts[8].
                if (string.Compare(type, ResourceStrings.Get(111773), true) == 0)
                    return new StructTapIProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[6], unitScale), ParseLength(parts[7], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111762), true) == 0)
                    return new StructTapTeeProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[6], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111767), true) == 0)
                    return new StructTapAngProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[6], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111764), true) == 0)
                    return new StructTapIProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale), ParseLength(parts[4], unitScale), ParseLength(parts[5], unitScale), ParseLength(parts[6], unitScale), ParseLength(parts[7], unitScale), ParseLength(parts[8], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111785), true) == 0)
                    return new StructRectCircProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
                if (string.Compare(type, ResourceStrings.Get(111790), true) == 0)
                    return new StructEllipseProperties("", ParseLength(parts[2], unitScale), ParseLength(parts[3], unitScale));
            }

            // The user-section parser receives the whole normalised string and the unit factor,
            // not the split parts.
            if (string.Compare(ResourceStrings.Get(111777), parts[0], true) == 0)
                return StructUserSectionParser.Parse(sect, unitScale);

            if (string.Compare(ResourceStrings.Get(111781), parts[0], true) == 0)
            {
                // The library lookup uses parts[1] and parts[2]. It tries first with the flag
                // false, then with it true only if that returns null.
                StructBaseProperties fromLibrary = StructModelBase.mCatalogue.FindSectionInLibrary(parts[1], parts[2], false);
                if (fromLibrary != null)
                    return fromLibrary;
                return StructModelBase.mCatalogue.FindSectionInLibrary(parts[1], parts[2], true);
            }

            // A multi-part text that matched no keyword may still be a catalogue name.
            StructBaseProperties named = StructModelBase.mCatalogue.FindSection(sect);
            if (named != null)
                return named;

            // Each retry removes every '*' (turned into 'x') or every '-'. A '*' retry may itself
            // lead to a '-' retry, but neither can repeat, so the chain of recursions is finite.
            string defR = sect.Replace('*', 'x');
            if (sect != defR)
                return Parse(defR);

            defR = sect.Replace("-", "");
            if (sect != defR)
                return Parse(defR);

            return null;
        }

        //--------------------------------------------------------------
        internal static string FindCatalogueMatch(Rhino.Geometry.Curve curve, double tol, DALSALIO.SectionCatalogue.StructCatalogueCollection.Region region, out StructBaseProperties props)
        {
            // result is never changed, so every path that finds no match returns "" with props set
            // to null.
            string result = "";
            Rhino.Geometry.Plane plane;
            // Only curves lying in a plane within tol are tried. The copy is moved so that plane
            // becomes world XY, which makes the later cross product with the Z axis lie in the
            // outline's plane.
            if (curve.TryGetPlane(out plane, tol))
            {
                Rhino.Geometry.Curve planar = curve.DuplicateCurve();
                planar.Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane));
                // The area centroid is computed once, on the flattened copy, and is the origin of
                // every trial plane below.
                Rhino.Geometry.AreaMassProperties amp = Rhino.Geometry.AreaMassProperties.Compute(planar);
                Rhino.Geometry.PolyCurve poly = planar as Rhino.Geometry.PolyCurve;
                if (poly == null)
                {
                    // A non-polycurve outline is simplified with the document's angle tolerance.
                    // If it reduces to an arc, the method stops with no match.
                    Rhino.Geometry.Curve simplified = CurveUtilities.SimplifyCurve(planar, tol, Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians, false);
                    if (simplified is Rhino.Geometry.ArcCurve)
                    {
                        props = null;
                        return "";
                    }
                    // If simplification does not yield a polycurve, no match is attempted.
                    poly = simplified as Rhino.Geometry.PolyCurve;
                    if (poly == null)
                    {
                        props = null;
                        return "";
                    }
                }

                // directions holds the unit directions already tried. IsParallelTo is non-zero for
                // parallel and antiparallel vectors within angTol, so a rectangle's four edges
                // produce only two trials.
                List<Rhino.Geometry.Vector3d> directions = new List<Rhino.Geometry.Vector3d>();
                double angTol = Rhino.RhinoDoc.ActiveDoc.ModelAngleToleranceRadians;
                for (int segIndex = 0; segIndex < poly.SegmentCount; segIndex++)
                {
                    Rhino.Geometry.Curve segment = poly.SegmentCurve(segIndex);
                    // Curved segments such as fillets give no direction and are skipped.
                    if (!segment.IsLinear(tol))
                        continue;

                    Rhino.Geometry.Vector3d dir = segment.PointAtEnd - segment.PointAtStart;
                    dir.Unitize();
                    bool isNew = true;
                    for (int i = 0; i < directions.Count; i++)
                    {
                        if (dir.IsParallelTo(directions[i], angTol) != 0)
                        {
                            isNew = false;
                            break;
                        }
                    }
                    if (!isNew)
                        continue;

                    Rhino.Geometry.Vector3d perp = Rhino.Geometry.Vector3d.CrossProduct(Rhino.Geometry.Vector3d.ZAxis, dir);
                    // The profile is aligned so dir becomes the X axis. The bounding box then
                    // gives width as its X extent and depth as its Y extent. For a 100 by 200
                    // rectangle drawn at any angle, the trial along its long edge reads width 200
                    // and depth 100.
                    plane = new Rhino.Geometry.Plane(amp.Centroid, dir, perp);
                    Rhino.Geometry.PolyCurve aligned = poly.DuplicatePolyCurve();
                    aligned.Transform(Rhino.Geometry.Transform.ChangeBasis(Rhino.Geometry.Plane.WorldXY, plane));
                    Rhino.Geometry.BoundingBox bbox = aligned.GetBoundingBox(true);
                    StructIProperties trial = new StructIProperties("", bbox.Max.Y - bbox.Min.Y, bbox.Max.X - bbox.Min.X, 0.005, 0.005, 0);
                    string name = StructModelBase.mCatalogue.MatchSection(trial, tol, region);
                    if (name != "")
                    {
                        props = trial;
                        return name;
                    }
                    // A direction is added only after its match failed, so the same direction is
                    // not measured twice.
                    directions.Add(dir);
                }
            }
            props = null;
            return result;
        }

        //--------------------------------------------------------------
        public override string ToString()
        {
            return mName;
        }

        //--------------------------------------------------------------
        internal StructBaseProperties Duplicate()
        {
            // `is` is also true for subclasses, so a type tested earlier captures any of its
            // subclasses tested later. A new subclass must be placed above its base in this chain.
            // Any type not listed returns null.
            StructBaseProperties copy = null;
            if (this is StructAngleProperties)
                copy = new StructAngleProperties((StructAngleProperties)this);
            else if (this is StructChannelProperties)
                copy = new StructChannelProperties((StructChannelProperties)this);
            else if (this is StructCHSProperties)
                copy = new StructCHSProperties((StructCHSProperties)this);
            else if (this is StructCircProperties)
                copy = new StructCircProperties((StructCircProperties)this);
            else if (this is StructCProperties)
                copy = new StructCProperties((StructCProperties)this);
            else if (this is StructDiamProperties)
                copy = new StructDiamProperties((StructDiamProperties)this);
            else if (this is StructEllipseProperties)
                copy = new StructEllipseProperties((StructEllipseProperties)this);
            else if (this is StructINUFlange)
                copy = new StructINUFlange((StructINUFlange)this);
            else if (this is StructIProperties)
                copy = new StructIProperties((StructIProperties)this);
            else if (this is StructRectCircProperties)
                copy = new StructRectCircProperties((StructRectCircProperties)this);
            else if (this is StructRectProperties)
                copy = new StructRectProperties((StructRectProperties)this);
            else if (this is StructRHSProperties)
                copy = new StructRHSProperties((StructRHSProperties)this);
            else if (this is StructTapAngProperties)
                copy = new StructTapAngProperties((StructTapAngProperties)this);
            else if (this is StructTaperProperties)
                copy = new StructTaperProperties((StructTaperProperties)this);
            else if (this is StructTapIProperties)
                copy = new StructTapIProperties((StructTapIProperties)this);
            else if (this is StructTapTeeProperties)
                copy = new StructTapTeeProperties((StructTapTeeProperties)this);
            else if (this is StructUserCurveProperties)
                copy = new StructUserCurveProperties((StructUserCurveProperties)this);
            else if (this is StructGenericProperties)
                copy = new StructGenericProperties((StructGenericProperties)this);
            else if (this is StructCompositeProperties)
                copy = new StructCompositeProperties((StructCompositeProperties)this);
            else if (this is StructZProperties)
                copy = new StructZProperties((StructZProperties)this);
            return copy;
        }

        //--------------------------------------------------------------
        public virtual StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            // The base versions of extrapSect2d, scale and GetSectionData return null, and
            // UpdateSection does nothing. Callers must allow for null from types that do not
            // override them.
            return null;
        }

        public virtual StructBaseProperties extrapSect2d(double scale)
        {
            return null;
        }

        public virtual StructBaseProperties scale(double scale)
        {
            return null;
        }

        internal virtual SectionProfileData GetSectionData()
        {
            return null;
        }

        internal virtual void UpdateSection()
        {
        }

        //--------------------------------------------------------------
        public bool Rotate(double radAng, bool setVectors)
        {
            // Rotate and ApplyTransform act only on geometry that already exists and never call
            // genGeomXSect. false means nothing was changed because mGeom is null.
            if (mGeom == null)
                return false;
            mGeom.Rotate(radAng, setVectors);
            return true;
        }

        public bool ApplyTransform(Rhino.Geometry.Transform xform)
        {
            if (mGeom == null)
                return false;
            mGeom.ApplyTransform(xform);
            return true;
        }

        //--------------------------------------------------------------
        public Rhino.Geometry.Brep GetBrepSect(InsertPoint ip, bool fillets)
        {
            // GetBrepSect, GetBrep and getMesh return mGeom's results directly, without lazy
            // generation or CAD scaling. They give null until Face, Profile,
            // getOuterProfileCurveSI or a subclass has built mGeom.
            if (mGeom == null)
                return null;
            return mGeom.GetBrepSect(ip, fillets);
        }

        public Rhino.Geometry.Brep GetBrep(InsertPoint ip, bool cap, bool fillets)
        {
            if (mGeom == null)
                return null;
            return mGeom.GetBrep(ip, cap, fillets);
        }

        public Rhino.Geometry.Mesh getMesh(InsertPoint ip, bool cap, bool fillets)
        {
            if (mGeom == null)
                return null;
            return mGeom.GetMesh(ip, cap, fillets);
        }

        public List<Rhino.Geometry.Curve> getProfileCurvesSI(InsertPoint ip, bool fillets)
        {
            // Returns mGeom's list of profile curves, or null while no geometry exists; this
            // method does not generate geometry.
            if (mGeom != null)
                return mGeom.getProfileCurves(ip, fillets);
            return null;
        }

        public Rhino.Geometry.Curve getOuterProfileCurveSI(InsertPoint ip, bool fillets)
        {
            // The document's absolute tolerance is converted with GGRhino.mScaleFromCAD before
            // generation, so the tolerance is in the same units as the unscaled curve returned.
            if (mGeom == null)
                genGeomXSect(Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * DALSALIO.DALSALIORhino.GGRhino.mScaleFromCAD);
            if (mGeom != null)
                return mGeom.GetOuterProfileCurve(ip, fillets);
            return null;
        }

        //--------------------------------------------------------------
        internal virtual SectionProfileData GetAnalysisData()
        {
            // By default GetAnalysisData gives null, and CanTransform and both IsEquivalent
            // overloads give false, so no transform or equivalence is accepted unless a subclass
            // overrides them.
            return null;
        }

        internal virtual bool CanTransform(Rhino.Geometry.Transform xform, double tol)
        {
            return false;
        }

        internal virtual bool IsEquivalent(StructBaseProperties other, double tol)
        {
            return false;
        }

        internal virtual bool IsEquivalent(IStructProfile other, double tol)
        {
            return false;
        }

        //--------------------------------------------------------------
        internal bool MatchesName(string name, bool allowVersionSuffix)
        {
            // A case-insensitive exact match is tried first.
            if (string.Compare(name, mName, true) == 0)
                return true;

            int len = mName.Length;
            // When allowVersionSuffix is set and mName is longer than five characters ending in
            // '.' plus a digit, those two characters may be dropped. For example, mName "AB123.2"
            // then matches name "ab123".
            if (allowVersionSuffix && len > 5 && mName[len - 2] == '.' && char.IsDigit(mName[len - 1]) && string.Compare(name, mName.Substring(0, len - 2), true) == 0)
                return true;

            // Each scan moves left while the tail still parses as a number and keeps the longest
            // value parsed, stopping at the first failure. "AB200" reads 200 and stops at index 1.
            // NumberStyles.Any accepts leading white space, so "AB 200.0" reads 200 and also stops
            // at index 1.
            int nameIndex = name.Length - 1;
            int ownIndex = len - 1;
            double value;
            double nameNumber = -1;
            double ownNumber = -1;
            for (; nameIndex >= 0; nameIndex--)
            {
                if (!double.TryParse(name.Substring(nameIndex, name.Length - nameIndex), NumberStyles.Any, ggBasic.NumberInfo, out value))
                    break;
                nameNumber = value;
            }
            // A name with no trailing number, or one that parses as negative, leaves -1 or a
            // negative value and cannot match by number.
            if (nameNumber < 0)
                return false;

            for (; ownIndex >= 0; ownIndex--)
            {
                if (!double.TryParse(mName.Substring(ownIndex, len - ownIndex), NumberStyles.Any, ggBasic.NumberInfo, out value))
                    break;
                ownNumber = value;
            }
            if (ownNumber < 0)
                return false;
            // The two numbers must agree within 0.001, and the text before them must match
            // ignoring case. So "AB200" matches an mName of "ab 200.0", since both give prefix
            // "AB" and value 200.
            if (System.Math.Abs(nameNumber - ownNumber) > 0.001)
                return false;
            // The substring lengths are one past the stop indices, so the prefixes include the
            // character that ended each number scan.
            if (string.Compare(name.Substring(0, nameIndex + 1), mName.Substring(0, ownIndex + 1), true) == 0 && System.Math.Abs(nameNumber - ownNumber) < 1)
                return true;
            return false;
        }

        //--------------------------------------------------------------
        public virtual void genGeomXSect(double tol)
        {
        }

        public virtual double getWidth()
        {
            // getWidth and getDepth dereference mGeom without a check, so geometry must be built
            // first. Width is the geometry's Y height and depth its Z height.
            return mGeom.GetHeightY();
        }

        public virtual double getDepth()
        {
            return mGeom.GetHeightZ();
        }

        internal virtual bool meshSection(double len, ref Rhino.Geometry.Mesh mesh3d, ref Rhino.Geometry.Mesh mesh3dNoCap, ref Rhino.Geometry.Mesh mesh3dNoFillet, ref Rhino.Geometry.Mesh mesh3dNoCapNoFillet)
        {
            // The base meshSection returns false and leaves all four ref meshes as they were.
            return false;
        }

        protected internal GeomXsect calcXSectFromCurve(List<Rhino.Geometry.Curve> curves, List<Rhino.Geometry.Curve> noFillets, double tol)
        {
            Rhino.Geometry.Mesh mesh3d = null;
            Rhino.Geometry.Mesh mesh3dNoCap = null;
            Rhino.Geometry.Mesh mesh3dNoFillet = null;
            Rhino.Geometry.Mesh mesh3dNoCapNoFillet = null;
            // The four ref meshes are filled by the virtual meshSection for a unit length; in this
            // class they stay null. They must be produced before GeomXsect is constructed, and
            // BuildGeometry then adds the curve geometry at tol.
            meshSection(1, ref mesh3d, ref mesh3dNoCap, ref mesh3dNoFillet, ref mesh3dNoCapNoFillet);
            GeomXsect geom = new GeomXsect(mName, mesh3d, mesh3dNoCap, mesh3dNoFillet, mesh3dNoCapNoFillet);
            geom.BuildGeometry(curves, noFillets, tol);
            return geom;
        }

        internal virtual DALSALIO.IFC.IfcProfileDef getIFC(DALSALIO.IFC.STPModelData md, string name, List<int> genData)
        {
            // The base getIFC returns null.
            return null;
        }

        //--------------------------------------------------------------
        internal static StructBaseProperties FromProfile(IStructProfile profile)
        {
            // The interfaces are tested in this order and the first match wins. An object
            // implementing both the tube and the solid-circle interface becomes a tube. Unmatched
            // profiles return null, and every result gets an empty name.
            IStructCHSProfile chs = profile as IStructCHSProfile;
            if (chs != null)
                return new StructCHSProperties("", chs.Diameter, chs.WallThickness);

            IStructCircProfile circ = profile as IStructCircProfile;
            if (circ != null)
                return new StructCircProperties("", circ.Diameter);

            IStructIProfile iSect = profile as IStructIProfile;
            if (iSect != null)
                return new StructIProperties("", iSect.Height, iSect.Width, iSect.WebThickness, iSect.FlangeThickness, iSect.FilletRadius);

            IStructAngleProfile angle = profile as IStructAngleProfile;
            if (angle != null)
                return new StructAngleProperties("", angle.Height, angle.Width, angle.FlangeThickness, angle.FilletRadius);

            IStructRHSProfile rhs = profile as IStructRHSProfile;
            // The hollow rectangle receives CornerRadius and, as its last argument, CornerRadius
            // plus FlangeThickness. A corner radius of 5 with a flange of 8 gives 13.
            if (rhs != null)
                return new StructRHSProperties("", rhs.Height, rhs.Width, rhs.WebThickness, rhs.FlangeThickness, rhs.CornerRadius, rhs.CornerRadius + rhs.FlangeThickness);

            IStructRectProfile rect = profile as IStructRectProfile;
            if (rect != null)
                return new StructRectProperties("", rect.Height, rect.Width);

            IStructChannelProfile channel = profile as IStructChannelProfile;
            if (channel != null)
                return new StructChannelProperties("", channel.Height, channel.Width, channel.WebThickness, channel.FlangeThickness, channel.FilletRadius, channel.EdgeRadius);

            return null;
        }

        //--------------------------------------------------------------
        public class StructSectMesh
        {
            /// <summary>
            /// The three lists are stored as the caller's references, not copies, so Transform
            /// changes the caller's point list as well.
            /// </summary>
            public List<Rhino.Geometry.Point3d> mFacePoints;
            public List<int> mFaceConns;
            public List<int> mSideConns;

            public StructSectMesh(List<Rhino.Geometry.Point3d> facePoints, List<int> faceConn, List<int> sideConn)
            {
                mFacePoints = facePoints;
                mFaceConns = faceConn;
                mSideConns = sideConn;
            }

            public void Transform(Rhino.Geometry.Transform xform)
            {
                // Point3d is a value type, so each point is read, transformed and written back;
                // transforming pt alone would leave the list unchanged. The connection lists only
                // index points, so they need no change.
                int count = mFacePoints.Count;
                for (int i = 0; i < count; i++)
                {
                    Rhino.Geometry.Point3d pt = mFacePoints[i];
                    pt.Transform(xform);
                    mFacePoints[i] = pt;
                }
            }
        }
    }
}
