/*
 * Describes a steel channel section by depth h, width b, web and flange thickness, two corner
 * radii and an optional flange slope, and builds its cross-section outline, preview meshes, text
 * name and IFC profile from those values. The section lies in the YZ plane, centred at the origin,
 * with the web at y = -b/2 and the flanges reaching to y = +b/2. genGeomXSect calls getCurve
 * twice, with and without fillets, and passes both curves to calcXSectFromCurve. getCurve briefly
 * overwrites the radius fields when it draws a sloped channel without fillets, so calls on one
 * object must not overlap.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.Structure.Props{
/// <summary>
/// A steel channel section, with all its properties
/// </summary>
public class StructChannelProperties : StructBasePropertiesTypPerim,IStructChannelProfile
{
	#region Fields
	/// <summary>
	/// Radii are used as follows: toeRadius rounds the corners where the web meets each flange, and
	/// rootRadius rounds the inner corners at the flange tips. flangeSlope is in degrees, and
	/// slopeOriginY is the y position the sloped flange face is rotated about.
	/// </summary>
	internal double toeRadius,rootRadius,flangeSlope,slopeOriginY;
	#endregion
	#region Properties
	public double FilletRadius{get{return toeRadius;}}
	public double EdgeRadius{get{return rootRadius;}}
	#endregion
	#region Constructors
	/// <summary>
	/// For user-defined sections
	/// </summary>
	public StructChannelProperties():base(""){}
	public StructChannelProperties(string name,double depth,double width,double webThick,double flangeThick):base(name){
		h=depth;b=width;tw=webThick;tf=flangeThick;
	}
	/// <summary>
	/// Copies the thicknesses, radii and slope onto what base(c) has already copied.
	/// </summary>
	internal StructChannelProperties(StructChannelProperties c):base(c){
		this.tw=c.WebThickness;this.tf=c.FlangeThickness;this.toeRadius=c.toeRadius;this.rootRadius=c.rootRadius;this.flangeSlope=c.flangeSlope;this.slopeOriginY=c.slopeOriginY;
	}
	#region Derived versions
	internal StructChannelProperties(string name,double depth,double width,double webThick,double flangeThick,double fiA,double fiB)
		:this(name,depth,width,webThick,flangeThick){
		toeRadius=fiA;rootRadius=fiB;
	}
	internal StructChannelProperties(string name,double depth,double width,double webThick,double flangeThick,double fiA,double fiB,double fiE)
		:this(name,depth,width,webThick,flangeThick,fiA,fiB){
		flangeSlope=fiE;
	}
	#endregion
	/// <summary>
	/// Read from sections definition file
	/// </summary>
	/// <param name="a">The section definition</param>
	internal StructChannelProperties(string a):base(""){
		this.mName=a;
		// Skips the first two characters and splits the rest on 'x' into four millimetre values.
		// For example, "200x75x8.5x11.5" after the prefix gives h=0.2, b=0.075, tw=0.0085 and
		// tf=0.0115 metres. Radii and slope stay zero.
		string[] b=a.Substring(2,a.Length-2).Split('x');
		h=double.Parse(b[0],ggBasic.NumberInfo)/1000;this.b=double.Parse(b[1],ggBasic.NumberInfo)/1000;
		tw=double.Parse(b[2],ggBasic.NumberInfo)/1000;tf=double.Parse(b[3],ggBasic.NumberInfo)/1000;
	}
	/// <summary>
	/// items needs at least six values: depth, width, web thickness, flange thickness, toeRadius
	/// and rootRadius. If there are more than six, indices 6 and 7 are both read, so the array must
	/// then hold eight.
	/// </summary>
	internal StructChannelProperties(string a,double[] items):base(a){
		#region process items
		h=items[0];b=items[1];tw=items[2];tf=items[3];
		toeRadius=items[4];rootRadius=items[5];if(items.Length>6){flangeSlope=items[6];slopeOriginY=items[7];}
		#endregion
	}
	#endregion
	#region Methods
	public override StructBaseProperties extrapSect2d(StructBaseProperties sect2,double scale){
		StructChannelProperties sect=(StructChannelProperties)sect2;
		// Depth and width are interpolated towards sect2: scale 0 keeps this section, 1 gives
		// sect2's; thicknesses are kept unchanged.
		double depth,width;depth=h+(sect.h-h)*scale;width=b+(sect.b-b)*scale;
		return new StructChannelProperties("",depth,width,WebThickness,FlangeThickness);
	}
	/// <summary>
	/// Scales only depth and width. Thicknesses are kept, and the radii and slope are not carried
	/// over, so the result is a plain square-cornered channel.
	/// </summary>
	public override StructBaseProperties extrapSect2d(double scale){
		return new StructChannelProperties("",h*scale,b*scale,WebThickness,FlangeThickness);
	}
	/// <summary>
	/// Scales all four dimensions, so h=0.2 with scale 0.5 gives 0.1. Radii and slope are dropped.
	/// </summary>
	public override StructBaseProperties scale(double scale){
		return new StructChannelProperties("",h*scale,b*scale,WebThickness*scale,FlangeThickness*scale);
	}
	public override void genGeomXSect(double tol){
		// The filleted outline is passed as the outer curve and the square-cornered one as the
		// hole.
		Curve c1=getCurve(true);
		Curve c2=getCurve(false);
		List<Curve> curves=new List<Curve>(new Curve[]{c1});
		List<Curve> holes=new List<Curve>(new Curve[]{c2});
		mGeom=calcXSectFromCurve(curves,holes,tol);
	}
	/// <summary>
	/// Returns a closed outline of the section. When fillets is false, every corner is square.
	/// </summary>
	protected virtual Curve getCurve(bool fillets){
		Curve c=null;
		if(flangeSlope==0){
			if(!fillets||(rootRadius==0&&toeRadius==0)){
				// Nine points with the first repeated at the end, so the polyline is closed. The
				// outline runs along the flange backs and web back, then back through the inner
				// corners.
				c=new PolylineCurve(new List<Point3d>{
				                    new Point3d(0,b/2,h/2),
				                    new Point3d(0,-b/2,h/2),
				                    new Point3d(0,-b/2,-h/2),
				                    new Point3d(0,b/2,-h/2),
				                    new Point3d(0,b/2,-h/2+FlangeThickness),
				                    new Point3d(0,-b/2+WebThickness,-h/2+FlangeThickness),
				                    new Point3d(0,-b/2+WebThickness,h/2-FlangeThickness),
				                    new Point3d(0,b/2,h/2-FlangeThickness),
				                    new Point3d(0,b/2,h/2)});
			}else{
				PolyCurve pc=new PolyCurve();
				pc.Append(new Line(new Point3d(0,b/2,h/2),new Point3d(0,-b/2,h/2)));
				pc.Append(new Line(new Point3d(0,-b/2,h/2),new Point3d(0,-b/2,-h/2)));
				pc.Append(new Line(new Point3d(0,-b/2,-h/2),new Point3d(0,b/2,-h/2)));
				// When rootRadius is zero, the flange tip runs straight up to the inner face.
				if(rootRadius==0)pc.Append(new Line(new Point3d(0,b/2,-h/2),new Point3d(0,b/2,-h/2+FlangeThickness)));
				else{
					pc.Append(new Line(new Point3d(0,b/2,-h/2),new Point3d(0,b/2,-h/2+FlangeThickness-rootRadius)));
					pc.Append(new Arc(new Point3d(0,b/2,-h/2+FlangeThickness-rootRadius),Vector3d.ZAxis,new Point3d(0,b/2-rootRadius,-h/2+FlangeThickness)));
				}
				// Each toe arc replaces a web-flange corner, so the inner web face is shortened by
				// toeRadius at both ends.
				if(toeRadius==0){
					pc.Append(new Line(new Point3d(0,b/2-rootRadius,-h/2+FlangeThickness),new Point3d(0,-b/2+WebThickness,-h/2+FlangeThickness)));
					pc.Append(new Line(new Point3d(0,-b/2+WebThickness,-h/2+FlangeThickness),new Point3d(0,-b/2+WebThickness,h/2-FlangeThickness)));
				}else{
					pc.Append(new Line(new Point3d(0,b/2-rootRadius,-h/2+FlangeThickness),new Point3d(0,-b/2.0+WebThickness+toeRadius,-h/2.0+FlangeThickness)));
					pc.Append(new Arc(new Point3d(0,-b/2+WebThickness+toeRadius,-h/2+FlangeThickness),new Vector3d(0,-1,0),new Point3d(0,-b/2.0+WebThickness,-h/2+FlangeThickness+toeRadius)));
					pc.Append(new Line(new Point3d(0,-b/2.0+WebThickness,-h/2+FlangeThickness+toeRadius),new Point3d(0,-b/2.0+WebThickness,h/2-FlangeThickness-toeRadius)));
					pc.Append(new Arc(new Point3d(0,-b/2+WebThickness,h/2-FlangeThickness-toeRadius),Vector3d.ZAxis,new Point3d(0,-b/2+WebThickness+toeRadius,h/2-FlangeThickness)));
				}
				if(rootRadius==0)pc.Append(new Line(new Point3d(0,-b/2+WebThickness+toeRadius,h/2-FlangeThickness),new Point3d( 0,b/2,h/2-FlangeThickness)));
				else{
					pc.Append(new Line(new Point3d(0,-b/2+WebThickness+toeRadius,h/2-FlangeThickness),new Point3d(0,b/2-rootRadius,h/2-FlangeThickness)));
					pc.Append(new Arc(new Point3d(0,b/2-rootRadius,h/2-FlangeThickness),Vector3d.YAxis,new Point3d(0,b/2,h/2-FlangeThickness+rootRadius)));
				}
				// Closes the outline up the top flange tip to the start point.
				pc.Append(new Line(new Point3d(0,b/2,h/2-FlangeThickness+rootRadius),new Point3d(0,b/2,h/2)));
				c=pc;
			}
			return c;
		}
		#region Sloped flanges
		double fiU=rootRadius;
		double fiT=toeRadius;
		// The radii are zeroed here and put back at 302, so no exit may come between these two
		// steps.
		if(!fillets){rootRadius=toeRadius=0;}
		Point3d p1;
		PolyCurve pc2=new PolyCurve();
		pc2.Append(new Line(new Point3d(0,-b/2,-h/2),new Point3d(0,b/2,-h/2)));
		p1=new Point3d(0,b/2,-h/2);
		Curve c2=new LineCurve(p1,new Point3d(0,b/2,-h/2+FlangeThickness));
		// The lower flange's inner face starts horizontal at height -h/2+tf. It is then tilted by
		// flangeSlope degrees about the point at y = slopeOriginY.
		Curve c3=new LineCurve(new Point3d(0,-b/2,-h/2+FlangeThickness),new Point3d(0,b,-h/2+FlangeThickness));
		Point3d pCen=new Point3d(0,slopeOriginY,-h/2+FlangeThickness);
		c3.Transform(Transform.Rotation(-flangeSlope*Math.PI/180,Vector3d.XAxis,pCen));//Flange edge rotation
		double t3,t31;
		Plane dum;
		// Rounds the corner between the flange tip and the sloped face. The lower half of the
		// outline is built only if these fillet points are found; otherwise only the flange back
		// and web back are added.
		if(Curve.GetFilletPoints(c2,c3,rootRadius,c2.Domain.Min,c3.Domain.Min,out t3,out t31,out dum)){
			Line lin1=new Line(p1,c2.PointAt(t3));
			pc2.Append(lin1);
			Arc arc1=new Arc(c2.PointAt(t3),Vector3d.ZAxis,p1=c3.PointAt(t31));
			pc2.Append(arc1);
			Curve c1c=new LineCurve(new Point3d(0,-b/2+WebThickness,-h/2),new Point3d(0,-b/2+WebThickness,h/2));
			// Finds where the toe fillet meets the web inner face and the sloped face.
			Curve.GetFilletPoints(c1c,c3,toeRadius,c1c.Domain.Mid,c3.Domain.Mid,out t3,out t31,out dum);
			Line line2=new Line(p1,c3.PointAt(t31));
			Point3d pC=c1c.PointAt(t3);
			pc2.Append(line2);
			Arc aArc=new Arc(pC,new Vector3d(0,0,-1),c3.PointAt(t31));
			// The arc is reversed so the outline runs from the sloped face up onto the web.
			Arc bArc=new Arc(aArc.EndPoint,aArc.MidPoint,aArc.StartPoint);//End point reversed
			pc2.Append(bArc);
			// Mirroring in the world XY plane flips z. Each lower-half piece is reversed where
			// needed and mirrored, giving the upper flange in running order.
			Transform trF=Transform.Mirror(Plane.WorldXY);//Do mirroring stuff here
			Line line3=new Line(pC,new Point3d(0,pC.Y,-pC.Z));
			pc2.Append(line3);
			aArc.Transform(trF);
			pc2.Append(aArc);
			Line lin4=new Line(c3.PointAt(t31),p1);
			lin4.Transform(trF);
			pc2.Append(lin4);
			Arc arc5=new Arc(arc1.EndPoint,arc1.MidPoint,arc1.StartPoint);
			arc5.Transform(trF);
			pc2.Append(arc5);
			Line line5=new Line(lin1.To,lin1.From);
			line5.Transform(trF);
			pc2.Append(line5);
		}
		toeRadius=fiT;rootRadius=fiU;
		pc2.Append(new Line(new Point3d(0,b/2,h/2),new Point3d(0,-b/2,h/2)));
		pc2.Append(new Line(new Point3d(0,-b/2,h/2),new Point3d(0,-b/2,-h/2)));
		#endregion
		return pc2;
	}
	/// <summary>
	/// Builds square-cornered meshes only. The no-fillet meshes are copies of the capped and
	/// uncapped ones.
	/// </summary>
	internal override bool meshSection(double len,ref Mesh mesh3d,ref Mesh mesh3dNoCap,
	                                   ref Mesh mesh3dNoFillet,ref Mesh Mesh3dNoCapNoFillet){
		double halfWidth,halfDepth;
		halfWidth=b/2;halfDepth=h/2;
		double innerWidth,innerDepth;innerWidth=b/2-WebThickness;innerDepth=h/2-FlangeThickness;
		List<Point3d> points=new List<Point3d>(8);
		points.Add(new Point3d(0,halfWidth,halfDepth));points.Add(new Point3d(0,-halfWidth,halfDepth));
		points.Add(new Point3d(0,-halfWidth,-halfDepth));points.Add(new Point3d(0,halfWidth,-halfDepth));
		points.Add(new Point3d(0,halfWidth,-innerDepth));points.Add(new Point3d(0,-innerWidth,-innerDepth));
		points.Add(new Point3d(0,-innerWidth,innerDepth));points.Add(new Point3d(0,halfWidth,innerDepth));
		// Three quads fill the top flange, the web and the bottom flange between the outer points
		// 0–3 and the inner points 4–7.
		List<int> quads=new List<int>(new int[]{0,1,6,7,1,2,5,6,2,3,4,5});
		List<int> segments=new List<int>(new int[]{0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,0});
		StructSectMesh stmesh=new StructSectMesh(points,quads,segments);
		mesh3d=GeomXsect.CreateMeshFromSection(stmesh,1);
		stmesh=new StructSectMesh(points,new List<int>(),segments);
		mesh3dNoCap=GeomXsect.CreateMeshFromSection(stmesh,1);
		Mesh3dNoCapNoFillet=mesh3dNoCap.DuplicateMesh();
		mesh3dNoFillet=mesh3d.DuplicateMesh();
		return true;
	}
	public override string ToString(){
		if(haveRealName)return mName;
		// The generated name uses the stored metre values, for example "C0.2x0.075x0.0085x0.0115".
		return "C"+h.ToString(ggBasic.NumberInfo)+"x"+b.ToString(ggBasic.NumberInfo)
			+"x"+WebThickness.ToString(ggBasic.NumberInfo)+"x"+FlangeThickness.ToString(ggBasic.NumberInfo);
	}
	internal override IfcProfileDef getIFC(STPModelData md,string name,List<int> genData){
		// Passes toeRadius, then rootRadius, then a zero. The flange slope is not passed.
		return new IfcUShapeProfileDef(md,name,h,b,WebThickness,FlangeThickness,toeRadius,rootRadius,0,genData);
	}
	#endregion
}}
