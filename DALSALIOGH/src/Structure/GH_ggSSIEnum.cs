/*
 * Wraps unit enums as Grasshopper goo so they can flow between components and be saved with a
 * document. GH_SSIEnum<T> uses the enum's type name both as its type name and as the name of its
 * serialized chunk. It stores the value as the text of its enum member name and parses that text
 * back on read. Each small subclass only fixes the enum and a default member. GH_Stress and
 * GH_Pressure wrap the same enum, so both write a chunk with the same name.
 */
using System;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using DALSALIO.Properties;

namespace DALSALIO.GH.Structure
{
    public abstract class GH_SSIEnum<T> : Grasshopper.Kernel.Types.GH_Goo<T>
    {
        //Constructors
        public GH_SSIEnum(T t) : base(t) { mName = typeof(T).Name; }

        //Override
        public override string ToString() { return Value.ToString(); }
        /// <summary>
        /// Returns this same instance rather than a copy, so every holder of a duplicate shares one
        /// object.
        /// </summary>
        public override IGH_Goo Duplicate() { return this; }
        public override bool IsValid { get { return true; } }

        #region Members
        public override string TypeDescription { get { return mName; } }
        public override string TypeName { get { return mName; } }
        protected string mName = "ggGH_SSIEnum";
        #endregion

        #region DupplicateSupport
        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            GH_IO.Serialization.GH_IReader chunk = reader.FindChunk(mName);
            // A missing chunk, or text that is not a member name of T, leaves Value unchanged, and
            // Read still reports success.
            try
            {
                if (chunk != null)
                    Value = (T)Enum.Parse(typeof(T), chunk.GetString(mName));
            }
            catch (Exception) { }

            return true;
        }
        public override bool Write(GH_IO.Serialization.GH_IWriter writer) 
        {
            var chunk = writer.CreateChunk(mName);
            // Writes the member name, e.g. kN, which Read turns back into the value with
            // Enum.Parse.
            chunk.SetString(mName, Value.ToString());
            return true;
        }
        #endregion
    }

    public class GH_ForcePerLength : GH_SSIEnum<Units.ForcePerLength>
    {
        public GH_ForcePerLength() : base(Units.ForcePerLength.KiloNewtonPerMetre) { }
        public GH_ForcePerLength(Units.ForcePerLength a) : base(a) { }
    }
    public class GH_Stress : GH_SSIEnum<Units.Stress>
    {
        public GH_Stress() : base(Units.Stress.kPa) { }
        public GH_Stress(Units.Stress a) : base(a) { }
    }
    public class GH_Pressure : GH_SSIEnum<Units.Stress>
    {
        public GH_Pressure() : base(Units.Stress.kPa) { }
        public GH_Pressure(Units.Stress a) : base(a) { }
    }
    public class GH_ForceUnit : GH_SSIEnum<Units.Force>
    {
        public GH_ForceUnit() : base(Units.Force.kN) { }
        public GH_ForceUnit(Units.Force a) : base(a) { }
    }
    public class GH_MomentUnit : GH_SSIEnum<Units.Moment>
    {
        public GH_MomentUnit() : base(Units.Moment.kNm) { }
        public GH_MomentUnit(Units.Moment a) : base(a) { }
    }
    public class GH_MassUnit : GH_SSIEnum<Units.Mass>
    {
        public GH_MassUnit() : base(Units.Mass.kg) { }
        public GH_MassUnit(Units.Mass a) : base(a) { }
    }
}
