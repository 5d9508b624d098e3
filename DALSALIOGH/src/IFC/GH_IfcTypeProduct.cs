/*
 * Defines wrappers for IFC type objects and a factory chain that picks the most specific one.
 * GH_IFCTypeProduct._create hands element types to GH_IFCElementType._create, which hands building
 * element types to GH_IFCBuildingElementType._create, which matches concrete type classes. A
 * second namespace holds Revit-named type wrappers. The door and window wrappers also carry width
 * and height. Column, member and plate types derive from GH_RvtTypeProduct, and the others from
 * GH_IFCBuildingElementType.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;
using System.Windows.Forms;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCTypeObject : GH_IFCObjectDefinition
    {
        public GH_IFCTypeObject()
        {
        }

        internal GH_IFCTypeObject(IfcTypeObject a)
            : base(a)
        {
        }

        internal GH_IFCTypeObject(GH_IFCTypeObject a)
            : this((IfcTypeObject)a.Value)
        {

        }
    }

    public class GH_IFCTypeProduct : GH_IFCTypeObject
    {
        public GH_IFCTypeProduct()
        {
        }

        internal GH_IFCTypeProduct(IfcTypeProduct a)
            : base( a)
        {
        }

        internal GH_IFCTypeProduct(GH_IFCTypeProduct a)
            : this((IfcTypeProduct)a.Value)
        {
        }

        /// <summary>
        /// Each level checks its narrower subtype first and falls back to its own class, so an
        /// entity matched by no test keeps the wrapper of the deepest level it reached.
        /// </summary>
        internal static GH_IFCTypeProduct _create(IfcTypeProduct a)
        {
            if (a is IfcElementType)
            {
                return GH_IFCElementType._create((IfcElementType)a);
            }
            return new GH_IFCTypeProduct(a);


        }
    }

    public class GH_IFCElementType : GH_IFCTypeProduct
    {
        public GH_IFCElementType()
        {
        }

        internal GH_IFCElementType(IfcElementType a)
            : base(a)
        {
        }

        internal GH_IFCElementType(GH_IFCElementType a)
            : this((IfcElementType)a.Value)
        {

        }

        // Another name of _create.
        internal static GH_IFCElementType Create(IfcElementType a) { return _create(a); }

        internal static GH_IFCElementType _create(IfcElementType a)
        {

            if (a is IfcBuildingElementType)
            {
                return GH_IFCBuildingElementType._create((IfcBuildingElementType)a);
            }
            return new GH_IFCElementType(a);
        }
    }

    public class GH_IFCBuildingElementType : GH_IFCElementType
    {
        public GH_IFCBuildingElementType()
        {
        }

        internal GH_IFCBuildingElementType(IfcBuildingElementType a)
            : base(a)
        {
        }

        internal GH_IFCBuildingElementType(GH_IFCBuildingElementType a)
            : this((IfcBuildingElementType)a.Value)
        {

        }
        internal static GH_IFCBuildingElementType _create(IfcBuildingElementType a)
        {
            // The first matching test wins, so a type that satisfied two of these checks would get
            // the earlier wrapper.
            if (a is IfcBeamType)
            {
                return new GH_IFCBeamType((IfcBeamType)a);
            }
            if (a is IfcColumnType)
            {
                return new GH_IFCColumnType((IfcColumnType)a);
            }
            if (a is IfcCurtainWallType)
            {
                return new GH_IFCCurtainWallType((IfcCurtainWallType)a);
            }
            if (a is IfcMemberType)
            {
                return new GH_IFCMemberType((IfcMemberType)a);
            }
            if (a is IfcSlabType)
            {
                return new GH_IFCSlabType((IfcSlabType)a);
            }
            if (a is IfcWallType)
            {
                return new GH_IFCWallType((IfcWallType)a);
            }
            if (a is IfcWindowType)
            {
                // Window types are the only ones here given two extra arguments, both 0.
                return new GH_IFCWindowType((IfcWindowType)a, 0, 0);
            }
            return new GH_IFCBuildingElementType(a);
        }
    }
}

namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// Door type wrapper that also carries two size values, width and height, alongside the entity.
    /// </summary>
    public class GH_RvtDoorType : GH.IFC.GH_IFCBuildingElementType
    {
        /// <summary>
        /// Set only by the entity constructor; the parameterless constructor leaves both at 0.
        /// </summary>
        internal double width;
        internal double height;
        public GH_RvtDoorType()
        {
        }

        internal GH_RvtDoorType(IfcDoorType a, double width, double height)
            : base(a)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The copy takes the source's width and height along with its entity.
        /// </summary>
        internal GH_RvtDoorType(GH_RvtDoorType a)
            : this((IfcDoorType)a.Value, a.width, a.height)
        {
        }
    }

    public class GH_RvtColumnType : GH_RvtTypeProduct
    {
        public GH_RvtColumnType()
        {
        }

        internal GH_RvtColumnType(IfcColumnType a)
            : base(a)
        {
        }

        internal GH_RvtColumnType(GH_RvtColumnType a)
            : this((IfcColumnType)a.Value)
        {

        }
    }
    public class GH_RvtMemberType : GH_RvtTypeProduct
    {
        public GH_RvtMemberType()
        {
        }

        internal GH_RvtMemberType(IfcMemberType a)
            : base(a)
        {
        }

        internal GH_RvtMemberType(GH_RvtMemberType a)
            : this((IfcMemberType)a.Value)
        {

        }
    }

    public class GH_RvtSlabType : GH.IFC.GH_IFCBuildingElementType
    {
        public GH_RvtSlabType()
        {
        }

        internal GH_RvtSlabType(IfcSlabType a)
            : base(a)
        {
        }

        internal GH_RvtSlabType(GH_RvtSlabType a)
            : this((IfcSlabType)a.Value)
        {

        }
    }
    public class GH_RvtPlateType : GH_RvtTypeProduct
    {
        public GH_RvtPlateType()
        {
        }

        internal GH_RvtPlateType(IfcPlateType a)
            : base(a)
        {
        }

        internal GH_RvtPlateType(GH_RvtPlateType a)
            : this((IfcPlateType)a.Value)
        {

        }
    }
    public class GH_RvtWallType : GH.IFC.GH_IFCBuildingElementType
    {
        public GH_RvtWallType()
        {
        }

        internal GH_RvtWallType(IfcWallType a)
            : base(a)
        {
        }

        internal GH_RvtWallType(GH_RvtWallType a)
            : this((IfcWallType)a.Value)
        {
        }
    }
    /// <summary>
    /// Window type wrapper that also carries the two size values width and height.
    /// </summary>
    public class GH_RvtWindowType : GH.IFC.GH_IFCBuildingElementType
    {
        /// <summary>
        /// Set only by the entity constructor; the parameterless constructor leaves both at 0.
        /// </summary>
        internal double width;
        internal double height;

        public GH_RvtWindowType()
        {
        }

        internal GH_RvtWindowType(IfcWindowType a, double width, double height)
            : base(a)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The copy takes the source's width and height along with its entity.
        /// </summary>
        internal GH_RvtWindowType(GH_RvtWindowType a)
            : this((IfcWindowType)a.Value, a.width, a.height)
        {
        }
    }
}
