// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel
{
	public interface IGH_Param : IGH_DocumentObject
	{
		bool Optional { get; set; }
		GH_ParamAccess Access { get; set; }
		GH_DataMapping DataMapping { get; set; }
		GH_ParamKind Kind { get; }
		Type Type { get; }
		List<IGH_Param> Sources { get; }
		void AddSource(IGH_Param source);
		IGH_Structure VolatileData { get; }
		int VolatileDataCount { get; }
	}

	/// <summary>What the document and the components need of a parameter besides its public face.</summary>
	internal interface IGH_ParamHost
	{
		GH_Component Owner { get; set; }
		List<object> Given { get; }
		void AddVolatileData(object data);
		void ClearVolatileData();
		void AppendPersistent(object data);
	}

	/// <summary>A parameter: volatile data collected from its sources, its given values or its own store.</summary>
	public abstract class GH_Param<T> : GH_ActiveObject, IGH_Param, IGH_ParamHost where T : class, IGH_Goo
	{
		protected GH_Structure<T> m_data = new GH_Structure<T>();
		private readonly List<IGH_Param> m_sources = new List<IGH_Param>();
		private readonly List<object> m_given = new List<object>();

		protected GH_Param(IGH_InstanceDescription tag)
			: base(tag)
		{
		}

		protected GH_Param(string name, string nickname, string description, string category, string subcategory)
			: base(new GH_InstanceDescription(name, nickname, description, category, subcategory))
		{
		}

		public bool Optional { get; set; }
		public GH_ParamAccess Access { get; set; }
		public GH_DataMapping DataMapping { get; set; }
		public GH_Component Owner { get; private set; }

		GH_Component IGH_ParamHost.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}

		public virtual GH_ParamData DataType
		{
			get { return m_sources.Count > 0 ? GH_ParamData.remote : GH_ParamData.local; }
		}

		public virtual GH_ParamKind Kind
		{
			get
			{
				if (Owner == null)
					return GH_ParamKind.floating;
				return Owner.Params.Input.Contains(this) ? GH_ParamKind.input : GH_ParamKind.output;
			}
		}

		public Type Type
		{
			get { return typeof(T); }
		}

		public List<IGH_Param> Sources
		{
			get { return m_sources; }
		}

		public void AddSource(IGH_Param source)
		{
			m_sources.Add(source);
		}

		List<object> IGH_ParamHost.Given
		{
			get { return m_given; }
		}

		public IGH_Structure VolatileData
		{
			get { return m_data; }
		}

		public int VolatileDataCount
		{
			get { return m_data.DataCount; }
		}

		public override void ClearData()
		{
			base.ClearData();
			m_data.Clear();
		}

		public override void ExpireSolution(bool recompute)
		{
			if (Owner != null)
				Owner.ExpireSolution(recompute);
			else
				base.ExpireSolution(recompute);
		}

		/// <summary>Fills the volatile data when the parameter has no sources and no given values.</summary>
		protected virtual void CollectVolatileData_Custom()
		{
		}

		/// <summary>Collects the volatile data: wires first, then values given by the user, then the parameter's own.</summary>
		internal override void ComputeData()
		{
			ClearData();
			if (m_sources.Count > 0)
			{
				foreach (IGH_Param source in m_sources)
					foreach (IGH_Goo item in source.VolatileData.AllData(false))
						AddVolatileData(item);
			}
			else if (m_given.Count > 0)
			{
				foreach (object item in m_given)
					AddVolatileData(item);
			}
			else
				CollectVolatileData_Custom();
		}

		/// <summary>Adds one item, cast to this parameter's type; items that do not cast are reported.</summary>
		internal void AddVolatileData(object data)
		{
			T goo;
			if (GH_Convert.ToGoo(data, out goo))
				m_data.Append(goo);
			else
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Data conversion failed from " + GH_Convert.TypeNameOf(data) + " to " + GH_Convert.TypeNameOf(typeof(T)));
		}

		void IGH_ParamHost.AddVolatileData(object data)
		{
			AddVolatileData(data);
		}

		void IGH_ParamHost.ClearVolatileData()
		{
			m_data.Clear();
		}

		void IGH_ParamHost.AppendPersistent(object data)
		{
			AppendPersistent(data);
		}

		/// <summary>A default value; a parameter without a store of its own takes it as given.</summary>
		internal virtual void AppendPersistent(object data)
		{
			m_given.Add(data);
		}
	}

	/// <summary>A parameter that also stores values of its own, set by the user through its menu.</summary>
	public abstract class GH_PersistentParam<T> : GH_Param<T> where T : class, IGH_Goo
	{
		private readonly GH_Structure<T> m_persistent = new GH_Structure<T>();

		protected GH_PersistentParam(IGH_InstanceDescription tag)
			: base(tag)
		{
		}

		protected GH_PersistentParam(string name, string nickname, string description, string category, string subcategory)
			: base(name, nickname, description, category, subcategory)
		{
		}

		public GH_Structure<T> PersistentData
		{
			get { return m_persistent; }
		}

		public int PersistentDataCount
		{
			get { return m_persistent.DataCount; }
		}

		protected virtual GH_GetterResult Prompt_Singular(ref T value)
		{
			return GH_GetterResult.cancel;
		}

		protected virtual GH_GetterResult Prompt_Plural(ref List<T> values)
		{
			return GH_GetterResult.cancel;
		}

		protected virtual ToolStripMenuItem Menu_CustomSingleValueItem()
		{
			return null;
		}

		public override bool AppendMenuItems(ToolStripDropDown menu)
		{
			ToolStripMenuItem item = Menu_CustomSingleValueItem();
			if (item != null)
				menu.Items.Add(item);
			return base.AppendMenuItems(menu);
		}

		protected override void CollectVolatileData_Custom()
		{
			m_data.AppendRange(m_persistent);
		}

		/// <summary>Stores a default value, cast to this parameter's type.</summary>
		internal override void AppendPersistent(object data)
		{
			T goo;
			if (GH_Convert.ToGoo(data, out goo))
				m_persistent.Append(goo);
		}
	}
}
