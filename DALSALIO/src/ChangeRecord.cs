/*
 * Holds one change-history record: references to an object and its owner, a state, a change
 * action, creation and last-modified timestamps, and user and application references. Records are
 * made from two entities plus an action, by copying, or by Parse, which splits a STEP instance
 * definition and hands the fields to ParseFields. STPData writes the eight values in the same
 * order ParseFields reads them, so the two must change together.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

internal class ChangeRecord : STPEntity
{
 #region Constants

 internal static string KeyWordText = ResourceStrings.LookupString(23358);
 public override string KeyWord => KeyWordText;

 #endregion // Constants

 #region Extended Enumerations


 #endregion // Extended Enumerations

 #region Fields

 internal int ObjectId = 0;
 internal int OwnerId = 0;
 internal IfcStateEnum StateKind = IfcStateEnum.NA;
 internal IfcChangeActionEnum ActionKind;
 internal int CreationTime = 0;
 internal int UserId = 0;
 internal int ApplicationId = 0;
 internal int LastModifiedTime = 0;

 #endregion // Fields

 internal ChangeRecord() { }

 internal ChangeRecord(ChangeRecord Source)
 {
  ObjectId = Source.ObjectId; ;
  OwnerId = Source.OwnerId;
  StateKind = Source.StateKind;
  ActionKind = Source.ActionKind;
  CreationTime = Source.CreationTime;
  UserId = Source.UserId;
  ApplicationId = Source.ApplicationId;
  LastModifiedTime = Source.LastModifiedTime;
 }

 /// <summary>
 /// ObjectId and OwnerId take the STEP instance names of the two entities. UserId and ApplicationId
 /// stay 0, and the state starts as NA.
 /// </summary>
 internal ChangeRecord(PersonAndOrganization NameVal, ApplicationEntity UserVal, IfcChangeActionEnum action) : base(NameVal.ModelContext, new List<int>())
 {
  ObjectId = NameVal.STPfileInstanceName;
  OwnerId = UserVal.STPfileInstanceName;
  StateKind = IfcStateEnum.NA;
  ActionKind = action;
  // Counts the seconds from 1970-01-01 to the local clock time, because DateTime.Now is local. For
  // example, exactly one day after that date gives 86400. Both timestamps get the same value, so a
  // new record starts unmodified.
  TimeSpan t = DateTime.Now - new DateTime(1970, 1, 1);
  LastModifiedTime = (int)t.TotalSeconds;
  CreationTime = (int)t.TotalSeconds; ;
 }

 internal static void ParseFields(ChangeRecord instance, List<string> fieldStrings, ref int currIndex)
 {
  instance.ObjectId = UtilityIFC.Options.getRef(fieldStrings[currIndex++]);
  instance.OwnerId = UtilityIFC.Options.getRef(fieldStrings[currIndex++]);

  // Dots are stripped and spaces trimmed, so ".NAME." becomes "NAME". An empty field, or one
  // starting with "$", gives NA. Any other text that is not a member name makes Enum.Parse throw.
  string sVal = fieldStrings[currIndex++].Replace(".", "");
  sVal = sVal.Trim();
  if (sVal == "" || sVal.StartsWith("$"))
   instance.StateKind = IfcStateEnum.NA;
  else
   instance.StateKind = (IfcStateEnum)Enum.Parse(typeof(IfcStateEnum), sVal);

  sVal = fieldStrings[currIndex++].Replace(".", "");
  if (sVal.EndsWith(".ADDED."))
   instance.ActionKind = IfcChangeActionEnum.ADDED;
  if (sVal.EndsWith(".DELETED."))
   instance.ActionKind = IfcChangeActionEnum.DELETED;
  else
   instance.ActionKind = (IfcChangeActionEnum)Enum.Parse(typeof(IfcChangeActionEnum), sVal);

  // Timestamps are read as plain integers, and the user and application fields are read as
  // instance references.
  instance.CreationTime = UtilityIFC.Options.parseInt(fieldStrings[currIndex++]);
  instance.UserId = UtilityIFC.Options.getRef(fieldStrings[currIndex++]);
  instance.ApplicationId = UtilityIFC.Options.getRef(fieldStrings[currIndex++]);
  instance.LastModifiedTime = UtilityIFC.Options.parseInt(fieldStrings[currIndex++]);
 }

 internal override string STPData()
 {
  // NA is written as "$" and other states are wrapped in dots. When ExportFlag is 0, a NOTDEFINED
  // action is written as NOCHANGE. Only the last-modified time uses the optional timestamp
  // formatter.
  return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(ObjectId)
   + ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(OwnerId)
   + ResourceStrings.LookupString(5752) + (StateKind == IfcStateEnum.NA ? "$" : "." + StateKind.ToString() + ".")
   + ResourceStrings.LookupString(5752) + "." + (ModelContext.ExportFlag == 0 && ActionKind == IfcChangeActionEnum.NOTDEFINED ? IfcChangeActionEnum.NOCHANGE : ActionKind).ToString()
   + ResourceStrings.LookupString(2932) + UtilityIFC.Options.formatTimeStamp(CreationTime)
   + ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(UserId)
   + ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatInt(ApplicationId)
   + ResourceStrings.LookupString(5752) + UtilityIFC.Options.formatOptionalTimeStamp(LastModifiedTime);
 }

 internal static ChangeRecord Parse(string strDef)
 {
  ChangeRecord instance = new ChangeRecord();
  int fieldIndex = 0;

  ParseFields(instance, UtilityIFC.Options.parseFields(strDef), ref fieldIndex);
  return instance;
 }

 #region Accessors

 public IfcStateEnum State => StateKind;

 public IfcChangeActionEnum Action => ActionKind;

 #endregion // Accessors
}
