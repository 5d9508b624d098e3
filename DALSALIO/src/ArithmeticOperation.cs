/*
 * Holds one arithmetic-operation record: an Id reference, a list of operand indices, an operator
 * enum and two raw text fields, read from and written back to a STEP-style field list. Parse
 * splits a definition string with UtilityIFC.Options.Split and hands the list to ReadFields, which
 * consumes five fields in order starting at index. STPData writes the same values back in that
 * order after base.STPData(). The copy constructor gives the copy its own Operands list, so later
 * edits to one list do not reach the other.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

internal class ArithmeticOperation : STPEntity
{
  internal int Id;
  internal IfcArithmeticOperatorEnum Operator;
  internal string Left;
  internal string Right;

  public override string KeyWord
  {
    get
    {
      return ArithmeticKeyword;
    }
  }

  internal List<int> Operands = new List<int>();

  internal ArithmeticOperation()
  {
  }

  internal ArithmeticOperation(ArithmeticOperation operation)
  {
    Id = operation.Id;
    Operands = new List<int>(operation.Operands);
    Operator = operation.Operator;
    Left = operation.Left;
    Right = operation.Right;
  }

  internal static void ReadFields(ArithmeticOperation item, List<string> fields, ref int index)
  {
    item.Id = UtilityIFC.Options.ParseRefValue(fields[index++]);

    item.Operands = UtilityIFC.Options.ParseRefs(fields[index++]);

    // The enum name is what remains after every LookupString(8080) is removed from the field, and
    // Enum.Parse throws if that is not a member name.
    item.Operator = (IfcArithmeticOperatorEnum)Enum.Parse(typeof(IfcArithmeticOperatorEnum), fields[index++].Replace(ResourceStrings.LookupString(8080), ""));

    item.Left = fields[index++];

    item.Right = fields[index++];
  }

  /// <summary>
  /// Operands must hold at least one index, because Operands[0] is read directly. Example: [3, 7]
  /// writes FormatRefValue(3), then LookupString(5752) and FormatRefValue(7).
  /// </summary>
  internal override string STPData()
  {
    string result = base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(Id) + ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatRefValue(Operands[0]);
    for (int i = 1; i < Operands.Count; i++)
    {
      result = result + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(Operands[i]);
    }

    return result + ResourceStrings.LookupString(3251) + Operator.ToString() + ResourceStrings.LookupString(2932) + Left + ResourceStrings.LookupString(5752) + Right;
  }

  internal static ArithmeticOperation Parse(string strDef)
  {
    ArithmeticOperation ia = new ArithmeticOperation();
    int index = 0;
    ReadFields(ia, UtilityIFC.Options.Split(strDef), ref index);
    return ia;
  }

  internal static string ArithmeticKeyword = ResourceStrings.LookupString(3255);
}
