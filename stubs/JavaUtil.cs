// Stand-in for the Java port layer's java.util Vector: an ordered list of elements.
using System.Collections.Generic;

namespace java.util
{
	public class Vector<T>
	{
		List<T> list_ = new List<T>();

		public void AddElement(T o) { list_.Add(o); }
		public int Size() { return list_.Count; }
		public T ElementAt(int i) { return list_[i]; }
		public void RemoveAllElements() { list_.Clear(); }
		public T FirstElement() { return list_[0]; }
		public T LastElement() { return list_[list_.Count - 1]; }
		public void RemoveElementAt(int i) { list_.RemoveAt(i); }
		public void InsertElementAt(T o, int i) { list_.Insert(i, o); }
	}

	/// <summary>The untyped Vector: a Vector of object.</summary>
	public class Vector : Vector<object>
	{
	}
}
