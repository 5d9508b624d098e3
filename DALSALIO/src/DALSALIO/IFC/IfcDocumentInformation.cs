/*
 * Holds IFC document information as STEP text tokens and entity indices. It can be built from
 * typed arguments, copied, read from a parameter list or written back as entity data. Optional
 * text fields default to UtilityIFC.cNull, so unset values are written as that null token. Reading
 * and writing branch on IFC2X3: under that schema, reading stores location and electronic format
 * as indices, and STPData returns an empty string.
 */
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.IFC
{
  public class IfcDocumentInformation : IfcExternalInformation, IfcDocumentSelect, IfcInterface
  {

    /// <summary>
    /// Identification and Name2 are written exactly as stored, with no null substitution.
    /// </summary>
    internal string Identification = "";
    internal string Name2;
    internal string Description = UtilityIFC.cNull;
    /// <summary>
    /// Only the IFC2X3 read path fills LocationIndices; otherwise the Location string is used.
    /// </summary>
    internal List<int> LocationIndices = new List<int>();
    internal string Location = UtilityIFC.cNull;
    internal string Purpose = UtilityIFC.cNull;
    internal string Use = UtilityIFC.cNull;
    internal string Scope = UtilityIFC.cNull;
    internal string Revision = UtilityIFC.cNull;
    /// <summary>
    /// Entity index of the owner, zero until set.
    /// </summary>
    internal int OwnerIndex;
    internal List<int> EditorIndices = new List<int>();
    internal string CreationTime = UtilityIFC.cNull;
    internal string LastRevisionTime = UtilityIFC.cNull;
    internal string ElectronicFormat = UtilityIFC.cNull;
    /// <summary>
    /// Holds the electronic format as an entity index when it is read under IFC2X3.
    /// </summary>
    internal int ElectronicFormatIndex;
    internal string ValidFrom = UtilityIFC.cNull;
    internal string ValidTo = UtilityIFC.cNull;
    internal IfcDocumentConfidentialityEnum Confidentiality = IfcDocumentConfidentialityEnum.NOTDEFINED;
    internal IfcDocumentStatusEnum Status = IfcDocumentStatusEnum.NOTDEFINED;
    /// <summary>
    /// Document association relations, exposed for reading and writing through Associates.
    /// </summary>
    internal List<IfcRelAssociatesDocument> DocumentAssociations = new List<IfcRelAssociatesDocument>();

    public override string KeyWord { get => KeyWordValue; }
    internal static string KeyWordValue = "IFCDOCUMENTINFORMATION";

    public List<IfcRelAssociatesDocument> Associates { get => DocumentAssociations; set => DocumentAssociations = value; }
    /// <summary>
    /// Explicit interface member that gives IfcDocumentSelect access to the owning model.
    /// </summary>
    STPModelData IfcDocumentSelect.Model => model;

    internal IfcDocumentInformation() : base() { }
    /// <summary>
    /// The index lists are copied into new lists, so changing the copy's lists leaves the source
    /// untouched. Strings and enums are assigned directly.
    /// </summary>
    internal IfcDocumentInformation(IfcDocumentInformation ifcDI) : base(ifcDI)
    {
      Identification = ifcDI.Identification;
      Name2 = ifcDI.Name2;
      Description = ifcDI.Description;
      LocationIndices = new List<int>(ifcDI.LocationIndices.ToArray());
      Location = ifcDI.Location;
      Purpose = ifcDI.Purpose;
      Use = ifcDI.Use;
      Scope = ifcDI.Scope;
      Revision = ifcDI.Revision;
      OwnerIndex = ifcDI.OwnerIndex;
      EditorIndices = new List<int>(ifcDI.EditorIndices.ToArray());
      CreationTime = ifcDI.CreationTime;
      LastRevisionTime = ifcDI.LastRevisionTime;
      ElectronicFormat = ifcDI.ElectronicFormat;
      ElectronicFormatIndex = ifcDI.ElectronicFormatIndex;
      ValidFrom = ifcDI.ValidFrom;
      ValidTo = ifcDI.ValidTo;
      Confidentiality = ifcDI.Confidentiality;
      Status = ifcDI.Status;
    }

    // constructor for a document information object
    // id = IfcIdentifier() document id
    // name = IfcLabel() short name, think of file name.
    // description = IfcText() long description
    // location = IfcURIreference() where document is located
    // purpose = IfcText() high level purpose for document, like 'Design'
    // use = IfcText() intended use of document
    // scope = IfcText() delineate scope for the document
    // revision = IfcLabel() track document revisions
    // owner = document owner: IfcPersonAndOrganization
    // editors = IfcPersonAndOrganization: list of people who helped create document
    // creation = IfcDateTimeSelect
    // lastRevision = IfcDateTimeSelect
    // elecFormat = description of electronic format: IfcPhysicalOrVirtualEnum
    // validFrom = IfcCalendarDate
    // validTo = IfcCalendarDate
    // confidentiality = IfcDocumentConfidentialityEnum
    // status = IfcDocumentStatusEnum
    public IfcDocumentInformation(STPModelData m, string id, string name, string desc, string location, 
      string purpose, string use, string scope, string revision, IfcActorSelect owner, List<IfcActorSelect> editors, IfcDateTime creation, IfcDateTime lastRevision, 
      string elecFormat, IfcDate validfrom, IfcDate validto, IfcDocumentConfidentialityEnum conf, IfcDocumentStatusEnum status)
      : this(m, id, name, desc, location, purpose, use, scope, revision, owner, editors, creation, lastRevision, 
          elecFormat, validfrom, validto, conf, status, new List<int>())  { }
    /// <summary>
    /// Any optional text argument that is null or empty keeps the cNull default; other text has
    /// UtilityIFC.delimiter removed. id and nm have Replace called on them unconditionally, so they
    /// must not be null. Related actors are stored by their Index, and dates by their ToString
    /// form.
    /// </summary>
    internal IfcDocumentInformation(STPModelData m, string id, string nm, string desc, string loc, string purp, string use, string scope, string rev, IfcActorSelect own,
      List<IfcActorSelect> eds, IfcDateTime creat, IfcDateTime last, string elecFmat, IfcDate validfr, IfcDate validt, IfcDocumentConfidentialityEnum conf, 
      IfcDocumentStatusEnum sts, List<int>  owners)
      : base(m, owners)
    {
      Identification = id.Replace(UtilityIFC.delimiter, "");
      Name2 = nm.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(desc))
        Description = desc.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(loc))
        Location = loc.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(purp))
        Purpose = purp.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(use))
        Use = use.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(scope))
        Scope = scope.Replace(UtilityIFC.delimiter, "");
      if (!string.IsNullOrEmpty(rev))
        Revision = rev.Replace(UtilityIFC.delimiter, "");
      if (own != null)
        OwnerIndex = own.Index;
      // ConvertAll maps each editor to its index. For example, editors with indices 12 and 15 give
      // EditorIndices [12, 15].
      if ((eds != null) && (eds.Count > 0))
        EditorIndices.AddRange(eds.ConvertAll(be => be.Index));
      if (creat != null)
        CreationTime = creat.ToString();
      if (last != null)
        LastRevisionTime = last.ToString();
      if (!string.IsNullOrEmpty(elecFmat))
        ElectronicFormat = elecFmat.Replace(UtilityIFC.delimiter, "");
      if (validfr != null)
        ValidFrom = validfr.ToString();
      if (validt != null) { 
        ValidTo = validt.ToString();
      }
      Confidentiality = conf;
      Status = sts;
    }


    /// <summary>
    /// Writes the attributes in the order ParseFields reads them. That order is: identification,
    /// name, description, location, purpose, use, scope, revision, owner, editors, the two times,
    /// format, validity, confidentiality and status. Under IFC2X3 nothing is written at all.
    /// </summary>
    internal override string STPData()
    {
      if (model.ExportFlag == Schema.IFC2X3)
        return "";
      string sp = base.STPData();
      sp += UtilityIFC.cComma + Identification + UtilityIFC.cComma + Name2 + UtilityIFC.cComma + Description;

      // Location is written from LocationIndices, which only the IFC2X3 read path fills; when they
      // are empty the Location string is written.
      if (LocationIndices.Count == 0)
        sp += Location == UtilityIFC.cNull ? ResourceStrings.LookupString(6073) :
          UtilityIFC.cComma + UtilityIFC.delimiter + Location + UtilityIFC.delimiter + UtilityIFC.cComma;
      else
      {
        // Writes index lists as cEntityLeft, the argValue of each index separated by commas, then
        // cEntityRight. For example, indices 4 and 9 give cEntityLeft, 4, comma, 9, cEntityRight.
        sp += UtilityIFC.cEntityLeft + UtilityIFC.Options.argValue(LocationIndices[0]);
        for (int i = 1; i < LocationIndices.Count; i++)
          sp += UtilityIFC.cComma + UtilityIFC.Options.argValue(LocationIndices[i]);
        sp += UtilityIFC.cEntityRight;
      }

      sp += Purpose + UtilityIFC.cComma + Use + UtilityIFC.cComma + Scope + UtilityIFC.cComma + Revision +
            UtilityIFC.cComma + UtilityIFC.Options.argValue(OwnerIndex);

      // An empty editor list writes the same lookup string as an absent location. Otherwise the
      // editors are written like the location list.
      if (EditorIndices.Count == 0)
        sp += ResourceStrings.LookupString(6073);
      else
      {
        sp += UtilityIFC.cEntityLeft + UtilityIFC.Options.argValue(EditorIndices[0]);
        for (int i = 1; i < EditorIndices.Count; i++)
          sp += UtilityIFC.cComma + UtilityIFC.Options.argValue(EditorIndices[i]);
        sp += UtilityIFC.cEntityRight;
      }

      // The electronic format is wrapped in delimiters unless it is still cNull, in which case it
      // is written bare.
      sp += CreationTime + UtilityIFC.cComma + LastRevisionTime + UtilityIFC.cComma +
            (ElectronicFormat == UtilityIFC.cNull ? UtilityIFC.cNull : UtilityIFC.delimiter + ElectronicFormat + UtilityIFC.delimiter) +
            UtilityIFC.cComma + ValidFrom + UtilityIFC.cComma + ValidTo;
      // Confidentiality and status are written as dotted enum names unless they are NOTDEFINED.
      sp += Confidentiality == IfcDocumentConfidentialityEnum.NOTDEFINED ? ResourceStrings.LookupString(6073) :
         ",." + Confidentiality.ToString() + ResourceStrings.LookupString(2932);
      sp += Status == IfcDocumentStatusEnum.NOTDEFINED ? UtilityIFC.cNull :
        "." + Status.ToString() + ".";
      return sp;
    }

    /// <summary>
    /// Splits the definition into parameters and fills a fresh object, starting from field zero.
    /// </summary>
    internal static new IfcDocumentInformation Parse(string strDef)
    {
      IfcDocumentInformation ifcDI = new IfcDocumentInformation();
      int indxfld = 0;
      List<string> Params = UtilityIFC.Options.SplitParams(strDef);
      ParseFields(ifcDI, Params, ref indxfld);
      return ifcDI;
    }
    /// <summary>
    /// Consumes one field per attribute after the base fields, in STPData order, whatever the
    /// schema. Text fields have delimiters removed. Times and validity dates are kept as raw
    /// tokens.
    /// </summary>
    internal static void ParseFields(IfcDocumentInformation ifcDI, List<string> args, ref int fieldIndex)
    {
      IfcExternalInformation.parseFields(ifcDI, args, ref fieldIndex);
      ifcDI.Identification = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Name2 = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Description = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      // Under IFC2X3 the location field is read as an index list; under other schemas it is read
      // as text.
      if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
        ifcDI.LocationIndices = UtilityIFC.Options.ParseIndexList(args[fieldIndex++]);
      else
        ifcDI.Location = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Purpose = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Use = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Scope = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.Revision = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.OwnerIndex = UtilityIFC.Options.ParseIndex(args[fieldIndex++]);
      string editors = args[fieldIndex++];
      // A field starting with $ leaves EditorIndices empty. An empty field would throw, because
      // editors[0] is read.
      if (editors[0] != '$')
        ifcDI.EditorIndices = UtilityIFC.Options.ParseIndexList(editors);
      ifcDI.CreationTime = args[fieldIndex++];
      ifcDI.LastRevisionTime = args[fieldIndex++];
      if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
        ifcDI.ElectronicFormatIndex = UtilityIFC.Options.ParseIndex(args[fieldIndex++]);
      else
        ifcDI.ElectronicFormat = args[fieldIndex++].Replace(UtilityIFC.delimiter, "");
      ifcDI.ValidFrom = args[fieldIndex++];
      ifcDI.ValidTo = args[fieldIndex++];
      string enumdef = args[fieldIndex++];
      // Substring drops the first and last characters, so .NAME. becomes NAME before Enum.Parse. A
      // token that does not start with a dot leaves the value at NOTDEFINED.
      if (enumdef[0] == '.')
        ifcDI.Confidentiality = (IfcDocumentConfidentialityEnum)System.Enum.Parse(typeof(IfcDocumentConfidentialityEnum), enumdef.Substring(1, enumdef.Length - 2));
      enumdef = args[fieldIndex++];
      if (enumdef[0] == '.')
        ifcDI.Status = (IfcDocumentStatusEnum)System.Enum.Parse(typeof(IfcDocumentStatusEnum), enumdef.Substring(1, enumdef.Length - 2));
    }
  }

}
