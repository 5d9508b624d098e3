namespace DALSALIO.IFC
{
    /// <summary>
    /// An entity reached through its id.
    /// </summary>
    public interface IStepObject
    {
        int Index { get; }
    }

    /// <summary>
    /// A value written into a field by its ToString.
    /// </summary>
    public interface IStepSerializable { }

    /// <summary>
    /// A style that a style assignment can list.
    /// </summary>
    public interface IStepSerializable2
    {
        int Index { get; }
    }

    /// <summary>
    /// An item that carries a colour.
    /// </summary>
    public interface IColoured
    {
        int Index { get; }
    }

    /// <summary>
    /// An item that can mark a measure.
    /// </summary>
    public interface IMeasureMarker
    {
        int Index { get; }
    }

    /// <summary>
    /// The value of a metric: a reference, a table, a time series, a measure.
    /// </summary>
    public interface IfcMetricValueSelect : IfcInterface { }

    /// <summary>
    /// A colour: an RGB colour or a pre-defined colour's factor.
    /// </summary>
    public interface ColourSpecification { }
}
