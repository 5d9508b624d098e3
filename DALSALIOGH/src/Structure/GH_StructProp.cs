/*
 * Grasshopper wrappers for structural section data. GH_StructPropInsertPoint carries an
 * InsertPoint choice that defaults to DEFAULT, and GH_StructPropSecParams carries section
 * parameters with empty names and no validity check. GH_StructPropSec wraps a StructPropSec on top
 * of GH_StructProp. It narrows CastTo to its own exact type and implements IConvertible so that
 * .NET integer and double conversions yield the object's ID. GH_StructPropSecItem only adds a
 * constructor.
 */
using DALSALIO.Geometry;
using DALSALIO.Structure;
using DALSALIO.Structure.Props;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.Geometry;
using System;

namespace DALSALIO.GH.Structure
{
    public class GH_StructPropInsertPoint : GH_SSIEnum<InsertPoint>
    {
        public GH_StructPropInsertPoint() : base(InsertPoint.DEFAULT){}
        public GH_StructPropInsertPoint(InsertPoint p) : base(p){}
    }

    internal class GH_StructPropSecParams : GH_Goo<StructPropSec.Parameters>
    {
        public GH_StructPropSecParams(StructPropSec.Parameters p) : base(p){}
        public override IGH_Goo Duplicate(){return new GH_StructPropSecParams(Value);}

        /// <summary>
        /// Reports valid without looking at Value.
        /// </summary>
        public override bool IsValid{get{ return true;}}

        public override string ToString(){return "";}
        public override string TypeDescription{get{return "";}}
        public override string TypeName{get{return "";}}
    }

    internal class GH_StructPropSec : GH_StructProp, IConvertible
    {
        internal GH_StructPropSec(StructPropSec obj) : base(obj) { }
        public GH_StructPropSec() { this.Value = null; }
        internal GH_StructPropSec(GH_StructPropSec other) { this.Value = other.Value; }
        public override IGH_Goo Duplicate() { return new GH_StructPropSec(this);}
        public override string TypeDescription{get{return "";}}
        public override string TypeName{get{return "";}}

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            // Uses the same chunk and field name as GH_StructObj.Write.
            writer.CreateChunk("StructObj").SetString("StructItemName", ToString());
            return true;
        }

        /// <summary>
        /// convert to the same section type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public override bool CastTo<T>(ref T target)
        {
            // The type is compared exactly. Unlike the base class, this refuses requests for
            // GH_Integer, for object and even for GH_StructPropSecItem. A GH_StructPropSecItem
            // instance still passes when GH_StructPropSec is asked for, and the target becomes
            // this same instance.
            if (typeof(T) == typeof(GH_StructPropSec))
            {
                target = (T)(object)this;
                return true;
            }
            else
            {
                // The target is left as the caller passed it.
                return false;
            }
        }
        TypeCode IConvertible.GetTypeCode()
        {
            // Code that switches on the type code treats this wrapper as a 32-bit integer, which
            // matches ToInt32 returning the ID.
            return TypeCode.Int32;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return false;
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return 0;
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            return 'a';
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return DateTime.Now;
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return this.Value.ID;
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            // The integer conversions all return the ID, and this one narrows unchecked, so IDs
            // above 32767 wrap.
            return (short)this.Value.ID;
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return this.Value.ID;
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return this.Value.ID;
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        string IConvertible.ToString(IFormatProvider provider)
        {
            // Convert.ToString on this object ends here and throws, whereas the ordinary ToString
            // override returns text.
            throw new InvalidCastException();
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Convert.ChangeType to a type that is not among the standard conversions ends here
            // and throws.
            throw new InvalidCastException();
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            throw new InvalidCastException();
        }
    }

    internal class GH_StructPropSecItem : GH_StructPropSec
    {
        /// <summary>
        /// The class inherits Duplicate, which builds a GH_StructPropSec, so a duplicate no longer
        /// has this subtype.
        /// </summary>
        internal GH_StructPropSecItem(StructPropSec obj) : base(obj) { }
    }
}
