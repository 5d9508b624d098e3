// Stand-in for the host API (Rhino.Geometry.Transform, a 4x4 matrix), written from the callers in this tree.
using System;

namespace Rhino.Geometry
{
	[Serializable]
	public partial struct Transform : IEquatable<Transform>
	{
		public double M00, M01, M02, M03;
		public double M10, M11, M12, M13;
		public double M20, M21, M22, M23;
		public double M30, M31, M32, M33;

		public Transform(double diagonalValue) : this()
		{
			M00 = M11 = M22 = diagonalValue;
			M33 = 1.0;
		}

		/// <summary>
		/// An out-of-range row or column does not throw here, unlike Rhino, which throws
		/// IndexOutOfRangeException. The flat index row * 4 + column picks a field: row 0, column 5
		/// reads M11, and anything past 14 or below 0 reads or writes M33.
		/// </summary>
		public double this[int row, int column]
		{
			get
			{
				switch (row * 4 + column)
				{
					case 0: return M00; case 1: return M01; case 2: return M02; case 3: return M03;
					case 4: return M10; case 5: return M11; case 6: return M12; case 7: return M13;
					case 8: return M20; case 9: return M21; case 10: return M22; case 11: return M23;
					case 12: return M30; case 13: return M31; case 14: return M32; default: return M33;
				}
			}
			set
			{
				switch (row * 4 + column)
				{
					case 0: M00 = value; break; case 1: M01 = value; break; case 2: M02 = value; break; case 3: M03 = value; break;
					case 4: M10 = value; break; case 5: M11 = value; break; case 6: M12 = value; break; case 7: M13 = value; break;
					case 8: M20 = value; break; case 9: M21 = value; break; case 10: M22 = value; break; case 11: M23 = value; break;
					case 12: M30 = value; break; case 13: M31 = value; break; case 14: M32 = value; break; default: M33 = value; break;
				}
			}
		}

		public static Transform Identity { get { return new Transform(1.0); } }
		public static Transform Unset
		{
			get
			{
				var t = new Transform();
				for (int i = 0; i < 16; i++) t[i / 4, i % 4] = RhinoMath.UnsetValue;
				return t;
			}
		}

		public bool IsValid
		{
			get
			{
				for (int i = 0; i < 16; i++) if (!RhinoMath.IsValidDouble(this[i / 4, i % 4])) return false;
				return true;
			}
		}

		public double Determinant
		{
			get
			{
				double d = 0;
				for (int c = 0; c < 4; c++) d += (c % 2 == 0 ? 1 : -1) * this[0, c] * Minor(0, c);
				return d;
			}
		}

		double Minor(int r, int c)
		{
			var m = new double[3, 3];
			for (int i = 0, ii = 0; i < 4; i++)
			{
				if (i == r) continue;
				for (int j = 0, jj = 0; j < 4; j++)
				{
					if (j == c) continue;
					m[ii, jj++] = this[i, j];
				}
				ii++;
			}
			return m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
		}

		public bool TryGetInverse(out Transform inverse)
		{
			inverse = Identity;
			double det = Determinant;
			if (Math.Abs(det) < 1e-300) return false;
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					inverse[j, i] = ((i + j) % 2 == 0 ? 1 : -1) * Minor(i, j) / det;
			return true;
		}

		public static Transform Translation(Vector3d motion) { return Translation(motion.X, motion.Y, motion.Z); }
		public static Transform Translation(double dx, double dy, double dz)
		{
			var t = Identity;
			t.M03 = dx; t.M13 = dy; t.M23 = dz;
			return t;
		}

		public static Transform Scale(Point3d anchor, double scaleFactor)
		{
			return Scale(new Plane(anchor, Vector3d.XAxis, Vector3d.YAxis), scaleFactor, scaleFactor, scaleFactor);
		}

		/// <summary>Scales by x, y, z along the plane's axes, about its origin.</summary>
		public static Transform Scale(Plane plane, double xScaleFactor, double yScaleFactor, double zScaleFactor)
		{
			var toLocal = ChangeBasis(Plane.WorldXY, plane);
			var toWorld = ChangeBasis(plane, Plane.WorldXY);
			var s = Identity;
			s.M00 = xScaleFactor; s.M11 = yScaleFactor; s.M22 = zScaleFactor;
			return toWorld * s * toLocal;
		}

		/// <summary>Rotation by angle (radians) about an axis through a centre (right-hand rule).</summary>
		public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
		{
			return Rotation(Math.Sin(angleRadians), Math.Cos(angleRadians), rotationAxis, rotationCenter);
		}

		public static Transform Rotation(double angleRadians, Point3d rotationCenter)
		{
			return Rotation(angleRadians, Vector3d.ZAxis, rotationCenter);
		}

		public static Transform Rotation(double sinAngle, double cosAngle, Vector3d rotationAxis, Point3d rotationCenter)
		{
			var a = rotationAxis;
			if (!a.Unitize()) return Identity;
			double s = sinAngle, c = cosAngle, k = 1 - c;
			var r = Identity;
			r.M00 = c + a.X * a.X * k; r.M01 = a.X * a.Y * k - a.Z * s; r.M02 = a.X * a.Z * k + a.Y * s;
			r.M10 = a.Y * a.X * k + a.Z * s; r.M11 = c + a.Y * a.Y * k; r.M12 = a.Y * a.Z * k - a.X * s;
			r.M20 = a.Z * a.X * k - a.Y * s; r.M21 = a.Z * a.Y * k + a.X * s; r.M22 = c + a.Z * a.Z * k;
			var p = rotationCenter;
			r.M03 = p.X - (r.M00 * p.X + r.M01 * p.Y + r.M02 * p.Z);
			r.M13 = p.Y - (r.M10 * p.X + r.M11 * p.Y + r.M12 * p.Z);
			r.M23 = p.Z - (r.M20 * p.X + r.M21 * p.Y + r.M22 * p.Z);
			return r;
		}

		/// <summary>Rotation turning startDirection onto endDirection about the centre.</summary>
		public static Transform Rotation(Vector3d startDirection, Vector3d endDirection, Point3d rotationCenter)
		{
			var a = startDirection; var b = endDirection;
			if (!a.Unitize() || !b.Unitize()) return Identity;
			var axis = Vector3d.CrossProduct(a, b);
			double s = axis.Length, c = a * b;
			if (s < 1e-12)
			{
				if (c > 0) return Identity;
				axis.PerpendicularTo(a);
				return Rotation(0.0, -1.0, axis, rotationCenter);
			}
			return Rotation(s, c, axis, rotationCenter);
		}

		public static Transform Mirror(Plane mirrorPlane) { return Mirror(mirrorPlane.Origin, mirrorPlane.ZAxis); }
		public static Transform Mirror(Point3d pointOnMirrorPlane, Vector3d normalToMirrorPlane)
		{
			var n = normalToMirrorPlane;
			if (!n.Unitize()) return Identity;
			var m = Identity;
			m.M00 = 1 - 2 * n.X * n.X; m.M01 = -2 * n.X * n.Y; m.M02 = -2 * n.X * n.Z;
			m.M10 = -2 * n.Y * n.X; m.M11 = 1 - 2 * n.Y * n.Y; m.M12 = -2 * n.Y * n.Z;
			m.M20 = -2 * n.Z * n.X; m.M21 = -2 * n.Z * n.Y; m.M22 = 1 - 2 * n.Z * n.Z;
			double d = 2 * (n * new Vector3d(pointOnMirrorPlane));
			m.M03 = d * n.X; m.M13 = d * n.Y; m.M23 = d * n.Z;
			return m;
		}

		/// <summary>Orthogonal projection onto the plane.</summary>
		public static Transform PlanarProjection(Plane plane)
		{
			var n = plane.ZAxis;
			n.Unitize();
			var m = Identity;
			m.M00 = 1 - n.X * n.X; m.M01 = -n.X * n.Y; m.M02 = -n.X * n.Z;
			m.M10 = -n.Y * n.X; m.M11 = 1 - n.Y * n.Y; m.M12 = -n.Y * n.Z;
			m.M20 = -n.Z * n.X; m.M21 = -n.Z * n.Y; m.M22 = 1 - n.Z * n.Z;
			double d = n * new Vector3d(plane.Origin);
			m.M03 = d * n.X; m.M13 = d * n.Y; m.M23 = d * n.Z;
			return m;
		}

		/// <summary>
		/// Takes the coordinates of a point given in plane0 to its coordinates in plane1
		/// (so ChangeBasis(WorldXY, p) gives world points in p's own coordinates).
		/// </summary>
		public static Transform ChangeBasis(Plane plane0, Plane plane1)
		{
			var x0 = plane0.XAxis; var y0 = plane0.YAxis; var z0 = plane0.ZAxis;
			var x1 = plane1.XAxis; var y1 = plane1.YAxis; var z1 = plane1.ZAxis;
			var d = plane0.Origin - plane1.Origin;
			var t = Identity;
			t.M00 = x1 * x0; t.M01 = x1 * y0; t.M02 = x1 * z0; t.M03 = x1 * d;
			t.M10 = y1 * x0; t.M11 = y1 * y0; t.M12 = y1 * z0; t.M13 = y1 * d;
			t.M20 = z1 * x0; t.M21 = z1 * y0; t.M22 = z1 * z0; t.M23 = z1 * d;
			return t;
		}

		/// <summary>Maps the initial vectors X0,Y0,Z0 onto X1,Y1,Z1 (as columns).</summary>
		public static Transform ChangeBasis(Vector3d initialBasisX, Vector3d initialBasisY, Vector3d initialBasisZ, Vector3d finalBasisX, Vector3d finalBasisY, Vector3d finalBasisZ)
		{
			var a = Identity; var b = Identity;
			a.M00 = initialBasisX.X; a.M10 = initialBasisX.Y; a.M20 = initialBasisX.Z;
			a.M01 = initialBasisY.X; a.M11 = initialBasisY.Y; a.M21 = initialBasisY.Z;
			a.M02 = initialBasisZ.X; a.M12 = initialBasisZ.Y; a.M22 = initialBasisZ.Z;
			b.M00 = finalBasisX.X; b.M10 = finalBasisX.Y; b.M20 = finalBasisX.Z;
			b.M01 = finalBasisY.X; b.M11 = finalBasisY.Y; b.M21 = finalBasisY.Z;
			b.M02 = finalBasisZ.X; b.M12 = finalBasisZ.Y; b.M22 = finalBasisZ.Z;
			Transform bi;
			if (!b.TryGetInverse(out bi)) return Unset;
			return bi * a;
		}

		public static Transform Multiply(Transform a, Transform b) { return a * b; }

		public static Transform operator *(Transform a, Transform b)
		{
			var r = new Transform();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					double s = 0;
					for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
					r[i, j] = s;
				}
			return r;
		}

		public static bool operator ==(Transform a, Transform b)
		{
			for (int i = 0; i < 16; i++) if (a[i / 4, i % 4] != b[i / 4, i % 4]) return false;
			return true;
		}
		public static bool operator !=(Transform a, Transform b) { return !(a == b); }
		public bool Equals(Transform o) { return this == o; }
		public override bool Equals(object obj) { return obj is Transform && this == (Transform)obj; }
		public override int GetHashCode() { return M00.GetHashCode() ^ M11.GetHashCode() ^ M03.GetHashCode() ^ M13.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "R0=({0},{1},{2},{3}) R1=({4},{5},{6},{7}) R2=({8},{9},{10},{11}) R3=({12},{13},{14},{15})", M00, M01, M02, M03, M10, M11, M12, M13, M20, M21, M22, M23, M30, M31, M32, M33); }
	}
}
