/*
 * Holds the Deflate length and distance tables, the fixed Huffman code, and the tools that turn
 * symbol frequencies into length-limited code lengths, canonical codes and decoding trees. The
 * flow is: frequencies go through ComputeLengths (package-merge) to get code lengths. Those go
 * through BuildCodes to get canonical codes, then BuildTables to get the bit-by-bit trees.
 * EncodeCodeLengths run-length packs a length array for transmission. The length and distance
 * lookups map match values to symbols plus extra bits, and back.
 */
using System;

	/// <summary>
	/// Static Deflate constants and methods
	/// </summary>
	internal sealed class HuffmanCodec {
		/// <summary>
		/// The lengths of the bit length codes are sent in order of decreasing
		/// probability, to avoid transmitting the lengths for unused bit length codes.
		/// </summary>
		internal static readonly int[] CodeLengthOrder = {16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15};
		/// <summary>
		/// Entry i belongs to length symbol 257+i and covers lengths from LengthBase[i] up to
		/// LengthBase[i] + 2^LengthExtraBits[i] - 1.
		/// </summary>
		internal static readonly int[] LengthBase = {3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258};
		internal static readonly int[] LengthExtraBits = {0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0};
		/// <summary>
		/// Entry i belongs to distance code i; the extra-bit rule matches the length tables.
		/// </summary>
		internal static readonly int[] DistanceBase = {1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577};
		internal static readonly int[] DistanceExtraBits = {0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13};
		internal static HuffmanEntry[] FixedLiteralCodes;
		internal static HuffmanEntry[] FixedDistanceCodes;

		/// <summary>
		/// Decoding trees for the fixed code. They are built last in the static constructor, after
		/// both fixed code arrays are filled.
		/// </summary>
		internal static HuffmanTables FixedTables;
		static HuffmanCodec()

  {
			// Fixed Deflate literal/length code. Symbols 0-143 get 8-bit codes from 48, 144-255
			// get 9-bit codes from 400, 256-279 get 7-bit codes from 0, and 280-287 get 8-bit
			// codes from 192.
			FixedLiteralCodes = new HuffmanEntry[288];
			int i;
			for (i = 0; i <= 143; i++) {
				FixedLiteralCodes[i].Bits = 48 + i;
				FixedLiteralCodes[i].Value = 8;
			}

			for (; i <= 255; i++)

    {
				FixedLiteralCodes[i].Bits = 400 + i - 144;
				FixedLiteralCodes[i].Value = 9;
			}

			for (; i <= 279; i++) {
				FixedLiteralCodes[i].Bits = i - 256;
				FixedLiteralCodes[i].Value = 7;
			}

			for (; i <= 287; i++)

   {
				FixedLiteralCodes[i].Bits = 192 + i - 280;
				FixedLiteralCodes[i].Value = 8;
			}

			FixedDistanceCodes = new HuffmanEntry[32];
			for (i = 0; i <= 31; i++)

   {
				FixedDistanceCodes[i].Bits = i;
				FixedDistanceCodes[i].Value = 5;
			}

			FixedTables = BuildTables(FixedLiteralCodes, FixedDistanceCodes);
		}

		/// <summary>
		/// Sums a[i]*b[i]; b must be at least as long as a.
		/// </summary>
		internal static int DotProduct(int[] a, int[] b)

  {
			int c = 0;
			for (int i = 0; i < a.Length; i++)
				c += a[i] * b[i];

			return c;
		}

		/// <summary>
		/// Cost in bits of the Huffman codes alone under the fixed code, for literal/length counts
		/// a and distance counts b. Extra bits are not counted.
		/// </summary>
		internal static int ComputeEncodedBits(int[] a, int[] b)

  {
			int c = 0;
			for (int i = 0; i < a.Length; i++)
				c += a[i] * FixedLiteralCodes[i].Value;

			for (int j = 0; j < b.Length; j++)
				c += b[j] * FixedDistanceCodes[j].Value;

			return c;
		}

		internal static HuffmanEntry[] BuildCodes(int[] a)

  {
			HuffmanEntry[] b = new HuffmanEntry[a.Length];
			for (int i = 0; i < a.Length; i++)
				b[i].Value = a[i];

			AssignCanonicalCodes(b);
			return b;
		}

		/// <summary>
		/// Assigns canonical codes from the lengths in Value. For lengths {2,1,3,3}, next_code
		/// becomes [_,0,2,6], giving codes 10, 0, 110, 111. Zero-length entries get no code.
		/// </summary>
		internal static void AssignCanonicalCodes(HuffmanEntry[] a)

  {
			int max_code = a[0].Value;
			for (int n = 1; n < a.Length; n++)
				if (max_code < a[n].Value)
					max_code = a[n].Value;

			int[] bl_count = new int[max_code + 1];
			for (int c = 0; c < a.Length; c++)
				bl_count[a[c].Value]++;

			int[] next_code = new int[max_code + 1];
			int code = 0;
			// Unused symbols are counted under length 0; clearing that count keeps them from
			// shifting the codes.
			bl_count[0] = 0;
			for (int bits = 1; bits <= max_code; bits++) {
				code = (code + bl_count[bits - 1]) << 1;
				next_code[bits] = code;
			}

			for (int n = 0; n < a.Length; n++) {
				int len = a[n].Value;
				if (len != 0) {
					a[n].Bits = next_code[len];
					next_code[len]++;
				}
			}
		}

		internal static HuffmanTables BuildTables(HuffmanEntry[] a, HuffmanEntry[] b)

  {
			HuffmanTables rv = new HuffmanTables();
			rv.LiteralTree = BuildTree(a);
			rv.DistanceTree = BuildTree(b);
			return rv;
		}

		internal static HuffmanNode BuildTree(HuffmanEntry[] a)

  {
			SymbolEntry[] huffdata = new SymbolEntry[a.Length];
			int e = 0;
			for (int i = 0; i < a.Length; i++) {
				int len = a[i].Value;
				if (len > 0) {
					SymbolEntry d = default(SymbolEntry);
					d.Symbol = (ushort) i;
					d.Code = a[i];
					huffdata[e++] = d;
				}
			}

			return BuildNode(huffdata, e, 0, 0);
		}

		/// <summary>
		/// c is the code prefix read so far and d its depth. An entry whose length equals d and
		/// whose code equals c makes this node a leaf. Any other entry goes left or right by its
		/// bit at depth d, counted from the top. For code 110 of length 3, the path is right,
		/// right, left.
		/// </summary>
		private static HuffmanNode BuildNode(SymbolEntry[] a, int b, int c, int d)

  {
			SymbolEntry[] a0 = new SymbolEntry[b];
			SymbolEntry[] a1 = new SymbolEntry[b];
			HuffmanNode rv = new HuffmanNode();
			rv.IsLeaf = false;
			int g = 0, h = 0;

			for (int f = 0; f < b; f++) {
				SymbolEntry t = a[f];
				if ((t.Code.Value == d) && (t.Code.Bits == c)) {
					rv.IsLeaf = true;
					rv.Symbol = t.Symbol;
					continue;
				}

				// Shifting by (length - depth - 1) isolates the next bit below the current prefix.
				int bit = t.Code.Bits >> (t.Code.Value - d - 1) & 1;
				if (bit == 0)
					a0[g++] = t;
				else
					a1[h++] = t;
			}

			if (rv.IsLeaf)
				return rv;

			if (g > 0)
				rv.Left = BuildNode(a0, g, c << 1, d + 1);

			if (h > 0)
				rv.Right = BuildNode(a1, h, c << 1 | 1, d + 1);

			return rv;
		}

		/// <summary>
		/// a must be a length symbol from 257 to 285. For example, 265 gives base 11 with 1 extra
		/// bit.
		/// </summary>
		internal static void GetLengthCode(int a, out int b, out int c)

  {
			b = LengthBase[a - 257];
			c = LengthExtraBits[a - 257];
		}

		/// <summary>
		/// Maps a match length from 3 to 258 to its symbol, extra-bit value and extra-bit count.
		/// For length 12, 12 is not in the table, so the search returns the complement of 9, the
		/// index of 13. id becomes 8, giving symbol 265, value 1 and 1 bit.
		/// </summary>
		internal static void DecodeLength(int a, out int b, out int c, out int d)

  {
			int i = System.Array.BinarySearch(LengthBase, a);
			int id;
			if (i >= 0)

    {
				id = i;
			}

   else {
				id = ~i - 1;
			}

			b = id + 257;
			c = a - LengthBase[id];
			d = LengthExtraBits[id];
		}

		/// <summary>
		/// Same lookup for distances. For distance 6, id is 4, giving code 4, value 1 and 1 bit.
		/// </summary>
		internal static void DecodeDistance(int a, out int b, out int c, out int d)

  {
			int i = System.Array.BinarySearch(DistanceBase, a);
			int id;
			if (i >= 0)

    {
				id = i;
			}

   else {
				id = ~i - 1;
			}

			b = id;
			c = a - DistanceBase[id];
			d = DistanceExtraBits[id];
		}

		internal static int[] ComputeLimitedLengths(int[] a, int b)

  {
			return LengthCalculator.BuildLimitedLengths(a, b);
		}

		internal static int[] ComputeLengths(int[] a)

  {
			// 15 is the Deflate limit on code length.
			return LengthCalculator.BuildLimitedLengths(a, 15);
		}

		internal static int CodeLengthExtraBits(int a)

  {
			switch (a) {
				case 16:
					return 2;
				case 17:
					return 3;
				case 18:
					return 7;
			}

			return 0;
		}

		/// <summary>
		/// Run-length encodes a[b..b+c). Each 16, 17 or 18 in the output is followed by its repeat
		/// count minus that code's minimum, which CodeLengthExtraBits sizes. Five 8s become 8, 16,
		/// 1.
		/// </summary>
		internal static int[] EncodeCodeLengths(int[] a, int b, int c)
  {
			IntList rv = new IntList();
			for (int i = 0; i < c; i++) {
				int counter;
				int v = a[b + i];
				if (v != 0) {
					rv.Add(v);
					counter = 0;
					// At most 6 repeats follow the copied value. Runs shorter than 3 are left for
					// later iterations to emit one by one.
					while ((i + 1 + counter < c) && (counter < 6) && (a[b + i + 1 + counter] == v))
						counter++;

					if (counter >= 3) {
						rv.Add(16);
						rv.Add(counter - 3);
						i += counter;
					}

					continue;
				}

				counter = 0;
				// The run starts with the current zero, so counter is at least 1; it is capped at
				// 138, the most that code 18 can carry.
				do {
					counter++;
				}
    while ((i + counter < c) && (a[b + i + counter] == 0) && (counter < 138));

				if (counter >= 11) {
					rv.Add(18);
					rv.Add(counter - 11);
				}

    else if (counter >= 3) {
					rv.Add(17);
					rv.Add(counter - 3);
				}

    else {
					if (counter >= 1)
						rv.Add(0);

					if (counter >= 2)
						rv.Add(0);
				}

				i += (counter - 1);
			}

			return rv.ToArray();
		}

		private sealed class LengthCalculator

  {
			/// <summary>
			/// Sorts the frequencies ascending while carrying their symbol indices, and drops zero
			/// frequencies. It then scatters the computed lengths back through the indices, so
			/// unused symbols keep length 0 and a lone used symbol gets length 1.
			/// </summary>
			internal static int[] BuildLimitedLengths(int[] a, int b)

   {
				int[] c = new int[a.Length];
				for (int i = 0; i < c.Length; i++)
					c[i] = i;

				int[] d = new int[a.Length];
				System.Array.Copy(a, d, a.Length);
				System.Array.Sort(d, c);
				int x = 0;
				while (x < d.Length) {
					if (d[x] != 0)
						break;

					x++;
				}

				int[] e = new int[d.Length - x];
				System.Array.Copy(d, x, e, 0, e.Length);
				int[] f;
				if (e.Length == 0)
					f = new int[] { };
    else {
					if (e.Length == 1) {
						f = new int[1];
						f[0] = 1;
					}

     else {
						f = PackageMerge(e, b);
					}
				}

				int[] g = new int[a.Length];
				for (int j = 0; j < f.Length; j++)
					g[c[j + x]] = f[j];

				return g;
			}

			/// <summary>
			/// Package-merge. buckets[j] holds the sorted original weights merged with pairwise
			/// packages from level j-1. Walking back from the deepest level, the first 2k items are
			/// taken. Each original found there adds one to its symbol's length, and the packages
			/// found set k for the level above.
			/// </summary>
			private static int[] PackageMerge(int[] a, int b)

   {
				int n = a.Length;
				int[][] buckets = new int[b][];
				buckets[0] = a;
				int[] b0 = new int[a.Length / 2];
				for (int i = 0; i < b0.Length; i++)
					b0[i] = a[i * 2] + a[i * 2 + 1];

				for (int jj = 1; jj < b; jj++) {
					int[] b1 = MergeSorted(b0, a);
					buckets[jj] = b1;
					b0 = new int[b1.Length / 2];
					for (int i = 0; i < b0.Length; i++)
						b0[i] = b1[i * 2] + b1[i * 2 + 1];
				}

				int[] weights = new int[n];
				int k = n - 1;
				int last = b - 1;
				while (last >= 0) {
					int[] bl = buckets[last];
					int n1 = 0;
					int ii = 0;
					for (int nn = 0; nn < k * 2; nn++) {
						// Matching by value works because MergeSorted places originals ahead of
						// packages of equal weight, and originals stay in a's order.
						if ((ii < a.Length) && (a[ii] == bl[nn])) {
							weights[ii]++;
							ii++;
						}

      else {
							n1++;
						}
					}

					k = n1;
					last--;
				}

				return weights;
			}

			/// <summary>
			/// Merges two ascending arrays. On ties it takes from b, so in PackageMerge the
			/// original weights come first.
			/// </summary>
			private static int[] MergeSorted(int[] a, int[] b)

   {
				int[] c = new int[a.Length + b.Length];
				int ai = 0;
				int bi = 0;
				int ii = 0;
				while ((ai < a.Length) && (bi < b.Length)) {
					if (a[ai] >= b[bi])
						c[ii++] = b[bi++];
					else
						c[ii++] = a[ai++];
				}

				while (ai < a.Length)
					c[ii++] = a[ai++];

				while (bi < b.Length)
					c[ii++] = b[bi++];

				return c;
			}
		}

		/// <summary>
		/// Pairs a symbol with its length and code while the tree is built.
		/// </summary>
		private struct SymbolEntry {
			internal HuffmanEntry Code;
			internal ushort Symbol;
		}
	}
