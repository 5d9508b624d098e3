using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace DALSALIO
{
    /// <summary>
    /// Base of the option sets: the plain fields (text, flags, numbers) of the derived class are
    /// read from and written to XML, one element per field.
    /// </summary>
    public partial class appSettings
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public appSettings() { }

        /// <summary>
        /// Sets the fields named in the XML; the derived class's defaults stay for the others.
        /// </summary>
        internal appSettings(string xmlString)
        {
            if (string.IsNullOrEmpty(xmlString)) return;
            foreach (XElement e in XElement.Parse(xmlString).Elements())
            {
                FieldInfo f = GetType().GetField(e.Name.LocalName, Fields);
                if (f != null && IsPlain(f.FieldType))
                    f.SetValue(this, Convert.ChangeType(e.Value, f.FieldType, ggBasic.NumberInfo));
            }
        }

        static bool IsPlain(Type t) { return t == typeof(string) || t == typeof(bool) || t == typeof(int) || t == typeof(double); }

        internal string ToXml()
        {
            XElement root = new XElement(GetType().Name);
            foreach (FieldInfo f in GetType().GetFields(Fields))
                if (IsPlain(f.FieldType) && f.GetValue(this) != null)
                    root.Add(new XElement(f.Name, Convert.ToString(f.GetValue(this), ggBasic.NumberInfo)));
            return root.ToString();
        }

        internal static string SettingsFile(string productName, Type t)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), productName, t.Name + ".xml");
        }

        /// <summary>
        /// Writes the options to the user's application-data folder for this product.
        /// </summary>
        internal bool SaveAppSettingsFile(string productName)
        {
            try
            {
                string path = SettingsFile(productName, GetType());
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, ToXml());
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
