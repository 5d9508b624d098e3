namespace DALSALIO.IFC
{
  /// <summary>
  /// Schema definition enum type
  /// </summary>
  public enum IfcStairTypeEnum
  {
    /// <summary>
    /// Each name spells its plan shape, with underscores in place of the dots of the exchange form.
    /// A winding stair turns without a mid-landing, while a turn stair has landings.
    /// STRAIGHT_RUN_STAIR is zero and the default value.
    /// </summary>
    STRAIGHT_RUN_STAIR,//: No change of direction, related to the standard landing types followed by STRAIGHT.RUN.STAIR.
    TWO_STRAIGHT_RUN_STAIR,//: 180-degree turn.
    QUARTER_WINDING_STAIR,//: 90-degree turn without a mid-landing.
    QUARTER_TURN_STAIR,//: 90-degree turn.
    HALF_WINDING_STAIR,//: 180-degree turn without a mid-landing.
    HALF_TURN_STAIR,//: Like HALF.WINDING.STAIR but with appropriate landings for the stair type selected to bring the stair into a straight line configuration.
    TWO_QUARTER_WINDING_STAIR,//: Two 90-degree turns in one direction without mid-landing.
    TWO_QUARTER_TURN_STAIR,//: Like TWO.QUARTER.WINDING.STAIR but with appropriate landings for the stair type selected.
    THREE_QUARTER_WINDING_STAIR,//: Three 90-degree turns in one direction without mid-landing.
    THREE_QUARTER_TURN_STAIR,//: Like THREE.QUARTER.WINDING.STAIR but with appropriate landings for the stair type selected.
    /// <summary>
    /// A spiral stair turns continuously in one direction and has no landings.
    /// </summary>
    SPIRAL_STAIR,//: Continuous turn in one direction with no landings; may be rectangular or spiral.
    DOUBLE_RETURN_STAIR,//: Like HALF.TURN.STAIR but with two stairs back to back and a shared landing (which will be of the appropriate stair type).
    CURVED_RUN_STAIR,
    TWO_CURVED_RUN_STAIR,
    USERDEFINED,
    NOTDEFINED
  }
}
