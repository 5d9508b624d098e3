/*
 * Represents an IFC document reference. It is an external reference that adds a description, the
 * index of an IfcDocumentInformation entity and a list of document associations. ParseFields and
 * STPData handle the description and index only outside IFC2X3; they come in that order after the
 * base fields.
 */
using Rhino.Geometry;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
  public class IfcDocumentReference : IfcExternalReference, IfcDocumentSelect, IfcInterface
  {
    internal string Description = UtilityIFC.cNull;
    internal int DocumentIndex;

    public override string KeyWord { get => KeyWordValue; }
    internal static string KeyWordValue = "IFCDOCUMENTREFERENCE";

    public List<IfcRelAssociatesDocument> Associates { get => Associations; set => Associations = value; }
    internal List<IfcRelAssociatesDocument> Associations = new List<IfcRelAssociatesDocument>();

    STPModelData IfcDocumentSelect.Model => model;

    internal IfcDocumentReference() : base() { }
    /// <summary>
    /// The copy carries the Description and DocumentIndex of the source.
    /// </summary>
    internal IfcDocumentReference(IfcDocumentReference ifcDR) : base(ifcDR) { Description = ifcDR.Description; DocumentIndex = ifcDR.DocumentIndex; }
    /// <summary>
    /// Public entry point that passes an empty owner history.
    /// </summary>
    public IfcDocumentReference(STPModelData m, string location, string id, string name, string description, IfcDocumentInformation documentInformation)
        : this(m, location, id, name, description, documentInformation, new List<int>()) { }
    /// <summary>
    /// A null or empty description keeps cNull, and other text has delimiters removed. A null
    /// document leaves DocumentIndex at zero.
    /// </summary>
    internal IfcDocumentReference(STPModelData m, string loc, string id, string nm, string desc, IfcDocumentInformation document, List<int> ownerHistory)
      : base(m, loc, id, nm, ownerHistory)
    {
      if (!string.IsNullOrEmpty(desc))
        Description = desc.Replace(UtilityIFC.delimiter, "");
      if (document == null)
        return;         
      this.DocumentIndex = document.index;
    }


    static internal new IfcDocumentReference Parse(string strDef)
    {
      IfcDocumentReference ifcDR = new IfcDocumentReference();
      int indxfld = 0;
      List<string> Params = UtilityIFC.Options.SplitParams(strDef);
      ParseFields(ifcDR, Params, ref indxfld);
      return ifcDR;
    }
    /// <summary>
    /// Under IFC2X3 only the base fields are read, so fieldIndex stops after them.
    /// </summary>
    static internal void ParseFields(IfcDocumentReference ifcDR, List<string> args, ref int fieldIndex)
    {
      IfcExternalReference.parseFields(ifcDR, args, ref fieldIndex);
      if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2X3)
      {
        ifcDR.Description = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
        ifcDR.DocumentIndex = UtilityIFC.Options.ParseIndex(args[fieldIndex++]);
      }
    }

    /// <summary>
    /// Outside IFC2X3 this appends the description and then the document index via argValue. A
    /// cNull description becomes a lookup string; other text is placed between two lookup strings.
    /// </summary>
    internal override string STPData()
    {
      return base.STPData() + (model.ExportFlag == Schema.IFC2X3 ? "" :
        (Description == UtilityIFC.cNull ? ResourceStrings.LookupString(6073) :
        ResourceStrings.LookupString(6027) + Description + ResourceStrings.LookupString(6068)) + UtilityIFC.Options.argValue(DocumentIndex));
    }

  }
}
