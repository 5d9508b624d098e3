internal partial class HuffmanTables
{
	/// <summary>
	/// Two separate tree roots, literals and distances; each starts null until assigned.
	/// </summary>
	internal HuffmanNode LiteralTree;
	internal HuffmanNode DistanceTree;
}
