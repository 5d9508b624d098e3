using System.Collections.Generic;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// The loads the structural components give: the name, then the force (and moment) components.
/// </summary>
internal abstract partial class PointEntity
{
    protected PointEntity(STPModelData m, string name, double[] components, List<int> genData) : base(m, name, genData) { Components = components; }
}

internal partial class IfcStructuralLoadLinearForce
{
    internal IfcStructuralLoadLinearForce(STPModelData m, string name, Vector3d force, Vector3d moment, List<int> genData)
        : base(m, name, new double[] { force.X, force.Y, force.Z, moment.X, moment.Y, moment.Z }, genData) { }
}

internal partial class IfcStructuralLoadPlanarForce
{
    internal IfcStructuralLoadPlanarForce(STPModelData m, string name, Vector3d force, List<int> genData)
        : base(m, name, new double[] { force.X, force.Y, force.Z }, genData) { }
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// One action of the load case for each item loaded; a load in local axes is not global, and a
    /// load per projected length or area is not per true length.
    /// </summary>
    public partial class IfcStructuralLoadCase
    {
        internal List<IfcStructuralPointAction> addPointLoad(string name, List<IfcStructuralPointConnection> nodes, IfcStructuralLoadSingleForce load, bool localAxis, List<int> genData)
        {
            return nodes.FindAll(n => n != null).ConvertAll(n => new IfcStructuralPointAction(this, n, load, !localAxis, genData) { Name = name });
        }
        internal List<IfcStructuralCurveAction> addLinearLoad(string name, List<IfcStructuralCurveMember> members, IfcStructuralLoadLinearForce load, bool projected, bool localAxis, List<int> genData)
        {
            return members.FindAll(c => c != null).ConvertAll(c => new IfcStructuralCurveAction(this, c, load, !localAxis, !projected, IfcStructuralCurveActivityTypeEnum.CONST, genData) { Name = name });
        }
        internal List<IfcStructuralPlanarAction> addAreaLoad(string name, List<IfcStructuralSurfaceMember> members, IfcStructuralLoadPlanarForce load, bool projected, bool localAxis, List<int> genData)
        {
            return members.FindAll(s => s != null).ConvertAll(s => new IfcStructuralPlanarAction(this, s, load, !localAxis, !projected, genData) { Name = name });
        }
    }
}
