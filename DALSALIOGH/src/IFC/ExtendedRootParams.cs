/*
 * Defines two parameter records layered on RootParams: the first adds an identification string,
 * the second adds a value that is trimmed, stripped of the locale's enclosure text and passed
 * through the IFC text converter. ToString wraps a stored value back in that enclosure.
 */
using Grasshopper.Kernel;
using System;
using DALSALIO.IFC;


namespace DALSALIO.GH.IFC
{
    internal class ExtendedRootParams : RootParams
    {
        public string Identification = "";

        public ExtendedRootParams() { }

        public ExtendedRootParams(Guid guid, string first, string second, string identification)
            : base(guid, first, second)
        {
            Identification = identification;
        }
    }

    internal class ValuedRootParams : ExtendedRootParams
    {
        internal string Value = "";

        internal ValuedRootParams() { }

        internal ValuedRootParams(Guid guid, string first, string second, string identification, string value)
            : base(guid, first, second, identification)
        {
            // Null or empty input leaves Value as the empty string, so ToString returns the
            // locale's no-value text.
            if (!string.IsNullOrEmpty(value))
                Value = UtilityIFC.TextConverter.Convert(value.Trim().Replace(DALSALIOLocale.ValueEnclosure, ""));
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Value))
                return DALSALIOLocale.ValueEnclosure + Value + DALSALIOLocale.ValueEnclosure;
            return DALSALIOLocale.NoValueText;
        }
    }
}
