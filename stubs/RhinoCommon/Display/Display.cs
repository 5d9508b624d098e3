// Stand-in for the host API (Rhino.Display), written from the callers in this tree.
// There are no views in the stand-in: conduits are kept but never drawn, draw calls do nothing.
using System;
using System.Drawing;
using Rhino.Geometry;

namespace Rhino.Display
{
	public enum PointStyle { Simple = 0, ControlPoint = 1, ActivePoint = 2, X = 3 }

	public class DisplayMaterial
	{
		public DisplayMaterial() { Diffuse = Color.White; }
		public DisplayMaterial(Color diffuse) { Diffuse = diffuse; }
		public Color Diffuse { get; set; }
	}

	public class RhinoViewport
	{
		/// <summary>No view: world X and Y are taken as client coordinates.</summary>
		public Point2d WorldToClient(Point3d worldPoint) { return new Point2d(worldPoint.X, worldPoint.Y); }
	}

	public class DisplayPipeline
	{
		/// <summary>
		/// Fixed to false in this stub; in Rhino this reflects the display mode of the view being
		/// drawn.
		/// </summary>
		public bool ShadingRequired { get { return false; } }
		public bool SupportsShading { get { return false; } }
		public void EnableDepthTesting(bool enable) { }
		public void EnableDepthWriting(bool enable) { }
		public void DrawArrow(Line line, Color color) { }
		public void DrawDottedLine(Point3d from, Point3d to, Color color) { }
		public void DrawMeshShaded(Mesh mesh, DisplayMaterial material) { }
		public void DrawMeshVertices(Mesh mesh, Color color) { }
		public void DrawMeshWires(Mesh mesh, Color color) { }
		public void DrawBrepShaded(Brep brep, DisplayMaterial material) { }
		public void DrawBrepWires(Brep brep, Color color) { }
		public void DrawCurve(Curve curve, Color color) { }
		public void DrawPoint(Point3d point, PointStyle style, int radius, Color color) { }
		public void Draw2dText(string text, Color color, Point2d screenCoordinate, bool middleJustified) { }
		public void DrawDot(Point3d worldPosition, string text, Color dotColor, Color textColor) { }
	}

	public class DrawEventArgs : EventArgs
	{
		public DrawEventArgs() { Display = new DisplayPipeline(); Viewport = new RhinoViewport(); }
		public DisplayPipeline Display { get; private set; }
		public RhinoViewport Viewport { get; private set; }
	}

	public class CalculateBoundingBoxEventArgs : DrawEventArgs
	{
		BoundingBox m_box = BoundingBox.Empty;
		public BoundingBox BoundingBox { get { return m_box; } }
		public void IncludeBoundingBox(BoundingBox box) { m_box.Union(box); }
	}

	public abstract class DisplayConduit
	{
		/// <summary>
		/// A plain flag in this stub; in Rhino, setting it to true hooks the conduit into drawing
		/// so that its overrides get called.
		/// </summary>
		public bool Enabled { get; set; }
		protected virtual void CalculateBoundingBox(CalculateBoundingBoxEventArgs e) { }
		protected virtual void PostDrawObjects(DrawEventArgs e) { }
	}
}
