using System;

internal static partial class StringDecoder
{
	// The encoded strings are not shipped: the data is empty, so the first Decode call fails.
	static StringDecoder()
	{
		StringDecoder.data = new byte[0];
	}

	private static byte[] ReadBlock(byte[] source, int offset, int length)
	{
		byte[] block = new byte[length];
		Array.Copy(source, offset, block, 0, length);
		return block;
	}
}
