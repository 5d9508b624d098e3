namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcWallTypeEnum
  {
    /// <summary>
    /// STANDARD is the default. The names are alphabetical only from ELEMENTEDWALL onward, with
    /// POLYGONAL between PLUMBINGWALL and SHEAR. Each comment gives the dotted exchange form and
    /// meaning, so keep the spelling that matches it.
    /// </summary>
    STANDARD, //.STANDARD.	Vertical enclosure bounding and subdividing interior spaces.
    ELEMENTEDWALL, //.ELEMENTEDWALL.	A framed wall, to be used in combination with the IfcElementAssembly.
    MOVABLE, //.MOVABLE.	Movable partitioning panel, e.g. operable wall.
    PARAPET, //.PARAPET.	Vertical enclosure located around the edge of a roof's perimeter.
    PARTITIONING, //.PARTITIONING.	Partitioning wall, system of panels that can be moved within a space such as an office.
    PLUMBINGWALL, //.PLUMBINGWALL.	Vertical hollow enclosure that is used to conceal wiring, pipes in and on walls.
    /// <summary>
    /// POLYGONAL has no descriptive comment, unlike the other named wall kinds.
    /// </summary>
    POLYGONAL,
    SHEAR, //.SHEAR.	Reinforced structural wall, e.g. lift shaft.
    SOLIDWALL, //.SOLIDWALL.	Solid wall without any specified usage.
    USERDEFINED,
    NOTDEFINED,
  }
}
