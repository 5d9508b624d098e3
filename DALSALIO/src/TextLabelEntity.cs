/*
 * Extends a control entity with one text field. ParseFields reads the inherited tag fields and
 * then takes the next field verbatim. STPData appends the stored text after a separator, with no
 * quoting or encoding, so LabelText must already hold the text exactly as it appears in the file.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class TextLabelEntity : IfcControl
{
 #region Constants

 internal static string KeyWordText = ResourceStrings.LookupString(23500);
 public override string KeyWord => KeyWordText;

 #endregion // Constants

 #region Extended Enumerations


 #endregion // Extended Enumerations

 #region Fields
 internal string LabelText;
 #endregion // Fields

 internal TextLabelEntity() { }

 internal TextLabelEntity(TextLabelEntity Source) : base(Source)
 {
  LabelText = Source.LabelText;
 }

 internal static TextLabelEntity Parse(string strDef)
 {
  TextLabelEntity instance = new TextLabelEntity();
  int fieldIndex = 0;

  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal static void ParseFields(TextLabelEntity instance, List<string> fieldStrings, ref int currIndex)
 {
  IfcControl.ParseTagFields(instance, fieldStrings, ref currIndex);
  // The raw field is kept as is, so parsing followed by STPData reproduces the field unchanged.
  instance.LabelText = fieldStrings[currIndex++];
 }

 internal override string STPData()
 {
  return base.STPData() + ResourceStrings.LookupString(5752) + LabelText;
 }

 #region Accessors
 #endregion // Accessors
}
