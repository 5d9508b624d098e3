using Rhino.Geometry;
using System;
using System.Collections.Generic;
using DALSALIO.Forms;

namespace DALSALIO.IFC
{
  /// <summary>
  /// Base for profiles described by parameters and positioned by an optional 2D axis placement
  /// stored as a step id. An id of zero or less means no placement, which gives an identity
  /// transform and a location at the world origin. Under Ifc2x3 export a placement is always kept,
  /// taken from ModelContext.DefaultPlacement2D. For other schemas, TranslateSchema drops
  /// placements that sit at the origin with an X-axis direction. Subclasses chain parseFields and
  /// STPData so that the position reference follows the base profile fields.
  /// </summary>
  public abstract class IfcParameterizedProfileDef : IfcProfileDef, IMeasureMarker, IfcInterface
  {
    internal int mPosition;

    public IfcAxis2Placement2D Position
    {
      get
      {
        return mPosition <= 0 ? null : ModelContext.Entities[mPosition] as IfcAxis2Placement2D;
      }
      set
      {
        // A null value maps to the shared default placement under Ifc2x3 export and to 0 (no
        // placement) otherwise.
        mPosition = value == null ? ModelContext.ExportFlag == Schema.Ifc2x3 ? ModelContext.DefaultPlacement2D.StepId : 0 : value.StepId;
      }
    }

    protected IfcParameterizedProfileDef()
    {
    }

    protected IfcParameterizedProfileDef(IfcParameterizedProfileDef i)
      : base(i)
    {
      mPosition = i.mPosition;
    }

    protected IfcParameterizedProfileDef(
      STPModelData m,
      string name,
      List<int> genData)
      : base(m, name, genData)
    {
      // Refuses construction while the current model view is Ifc4NotAssigned.
      if (ModelContext.CurrentModelView == ModelView.Ifc4NotAssigned)
        throw new Exception(ResourceStrings.LookupString(20574) + m.IFCModelView);
      if (ModelContext.ExportFlag != Schema.Ifc2x3)
        return;
      // Only Ifc2x3 export gets a placement at construction: the shared default if one exists,
      // otherwise a new one that is not stored as the default.
      Position = ModelContext.DefaultPlacement2D == null ? new IfcAxis2Placement2D(m, genData) : ModelContext.DefaultPlacement2D;
    }

    protected static void parseFields(
      IfcParameterizedProfileDef p,
      List<string> arrFields,
      ref int ipos)
    {
      IfcProfileDef.parseFields(p, arrFields, ref ipos);
      // The position reference comes directly after the base profile fields, and subclasses read
      // their own parameters after it.
      p.mPosition = UtilityIFC.Options.ParseRefValue(arrFields[ipos++]);
    }

    internal override string STPData()
    {
      return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(mPosition);
    }

    internal override bool isParameterized()
    {
      return true;
    }

    internal override Transform Transform
    {
      get
      {
        IfcAxis2Placement2D position = Position;
        if (position != null)
          return position.Transform;
        return Transform.Identity;
      }
    }

    internal static IfcParameterizedProfileDef convert(
      STPModelData m,
      Curve c,
      List<int> genData)
    {
      // Always returns null, whatever curve is passed.
      return null;
    }

    internal Point3d getLocation()
    {
      IfcAxis2Placement2D position = Position;
      if (position != null)
        return position.Origin;
      return Point3d.Origin;
    }

    public override bool Destruct(bool children)
    {
      IfcAxis2Placement2D defaultPlacement = ModelContext.DefaultPlacement2D;
      // Destroys the placement only when it is not the shared default, so other profiles that
      // reference the default keep it.
      if (defaultPlacement == null || mPosition != ModelContext.DefaultPlacement2D.StepId)
      {
        IfcAxis2Placement2D position = Position;
        if (position != null)
          position.Destruct(children);
      }
      return base.Destruct(children);
    }

    internal override void TranslateSchema(Schema schema)
    {
      IfcAxis2Placement2D position = Position;
      if (schema == Schema.Ifc2x3)
      {
        // Ifc2x3 requires a placement: an existing one is kept, and otherwise the shared default
        // is used, created first if it is missing.
        if (position != null)
          return;
        if (ModelContext.DefaultPlacement2D == null)
          ModelContext.DefaultPlacement2D = new IfcAxis2Placement2D(ModelContext, new List<int>());
        mPosition = ModelContext.DefaultPlacement2D.StepId;
      }
      else if (position != null && Point3d.Origin.DistanceTo(position.Origin) < ModelContext.Tolerance)
      {
        Vector3d direction = position.DirectionVector;
        // Clears the placement when it has an origin within tolerance of zero and a direction
        // within tolerance of (1,0,0), because such a placement equals the identity fallback.
        if (new Point3d(1.0, 0.0, 0.0).DistanceTo(new Point3d(direction.X, direction.Y, direction.Z)) < ModelContext.Tolerance)
          mPosition = 0;
      }
    }

    public override void RequestRootNode(TreeNodeBase node, bool expand)
    {
      // Expands the node when the caller asks or when a placement exists to show beneath it.
      base.RequestRootNode(node, expand || mPosition > 0);
    }

    public override void RequestNodes(TreeViewStrategy treeView, TreeNodeBase node)
    {
      base.RequestNodes(treeView, node);
      if (mPosition <= 0)
        return;
      ModelContext.Entities[mPosition].RequestRootNode(node, false);
    }
  }
}
