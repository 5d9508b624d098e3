/*
 * Adds a single text value to a control entity. The inherited tag fields are parsed first, then
 * the next field is stored verbatim. STPData writes that string back after a separator without
 * quoting or encoding, so TextValue must hold the literal exactly as it appears in the file.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class TextValueEntity : IfcControl
{
 #region Constants

 internal static string KeyWordText = ResourceStrings.LookupString(23510);
 public override string KeyWord => KeyWordText;

 #endregion // Constants

 #region Extended Enumerations


 #endregion // Extended Enumerations

 #region Fields
 internal string TextValue;
 #endregion // Fields

 internal TextValueEntity() { }

 internal TextValueEntity(TextValueEntity Source) : base(Source)
 {
  TextValue = Source.TextValue;
 }

 internal static TextValueEntity Parse(string strDef)
 {
  TextValueEntity instance = new TextValueEntity();
  int fieldIndex = 0;

  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 internal static void ParseFields(TextValueEntity instance, List<string> fieldStrings, ref int currIndex)
 {
  IfcControl.ParseTagFields(instance, fieldStrings, ref currIndex);
  // No decoding is done here, so surrounding quotes and escapes stay in TextValue.
  instance.TextValue = fieldStrings[currIndex++];
 }

 internal override string STPData()
 {
  return base.STPData() + ResourceStrings.LookupString(5752) + TextValue;
 }

 #region Accessors
 #endregion // Accessors
}
