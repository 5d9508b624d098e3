using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Rhino;
using Rhino.Geometry;

using DALSALIO.Structure.Props;

using DALSALIO.IFC;

namespace DALSALIO.Structure.Props 
{
    public class StructIProperties: StructBasePropertiesTypPerim, IStructIProfile, IStructTypFillet
    {
        /// <summary>
        /// Radius of the four web-to-flange fillets; zero gives sharp inner corners in the outline
        /// and mesh code below.
        /// </summary>
        internal double RootRadius;
        /// <summary>
        /// Always zero: the flange tips carry no rounding, and getIFC passes this value on.
        /// </summary>
        public double EdgeRadius {
            get {
                return 0;
            }
        } 
        /// <summary>
        /// Exposes RootRadius under the interface name read by the IStructIProfile constructor and
        /// by getIFC.
        /// </summary>
        public double FilletRadius {
            get {
                return RootRadius;
            }
        } 
        internal StructPropSec.TYPE ProfileType = StructPropSec.TYPE.WELDED;
        public StructIProperties() : base("") { }
        /// <summary>
        /// Only RootRadius is copied here; every other value is left to the base copy constructor.
        /// </summary>
        public StructIProperties(StructIProperties p): base(p){
            RootRadius = p.RootRadius;
        }

        public StructIProperties(IStructIProfile p): base("") {
            h = p.Height;
            b = p.Width;
            tf = p.FlangeThickness;
            tw = p.WebThickness;
            RootRadius = p.FilletRadius;
        }

        /// <summary>
        /// Each property is computed only while still zero, so zero means unset and values supplied
        /// by the dims constructor are kept. Example with h=200, b=100, tf=10, tw=6 and radius 0: A
        /// = 2·100·10 + 6·180 = 3080, Iyy = (100·200³ − 94·180³)/12 ≈ 20 982 667, It = (2·100·10³ +
        /// 190·6³)/3 ≈ 80 347.
        /// </summary>
        internal override void ComputeSectionProperties(){
            if (A == 0)
            {
                // Two flanges plus the web between them, plus four fillet corner areas, each the
                // radius squared times a fixed factor.
                A = 2*b*tf + tw * (h - 2*tf) + 4*(Math.Pow(FilletRadius,2) * 0.21460183660255172);
            }
            // Calculate Iyy
            if (Iyy == 0)
            {
                // Outer b×h rectangle minus the two voids beside the web, which together measure
                // (b−tw) by (h−2tf); fillets are not included.
                this.Iyy = (b * Math.Pow(h, 3) - (b - tw) * Math.Pow(h - 2*tf, 3)) / 12;
            }
            if (Izz == 0)
            {
                // Both flanges bending about their own axis plus the web strip; the fillets are
                // left out here as in Iyy and It.
                this.Izz = (2 * tf * Math.Pow(b, 3) + (h - 2*tf) * Math.Pow(tw, 3)) / 12; 
            }
            if (It == 0)
            {
                // Thin-wall torsion sum of length·t³/3 over both flanges and the web, taking the
                // web length as h−tf, the distance between flange mid-planes.
                this.It = (2 * b * Math.Pow(tf, 3) + (h - tf) * Math.Pow(tw, 3)) / 3;
            }
            if (Asz == 0)
            {
                // Shear area for Z shear from the web over the same h−tf length times a fixed
                // factor; the example gives 6·190 = 1140 before the factor.
                Asz = 0.8616666666666667 * tw * (h - tf);
            }
            if (Asy == 0) {
                // Shear area for Y shear from both flanges, 2·b·tf, times a fixed factor.
                Asy = 0.8333333333333334 * tf * 2*b;
            }
        }

        /// <summary>
        /// Parameters come in depth, width, web, flange order, the same order ToString prints them
        /// in.
        /// </summary>
        public StructIProperties(string name, double depth, double width, double webThick, double FlangeThick, double rootRadius) : base(name)
        {
            h = depth;
            b = width;
            tw = webThick;
            tf = FlangeThick;
            RootRadius = rootRadius;
        }

        // construct by dimensions
        public StructIProperties(string name, double[] dims) : base(name)
        {
            // 0 weight,
            // 1 Depth / height
            // 2 width
            // 3 Thickness of web
            // 4 Thickness of Flange
            // 5 Root Radius (rz)
            // 6 Area of cross section about z axis
            // 7 Section moduli The moment of inertia about the y axis
            // 8 section modului y
            // 9 plastic section modului y
            // 10 Radius of Gyration about the x axis (ry)
            // 11 Area of web
            // 12 The moment of inertia about the z axis
            // 13 section modului z
            // 14 plastic section modului z
            // 15 Radius of Gyration about the y axis (rz)
            // 16 ss
            // 17 polar moment of inertia
            // 18 Iw

            weight = dims[0];
            // Indices 0 to 5 must always be present; a shorter array throws
            // IndexOutOfRangeException.
            h = dims[1];
            b = dims[2];
            tw = dims[3];
            tf = dims[4];
            RootRadius = dims[5];
            // Any longer array must hold all nineteen entries, since the block reads through index
            // 18; any nonzero value set here is left alone by ComputeSectionProperties.
            if (dims.Length > 6)
            {
                A = dims[6];
                Iyy = dims[7];
                Welyy = dims[8];
                Wplyy = dims[9];
                iy = dims[10];
                // Entry 11 fills Avz; Asz and Asy are not read from the table, so
                // ComputeSectionProperties still derives them.
                Avz = dims[11];
                Izz = dims[12];
                Welzz = dims[13];
                Wplzz = dims[14];
                iz = dims[15];
                ss = dims[16];
                It = dims[17];
                Iw = dims[18];
            }
        }

        /// <summary>
        /// Linearly interpolates height and width between this section and sect2: scale 0 gives
        /// this, 1 gives sect2, and values outside that range extrapolate. Thicknesses and radius
        /// come from this section only. Example: h=200, sc2.h=300 and scale 0.5 give 250.
        /// </summary>
        public override StructBaseProperties extrapSect2d(StructBaseProperties sect2, double scale)
        {
            StructIProperties sc2 = (StructIProperties)sect2;
            double scaleHeight = h + (sc2.h - h) * scale;
            double scaleWidth = b + (sc2.b - b) * scale;
            return new StructIProperties("", scaleHeight, scaleWidth, tw, tf, RootRadius);
        }


        /// <summary>
        /// Scales only height and width; web, flange and radius stay fixed, so scale 2 on 200×100
        /// gives 400×200 with the same plate thicknesses.
        /// </summary>
        public override StructBaseProperties extrapSect2d(double scale)
        {
            return new StructIProperties("", h * scale, b * scale, tw, tf, RootRadius);
        }

        /// <summary>
        /// Unlike extrapSect2d, scales every dimension, thicknesses and root radius included, and
        /// drops the name.
        /// </summary>
        public override StructBaseProperties scale(double scale)
        {
            return new StructIProperties("", h * scale, b * scale, tw * scale, tf*scale, RootRadius*scale);
        }

        

        /// <summary>
        /// Outer flange faces lie at ±h/2; with h=200 and tf=10 the inner faces sit at 90 and −90.
        /// </summary>
        internal override SectionExtents GetDepthExtents() {
            SectionExtents mm=new SectionExtents();
            double ww = h/ 2;
            mm.max =  ww; 
            mm.min = -h/2;  
            // innerFaces holds the inner faces of the two flanges.
            mm.innerFaces = new double[] { h/ 2 - tf, -h/ 2 + tf };
            return mm;
        }

        /// <summary>
        /// Flange tips lie at ±b/2.
        /// </summary>
        internal override SectionExtents GetWidthExtents() {
            SectionExtents mm=new SectionExtents();
            double ww = b/ 2;
            mm.max =  ww; 
            mm.min = -b/2;
            // innerFaces holds the two faces of the web.
            mm.innerFaces = new double[] { tw /2, - tw  / 2 };
            return mm;
        }
        
        /// <summary>
        /// Builds two closed outlines at x = 0: a PolyCurve with three-point arcs in the fillets,
        /// and a PolylineCurve through the same corner points with straight chords in place of the
        /// arcs. Both start at the lower end of the +Y web face, go up it, round the top flange,
        /// down the −Y web face and round the bottom flange back to the start; both go to
        /// calcXSectFromCurve.
        /// </summary>
        public override void genGeomXSect(double tol) {
        /* Complicated, 12 nodes plus four fillet arcs and an extra wiggle to make lapply work ! */
            Point3d pt, midpt, endpt;
            Arc arc1;
            ArcCurve arcCrv;
            PolyCurve plCrv = new PolyCurve();
            // Each arc's middle point is placed gap inward in both Y and Z from the corner where
            // the web face meets the flange face.
            double gap = RootRadius * MathConstants.SqrtTwoReciprocalGap;
            
            // lownode is also where the last arc ends, so the PolyCurve closes on it.
            Point3d lownode = new Point3d(0 , tw /2, -h / 2 +  tf + RootRadius);
            pt = new Point3d( 0 , tw/2, h/2 - tf - RootRadius);
            LineCurve lc = new LineCurve(lownode, pt);
            Boolean apRet = plCrv.Append(lc);    // right side of web

            // With a zero radius the arc is skipped and endpt takes pt, so the next line starts
            // where the web line ended.
            if (RootRadius > 0) {
                midpt = new Point3d(0, tw /2 + gap, h / 2 - tf - gap);
                endpt = new Point3d(0, tw /2 + RootRadius, h / 2 - tf);
                arc1 = new Arc(pt, midpt, endpt);              // upper right web fillet
                arcCrv = new ArcCurve(arc1);
                plCrv.Append(arcCrv);
            } else
                endpt = pt;

            plCrv.Append(new LineCurve(endpt, new Point3d(0 , b /2 , h / 2 - tf)));
            plCrv.Append(new LineCurve(new Point3d(0,  b /2 , h / 2 - tf), new Point3d(0 , b /2 , h / 2)));
            plCrv.Append(new LineCurve(new Point3d(0 , b /2,  h / 2) ,new Point3d( 0, - b/2,  h / 2 )));
            plCrv.Append(new LineCurve(new Point3d(0 , -b /2 , h / 2) ,new Point3d( 0 , -b /2 , h / 2 - tf)));
            pt = new Point3d(0, - tw /2 - RootRadius, h / 2 - tf);
            // pt is the start of the upper −Y fillet, RootRadius out from the web face along the
            // flange underside.
            plCrv.Append(new LineCurve(new Point3d(0 , -b /2 , h / 2 - tf), pt));// top flange

            if (RootRadius > 0) {
                midpt = new Point3d(0, -tw/2 - gap, h / 2 - tf - gap);
                endpt = new Point3d(0, -tw/2, h/2 - tf - RootRadius);
                arc1 = new Arc(pt, midpt, endpt);
                arcCrv = new ArcCurve(arc1);
                plCrv.Append(arcCrv);
            } else
                endpt = pt;

            pt = new Point3d(0, -tw/2, -h / 2 + tf + RootRadius);
            plCrv.Append(new LineCurve(endpt, pt));
            
            if (RootRadius > 0) {
                midpt = new Point3d(0 , - tw /2 - gap, -h/2 +tf + gap);
                endpt = new Point3d(0, - tw /2 - RootRadius, -h/2 + tf);
                arc1 = new Arc(pt, midpt, endpt);
                arcCrv = new ArcCurve(arc1);
                plCrv.Append(arcCrv);
            } else
                endpt = pt;

            plCrv.Append(new LineCurve(endpt, new Point3d(0 , -b /2, -h / 2 + tf)));
            
            plCrv.Append(new LineCurve(new Point3d(0 , -b/2, -h / 2 + tf) ,new Point3d( 0, -b /2, -h / 2)));
            plCrv.Append(new LineCurve(new Point3d(0, -b/2, -h / 2) ,new Point3d(0,b/2, -h / 2)));
            plCrv.Append(new LineCurve(new Point3d(0, b /2, -h / 2), new Point3d(0, b/2, -h / 2 + tf)));
            pt = new Point3d(0, tw /2 + RootRadius, -h / 2 + tf);
            plCrv.Append(new LineCurve(new Point3d(0, b /2, -h / 2 + tf), pt));

            // The last fillet needs no else branch: with a zero radius pt already equals lownode,
            // so the outline is closed either way.
            if (RootRadius > 0) {
                midpt = new Point3d(0, tw /2 + gap, -h/2 + tf + gap);
                arc1 = new Arc(pt, midpt, new Point3d(0 , tw/2, -h/2 + tf + RootRadius)); 
                arcCrv = new ArcCurve(arc1);
                plCrv.Append(arcCrv);
            }
            List<Curve> xsCrvs = new List<Curve>();
            xsCrvs.Add(plCrv);

            // Points follow the PolyCurve's corners in the same order; each radius check skips a
            // point that would repeat the previous one when RootRadius is zero, since tw/2 + 0
            // equals tw/2.
            Polyline poly = new Polyline();
            poly.Add(new Point3d( 0 , tw/2, -h/2 + tf + RootRadius));
            poly.Add(new Point3d( 0 , tw/2, h/2 - tf - RootRadius));

            if (RootRadius > 0) {
                poly.Add(new Point3d(0 , tw /2 + RootRadius, h / 2 - tf));  
            }

            poly.Add(new Point3d(0 , b/2, h/2 - tf));  

            poly.Add(new Point3d(0 , b/2,  h/2 ));   
            poly.Add(new Point3d(0 , -b/2, h/2));

            poly.Add(new Point3d(0, -b /2, h/2 - tf));
            poly.Add(new Point3d(0, -tw/2 - RootRadius, h /2 -  tf));
            
            if (RootRadius > 0) {                   
                poly.Add(new Point3d(0, -tw/2, h/2 - tf - RootRadius));
            }
            poly.Add(new Point3d(0, -tw/2, -h/2 + tf + RootRadius));          

            if (RootRadius > 0) {
                poly.Add(new Point3d(0, -tw/2 - RootRadius, -h/2 + tf));
            }

            poly.Add(new Point3d(0 , -b/2 , -h/2 + tf)); 

            poly.Add(new Point3d(0 , -b/2, -h/2));   
            poly.Add(new Point3d(0 , b/2, -h/2));

            poly.Add(new Point3d(0, b/2, -h/2 + tf));
            poly.Add(new Point3d(0, tw /2 + RootRadius, -h /2 +  tf));

            if (RootRadius > 0) {    
                // Closes the polyline on its first point; with a zero radius the previous point
                // already coincides with it.
                poly.Add(new Point3d(0, tw/2, -h/2 + tf + RootRadius));
            }
            
            PolylineCurve wiggleCurve = new PolylineCurve(poly);


            mGeom = calcXSectFromCurve(xsCrvs, new List<Curve>{wiggleCurve}, tol); 	     // the wiggle essential to make lapply work!
        }

        //! mesh of rib along x 
        internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet)
        {
            // Builds four extruded meshes of length len, with and without end caps, and with the
            // fillets either replaced by straight chamfers or left out; the method always returns
            // true.
            double halfWid = b / 2;
            double halfHt = h / 2;
            double halfTw = tw / 2;
            double innerFlan = h/2 - tf;
            
            
            // This is the "I" shape section without fillets
            List<Point3d>  allvertices = new List<Point3d>(12) {
                new Point3d(0, -halfWid, halfHt), 
                new Point3d(0, halfWid, halfHt), 
                new Point3d(0, halfWid, innerFlan),        // end top left flange
                new Point3d(0, halfTw, innerFlan),  	// end web fillet
                new Point3d(0, halfTw, -innerFlan),  	// end lower web fillet
                new Point3d(0, halfWid, -innerFlan),	// end lower left flange
                new Point3d(0, halfWid, -halfHt), 
                new Point3d(0, -halfWid, -halfHt),  	
                new Point3d(0, -halfWid, -innerFlan),	// end lower right flange
                new Point3d(0, -halfTw, -innerFlan),	// end lower web fillet
                new Point3d(0, -halfTw, innerFlan),  	// end upper web fillet
                new Point3d(0, -halfWid, innerFlan) 	// end upper left flange
            };
            // Read in groups of four, the indices outline the top flange (0,1,2,11), the web
            // (10,3,4,9) and the bottom flange (8,5,6,7).
            List<int> allcapints = new List<int>(new int[] { 0 ,1 ,2 , 11, 10 ,3, 4 ,9 ,8 ,5 ,6 ,7}); // leave the fillets

            // Consecutive pairs link each vertex to the next, with 11,0 closing the loop.
            List<int> edgedata = new List<int>(new int[] {
                0,1, 1,2, 2,3, 3,4, 4,5, 5,6, 6,7, 7,8, 8,9, 9,10, 10,11, 11,0
            });

            StructSectMesh ssm = new StructSectMesh(allvertices, allcapints, edgedata);
            mesh3dNoFillet = GeomXsect.CreateMeshFromSection(ssm, len);

            // An empty cap list yields the uncapped variant of the same outline.
            ssm = new StructSectMesh(allvertices, new List<int>(), edgedata);
            mesh3dNoCapNoFillet = GeomXsect.CreateMeshFromSection(ssm, len);

            // With no fillet the fillet outputs get copies of the plain meshes, so no two out
            // parameters share one Mesh object.
            if (RootRadius == 0)
            {
                mesh3dNoCap = mesh3dNoCapNoFillet.DuplicateMesh();
                mesh3d = mesh3dNoFillet.DuplicateMesh();
                return true;
            }

            // This is a version of the "I" shape section but with node doubling to allow Nurbs / arcs in the fillets without problem lapplying
            // and adding additional two nodes to the web, with the addtional nodes done to make a RHINO MESH out of the fillet.
            double dwid = RootRadius + halfTw;  // web increase because of fillet
            double inFlan = halfHt - RootRadius - tf;   // flange shrink because of fillet
            // Each fillet becomes a straight chamfer from (dwid, innerFlan) on the flange face to
            // (halfTw, inFlan) on the web face; tw=6, r=12, h=200 and tf=10 give (15, 90) to (3,
            // 78).
            allvertices = new List<Point3d>(16) {
                new Point3d(0, -halfWid, halfHt),
                new Point3d(0, halfWid, halfHt),
                new Point3d(0, halfWid, innerFlan),
                new Point3d(0, dwid, innerFlan),
                new Point3d(0, halfTw,  inFlan),
                new Point3d(0, halfTw, -inFlan),
                new Point3d(0, dwid, -innerFlan),
                new Point3d(0, halfWid, -innerFlan),
                new Point3d(0, halfWid, -halfHt),
                new Point3d(0, -halfWid, -halfHt),
                new Point3d(0, -halfWid, -innerFlan),
                new Point3d(0, -dwid, -innerFlan),
                new Point3d(0, -halfTw, -inFlan),
                new Point3d(0, -halfTw, inFlan),
                new Point3d(0, -dwid, innerFlan),
                new Point3d(0, -halfWid, innerFlan)
            };
            // Five groups of four: top flange 0,1,2,15, upper chamfer band 14,3,4,13, web
            // 13,4,5,12, lower chamfer band 12,5,6,11 and bottom flange 10,7,8,9; shared indices
            // join the bands without extra vertices.
            allcapints = new List<int>(new int[] { 0 ,1 ,2 , 15, 14 ,3, 4, 13, 13, 4, 5, 12, 12, 5, 6, 11, 10 ,7 ,8 ,9 });            
            // Same closed loop as before, now over sixteen vertices, with 15,0 closing it.
            edgedata = new List<int>(new int[] {
                0,1, 1,2, 2,3, 3,4, 4,5, 5,6, 6,7, 7,8, 8,9, 9,10, 10,11, 11,12, 12,13, 13,14, 14,15, 15,0
            });
            
            ssm = new StructSectMesh(allvertices, allcapints, edgedata);
            mesh3d = GeomXsect.CreateMeshFromSection(ssm, len);

            ssm = new StructSectMesh(allvertices, new List<int>(), edgedata);
            mesh3dNoCap = GeomXsect.CreateMeshFromSection(ssm, len);
            
            return true;
        }

        public override String ToString() {
            // A generated label is used only when no real name is set.
            if (haveRealName)
                return mName;
            
            // Prints height, width, web and flange thickness joined by the multiplication sign and
            // formatted with ggBasic.NumberInfo; the root radius is not shown.
            return "I " + h.ToString(ggBasic.NumberInfo) + "\u00D7" + b.ToString(ggBasic.NumberInfo) + "\u00D7" + tw.ToString(ggBasic.NumberInfo) + "\u00D7" + tf.ToString(ggBasic.NumberInfo); 
        }

        /// <summary>
        /// Exports an IFC I-shape profile carrying the fillet radius and the always-zero edge
        /// radius, with gam passed as zero.
        /// </summary>
        internal override DALSALIO.IFC.IfcProfileDef getIFC(STPModelData md, string name, List<int> genData) {
            double gam = 0;
            return new DALSALIO.IFC.IfcIShapeProfileDef(md, name, h, b, tw, tf, FilletRadius, EdgeRadius, gam, genData);
        }

    }
}
