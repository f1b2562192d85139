// Stand-in for the Java port layer's java.io InputStream and OutputStream: byte streams over a
// System.IO.Stream.
namespace java.io
{
	public class InputStream
	{
		System.IO.Stream stream_;

		public InputStream(System.IO.Stream stream)
		{
			stream_ = stream;
		}

		/// <summary>The next byte (0 to 255), or -1 at the end.</summary>
		public int Read()
		{
			return stream_.ReadByte();
		}
	}

	public class OutputStream
	{
		System.IO.Stream stream_;

		public OutputStream(System.IO.Stream stream)
		{
			stream_ = stream;
		}

		/// <summary>Writes the low 8 bits of b.</summary>
		public void Write(int b)
		{
			stream_.WriteByte((byte)b);
		}
	}
}
