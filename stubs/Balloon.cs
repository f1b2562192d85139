// Stand-in for the kairo framework's speech balloon (kairo.unity.ui.Balloon): it draws its text
// through Graphics.DrawString.
namespace kairo.unity.ui
{
	public class Balloon
	{
		string text_;
		public int TextColor;

		public Balloon(string text, int backColor)
		{
			text_ = text;
		}

		public void Draw(Graphics g, int x, int y)
		{
			g.DrawString(text_, x, y);
		}
	}
}
