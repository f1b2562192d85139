// Stand-in for the kairo framework's renderer types (kairo.unity.ui Graphics, Font, Image).
// Nothing is rendered: Graphics keeps the little state the game reads back and records every
// string DrawString drew, so a host can print what one frame showed.
using System.Collections.Generic;
using kairo.unity.graphics;

namespace kairo.unity.ui
{
	/// <summary>A plain blank image of a given size (stands in for the framework's image).</summary>
	public class Image
	{
		int width_;
		int height_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
	}

	/// <summary>The drawing font: a fixed 12 px font, half-width characters 6 px wide.</summary>
	public class Font
	{
		public int StringWidth(string s)
		{
			int w = 0;
			foreach (char c in s)
			{
				w += (c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F)) ? 6 : 12;
			}
			return w;
		}
	}

	public class Graphics
	{
		/// <summary>One string that DrawString drew, at its screen position (origin applied).</summary>
		public class DrawnString
		{
			public string text;
			public float x;
			public float y;
		}

		/// <summary>Every string drawn through this Graphics, in drawing order.</summary>
		public readonly List<DrawnString> strings_ = new List<DrawnString>();

		internal int originX_;
		internal int originY_;
		bool linearFilter_;
		Font font_ = new Font();
		MeshManager meshManager_ = new MeshManager();

		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h) { }

		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh) { }

		/// <summary>anchor as in the framework (4 left, 8 right, 2 centre, 64 baseline); not applied.</summary>
		public void DrawString(string s, float x, float y, int anchor = 20)
		{
			strings_.Add(new DrawnString { text = s, x = originX_ + x, y = originY_ + y });
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width = 1f) { }

		public void DrawRect(float x, float y, float w, float h) { }

		public void FillRect(float x, float y, float w, float h) { }

		public void SetColor(int r, int g, int b) { }

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public void SetClip(float x, float y, float w, float h) { }

		public void ClearClip() { }

		public void SetRenderMode(int mode = 0, int alpha = 255, int param = 0) { }

		public void LinearFilter(bool on)
		{
			linearFilter_ = on;
		}

		public bool IsLinearFilter()
		{
			return linearFilter_;
		}

		public Font GetFont(string name = null)
		{
			return font_;
		}

		public MeshManager GetMeshManager()
		{
			return meshManager_;
		}
	}
}
