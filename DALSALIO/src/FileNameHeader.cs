/*
 * Holds a file-name header record: a model reference, an originating-system string, a description
 * and an authorization string. The Owner constructor fills in defaults for a new model, creating a
 * ResourceDefinition and keeping its StepId. Parse and ReadFields restore the four fields from a
 * split definition, and STPData writes them back in the same order after base.STPData().
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DALSALIO.IFC;

internal class FileNameHeader : STPEntity
{
  /// <summary>
  /// StepId of the ResourceDefinition made by the Owner constructor, or the parsed reference.
  /// </summary>
  internal int ModelId;
  internal string OriginatingSystem;
  /// <summary>
  /// Stored encoded; read it through FileDescription or Name to get decoded text.
  /// </summary>
  private string description;
  internal string Authorization;

  public override string KeyWord
  {
    get
    {
      return FileNameKeyword;
    }
  }

  /// <summary>
  /// The setter strips LookupString(6137) and encodes with Encode, and the getter decodes with Decode.
  /// ReadFields stores the raw field, so parsed text is treated as already encoded.
  /// </summary>
  public string FileDescription { get { return UtilityIFC.Options.Decode(description); } set { description = UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")); } }

  public override string Name
  {
    get
    {
      return FileDescription;
    }
    set
    {
      // Name shares storage with FileDescription, so setting either one changes both.
      FileDescription = value;
    }
  }

  internal FileNameHeader()
  {
  }

  internal FileNameHeader(FileNameHeader header)
  {
    ModelId = header.ModelId;
    OriginatingSystem = header.OriginatingSystem;
    description = header.description;
    Authorization = header.Authorization;
  }

  internal FileNameHeader(STPModelData Owner)
    : base(Owner, new List<int>())
  {
    ResourceDefinition definition = new ResourceDefinition(Owner, ResourceStrings.LookupString(3280));

    ModelId = definition.StepId;

    try
    {
      // The version is wrapped in LookupString(6137) on both sides. If reading the assembly
      // version throws, OriginatingSystem stays null, and STPData's string concatenation writes
      // nothing for it.
      OriginatingSystem = ResourceStrings.LookupString(6137) + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ResourceStrings.LookupString(6137);
    }
    catch (Exception)
    {
    }

    description = ResourceStrings.LookupString(3271);
    Authorization = ResourceStrings.LookupString(3223);
  }

  internal static void ReadFields(FileNameHeader item, List<string> fields, ref int index)
  {
    item.ModelId = UtilityIFC.Options.ParseRefValue(fields[index++]);

    item.OriginatingSystem = fields[index++];

    item.description = fields[index++];

    item.Authorization = fields[index++];
  }

  internal override string STPData()
  {
    return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ModelId) + ResourceStrings.LookupString(5752) + OriginatingSystem + ResourceStrings.LookupString(5752) + description + ResourceStrings.LookupString(5752) + Authorization;
  }

  internal static FileNameHeader Parse(string strDef)
  {
    FileNameHeader ia = new FileNameHeader();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static string FileNameKeyword = ResourceStrings.LookupString(3202);
}
