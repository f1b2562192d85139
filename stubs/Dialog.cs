// Stand-in for the kairo framework's message dialog (kairo.unity.ui.Dialog). Show records the
// text in shown_ instead of opening a window.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	public class Dialog
	{
		/// <summary>The text of every dialog shown, in order.</summary>
		public static readonly List<string> shown_ = new List<string>();

		string text_;
		/// <summary>The answer: 0 yes, anything else no.</summary>
		public int result_;

		public Dialog(int type, string title)
		{
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void Show()
		{
			shown_.Add(text_);
		}
	}
}
