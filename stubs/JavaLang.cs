// Stand-in for the Java port layer's java.lang: JString, JInteger, JMath, JSystem and StringEx
// (Java string methods over C# strings).
using System.Globalization;

namespace java.lang
{
	public static class JString
	{
		public static string ValueOf(long v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}
	}

	public static class JInteger
	{
		public static int ParseInt(string s)
		{
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		public static string ToString(int v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}
	}

	public static class JMath
	{
		public static int Abs(int v) { return v < 0 ? -v : v; }
		public static long Abs(long v) { return v < 0 ? -v : v; }
		public static float Abs(float v) { return v < 0 ? -v : v; }
	}

	public static class JSystem
	{
		public static void Gc()
		{
			System.GC.Collect();
		}
	}

	public static class StringEx
	{
		/// <summary>Java substring(begin): from begin to the end.</summary>
		public static string SubstringJ(string s, int begin)
		{
			return s.Substring(begin);
		}

		/// <summary>Java substring(begin, end): end is exclusive.</summary>
		public static string SubstringJ(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		public static char CharAt(string s, int i)
		{
			return s[i];
		}

		public static int Length(string s)
		{
			return s.Length;
		}
	}
}
