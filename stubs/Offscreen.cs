// Stand-in for the kairo framework's offscreen layer and mesh manager (kairo.unity.graphics).
// Plain stand-ins: nothing is rendered.
using kairo.unity.ui;

namespace kairo.unity.graphics
{
	public class Offscreen
	{
		public Image Image;

		public void Clear(int r, int g, int b, int a) { }

		public void SetStaticsTransform(int x, int y, int z, float scaleX, float scaleY) { }

		public void RenderStatics() { }
	}

	public class MeshManager
	{
		public void SetDepth(int depth, bool on) { }
	}
}
