/*
 * Abstract base for structural activities; its parse step reads only the placed element fields, so
 * derived parsers call it before reading their own fields.
 */
using System.Collections.Generic;

/// <summary>
/// Generic base for structural activities. Not instantiable.
/// </summary>
internal abstract class StructuralActivityBase : PlacedElement
{
    protected StructuralActivityBase()
    {
    }

    protected StructuralActivityBase(StructuralActivityBase source) : base(source)
    {    
    }

    protected static void ParseBaseFields(StructuralActivityBase activity, List<string> p, ref int index)
    {
       PlacedElement.ReadValues(activity, p, ref index);
    }

}
