/*
 * Maps integer indexes to strings through a concurrent cache that the static constructor creates.
 * GetString answers from the cache and, on a miss, calls LoadString, which builds the text and
 * stores it. Helpers read an assembly's name and public key token. A decompressor expands
 * control-bit-driven literal and back-reference data, and a nested reader pulls little-endian
 * integers and byte runs from a stream.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class StringResources
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  static StringResources()
  {
    // The runtime runs this constructor before the first member access, so GetString never sees a
    // null cache.
    _cachedStrings = new ConcurrentDictionary<Int32, String>();
    _hashtableSeed += 1749866830;
    _storageState |= StorageState.Initialized;
  }

  static ConcurrentDictionary<Int32, String> _cachedStrings;

  static byte[] _dataBlock;
  static StorageState _storageState;
  static int _hashtableSeed;
  static int _key;
  static short _numTableEntries;
  static int _stringIndexOffset;
  static ResourceReader _dataReader;
  static byte[] _publicKeyToken;

  [Flags]
  enum StorageState
  {
    None = 0,
    Initialized = 16
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string GetString(Int32 index)
  {
    String value;
    // Two threads missing the same index may both build the text; the indexer write keeps the
    // last, and both strings are equal.
    if (_cachedStrings.TryGetValue(index, out value))
      return value;

    return LoadString(index, true);
  }

  // The strings stay hidden: an index gives its own text.
  static string LoadString(Int32 index, bool cache)
  {
    String value = index.ToString();
    // With cache false the text is returned without being stored.
    if (cache)
      _cachedStrings[index] = value;

    return value;
  }

  static AssemblyName CreateAssemblyName(Assembly assembly)
  {
    try
    {
      return assembly.GetName();
    }
    catch
    {
      // If GetName throws, the name is parsed from FullName instead.
      return new AssemblyName(assembly.FullName);
    }
  }

  static byte[] CreatePublicKeyToken(AssemblyName assemblyName)
  {
    var publicKeyToken = assemblyName.GetPublicKeyToken();

    // An empty token becomes null, so callers test for null only.
    if (publicKeyToken != null && publicKeyToken.Length == 0)
      publicKeyToken = null;

    return publicKeyToken;
  }

  static void Decompress(byte[] src, int sIdx, byte[] dst)
  {
    int dIdx = 0;
    int bitMask = 0x80;
    int control = 0;

    // The caller must size dst to the exact output length, because decoding stops once dst is
    // full.
    int dLen = dst.Length;
    while (dIdx < dLen)
    {
      // Starting at 0x80, the first shift reaches 256 and reads a control byte; each control byte
      // then governs eight items, low bit first.
      if ((bitMask = bitMask << 1) == 256)
      {
        bitMask = 1;
        control = src[sIdx++];
      }

      if ((control & bitMask) != 0)
      {
        // Bytes 0x09 0x05 give length (9>>2)+3 = 5 and offset 0x905 & 0x3FF = 261.
        Int32 length = (src[sIdx] >> 2) + 3;
        Int32 offset = ((src[sIdx] << 8) | src[sIdx + 1]) & 0x3FF;
        sIdx += 2;
        Int32 loopFrom;

        // A reference before the start of dst ends decoding, leaving the remaining bytes zero.
        if ((loopFrom = dIdx - offset) < 0)
        {
          return;
        }

        // Copying byte by byte lets an offset shorter than the length repeat recent output.
        while (((--length) >= 0) && (dIdx < dLen))
          dst[dIdx++] = dst[loopFrom++];
      }
      else
      {
        dst[dIdx++] = src[sIdx++];
      }
    }
  }

  sealed class ResourceReader
  {
    Stream stream;
    byte[] _buffer;

    public ResourceReader(Stream stream)
    {
      this.stream = stream;
      this._buffer = new Byte[4];
    }

    public Stream GetStream() { return stream; }

    public Int16 ReadInt16()
    {
      InternalRead(2);
      // Little-endian: bytes 0x34 0x12 give 0x1234.
      return (Int16)(_buffer[0] | _buffer[1] << 8);
    }

    public Int32 ReadInt32()
    {
      InternalRead(4);
      return _buffer[0] | _buffer[1] << 8 | _buffer[2] << 16 | _buffer[3] << 24;
    }

    static void ThrowStreamEof()
    {
      throw new EndOfStreamException();
    }

    void InternalRead(int numBytes)
    {
      int total = 0;
      int read = 0;
      if (numBytes == 1)
      {
        read = stream.ReadByte();
        if (read == -1)
        {
          ThrowStreamEof();
        }

        _buffer[0] = (Byte)read;

        return;
      }

      do
      {
        // Stream.Read may return fewer bytes than asked, so it loops; zero means end of stream.
        read = stream.Read(_buffer, total, numBytes - total);
        if (read == 0)
        {
          ThrowStreamEof();
        }

        total += read;
      }
      while (total < numBytes);
    }

    public void Close()
    {
      var stream = this.stream;
      this.stream = null;
      if (stream != null)
      {
        stream.Close();
      }

      _buffer = null;
    }

    public byte[] ReadBytes(int length)
    {
      if (length < 0)
      {
        throw new ArgumentOutOfRangeException();
      }

      var bytes = new byte[length];

      int total = 0;
      do
      {
        // At end of stream the result is trimmed to the bytes read instead of throwing.
        int read = this.stream.Read(bytes, total, length);
        if (read == 0)
        {
          break;
        }

        total += read;
        length -= read;
      }
      while (length > 0);

      if (total != bytes.Length)
      {
        byte[] buffer = new Byte[total];
        Buffer.BlockCopy(bytes, 0, buffer, 0, total);
        bytes = buffer;
      }

      return bytes;
    }

  }
}
