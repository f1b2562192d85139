// Stand-in for the kairo framework's utilities (kairo.unity.util): Log, StreamUtil, JTool and
// Language. StreamUtil writes big-endian, a string as its UTF-8 byte count (int) and bytes.
using System;
using System.Text;
using java.io;

namespace kairo.unity.util
{
	public static class Log
	{
		public static void Info(string msg, Exception e)
		{
			Console.Error.WriteLine(e == null ? msg : msg + "\n" + e);
		}

		public static void Info(Exception e)
		{
			Console.Error.WriteLine(e);
		}
	}

	public static class StreamUtil
	{
		static void Write(OutputStream os, long v, int bytes)
		{
			for (int i = bytes - 1; i >= 0; i--)
			{
				os.Write((int)(v >> (i * 8)) & 0xFF);
			}
		}

		static long Read(InputStream var_is, int bytes)
		{
			long v = 0;
			for (int i = 0; i < bytes; i++)
			{
				int b = var_is.Read();
				if (b < 0) throw new System.IO.EndOfStreamException();
				v = (v << 8) | (long)b;
			}
			return v;
		}

		public static void WriteByte(OutputStream os, sbyte v) { Write(os, v, 1); }
		public static void WriteShort(OutputStream os, short v) { Write(os, v, 2); }
		public static void WriteInt(OutputStream os, int v) { Write(os, v, 4); }
		public static void WriteLong(OutputStream os, long v) { Write(os, v, 8); }

		public static void WriteString(OutputStream os, string v)
		{
			byte[] b = Encoding.UTF8.GetBytes(v);
			WriteInt(os, b.Length);
			foreach (byte c in b)
			{
				os.Write(c);
			}
		}

		public static sbyte ReadByte(InputStream var_is) { return (sbyte)Read(var_is, 1); }
		public static short ReadShort(InputStream var_is) { return (short)Read(var_is, 2); }
		public static int ReadInt(InputStream var_is) { return (int)Read(var_is, 4); }
		public static long ReadLong(InputStream var_is) { return Read(var_is, 8); }

		public static string ReadString(InputStream var_is)
		{
			byte[] b = new byte[ReadInt(var_is)];
			for (int i = 0; i < b.Length; i++)
			{
				b[i] = (byte)Read(var_is, 1);
			}
			return Encoding.UTF8.GetString(b);
		}
	}

	public static class JTool
	{
		/// <summary>A jagged array of type T with the given length at each level, e.g.
		/// MakeArray&lt;int[][]&gt;(new int[] {196, 22}).</summary>
		public static T MakeArray<T>(int[] lengths)
		{
			return (T)(object)Make(typeof(T), lengths, 0);
		}

		static Array Make(Type type, int[] lengths, int level)
		{
			Type element = type.GetElementType();
			Array a = Array.CreateInstance(element, lengths[level]);
			if (level + 1 < lengths.Length)
			{
				for (int i = 0; i < a.Length; i++)
				{
					a.SetValue(Make(element, lengths, level + 1), i);
				}
			}
			return a;
		}
	}

	public static class Language
	{
		public static string GetLanguageCode()
		{
			return "ja-JP";
		}
	}
}
