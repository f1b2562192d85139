// Stand-in for the kairo framework's maths helpers: kairo.unity.math (Random, KairoMath),
// kairo.unity.m3d4.util3d (Vector3D) and kairo.unity.graph (Graph).
namespace kairo.unity.math
{
	public class Random
	{
		System.Random random_ = new System.Random();

		/// <summary>Any int, negative ones included.</summary>
		public int NextInt()
		{
			return random_.Next(int.MinValue, int.MaxValue);
		}
	}

	public static class KairoMath
	{
		/// <summary>True when (x, y) lies inside the convex four-cornered area or on its edge. The
		/// area is read in the x/z plane of the corners.</summary>
		public static bool IsContainPoint(kairo.unity.m3d4.util3d.Vector3D[] rect, int x, int y)
		{
			bool neg = false;
			bool pos = false;
			for (int i = 0; i < rect.Length; i++)
			{
				kairo.unity.m3d4.util3d.Vector3D a = rect[i];
				kairo.unity.m3d4.util3d.Vector3D b = rect[(i + 1) % rect.Length];
				float cross = (b.GetX() - a.GetX()) * (y - a.GetZ()) - (b.GetZ() - a.GetZ()) * (x - a.GetX());
				if (cross < 0) neg = true;
				if (cross > 0) pos = true;
			}
			return !(neg && pos);
		}
	}
}

namespace kairo.unity.m3d4.util3d
{
	public class Vector3D
	{
		float x_;
		float y_;
		float z_;

		public void Set(float x, float y, float z)
		{
			x_ = x;
			y_ = y;
			z_ = z;
		}

		public void SetX(float x) { x_ = x; }
		public void SetZ(float z) { z_ = z; }
		public float GetX() { return x_; }
		public float GetY() { return y_; }
		public float GetZ() { return z_; }

		public void Add(Vector3D v)
		{
			Add(v.x_, v.y_, v.z_);
		}

		public void Add(float x, float y, float z)
		{
			x_ += x;
			y_ += y;
			z_ += z;
		}
	}
}

namespace kairo.unity.graph
{
	public static class Graph
	{
		/// <summary>The value between from and to at frame of frames (type 0, linear, is the one
		/// the game uses); before frame 0 it is from, from frame frames on it is to.</summary>
		public static int Easing(int from, int to, int frames, int frame, int type)
		{
			if (frame <= 0) return from;
			if (frame >= frames) return to;
			return from + (to - from) * frame / frames;
		}
	}
}
