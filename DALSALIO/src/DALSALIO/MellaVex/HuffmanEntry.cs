/// <summary>
/// A code: Bits holds the code, Value its length in bits.
/// </summary>
internal partial struct HuffmanEntry
{
	internal int Bits;
	internal int Value;
}
