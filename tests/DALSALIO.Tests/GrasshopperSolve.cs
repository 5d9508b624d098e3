using System;
using System.Collections.Generic;
using System.Linq;
using DALSALIO.GH.IFC;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace DALSALIO.Tests
{
	/// <summary>
	/// Components solved in a document as the host solves them: inputs given on the components' own
	/// parameters or wired from another, the solution run, the output read back.
	/// </summary>
	internal static class GrasshopperSolve
	{
		/// <summary>Runs body in a new document, removed afterwards.</summary>
		internal static T InDocument<T>(Func<GH_Document, T> body)
		{
			GH_Document doc = new GH_Document();
			Instances.DocumentServer.AddDocument(doc);
			try { return body(doc); }
			finally { Instances.DocumentServer.RemoveDocument(doc); }
		}

		internal static void InDocument(Action<GH_Document> body)
		{
			InDocument<object>(doc => { body(doc); return null; });
		}

		/// <summary>
		/// Gives input p the value v: a parameter is wired as its source, a component from its output 0
		/// (put in doc if not there); any other value is the input's own data where the input holds
		/// that kind of goo, else it is wired from a new parameter holding it.
		/// </summary>
		internal static void Give(GH_Document doc, IGH_Param p, object v)
		{
			GH_Component c = v as GH_Component;
			if (v is IGH_Param) { p.AddSource((IGH_Param)v); return; }
			if (c != null)
			{
				if (c.OnPingDocument() != doc) doc.AddObject(c, false);
				p.AddSource(c.Params.Output[0]);
				return;
			}
			IGH_Goo g = ToGoo(v);
			if (p.Type == g.GetType()) { SetPersistent(p, g); return; }
			IGH_Param s = v is string ? (IGH_Param)new Param_String() : new Param_Number();
			SetPersistent(s, g);
			doc.AddObject(s, false);
			p.AddSource(s);
		}

		/// <summary>Gives text input index of c the one value text.</summary>
		internal static void Give(GH_Component c, int index, string text)
		{
			Param_String p = (Param_String)c.Params.Input[index];
			p.PersistentData.Clear();
			p.PersistentData.Append(new GH_String(text));
		}

		static IGH_Goo ToGoo(object v)
		{
			if (v is IGH_Goo) return (IGH_Goo)v;
			if (v is string) return new GH_String((string)v);
			if (v is double) return new GH_Number((double)v);
			if (v is int) return new GH_Integer((int)v);
			if (v is bool) return new GH_Boolean((bool)v);
			if (v is Guid) return new GH_Guid((Guid)v);
			if (v is Plane) return new GH_Plane((Plane)v);
			if (v is Line) return new GH_Curve(new LineCurve((Line)v));
			return new GH_Curve((Curve)v);
		}

		/// <summary>Gives a parameter of any goo type the one value g, as its persistent data.</summary>
		internal static void SetPersistent(IGH_Param p, IGH_Goo g)
		{
			object d = p.GetType().GetProperty("PersistentData").GetValue(p, null);
			d.GetType().GetMethod("Clear").Invoke(d, null);
			d.GetType().GetMethods().First(m => m.Name == "Append" && m.GetParameters().Length == 1).Invoke(d, new object[] { g });
		}

		/// <summary>
		/// Gives input i of c the value inputs[i] as Give does (null leaves it empty), solves doc, and
		/// returns output 0's items; a component already in doc is solved anew.
		/// </summary>
		internal static IGH_Goo[] Goo(GH_Document doc, GH_Component c, params object[] inputs)
		{
			if (c.OnPingDocument() != doc) doc.AddObject(c, false);
			else c.ExpireSolution(false);
			for (int i = 0; i < inputs.Length; i++)
				if (inputs[i] != null) Give(doc, c.Params.Input[i], inputs[i]);
			doc.NewSolution(false);
			return c.Params.Output[0].VolatileData.AllData(false).ToArray();
		}

		/// <summary>As above, in a new document.</summary>
		internal static IGH_Goo[] Goo(GH_Component c, params object[] inputs)
		{
			return InDocument(doc => Goo(doc, c, inputs));
		}

		/// <summary>As Goo, the items as text.</summary>
		internal static string[] Solve(GH_Document doc, GH_Component c, params object[] inputs)
		{
			return Text(Goo(doc, c, inputs));
		}

		internal static string[] Solve(GH_Component c, params object[] inputs)
		{
			return Text(Goo(c, inputs));
		}

		/// <summary>Each item's text, "null" for an empty one.</summary>
		internal static string[] Text(IEnumerable<IGH_Goo> items)
		{
			return items.Select(g => g == null ? "null" : g.ToString()).ToArray();
		}

		/// <summary>
		/// Puts the components in a new document, gives each input (component, index, value) its value
		/// as Give does, solves, and returns what read reads before the document is removed.
		/// </summary>
		internal static T SolveAll<T>(GH_Component[] cs, object[] inputs, Func<T> read)
		{
			return InDocument(doc =>
			{
				foreach (GH_Component c in cs) doc.AddObject(c, false);
				for (int k = 0; k < inputs.Length; k += 3)
					Give(doc, ((GH_Component)inputs[k]).Params.Input[(int)inputs[k + 1]], inputs[k + 2]);
				doc.NewSolution(false);
				return read();
			});
		}

		/// <summary>Puts in doc a building "B1" and a storey "L1" in it; returns the storey.</summary>
		internal static GH_Component StoreyInBuilding(GH_Document doc)
		{
			var b = new ggCreateIFCBuildingSS(); Goo(doc, b, "B1");
			var st = new ggCreateIFCBuildingStorey(); Goo(doc, st, "L1", null, null, null, b.Params.Output[0]);
			return st;
		}

		/// <summary>
		/// Puts in doc a site, a project "P" and a building "B" on it, a cylinder body and a wall of that
		/// body in the building, wired as a user wires them; returns the wall.
		/// </summary>
		internal static GH_Component WallInBuilding(GH_Document doc, out GH_Component project)
		{
			var site = new ggCreateIFCSite();
			project = new ggCreateIFCProject();
			var building = new ggCreateIFCBuilding();
			var body = new ggCreateIFCRightCircularCylinder();
			var wall = new ggCreateIFCWall();
			foreach (GH_Component c in new GH_Component[] { site, project, building, body, wall })
				doc.AddObject(c, false);
			Give(project, 2, "P");
			Give(building, 2, "B");
			project.Params.Input[0].AddSource(site.Params.Output[0]);
			building.Params.Input[0].AddSource(site.Params.Output[0]);
			wall.Params.Input[0].AddSource(building.Params.Output[0]);
			wall.Params.Input[2].AddSource(body.Params.Output[0]);
			return wall;
		}
	}
}
