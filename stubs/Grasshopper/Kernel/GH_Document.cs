// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Grasshopper.Kernel
{
	public class GH_SolutionEventArgs : EventArgs
	{
		public GH_SolutionEventArgs(GH_Document document)
		{
			Document = document;
		}

		public GH_Document Document { get; private set; }
	}

	public delegate void GH_SolutionEventHandler(object sender, GH_SolutionEventArgs e);

	/// <summary>A definition: its objects, solved in wire order.</summary>
	public class GH_Document
	{
		private static ulong s_nextRuntimeID = 1;
		private readonly List<IGH_DocumentObject> m_objects = new List<IGH_DocumentObject>();
		private bool m_solving;
		private bool m_scheduled;

		public GH_Document()
		{
			RuntimeID = s_nextRuntimeID++;
		}

		public ulong RuntimeID { get; private set; }

		public List<IGH_DocumentObject> Objects
		{
			get { return m_objects; }
		}

		public event GH_SolutionEventHandler SolutionStart;
		public event GH_SolutionEventHandler SolutionEnd;

		public void AddObject(IGH_DocumentObject obj, bool update)
		{
			m_objects.Add(obj);
			((GH_DocumentObject)obj).m_document = this;
			if (update)
				NewSolution(false);
		}

		/// <summary>Expires every object, so the next solution computes them all.</summary>
		public void ExpireSolution()
		{
			foreach (IGH_DocumentObject obj in m_objects)
				if (obj is GH_ActiveObject)
					((GH_ActiveObject)obj).Expire();
		}

		/// <summary>Asks for another solution once the running one ends (at once here, the delay is not waited).</summary>
		public void ScheduleSolution(int delay)
		{
			m_scheduled = true;
			if (!m_solving)
				NewSolution(false);
		}

		/// <summary>Expires an object and everything wired downstream of it.</summary>
		internal void ExpireDownstream(GH_ActiveObject obj)
		{
			obj.Expire();
			foreach (IGH_DocumentObject other in m_objects)
				if (other != obj && !((GH_ActiveObject)other).m_expired && DependsOn(other, obj))
					ExpireDownstream((GH_ActiveObject)other);
		}

		/// <summary>Parameters an object takes data in through: a component's inputs, or a floating parameter itself.</summary>
		private static IEnumerable<IGH_Param> Inlets(IGH_DocumentObject obj)
		{
			GH_Component component = obj as GH_Component;
			if (component != null)
				return component.Params.Input;
			IGH_Param param = obj as IGH_Param;
			return param != null ? new[] { param } : new IGH_Param[0];
		}

		private static IGH_DocumentObject TopOf(IGH_Param param)
		{
			GH_Component owner = ((IGH_ParamHost)param).Owner;
			return owner != null ? (IGH_DocumentObject)owner : param;
		}

		private static bool DependsOn(IGH_DocumentObject obj, IGH_DocumentObject upstream)
		{
			foreach (IGH_Param inlet in Inlets(obj))
				foreach (IGH_Param source in inlet.Sources)
					if (TopOf(source) == upstream)
						return true;
			return false;
		}

		/// <summary>Objects with those they take data from first.</summary>
		internal List<IGH_DocumentObject> WireOrder()
		{
			List<IGH_DocumentObject> order = new List<IGH_DocumentObject>();
			HashSet<IGH_DocumentObject> seen = new HashSet<IGH_DocumentObject>();
			Action<IGH_DocumentObject> visit = null;
			visit = obj =>
			{
				if (!seen.Add(obj))
					return;
				foreach (IGH_Param inlet in Inlets(obj))
					foreach (IGH_Param source in inlet.Sources)
						visit(TopOf(source));
				order.Add(obj);
			};
			foreach (IGH_DocumentObject obj in m_objects)
				visit(obj);
			return order;
		}

		/// <summary>
		/// Solves the expired objects in wire order between SolutionStart and SolutionEnd; a
		/// solution scheduled meanwhile runs right after (at most a few times in a row).
		/// </summary>
		public void NewSolution(bool expireAllObjects)
		{
			if (m_solving)
			{
				m_scheduled = true;
				return;
			}
			if (expireAllObjects)
				ExpireSolution();
			m_solving = true;
			try
			{
				for (int run = 0; run < 8; run++)
				{
					m_scheduled = false;
					if (SolutionStart != null)
						SolutionStart(this, new GH_SolutionEventArgs(this));
					foreach (IGH_DocumentObject obj in WireOrder())
					{
						GH_ActiveObject active = obj as GH_ActiveObject;
						if (active == null || !active.m_expired)
							continue;
						active.m_expired = false;
						active.ComputeData();
					}
					if (SolutionEnd != null)
						SolutionEnd(this, new GH_SolutionEventArgs(this));
					if (!m_scheduled)
						break;
				}
			}
			finally
			{
				m_solving = false;
			}
		}
	}

	public delegate void GH_DocumentServerEventHandler(GH_DocumentServer sender, GH_Document doc);

	/// <summary>The open documents.</summary>
	public class GH_DocumentServer
	{
		private readonly List<GH_Document> m_documents = new List<GH_Document>();

		public event GH_DocumentServerEventHandler DocumentAdded;
		public event GH_DocumentServerEventHandler DocumentRemoved;

		public void AddDocument(GH_Document doc)
		{
			m_documents.Add(doc);
			if (DocumentAdded != null)
				DocumentAdded(this, doc);
		}

		public void RemoveDocument(GH_Document doc)
		{
			if (m_documents.Remove(doc) && DocumentRemoved != null)
				DocumentRemoved(this, doc);
		}
	}

	/// <summary>What loaded plug-ins register: category icons, short names and symbols.</summary>
	public class GH_ComponentServer
	{
		private readonly Dictionary<string, Bitmap> m_icons = new Dictionary<string, Bitmap>();
		private readonly Dictionary<string, string> m_shortNames = new Dictionary<string, string>();
		private readonly Dictionary<string, char> m_symbols = new Dictionary<string, char>();

		public void AddCategoryIcon(string category, Bitmap icon)
		{
			m_icons[category] = icon;
		}

		public void AddCategoryShortName(string category, string shortName)
		{
			m_shortNames[category] = shortName;
		}

		public void AddCategorySymbolName(string category, char symbol)
		{
			m_symbols[category] = symbol;
		}

		/// <summary>The categories registered, each with its short name and symbol.</summary>
		internal IEnumerable<string> Categories()
		{
			HashSet<string> all = new HashSet<string>(m_icons.Keys);
			all.UnionWith(m_shortNames.Keys);
			all.UnionWith(m_symbols.Keys);
			foreach (string category in all)
			{
				string shortName;
				char symbol;
				m_shortNames.TryGetValue(category, out shortName);
				m_symbols.TryGetValue(category, out symbol);
				yield return category + " (" + shortName + ", " + symbol + ")";
			}
		}
	}

	/// <summary>Describes a plug-in assembly.</summary>
	public abstract class GH_AssemblyInfo
	{
		public virtual string Name
		{
			get { return GetType().Assembly.GetName().Name; }
		}

		public virtual Bitmap Icon
		{
			get { return null; }
		}

		public virtual string Description
		{
			get { return ""; }
		}

		public virtual string AuthorName
		{
			get { return ""; }
		}

		public virtual string AuthorContact
		{
			get { return ""; }
		}
	}

	/// <summary>Runs before a plug-in's objects are loaded.</summary>
	public abstract class GH_AssemblyPriority
	{
		public abstract GH_LoadingInstruction PriorityLoad();
	}
}
