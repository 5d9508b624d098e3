using System;
using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;
namespace DALSALIO.Structure.Props{
/// <summary>
/// A steel tubular cross-section, with diameter and thickness
/// </summary>
public class StructCHSProperties : StructCircProperties,IStructCHSProfile
{
	#region Fields
	internal double wallThickness;
	#endregion
	#region Properties
	public double WallThickness{get{return wallThickness;}}
	#endregion
	#region Constructors
	internal StructCHSProperties(StructCHSProperties a):base(a){wallThickness=a.wallThickness;}
	/// <summary>
	/// Constructor for user-defined cross-sections
	/// </summary>
	public StructCHSProperties():base(){}
	/// <summary>
	/// Constructor using local steel cross-section library
	/// </summary>
	/// <param name="name">cross-section name</param>
	/// <param name="diam">diameter of the section</param>
	/// <param name="thickness">thickness of the tube</param>
	public StructCHSProperties(string name,double diam,double thickness):base(name,diam){wallThickness=thickness;}
	/// <summary>
	/// Constructor from ASCII file
	/// </summary>
	/// <param name="def">File definition</param>
	public StructCHSProperties(string def):base(){
		mName=def;
		// The prefix is three characters, then diameter and thickness in millimetres separated by
		// 'x'; both are divided by 1000 to store metres.
		string[] s=def.Substring(3,def.Length-3).Split('x');
		diameter=double.Parse(s[0],ggBasic.niDOT)/1000;
		wallThickness=double.Parse(s[1],ggBasic.niDOT)/1000;
	}
	/// <summary>
	/// Constructor from array of dimensions
	/// </summary>
	/// <param name="name">section name</param>
	/// <param name="dims">section array properties.
	/// This array must contain 6 double values in the following sequence (dimensions in SI units):
	/// diameter, thickness, A, Iyy, Izz and J</param>
	public StructCHSProperties(string name,double[] dims){
		mName=name;
		diameter=dims[0];wallThickness=dims[1];A=dims[2];Iyy=dims[3];Izz=dims[4];It=dims[5];
	}
	#endregion
	#region Methods
	internal override void CalcSectionProperties(){
		// Fills only values left at zero, so properties read from a library or the dims array are
		// kept. Ring area from outer and inner diameter, e.g. 0.1 m by 0.005 m gives
		// pi*(0.01-0.0081)/4 = 0.00149 m2.
		if(A==0)A=Math.PI*(Math.Pow(diameter,2)-Math.Pow(diameter-2*wallThickness,2))/4;
		// If either second moment is zero both are recomputed and set equal, because a circular
		// tube has the same inertia about any axis.
		if(Iyy==0||Izz==0)Iyy=Izz=Math.PI*(Math.Pow(diameter,4)-Math.Pow(diameter-2*wallThickness,4))/64;
		// Torsion constant uses the mean diameter, diameter minus one wall thickness, so it is a
		// thin-wall value.
		if(It==0)It=Math.PI*Math.Pow(diameter-wallThickness,3)*wallThickness/4;
		// Shear areas default to half the gross area in both directions.
		if(Asy==0||Asz==0)Asy=Asz=0.5*A;
	}
	public override StructBaseProperties extrapSect2d(StructBaseProperties sect2,double scale){
		StructCHSProperties s2=(StructCHSProperties)sect2;
		// Interpolates the diameter linearly towards sect2: scale 0 keeps this diameter, 1 gives
		// sect2's. Wall thickness is always kept from this section.
		double p1=diameter+(s2.diameter-diameter)*scale;
		return new StructCHSProperties("",p1,wallThickness);
	}
	/// <summary>
	/// Only the diameter is scaled here; scale() below scales the thickness too.
	/// </summary>
	public override StructBaseProperties extrapSect2d(double scale){return new StructCHSProperties("",diameter*scale,wallThickness);}
	public override StructBaseProperties scale(double scale){return new StructCHSProperties("",diameter*scale,wallThickness*scale);}
	public override void genGeomXSect(double tol){
		// Three points on a circle of diameter diameter in the YZ plane, centred at the origin.
		Circle c=new Circle(new Point3d(0,-diameter/2,0),new Point3d(0,diameter/2,0),new Point3d(0,0,diameter/2));
		ArcCurve g0=new ArcCurve(c);
		// A zero thickness yields a solid disc from the outer curve alone; otherwise the inner
		// circle is passed with the outer.
		if(wallThickness>0){
			c=new Circle(new Point3d(0,-diameter/2+wallThickness,0),new Point3d(0,diameter/2-wallThickness,0),new Point3d(0,0,diameter/2-wallThickness));
			Curve g1=new ArcCurve(c);
			List<Curve> curves=new List<Curve>(new Curve[]{g0,g1});
			mGeom=calcXSectFromCurve(curves,null,tol);
		}else{
			List<Curve> curves=new List<Curve>(new Curve[]{g0});
			mGeom=calcXSectFromCurve(curves,null,tol);
		}
	}
	internal override bool meshSection(double len,ref Mesh mesh3d,ref Mesh mesh3dNoCap,ref Mesh mesh3dNoFillet,ref Mesh Mesh3dNoCapNoFillet){
		// The ring is approximated by eight points at 45 degree steps, ordered from the top (+Z)
		// through +Y.
		List<Point3d> points=new List<Point3d>(4);
		double r0=diameter/2,r;
		r=r0;//outer section
		double r0c=r*Math.Cos(Math.PI/4);
		points.Add(new Point3d(0,0,r));
		points.Add(new Point3d(0,r0c,r0c));
		points.Add(new Point3d(0,r,0));
		points.Add(new Point3d(0,r0c,-r0c));
		points.Add(new Point3d(0,0,-r));
		points.Add(new Point3d(0,-r0c,-r0c));
		points.Add(new Point3d(0,-r,0));
		points.Add(new Point3d(0,-r0c,r0c));
		List<int> segments=new List<int>(new int[]{0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,0});
		StructSectMesh stmesh=new StructSectMesh(points,new List<int>(),segments);
		mesh3dNoCap=GeomXsect.CreateMeshFromSection(stmesh,1);
		// The tube has no fillets, so the no-fillet meshes are copies of the filleted ones.
		Mesh3dNoCapNoFillet=mesh3dNoCap.DuplicateMesh();
		#region Capped section
		points.Clear();
		points.Add(new Point3d(0,0,r));
		points.Add(new Point3d(0,r0c,r0c));
		points.Add(new Point3d(0,r,0));
		points.Add(new Point3d(0,r0c,-r0c));
		points.Add(new Point3d(0,0,-r));
		points.Add(new Point3d(0,-r0c,-r0c));
		points.Add(new Point3d(0,-r,0));
		points.Add(new Point3d(0,-r0c,r0c));
		// Inner points 8 to 15 follow the same angular order as outer points 0 to 7, so quad i
		// joins outer i, i+1 with inner i+9, i+8.
		r=(diameter-2*wallThickness)/2;
		r0c=r*Math.Cos(Math.PI/4);
		points.Add(new Point3d(0,0,r));
		points.Add(new Point3d(0,r0c,r0c));
		points.Add(new Point3d(0,r,0));
		points.Add(new Point3d(0,r0c,-r0c));
		points.Add(new Point3d(0,0,-r));
		points.Add(new Point3d(0,-r0c,-r0c));
		points.Add(new Point3d(0,-r,0));
		points.Add(new Point3d(0,-r0c,r0c));
		List<int> quads=new List<int>(new int[]{0,1,9,8,1,2,10,9,2,3,11,10,3,4,12,11,
		                                        4,5,13,12,5,6,14,13,6,7,15,14,7,0,8,15});
		segments=new List<int>(new int[]{0,1,1,2,2,3,3,4,4,5,5,6,6,7,7,0,8,9,9,10,10,11,11,12,
		                                 12,13,13,14,14,15,15,8});
		stmesh=new StructSectMesh(points,quads,segments);
		mesh3d=GeomXsect.CreateMeshFromSection(stmesh,1);
		mesh3dNoFillet=mesh3d.DuplicateMesh();
		#endregion
		return true;
	}
	public override string ToString(){
		if(haveRealName)return mName;
		return "CHS"+diameter.ToString(ggBasic.NumberInfo)+"x"+wallThickness.ToString(ggBasic.NumberInfo);
	}
	internal override IfcProfileDef getIFC(STPModelData md,string name,List<int> genData){
		return new IfcCircleHollowProfileDef(md,name,Diameter/2,WallThickness,genData);
	}
	#endregion
}}
