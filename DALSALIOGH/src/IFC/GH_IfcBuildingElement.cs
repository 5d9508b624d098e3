/*
 * Wraps building elements as Grasshopper values, picking the wrapper class from the element's
 * runtime type. _create holds the type tests and constructClass forwards to it. Copy constructors
 * cast the source's Value back to the element type and re-run the typed constructor. The slab
 * wrapper only changes the mesh quality it reports.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCBuildingElement : GH_IFCElement
    {
        public GH_IFCBuildingElement()
        {
        }

        internal GH_IFCBuildingElement(IfcBuildingElement a)
            : base(a)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the source holds a non-building-element Value; a null
        /// Value passes through the cast.
        /// </summary>
        internal GH_IFCBuildingElement(GH_IFCBuildingElement a)
            : this((IfcBuildingElement)a.Value)
        {
        }

        /// <summary>
        /// Maps each known building element to its own wrapper; every other building element gets
        /// the generic one.
        /// </summary>
        internal static GH_IFCBuildingElement _create(IfcBuildingElement a)
        {
            // Tests run top to bottom and the first match wins, so an IfcWall becomes a
            // GH_IFCWall.
            if (a is IfcBeam)
            {
                return new GH_IFCBeam((IfcBeam)a);
            }
            if (a is IfcColumn)
            {
                return new GH_IFCColumn((IfcColumn)a);
            }
            if (a is IfcDoor)
            {
                return new GH_IFCDoor((IfcDoor)a);
            }
            if (a is IfcSlab)
            {
                return new GH_IFCSlab((IfcSlab)a);
            }
            if (a is IfcWall)
            {
                return new GH_IFCWall((IfcWall)a);
            }
            if (a is IfcWindow)
            {
                return new GH_IFCWindow((IfcWindow)a);
            }
            // A null element fails every is test and is wrapped here as well.
            return new GH_IFCBuildingElement(a);
        }
        // Another name of _create.
        internal static GH_IFCBuildingElement constructClass(IfcBuildingElement a) { return _create(a); }
    }

    /// <summary>
    /// Slabs request ExportMedium mesh settings, which makes the representation code try a unified
    /// Brep first.
    /// </summary>
    public class GH_IFCSlab : GH_IFCBuildingElement
    {
        /// <summary>
        /// Fixed for every slab, whatever its geometry.
        /// </summary>
        internal override MeshGenerator.MeshQuality MeshSettings
        { get { return MeshGenerator.MeshQuality.ExportMedium; } }

        public GH_IFCSlab()
        {
        }

        public GH_IFCSlab(IfcSlab r)
            : base(r)
        {
        }

        internal GH_IFCSlab(GH_IFCSlab a)
            : this((IfcSlab)a.Value)
        {

        }
    }
}
