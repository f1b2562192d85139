// Job 12, text: LT placeholders, money and number texts, class names, Split, Seibetu.
using System.Linq;
using form;
using Xunit;

public class TextTests
{
	[Fact]
	public void Text_LTFillsPlaceholdersInOrder()
	{
		// <0> and <1> from the tab-separated values, as JClass and the level-up message use them
		Assert.Equal("1年3組", MyFormBase.LT("<0>年<1>組", "1\t3"));
		Assert.Equal("図書室 がレベル2になりました", MyFormBase.LT("<0> がレベル<1>になりました", "図書室\t2"));
		Assert.Equal("学園の評価が★3になりました", MyFormBase.LT("学園の評価が★<0>になりました", 3L));
		Assert.Equal("セーブ完了", MyFormBase.LT("セーブ完了"));
	}

	[Fact]
	public void Text_MoneyAndNumbers()
	{
		GameForm form = Play.NewGame();
		// YEN: ￥ first, commas every three digits, the sign before ￥
		Assert.Equal(("￥1,234,567", "-￥5,000", "￥0"), (MyFormBase.YEN(1234567), MyFormBase.YEN(-5000), MyFormBase.YEN(0)));
		// Unit: commas only when cs is true
		Assert.Equal(("1,234,567", "-1,234", "1234"), (GameForm.Unit(1234567, true), GameForm.Unit(-1234, true), GameForm.Unit(1234, false)));
		// AddZero: 7 with TKeta 3 gives "007"; longer strings stay as they are
		Assert.Equal(("007", "1234"), (form.AddZero(7, 3), form.AddZero(1234, 3)));
		// JComma puts the point at TPos
		Assert.Equal("12.34", form.JComma(1234, 2));
	}

	[Fact]
	public void Text_ClassNamesAndSeibetu()
	{
		Play.NewGame();
		// TClass 23 gives year 3, class 3; 0 is no class
		Assert.Equal(("3年3組", "3年生", "無所属"), (GameForm.JClass(23), GameForm.JClass(23, 1), GameForm.JClass(0)));
		int staff = Enumerable.Range(0, GameForm.ZyuminMax).First(i => GameForm.ZyuminSyurui[i] == 1);
		int girl = Enumerable.Range(0, GameForm.ZyuminMax).First(i => GameForm.ZyuminSyurui[i] != 1 && GameForm.ZyuminSeibetu[i] == 0);
		int boy = Enumerable.Range(0, GameForm.ZyuminMax).First(i => GameForm.ZyuminSyurui[i] != 1 && GameForm.ZyuminSeibetu[i] == 1);
		Assert.Equal((" 用務員 A ", " 少女 B ", " C 君 "), (GameForm.Seibetu(staff, "A"), GameForm.Seibetu(girl, "B"), GameForm.Seibetu(boy, "C")));
	}

	[Fact]
	public void Text_SplitTrimsAndDropsEmptyPieces()
	{
		Assert.Equal(new[] { "a", "b c", "d" }, GameForm.Split(" a ,b c,, d,", ","));
		Assert.Equal(new[] { "1,2", "3" }, GameForm.Split("1,2__3", "__"));
		Assert.Empty(GameForm.Split("", ","));
	}
}
