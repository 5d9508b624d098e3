using System.Collections.Generic;

using DALSALIO.IFC;
using DALSALIO.Forms;

/// <summary>
/// Occupant reads the actor reference after the object fields. It accepts the type enum as an
/// argument and also parses it.
/// </summary>
internal class Occupant : ActorSelection
{

    #region "Properties"

    public override string KeyWord
    {
        get { return OccupantKeyWord; }
    }
    #endregion

    #region "Variables"
    internal IfcOccupantTypeEnum OccupantType = IfcOccupantTypeEnum.NOTDEFINED;
    #endregion

    #region Constructors
    internal Occupant(Occupant a) : base((ActorSelection)a) { OccupantType = a.OccupantType; }

    internal Occupant() { }

    internal Occupant(IfcActorSelect a, IfcOccupantTypeEnum b, List<int> c)
      : base(a, c) { OccupantType = b; }
    #endregion
    #region "STEP Functions"

    internal static Occupant Parse(string strDef)
    {
        Occupant ifc = new Occupant();
        int num = 0;
        Occupant.ParseFields(ifc, UtilityIFC.Options.Split(strDef), ref num);

        return ifc;
    }

    internal static void ParseFields(Occupant a, List<string> b, ref int c)
    {
        IfcObject.parseFields(a, b, ref c);
        // The actor reference is read, then the occupant type; "$" leaves OccupantType NOTDEFINED.
        a.SelectIndex = UtilityIFC.Options.ParseRefValue(b[c++]);
        IfcOccupantTypeEnum t;
        if (System.Enum.TryParse<IfcOccupantTypeEnum>(b[c++].Replace(".", "").Trim(), true, out t))
            a.OccupantType = t;
    }

    internal override string STPData()
    {
        // IFC2x3 always writes the dotted enumeration. Later schemas write "$" when the type is
        // NOTDEFINED.
        return base.STPData() + ((mModel.ExportFlag == Schema.IFC2x3) || (OccupantType != IfcOccupantTypeEnum.NOTDEFINED) ? ",." + OccupantType.ToString() + "." : ",$");
    }
    #endregion
    #region "Data"
    internal static string OccupantKeyWord = "IFCOCCUPANT";
    #endregion

}
