/*
 * Holds a property set with an attenuation flag, a sound scale and a list of references, and
 * converts it to and from a STEP record; the literal text around the fields comes from
 * ResourceStrings lookups.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class SoundPropertySet : IfcPropertySetDefinition
{
  static internal string KeyWordSound = ResourceStrings.LookupString(20462);
  public override string KeyWord
  {
    get { return KeyWordSound; }
  }

  #region Attributes
  internal bool IsAttenuating;
  internal IfcSoundScaleEnum SoundScale = IfcSoundScaleEnum.NOTDEFINED;
  internal List<int> SoundValues = new List<int>(1);
  #endregion

  internal SoundPropertySet() : base() { }

  internal SoundPropertySet(SoundPropertySet a)
    : base(a)
  {
    IsAttenuating = a.IsAttenuating;
    SoundScale = a.SoundScale;
    // The references are copied into a new list, so edits to the copy do not reach the source.
    SoundValues = new List<int>(a.SoundValues.ToArray());
  }

  internal static SoundPropertySet Parse(string strDef)
  {
    SoundPropertySet sps = new SoundPropertySet();
    int ipos = 0;
    ReadSoundFields(sps, UtilityIFC.Options.SplitFields(strDef), ref ipos);
    return sps;
  }

  internal static void ReadSoundFields(SoundPropertySet a, List<string> strProperty, ref int ipos)
  {
    IfcPropertySetDefinition.parseFields(a, strProperty, ref ipos);
    a.IsAttenuating = UtilityIFC.Options.ParseBool(strProperty[ipos++]);
    string s = strProperty[ipos++];
    // A scale field starting with the looked-up marker keeps NOTDEFINED; anything else has its
    // dots stripped and is parsed as the enum.
    if (!s.StartsWith(ResourceStrings.LookupString(6139)))
      a.SoundScale = (IfcSoundScaleEnum)Enum.Parse(typeof(IfcSoundScaleEnum), s.Replace(".", ""));
    a.SoundValues = UtilityIFC.Options.ParseReferenceList(strProperty[ipos++]);
  }

  internal override string STPData()
  {
    string separator = ResourceStrings.LookupString(5752);
    string result = base.STPData() + separator + UtilityIFC.Options.FormatBool(IsAttenuating) +
      ResourceStrings.LookupString(5656) + SoundScale.ToString() + ResourceStrings.LookupString(14312) +
      UtilityIFC.Options.FormatReference(SoundValues[0]);
    // The first reference is written straight after the scale, and each later one gets the
    // separator in front, so the output lists them in order.
    for (int i = 1; i < SoundValues.Count; i++)
      result = result + separator + UtilityIFC.Options.FormatReference(SoundValues[i]);
    return result + ResourceStrings.LookupString(5920);
  }
}
