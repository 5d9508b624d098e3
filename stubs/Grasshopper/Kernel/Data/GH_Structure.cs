// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System.Collections;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Data
{
	public interface IGH_Structure
	{
		int DataCount { get; }
		IEnumerable<IGH_Goo> AllData(bool skipNulls);
	}

	/// <summary>The data a parameter holds; kept here as one flat branch.</summary>
	public class GH_Structure<T> : IGH_Structure, IEnumerable<T> where T : IGH_Goo
	{
		private readonly List<T> m_items = new List<T>();

		public int DataCount
		{
			get { return m_items.Count; }
		}

		public T FirstItem
		{
			get { return get_FirstItem(false); }
		}

		public T get_FirstItem(bool skipNulls)
		{
			foreach (T item in m_items)
				if (item != null || !skipNulls)
					return item;
			return default(T);
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public void Append(T data)
		{
			m_items.Add(data);
		}

		public void AppendRange(IEnumerable<T> data)
		{
			m_items.AddRange(data);
		}

		public IEnumerable<IGH_Goo> AllData(bool skipNulls)
		{
			foreach (T item in m_items)
				if (item != null || !skipNulls)
					yield return item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_items.GetEnumerator();
		}
	}
}
