/*
 * Describes a welded box section: two flanges of full width joined by two webs whose outer faces
 * sit mGapWebs/2 + tw from the centre line, leaving a closed void between the webs. The section
 * lies in the plane x = 0, with Y across the width and Z over the depth. getPerims builds the
 * outer outline and the void outline, which feed the cross-section geometry and the IFC profile.
 * meshSection rebuilds the same points by index to produce four meshes, with and without end caps
 * and the void.
 */
using System.Collections.Generic;
using Rhino;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Structure.Props;

namespace DALSALIO.Structure.Props
{
    public class StructWeldedBox : StructRHSProperties
    {
        /// <summary>
        /// Clear distance between the inner faces of the two webs; it also sets where the webs sit,
        /// since the flanges overhang the webs' outer faces.
        /// </summary>
        internal double mGapWebs;
        public StructWeldedBox(string name, double depth, double widthFlange, double gapWebs, double thickWeb, double thickFlange) : base(name, depth, widthFlange, thickWeb, thickFlange) {
            mGapWebs = gapWebs;
        }

        public override string ToString( ) {
            // Fields follow the constructor order after the name and are formatted with
            // ggBasic.NumberInfo, giving the form WELDBOX,depth,width,gap,tw,tf.
            return "WELDBOX," + this.mDepth.ToString(ggBasic.NumberInfo) +"," +this.mWidth.ToString(ggBasic.NumberInfo) + "," +this.mGapWebs.ToString(ggBasic.NumberInfo) + "," + this.tw.ToString(ggBasic.NumberInfo) + "," + this.tf.ToString(ggBasic.NumberInfo);
        }

        /// <summary>
        /// Example: depth 400, width 200, gap 150, tw 10, tf 20 gives hg 100, hd 200, O_tw 85, otf
        /// 180, wt 75, so each flange tip overhangs the web by 15.
        /// </summary>
        Polyline[] getPerims( ) {
            double hg = this.mWidth / 2.0;
            double hd = this.mDepth / 2.0;
            double O_tw = this.mGapWebs / 2.0 + this.tw;
            double otf = this.mDepth / 2.0 - this.tf;
            double wt = this.mGapWebs / 2.0;

            List<Point3d> pts1 = new List<Point3d>();
            // The outer outline runs round the top flange, down the right web face, round the
            // bottom flange and back, and closes by repeating its first point.
            pts1.Add(new Point3d(0, -hg, hd));
            pts1.Add(new Point3d(0, hg, hd));
            pts1.Add(new Point3d(0, hg, otf));
            pts1.Add(new Point3d(0, O_tw, otf));
            pts1.Add(new Point3d(0, O_tw, -otf));
            pts1.Add(new Point3d(0, hg, -otf));
            pts1.Add(new Point3d(0, hg, -hd));
            pts1.Add(new Point3d(0, -hg, -hd));
            pts1.Add(new Point3d(0, -hg, -otf));
            pts1.Add(new Point3d(0, -O_tw, -otf));
            pts1.Add(new Point3d(0, -O_tw, otf));
            pts1.Add(new Point3d(0, -hg, otf));
            pts1.Add(new Point3d(0, -hg, hd));
            Polyline p1 = new Polyline(pts1);

            pts1 = new List<Point3d>();
            // The void between the webs is a rectangle from -wt to wt bounded by the inner flange
            // faces.
            pts1.Add(new Point3d(0, -wt, otf));
            pts1.Add(new Point3d(0, wt, otf));
            pts1.Add(new Point3d(0, wt, -otf));
            pts1.Add(new Point3d(0, -wt, -otf));
            pts1.Add(new Point3d(0, -wt, otf));

            Polyline p2 = new Polyline(pts1);
            return new Polyline[] { p1, p2 };
        }

        public override void genGeomXSect(double tol) {
            Polyline[] perims = getPerims( );
            // crvs and toolCrvs hold separate curve instances built from the same two outlines.
            List<Curve> crvs = new List<Curve>(new Curve[] { new PolylineCurve(perims[0]), new PolylineCurve(perims[1]) });
            List<Curve> toolCrvs = new List<Curve>(new Curve[] { new PolylineCurve(perims[0]), new PolylineCurve(perims[1]) });
            this.mGeom = calcXSectFromCurve(crvs, toolCrvs, tol);
        }

        internal override bool meshSection(double len, ref Mesh mesh3d, ref Mesh mesh3dNoCap, ref Mesh mesh3dNoFillet, ref Mesh mesh3dNoCapNoFillet) {
            double hg = this.mWidth / 2.0;
            double hd = this.mDepth / 2.0;
            double O_tw = this.mGapWebs / 2.0 + this.tw;
            double otf = this.mDepth / 2.0 - this.tf;
            double wt = this.mGapWebs / 2.0;

            {
                List<int> remFasVert = new List<int>();
                List<int> extrSecVert = new List<int>();

                // Same twelve outer points, in the same order, as the outer outline in getPerims,
                // so the indices below refer to it.
                List<Point3d> pts = new List<Point3d>(8) {
                    new Point3d(0, -hg, hd),
                    new Point3d(0, hg, hd),
                    new Point3d(0, hg, otf),
                    new Point3d(0, O_tw, otf),
                    new Point3d(0, O_tw, -otf),
                    new Point3d(0, hg, -otf),
                    new Point3d(0, hg, -hd),
                    new Point3d(0, -hg, -hd),
                    new Point3d(0, -hg, -otf),
                    new Point3d(0, -O_tw, -otf),
                    new Point3d(0, -O_tw, otf),
                    new Point3d(0, -hg, otf)
                };

                // Cap faces are quads of four indices: top flange, the full block between the
                // webs, then bottom flange; without the void the web zone is solid.
                remFasVert = new List<int>(new int[] { 0, 1, 2, 11, 3, 4, 9, 10, 5, 6, 7, 8 });
                // Consecutive index pairs form the outer edges that are extruded along len; the
                // last pair closes back to point 0.
                extrSecVert = new List<int>(new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 0 });

                StructSectMesh generic = new StructSectMesh(pts, remFasVert, extrSecVert);
                mesh3dNoFillet = GeomXsect.CreateMeshFromSection(generic, len);
                generic = new StructSectMesh(pts, new List<int>(), extrSecVert);
                mesh3dNoCapNoFillet = GeomXsect.CreateMeshFromSection(generic, len);

                //add the internal 4 points - note it's not closed 
                pts.Add(new Point3d(0, -wt, otf));
                pts.Add(new Point3d(0, wt, otf));
                pts.Add(new Point3d(0, wt, -otf));
                pts.Add(new Point3d(0, -wt, -otf));

                // With indices 12 to 15 added, the middle block splits into two web quads
                // (3,4,14,13 on the right and 9,10,12,15 on the left), leaving the void uncapped.
                remFasVert = new List<int>(new int[] { 0, 1, 2, 11, 3, 4, 14, 13, 9, 10, 12, 15, 5, 6, 7, 8 });
                extrSecVert = new List<int>(new int[] { 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 0 });

                generic = new StructSectMesh(pts, remFasVert, extrSecVert);
                mesh3d = GeomXsect.CreateMeshFromSection(generic, len);
                generic = new StructSectMesh(pts, new List<int>(), extrSecVert);
                mesh3dNoCap = GeomXsect.CreateMeshFromSection(generic, len);
            }
            return true;
        }
        internal override IfcProfileDef getIFC(STPModelData md, string name, List<int> genData) {
            Polyline[] perim = getPerims();
            // Both outlines are moved between the world YZ and XY planes so the 2D IFC profile
            // takes them in its own plane.
            perim[0].Transform(Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ));
            perim[1].Transform(Transform.ChangeBasis(Plane.WorldXY, Plane.WorldYZ));
            return new CompositeClosedProfileDef(name, new IfcPolyline(md, perim[0],genData), new IfcPolyline(md, perim[1], genData),genData);
        }

    }
}
