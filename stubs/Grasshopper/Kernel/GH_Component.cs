// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
	public interface IGH_DataAccess
	{
		bool GetData<T>(int index, ref T destination);
		bool GetDataList<T>(int index, List<T> list);
		bool SetData(int index, object data);
		bool SetDataList(int index, IEnumerable data);
	}

	/// <summary>The input and output parameters of a component.</summary>
	public class GH_ComponentParamServer
	{
		public List<IGH_Param> Input { get; } = new List<IGH_Param>();
		public List<IGH_Param> Output { get; } = new List<IGH_Param>();
	}

	/// <summary>A component: registers its parameters, then solves once per set of input items.</summary>
	public abstract class GH_Component : GH_ActiveObject
	{
		protected GH_Component(string name, string nickname, string description, string category, string subCategory)
			: base(new GH_InstanceDescription(name, nickname, description, category, subCategory))
		{
			Params = new GH_ComponentParamServer();
			RegisterInputParams(new GH_InputParamManager(this, Params.Input));
			RegisterOutputParams(new GH_OutputParamManager(this, Params.Output));
		}

		public GH_ComponentParamServer Params { get; private set; }
		public bool Hidden { get; set; }

		protected abstract void RegisterInputParams(GH_InputParamManager pManager);
		protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
		protected abstract void SolveInstance(IGH_DataAccess DA);

		protected virtual string HelpDescription
		{
			get { return Description; }
		}

		/// <summary>
		/// This stub bakes nothing, whereas Grasshopper adds the geometry of the component's
		/// outputs to the document and appends the new object ids to the list.
		/// </summary>
		public virtual void BakeGeometry(Rhino.RhinoDoc doc, List<Guid> obj_ids)
		{
		}

		public override void ClearData()
		{
			base.ClearData();
			foreach (IGH_Param p in Params.Output)
				((IGH_ParamHost)p).ClearVolatileData();
		}

		/// <summary>
		/// Collects the inputs and solves. A required input without data stops the solution with a
		/// warning; item inputs are walked together, the shorter ones repeating their last item.
		/// </summary>
		internal override void ComputeData()
		{
			ClearData();
			foreach (IGH_Param p in Params.Input)
				((GH_ActiveObject)p).ComputeData();
			if (Locked)
				return;
			int count = 1;
			foreach (IGH_Param p in Params.Input)
			{
				if (p.VolatileDataCount == 0 && !p.Optional)
				{
					AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "Input parameter " + p.NickName + " failed to collect data");
					return;
				}
				if (p.Access == GH_ParamAccess.item)
					count = Math.Max(count, p.VolatileDataCount);
			}
			// Every input here holds one flat branch, so the solves follow the longest item input
			// and there are no data-tree paths to match, unlike Grasshopper, which also pairs the
			// branches of its inputs.
			for (int i = 0; i < count; i++)
			{
				try
				{
					SolveInstance(new GH_DataAccess(this, i));
				}
				catch (Exception e)
				{
					AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Solution exception:" + e.Message);
				}
			}
		}

		/// <summary>Adds parameters to a component's input or output list.</summary>
		public abstract class GH_ParamManager
		{
			private readonly GH_Component m_owner;
			private readonly List<IGH_Param> m_list;

			internal GH_ParamManager(GH_Component owner, List<IGH_Param> list)
			{
				m_owner = owner;
				m_list = list;
			}

			public int ParamCount
			{
				get { return m_list.Count; }
			}

			public IGH_Param this[int index]
			{
				get { return m_list[index]; }
			}

			public IGH_Param Param(int index)
			{
				return m_list[index];
			}

			public IGH_Param get_Param(int index)
			{
				return m_list[index];
			}

			public int AddParameter(IGH_Param param, string name, string nickname, string description, GH_ParamAccess access)
			{
				param.Name = name;
				param.NickName = nickname;
				param.Description = description;
				param.Access = access;
				((IGH_ParamHost)param).Owner = m_owner;
				m_list.Add(param);
				return m_list.Count - 1;
			}

			/// <summary>Adds a parameter with one default value kept in its own store.</summary>
			protected int Add(IGH_Param param, string name, string nickname, string description, GH_ParamAccess access, object @default)
			{
				int index = AddParameter(param, name, nickname, description, access);
				((IGH_ParamHost)param).AppendPersistent(@default);
				return index;
			}

			public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_String(), name, nickname, description, access);
			}

			public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access = GH_ParamAccess.item)
			{
				return AddParameter(new Param_Number(), name, nickname, description, access);
			}

			public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Integer(), name, nickname, description, access);
			}

			public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Boolean(), name, nickname, description, access);
			}

			public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_GenericObject(), name, nickname, description, access);
			}

			public int AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access = GH_ParamAccess.item)
			{
				return AddParameter(new Param_Geometry(), name, nickname, description, access);
			}

			public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access = GH_ParamAccess.item)
			{
				return AddParameter(new Param_Plane(), name, nickname, description, access);
			}

			public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Curve(), name, nickname, description, access);
			}

			public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Vector(), name, nickname, description, access);
			}

			public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Line(), name, nickname, description, access);
			}

			public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Point(), name, nickname, description, access);
			}

			public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Colour(), name, nickname, description, access);
			}

			public int AddTimeParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Time(), name, nickname, description, access);
			}

			public int AddBrepParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Brep(), name, nickname, description, access);
			}

			public int AddMeshParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Mesh(), name, nickname, description, access);
			}

			public int AddBoxParameter(string name, string nickname, string description, GH_ParamAccess access)
			{
				return AddParameter(new Param_Box(), name, nickname, description, access);
			}
		}

		public class GH_InputParamManager : GH_ParamManager
		{
			internal GH_InputParamManager(GH_Component owner, List<IGH_Param> list)
				: base(owner, list)
			{
			}

			public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access, string @default)
			{
				return Add(new Param_String(), name, nickname, description, access, @default);
			}

			public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double @default)
			{
				return Add(new Param_Number(), name, nickname, description, access, @default);
			}

			public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access, int @default)
			{
				return Add(new Param_Integer(), name, nickname, description, access, @default);
			}

			public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool @default)
			{
				return Add(new Param_Boolean(), name, nickname, description, access, @default);
			}

			public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access, Plane @default)
			{
				return Add(new Param_Plane(), name, nickname, description, access, @default);
			}

			public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access, Vector3d @default)
			{
				return Add(new Param_Vector(), name, nickname, description, access, @default);
			}

			public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access, Point3d @default)
			{
				return Add(new Param_Point(), name, nickname, description, access, @default);
			}

			public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access, Color @default)
			{
				return Add(new Param_Colour(), name, nickname, description, access, @default);
			}
		}

		public class GH_OutputParamManager : GH_ParamManager
		{
			internal GH_OutputParamManager(GH_Component owner, List<IGH_Param> list)
				: base(owner, list)
			{
			}

			public void Register_TransformParam(string name, string nickname, string description, GH_ParamAccess access)
			{
				AddParameter(new Param_Transform(), name, nickname, description, access);
			}
		}
	}

	/// <summary>One solve of a component: item inputs give the item of this iteration, outputs collect.</summary>
	internal class GH_DataAccess : IGH_DataAccess
	{
		private readonly GH_Component m_component;
		private readonly int m_iteration;

		internal GH_DataAccess(GH_Component component, int iteration)
		{
			m_component = component;
			m_iteration = iteration;
		}

		private List<IGH_Goo> Items(int index)
		{
			return new List<IGH_Goo>(m_component.Params.Input[index].VolatileData.AllData(false));
		}

		public bool GetData<T>(int index, ref T destination)
		{
			List<IGH_Goo> items = Items(index);
			if (items.Count == 0)
				return false;
			IGH_Goo item = items[Math.Min(m_iteration, items.Count - 1)];
			if (item == null)
				return false;
			T result;
			if (!GH_Convert.FromGoo(item, out result))
			{
				m_component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Data conversion failed from " + GH_Convert.TypeNameOf(item) + " to " + GH_Convert.TypeNameOf(typeof(T)));
				return false;
			}
			destination = result;
			return true;
		}

		public bool GetDataList<T>(int index, List<T> list)
		{
			List<IGH_Goo> items = Items(index);
			foreach (IGH_Goo item in items)
			{
				T result;
				if (item != null && GH_Convert.FromGoo(item, out result))
					list.Add(result);
				else if (item != null)
					m_component.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Data conversion failed from " + GH_Convert.TypeNameOf(item) + " to " + GH_Convert.TypeNameOf(typeof(T)));
			}
			return items.Count > 0;
		}

		public bool SetData(int index, object data)
		{
			((IGH_ParamHost)m_component.Params.Output[index]).AddVolatileData(data);
			return true;
		}

		public bool SetDataList(int index, IEnumerable data)
		{
			if (data != null)
				foreach (object item in data)
					SetData(index, item);
			return true;
		}
	}
}
