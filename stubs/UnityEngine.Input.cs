// Stand-in for Unity's UnityEngine.Input: only touchCount, the number of fingers down, which the
// host sets.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount;
	}
}
