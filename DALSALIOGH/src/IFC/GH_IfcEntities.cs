/*
 * Defines the root goo for IFC entities and the material-definition wrappers, plus small
 * interfaces through which goos expose their entity as an IFC select type. GH_IFCEntity reports
 * the entity's KeyWord as its type names and converts to integers through the entity's __ID. It
 * keeps no data when a Grasshopper file is written or read. GH_IFCMaterial._create chooses a
 * wrapper for a material select value.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCEntity : GH_Goo<STPEntity>, IGH_IFCEntity
    {
        public GH_IFCEntity()
        {
        }

        internal GH_IFCEntity(GH_IFCEntity a)
            : base(a.Value)
        {

        }

        internal GH_IFCEntity(STPEntity a)
            : base(a)
        {

        }

        public STPEntity StpEntity { get { return Value; } }

        /// <summary>
        /// Checks run in order and the first type that T accepts wins; object, for instance, takes
        /// the first branch.
        /// </summary>
        public override bool CastTo<T>(ref T target)
        {
            // The same __ID is returned for each integer target type; __ID is converted to the
            // integer width of T before it is boxed and cast to T.
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_int))
            {
                target = (T)(object)(new Grasshopper.Kernel.Types.GH_Integer(Value.__ID));
                return true;
            }
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int16))
            {
                // An __ID outside the Int16 range, such as 40000, makes Convert.ToInt16 throw
                // OverflowException.
                target = (T)(object)System.Convert.ToInt16(Value.__ID);
                return true;
            }
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int32))
            {
                target = (T)(object)Value.__ID;
                return true;
            }
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int64))
            {
                target = (T)(object)System.Convert.ToInt64(Value.__ID);
                return true;
            }

            return base.CastTo<T>(ref target);
        }

        public override bool CastFrom(object source)
        {
            // No source converts into this goo; every cast from another value fails.
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_IFCEntity(this);
        }

        public override bool IsValid
        {
            // Reported as valid always, even when Value is null.
            get { return true; }
        }

        public override string TypeDescription
        {
            get
            {
                // A null Value gives the text Null in both type properties and in ToString.
                if (Value == null)
                    return "Null";
                return Value.KeyWord;
            }
        }

        public override string TypeName
        {
            get
            {
                if (Value == null)
                    return "Null";
                return Value.KeyWord;
            }
        }

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Nothing is stored or restored; both Read and Write report success.
            return true;
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            return true;
        }

        public override string ToString()
        {
            if (Value == null)
                return "Null";

            return Value.ToString();
        }


    }

    public class GH_IFCMaterialDefinition : GH_IFCEntity, IGH_IFC_IfcResourceObjectSelectWrapper, IGH_IFC_IfcMaterialSelectWrapper
    {
        public GH_IFCMaterialDefinition()
        {
        }

        internal GH_IFCMaterialDefinition(IfcMaterialDefinition a)
            : base(a)
        {
        }

        internal GH_IFCMaterialDefinition(GH_IFCMaterialDefinition a)
            : this((IfcMaterialDefinition)a.Value)
        {

        }

        /// <summary>
        /// Both select views use as, so they give null when the entity is not of that select type.
        /// </summary>
        IfcResourceObjectSelect IGH_IFC_IfcResourceObjectSelectWrapper.__IfcResourceObjectSelect { get { return Value as IfcResourceObjectSelect; } }

        public IfcMaterialSelect IfcMaterialSelect { get { return Value as IfcMaterialSelect; } }
    }

    public class GH_IFCMaterial : GH_IFCMaterialDefinition
    {
        public GH_IFCMaterial()
        {
        }

        internal GH_IFCMaterial(IfcMaterial a)
            : base(a)
        {
        }

        internal GH_IFCMaterial(GH_IFCMaterial a)
            : this((IfcMaterial)a.Value)
        {

        }
        /// <summary>
        /// The first branch takes every material definition, so the result's class is
        /// GH_IFCMaterialDefinition, not a more specific wrapper. A value of neither kind gives
        /// null.
        /// </summary>
        internal static GH_IFCEntity _create(IfcMaterialSelect a)
        {
            if (a is IfcMaterialDefinition)
            {
                return new GH_IFCMaterialDefinition((IfcMaterialDefinition)a);
            }
            if (a is IfcMaterialUsageDefinition)
            {
                return new GH_IFCMaterialUsageDefinition((IfcMaterialUsageDefinition)a);
            }

            return null;
        }
    }

    // The interfaces the goos implement, each with the members the goos give.
    public interface IGH_IFCEntity { STPEntity StpEntity { get; } }
    public interface IGH_IFCValue { IfcValue IfcValue { get; } }
    public interface IGH_IFC_IfcResourceObjectSelectWrapper { IfcResourceObjectSelect __IfcResourceObjectSelect { get; } }
    public interface IGH_IFC_IfcLayeredItemWrapper { IfcLayeredItem __IfcLayeredItem { get; } }
    public interface IGH_IFC_IfcMaterialSelectWrapper { IfcMaterialSelect IfcMaterialSelect { get; } }
    public interface IGH_IfcUnit { IfcUnit IfcUnit { get; } }
    public interface IGH_IfcStyleAssignment { IfcStyleAssignmentSelect IfcStyleAssignment { get; } }
    public interface IGH_IfcExternalReference { IfcResourceObjectSelect IfcResourceObjectSelect { get; } }
    public interface IGH_IfcAxis2Placement { IfcAxis2Placement IfcAxis2Placement { get; } }
}
