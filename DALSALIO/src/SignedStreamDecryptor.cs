/*
 * Turns a stream with a masked header into a MemoryStream holding its body, which may be
 * DES-decrypted, inflated, or both, and may be checked against an RSA signature. The header is
 * unmasked first, then read for flags, the signature, key material and the IV, and the rest of the
 * input is the body. When no key is embedded, the executing assembly's public key supplies both
 * the DES key bytes and the RSA parameters, and only that case verifies the signature. The two
 * static magic arrays are shared state that ReadKeyBlob checks before it parses a key blob.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

[global::System.Reflection.Obfuscation(Feature = "dead code", Exclude = true, StripAfterObfuscation = false)]
internal class SignedStreamDecryptor
{
	/// <summary>
	/// ReadKeyBlob compares this at offset 20 in 160-byte blobs.
	/// </summary>
	private static byte[] publicKeyMagic;
	/// <summary>
	/// ReadKeyBlob compares this at offset 8 in blobs of any other length.
	/// </summary>
	private static byte[] privateKeyMagic;

	static SignedStreamDecryptor()
	{
		publicKeyMagic = new byte[4];
		privateKeyMagic = new byte[4];
		byte b;
		publicKeyMagic[0] = b = 82;
		privateKeyMagic[0] = (byte)b;
		publicKeyMagic[1] = b = 83;
		privateKeyMagic[1] = (byte)b;
		publicKeyMagic[2] = b = 65;
		privateKeyMagic[2] = (byte)b;
		publicKeyMagic[3] = 49;
		privateKeyMagic[3] = 50;
	}

	public static MemoryStream DecryptVerifiedStream(Stream input)
	{
		BinaryReader binaryReader = new BinaryReader(input);
		DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
		// The length is a UInt16, so the header is at most 65535 bytes.
		int headerLength = binaryReader.ReadUInt16();
		byte[] header = new byte[headerLength];
		binaryReader.Read(header, 0, headerLength);
		byte[] mask = new byte[4];
		binaryReader.Read(mask, 0, 4);
		// The four mask bytes repeat across the header, so header byte 5 is XORed with mask[1].
		for (int i = 0; i < headerLength; i++)
		{
			header[i] = (byte)(header[i] ^ mask[i % 4]);
		}

		BinaryReader headerReader = new BinaryReader(new MemoryStream(header, false));
		// The leading string is read only to move past it.
		headerReader.ReadString();
		bool encrypted = headerReader.ReadBoolean();
		bool compressed = headerReader.ReadBoolean();
		int signatureLength = headerReader.ReadInt32();
		byte[] signature = new byte[signatureLength];
		headerReader.Read(signature, 0, signatureLength);
		bool keyEmbedded = headerReader.ReadBoolean();
		// When the key comes from the public key, it is copied from offset 12, so this length must
		// be at most 148 or BlockCopy throws.
		int keyLength = headerReader.ReadByte();
		byte[] key = new byte[keyLength];
		RSACryptoServiceProvider rsaProvider = null;

		if (!keyEmbedded)
		{
			byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
			if (publicKey == null || publicKey.Length != 160)
			{
				throw new InvalidOperationException();
			}
			Buffer.BlockCopy(publicKey, 12, key, 0, keyLength);
			// Sets the top bit of the sixth byte of the derived key.
			key[5] |= 128;
			rsaProvider = new RSACryptoServiceProvider();
			rsaProvider.ImportParameters(ReadKeyBlob(publicKey));
		}

		if (encrypted)
		{
			if (keyEmbedded)
			{
				// Embedded key bytes are present in the header only when the body is encrypted.
				headerReader.Read(key, 0, keyLength);
			}
			int ivLength = headerReader.ReadByte();
			byte[] iv = new byte[ivLength];
			headerReader.Read(iv, 0, ivLength);
			desProvider.IV = iv;
			desProvider.Key = key;
		}

		MemoryStream output = new MemoryStream();
		if (encrypted)
		{
			// The body begins right after the four mask bytes, where the outer reader stopped.
			using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, desProvider.CreateDecryptor(), CryptoStreamMode.Read))
			{
				if (compressed)
				{
					DeflateDecoder.Decompress(cryptoStream, output);
				}
				else
				{
					CopyStream(cryptoStream, output);
				}
			}
		}
		else if (compressed)
		{
			DeflateDecoder.Decompress(binaryReader.BaseStream, output);
		}
		else
		{
			CopyStream(binaryReader.BaseStream, output);
		}

		// The signature covers the final decrypted and inflated bytes, so the whole body is read
		// before it is checked, and a mismatch throws.
		if (rsaProvider != null)
		{
			// The stream is rewound because hashing starts from the current position.
			output.Position = 0L;
			if (!VerifySignature(rsaProvider, output, signature))
			{
				throw new InvalidOperationException();
			}
		}
		output.Position = 0L;
		return output;
	}

	/// <summary>
	/// Returns null when source is null or the range runs past its end, so offset 32 with length
	/// 128 fits a 160-byte blob exactly.
	/// </summary>
	private static byte[] Slice(byte[] source, int offset, int length)
	{
		if (source != null)
		{
			int num = source.Length;
			int num2 = offset + length;
			if (num >= num2)
			{
				byte[] array = new byte[length];
				Array.Copy(source, offset, array, 0, length);
				return array;
			}
		}
		return null;
	}

	private static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer;
		byte[] array = buffer = new byte[4096];
		while (true)
		{
			int num = source.Read(buffer, 0, array.Length);
			bool flag = num <= 0;
			if (flag)
			{
				break;
			}
			destination.Write(buffer, 0, num);
		}
	}

	private static RSAParameters ReadKeyBlob(byte[] blob)
	{
		bool isPublicKey = blob.Length == 160;
		if (isPublicKey && !HasMagic(blob, publicKeyMagic, 20))
		{
			return default(RSAParameters);
		}
		if (!isPublicKey && !HasMagic(blob, privateKeyMagic, 8))
		{
			return default(RSAParameters);
		}

		RSAParameters parameters = default(RSAParameters);
		// A public blob holds the exponent at 28 to 31 and the modulus at 32 to 159, filling its
		// 160 bytes. A private blob starts at 16, so its last field, D, ends at byte 595.
		int offset = isPublicKey ? 20 : 8;
		offset += 8;
		int length = 4;
		parameters.Exponent = Slice(blob, offset, length);
		// The blob stores numbers least significant byte first, while RSAParameters expects the
		// most significant byte first.
		Array.Reverse(parameters.Exponent);
		offset += length;
		length = 128;
		parameters.Modulus = Slice(blob, offset, length);
		Array.Reverse(parameters.Modulus);
		if (isPublicKey)
		{
			return parameters;
		}

		offset += length;
		length = 64;
		parameters.P = Slice(blob, offset, length);
		Array.Reverse(parameters.P);
		offset += length;
		length = 64;
		parameters.Q = Slice(blob, offset, length);
		Array.Reverse(parameters.Q);
		offset += length;
		length = 64;
		parameters.DP = Slice(blob, offset, length);
		Array.Reverse(parameters.DP);
		offset += length;
		length = 64;
		parameters.DQ = Slice(blob, offset, length);
		Array.Reverse(parameters.DQ);
		offset += length;
		length = 64;
		parameters.InverseQ = Slice(blob, offset, length);
		Array.Reverse(parameters.InverseQ);
		offset += length;
		length = 128;
		parameters.D = Slice(blob, offset, length);
		Array.Reverse(parameters.D);
		return parameters;
	}

	/// <summary>
	/// The blob must have at least offset plus four bytes, because no bounds check is made here.
	/// </summary>
	private static bool HasMagic(byte[] blob, byte[] magic, int offset)
	{
		for (int i = 0; i < magic.Length; i++)
		{
			if (blob[i + offset] != magic[i])
			{
				return false;
			}
		}
		return true;
	}

	private static bool VerifySignature(RSACryptoServiceProvider rsaProvider, Stream data, byte[] signature)
	{
		SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
		byte[] hash = sha1.ComputeHash(data);
		return rsaProvider.VerifyHash(hash, null, signature);
	}

	/// <summary>
	/// Maps 79 and 87 to fixed results and returns -1 for any other value.
	/// </summary>
	internal static int ResolveConstant(int value)
	{
		switch (value)
		{
		case 79:
			return 21;
		case 87:
			return 13;
		default:
			return -1;
		}
	}
}
