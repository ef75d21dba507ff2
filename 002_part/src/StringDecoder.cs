/*
 * Maps integer ids to strings and caches them. Under one lock, Decode walks records in the shared
 * data buffer, caching every string it passes until the requested id appears, so later lookups of
 * those ids skip the scan.
 */
using System.Collections.Generic;
using System.IO;

internal static partial class StringDecoder
{
	private static BinaryReader reader;
	private static byte[] pendingData;
	private static short pendingLength;
	private static int currentKey;
	private static byte[] data;
	private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(20);

	public static string Decode(int id)
	{
		string text;
		lock (StringDecoder.cache)
		{
			byte[] array;
			// The pending block is used once: after a reader is built over it, both pending fields
			// are cleared.
			if (StringDecoder.pendingData != null)
			{
				array = StringDecoder.pendingData;
				StringDecoder.reader = new BinaryReader(new MemoryStream(StringDecoder.ReadBlock(array, 0, StringDecoder.pendingLength), false));
				StringDecoder.pendingLength = 0;
				StringDecoder.pendingData = null;
			}
			if (!StringDecoder.cache.TryGetValue(id, out text))
			{
				// For id 256: 256 >> 4 is 16, and 16 OR 32896 gives 32912, so the key is 256 XOR
				// 32912 = 33168.
				uint num = (uint)((ulong)((long)id) >> 4 & 2147483647uL | 32896uL);
				StringDecoder.currentKey = (id ^ (int)num);
				array = StringDecoder.data;
				StringDecoder.reader = new BinaryReader(new MemoryStream(StringDecoder.ReadBlock(array, 0, 7), false));
				while (StringDecoder.reader.PeekChar() != -1)
				{
					text = StringDecoder.reader.ReadString();
					// The offset and length are read from the current reader before it is
					// replaced, and the offset counts from byte 7.
					StringDecoder.reader = new BinaryReader(new MemoryStream(StringDecoder.ReadBlock(array, StringDecoder.reader.ReadInt32() + 7, StringDecoder.reader.ReadInt16()), false));
					int key = StringDecoder.reader.ReadInt32();
					// Add throws if this key is already cached.
					StringDecoder.cache.Add(key, text);
					if (StringDecoder.cache.ContainsKey(id))
					{
						break;
					}
				}
				StringDecoder.reader = new BinaryReader(new MemoryStream(StringDecoder.ReadBlock(array, StringDecoder.data.Length - 2, 2), false));
				StringDecoder.reader = new BinaryReader(new MemoryStream(StringDecoder.ReadBlock(array, 0, StringDecoder.reader.ReadInt16()), false));
				StringDecoder.reader.BaseStream.Seek(10L, SeekOrigin.Begin);
			}
		}
		// If the id is never found, this is the last string read, or null if none was read.
		return text;
	}
}
