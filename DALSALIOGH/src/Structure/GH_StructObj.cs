/*
 * Grasshopper data wrapper for a StructObj. It is valid only with a non-null object and prints as
 * that object's text. It converts to GH_Integer or to 16-, 32- or 64-bit integers by exposing the
 * object's ID. Saving writes the text under a StructObj chunk, but reading back returns false
 * without restoring anything. GH_StructProp adds no behaviour and is the base for the section
 * wrappers.
 */
using System;
using Rhino.Geometry;
using DALSALIO.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Rhino.Geometry.Collections;
using DALSALIO.Structure;

namespace DALSALIO.GH.Structure
{
    public class GH_StructObj: GH_Goo<StructObj>
    {
        public GH_StructObj() { this.Value = null; }
        internal GH_StructObj(StructObj obj) { this.Value = obj; }
        internal GH_StructObj(GH_StructObj other) { this.Value = other.Value; }

        #region Methods

        /// <summary>
        /// convert the object ID to integer types
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="target"></param>
        /// <returns></returns>
        public override bool CastTo<T>(ref T target)
        {
            // The tests run in this order and the first match wins. A request for object or
            // IGH_Goo also passes this test, so it receives a GH_Integer rather than the raw ID.
            if (typeof(T).IsAssignableFrom(GH_TypeLib.t_gh_int))
            {
                // The cast goes through object because a direct cast from GH_Integer to the generic T is
                // not allowed.
                target = (T)(object)new GH_Integer(this.Value.ID);
                return true;
            }
            else if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int16))
            {
                // The narrowing is unchecked, so an ID above 32767 wraps: for example, 40000
                // becomes -25536.
                target = (T)(object)(short)Value.ID;
                return true;
            }
            else if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int32))
            {
                target = (T)(object)Value.ID;
                return true;
            }
            else if (typeof(T).IsAssignableFrom(GH_TypeLib.t_int64))
            {
                target = (T)(object)(long)Value.ID;
                return true;
            }
            else
            {
                // Any other target type, such as string or double, is refused, and the target is
                // reset to its default.
                target = default(T);
                return false;
            }
        }
        /// <summary>
        /// ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (this.Value == null) return "";
            return this.Value.ToString();
        }

        public override IGH_Goo Duplicate()
        {
            // The copy is a new wrapper given the same Value.
            return new GH_StructObj(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// IsValid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (this.Value != null) return true;
                return false;
            }
        }

        /// <summary>
        /// TypeDescription
        /// </summary>
        public override string TypeDescription
        {
            get
            {
                return "Represents a Structural Object";
            }
        }

        /// <summary>
        /// TypeName
        /// </summary>
        public override string TypeName
        {
            get
            {
                return "StructObj";
            }
        }

        #endregion

        #region Serialization
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Nothing is restored on load; the text stored by Write is not read back.
            return false;
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            
            // The stored text comes from ToString, which is empty when Value is null.
            writer.CreateChunk("StructObj").SetString("StructItemName", ToString());
            return true;
        }
        #endregion

    }

    public class GH_StructProp : GH_StructObj
    {
        internal GH_StructProp(StructObj obj) : base(obj) { }
        internal GH_StructProp() : base() {}
    }
}
