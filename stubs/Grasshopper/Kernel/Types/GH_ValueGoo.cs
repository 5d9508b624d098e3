// Stand-in for the host's Grasshopper API, written from the plug-in's callers.
using System;
using System.Drawing;
using System.Globalization;

namespace Grasshopper.Kernel.Types
{
	/// <summary>Plain value of a goo, or the value itself.</summary>
	internal static class GH_Raw
	{
		internal static object Of(object source)
		{
			IGH_Goo goo = source as IGH_Goo;
			return goo != null ? goo.ScriptVariable() : source;
		}

		internal static bool ToDouble(object source, out double value)
		{
			object raw = Of(source);
			value = 0;
			if (raw is double || raw is float || raw is int || raw is short || raw is long || raw is decimal)
			{
				value = Convert.ToDouble(raw, CultureInfo.InvariantCulture);
				return true;
			}
			if (raw is bool)
			{
				value = (bool)raw ? 1 : 0;
				return true;
			}
			return raw is string && double.TryParse((string)raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>Sets target when value is of type Q; numbers also go to the other number types.</summary>
		internal static bool Assign<Q>(object value, ref Q target)
		{
			if (value is Q)
			{
				target = (Q)value;
				return true;
			}
			if (value is double || value is int)
			{
				double d = Convert.ToDouble(value);
				object result = null;
				if (typeof(Q) == typeof(double))
					result = d;
				else if (typeof(Q) == typeof(GH_Number))
					result = new GH_Number(d);
				else if (Math.Abs(d - Math.Round(d)) < 1e-9)
				{
					if (typeof(Q) == typeof(int))
						result = (int)Math.Round(d);
					else if (typeof(Q) == typeof(short))
						result = (short)Math.Round(d);
					else if (typeof(Q) == typeof(long))
						result = (long)Math.Round(d);
					else if (typeof(Q) == typeof(GH_Integer))
						result = new GH_Integer((int)Math.Round(d));
				}
				if (result != null)
				{
					target = (Q)result;
					return true;
				}
			}
			return false;
		}
	}

	public class GH_Number : GH_Goo<double>
	{
		public GH_Number() { }
		public GH_Number(double value) : base(value) { }

		public override bool IsValid => !double.IsNaN(m_value);
		public override string TypeName => "Number";
		public override IGH_Goo Duplicate() => new GH_Number(m_value);
		public override string ToString() => m_value.ToString(CultureInfo.InvariantCulture);

		public override bool CastFrom(object source)
		{
			return GH_Raw.ToDouble(source, out m_value);
		}

		public override bool CastTo<Q>(ref Q target)
		{
			return GH_Raw.Assign(m_value, ref target);
		}
	}

	public class GH_Integer : GH_Goo<int>
	{
		public GH_Integer() { }
		public GH_Integer(int value) : base(value) { }

		public override bool IsValid => true;
		public override string TypeName => "Integer";
		public override IGH_Goo Duplicate() => new GH_Integer(m_value);
		public override string ToString() => m_value.ToString(CultureInfo.InvariantCulture);

		/// <summary>Takes whole numbers only, as text or value.</summary>
		public override bool CastFrom(object source)
		{
			double d;
			// A number that is not whole makes this cast fail in this stub, unlike Grasshopper,
			// which rounds it to the nearest integer.
			if (!GH_Raw.ToDouble(source, out d) || Math.Abs(d - Math.Round(d)) > 1e-9)
				return false;
			m_value = (int)Math.Round(d);
			return true;
		}

		public override bool CastTo<Q>(ref Q target)
		{
			return GH_Raw.Assign(m_value, ref target);
		}
	}

	public class GH_String : GH_Goo<string>
	{
		public GH_String() { }
		public GH_String(string value) : base(value) { }

		public override string TypeName => "Text";
		public override IGH_Goo Duplicate() => new GH_String(m_value);
		public override string ToString() => m_value ?? "";

		/// <summary>Any value becomes its text.</summary>
		public override bool CastFrom(object source)
		{
			if (source == null)
				return false;
			object raw = GH_Raw.Of(source);
			m_value = raw is double ? ((double)raw).ToString(CultureInfo.InvariantCulture) : (raw ?? source).ToString();
			return true;
		}

		public override bool CastTo<Q>(ref Q target)
		{
			if (base.CastTo(ref target))
				return true;
			GH_Boolean b = new GH_Boolean();
			if ((typeof(Q) == typeof(bool) || typeof(Q) == typeof(GH_Boolean)) && b.CastFrom(m_value))
				return GH_Raw.Assign(typeof(Q) == typeof(bool) ? (object)b.Value : b, ref target);
			double d;
			return GH_Raw.ToDouble(m_value, out d) && GH_Raw.Assign(d, ref target);
		}
	}

	public class GH_Boolean : GH_Goo<bool>
	{
		public GH_Boolean() { }
		public GH_Boolean(bool value) : base(value) { }

		public override bool IsValid => true;
		public override string TypeName => "Boolean";
		public override IGH_Goo Duplicate() => new GH_Boolean(m_value);
		public override string ToString() => m_value ? "True" : "False";

		/// <summary>Takes true/false, yes/no and numbers (non-zero is true).</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			string text = raw as string;
			if (text != null)
			{
				text = text.Trim().ToLowerInvariant();
				if (text == "true" || text == "yes" || text == "false" || text == "no")
				{
					m_value = text == "true" || text == "yes";
					return true;
				}
			}
			double d;
			if (raw is bool)
				m_value = (bool)raw;
			else if (GH_Raw.ToDouble(raw, out d))
				m_value = d != 0;
			else
				return false;
			return true;
		}

		public override bool CastTo<Q>(ref Q target)
		{
			return base.CastTo(ref target) || GH_Raw.Assign(m_value ? 1 : 0, ref target);
		}
	}

	public class GH_Time : GH_Goo<DateTime>
	{
		public GH_Time() { }
		public GH_Time(DateTime value) : base(value) { }

		public override bool IsValid => true;
		public override string TypeName => "Time";
		public override IGH_Goo Duplicate() => new GH_Time(m_value);
		public override string ToString() => m_value.ToString("s", CultureInfo.InvariantCulture);

		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (raw is string)
				return DateTime.TryParse((string)raw, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_value);
			return base.CastFrom(raw);
		}
	}

	public class GH_Guid : GH_Goo<Guid>
	{
		public GH_Guid() { }
		public GH_Guid(Guid value) : base(value) { }

		public override bool IsValid => true;
		public override string TypeName => "Guid";
		public override IGH_Goo Duplicate() => new GH_Guid(m_value);

		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			if (raw is string)
				return Guid.TryParse((string)raw, out m_value);
			return base.CastFrom(raw);
		}
	}

	public class GH_Colour : GH_Goo<Color>
	{
		public GH_Colour() { }
		public GH_Colour(Color value) : base(value) { }

		public override bool IsValid => true;
		public override string TypeName => "Colour";
		public override IGH_Goo Duplicate() => new GH_Colour(m_value);

		/// <summary>Also takes text "r,g,b" or "a,r,g,b" (0 to 255), a colour's name, or a whole number read as ARGB.</summary>
		public override bool CastFrom(object source)
		{
			object raw = GH_Raw.Of(source);
			string text = raw as string;
			if (text != null)
			{
				string[] parts = text.Split(',');
				int[] c = new int[parts.Length];
				bool numbers = parts.Length == 3 || parts.Length == 4;
				for (int i = 0; numbers && i < parts.Length; i++)
					numbers = int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out c[i]) && c[i] >= 0 && c[i] <= 255;
				if (numbers)
				{
					m_value = parts.Length == 3 ? Color.FromArgb(c[0], c[1], c[2]) : Color.FromArgb(c[0], c[1], c[2], c[3]);
					return true;
				}
				Color named = Color.FromName(text.Trim());
				if (named.IsKnownColor)
				{
					m_value = named;
					return true;
				}
			}
			if (raw is double || raw is int)
			{
				double d = Convert.ToDouble(raw, CultureInfo.InvariantCulture);
				if (Math.Abs(d - Math.Round(d)) > 1e-9 || d < int.MinValue || d > uint.MaxValue)
					return false;
				m_value = Color.FromArgb(unchecked((int)(long)Math.Round(d)));
				return true;
			}
			return base.CastFrom(raw);
		}
	}

	/// <summary>Holds any value that has no goo of its own.</summary>
	public class GH_ObjectWrapper : GH_Goo<object>
	{
		public GH_ObjectWrapper() { }
		public GH_ObjectWrapper(object value) : base(value) { }

		public override string TypeName => m_value == null ? "Null" : m_value.GetType().Name;
		public override IGH_Goo Duplicate() => new GH_ObjectWrapper(m_value);

		public override bool CastFrom(object source)
		{
			m_value = GH_Raw.Of(source);
			return true;
		}
	}
}
