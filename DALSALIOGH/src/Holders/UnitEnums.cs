using DALSALIO;

/// <summary>
/// Default of each unit picker: the base unit, whose factor is 1, so the load is left unscaled.
/// </summary>
internal static partial class ForceUnitEnum
{
    internal const Units.Force Default = Units.Force.N;
}
internal static partial class MomentUnitEnum
{
    internal const Units.Moment Default = Units.Moment.Nm;
}
internal static partial class ForcePerLengthEnum
{
    internal const Units.ForcePerLength Default = Units.ForcePerLength.NewtonPerMetre;
}
