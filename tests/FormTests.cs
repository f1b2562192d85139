// Job 11, menus and dialogs: the screens pushed over the game, conversations and soft labels.
using System.Linq;
using System.Reflection;
using form;
using kairo.unity.ui;
using Xunit;

public class FormTests
{
	const string OK = "key 1048576\n", BACK = "key 4194304\n", SAVE = "key 2097152\n";

	/// <summary>A form's protected field (dialog_, softLabels_), which nothing in the game sets yet.</summary>
	static void SetProtected(MyFormBase form, string name, object value)
	{
		typeof(MyFormBase).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
	}

	static string Text()
	{
		return string.Concat(Play.Screen());
	}

	[Fact]
	public void Forms_ModeMenuAndModeFormPushTheSubForm()
	{
		GameForm game = Play.NewGame();
		Play.Run(OK + BACK);
		Assert.Equal(1, GameForm.ModeMenu);
		Assert.IsType<SubForm>(MyFormBase.Top);
		string[] menu = Play.Screen();
		Assert.Equal(new[] { "建築", "通路", "￥1,000", "破壊", "￥0" }, menu.Take(5));
		Play.Run(BACK);
		Assert.Equal(0, GameForm.ModeMenu);
		Assert.Same(game, MyFormBase.Top);
		Play.Run(SAVE);
		Assert.Equal(15, GameForm.ModeForm);
		Assert.Equal(new[] { "セーブ完了", "OK" }, Play.Screen());
		Play.Run(OK);
		Assert.Equal(0, GameForm.ModeForm);
		Assert.Same(game, MyFormBase.Top);
	}

	[Fact]
	public void Forms_DialogAnswerShowsYesOrNoOnce()
	{
		GameForm game = Play.NewGame();
		Play.Run(OK);
		// result_ 0 is yes, any other value no
		SetProtected(game, "dialog_", new Dialog(0, "") { result_ = 0 });
		Play.Run("frames 1");
		Assert.Contains("『はい』が選ばれました", Play.Screen());
		Play.Run(OK + "frames 1");
		Assert.Same(game, MyFormBase.Top);
		SetProtected(game, "dialog_", new Dialog(0, "") { result_ = 2 });
		Play.Run("frames 1");
		Assert.Contains("『いいえ』が選ばれました", Play.Screen());
	}

	[Fact]
	public void Forms_ConversationPagesThenItsModeForm()
	{
		GameForm game = Play.NewGame();
		Play.Run(OK);
		MyFormBase.AddKaiwa("一枚目|二行目/二枚目", 15, 0, 0, 0, "校長", 0, 0);
		Play.Run("frames 1");
		Assert.Equal(new[] { "校長", "一枚目", "二行目" }, Play.Screen().Where(s => s != "OK"));
		Assert.Equal(0, GameForm.ModeForm);
		Play.Run(OK);
		Assert.Contains("二枚目", Play.Screen());
		// Closing the last page sets ModeForm to TMode, and the game pushes that screen.
		Play.Run(OK + "frames 1");
		Assert.Equal(15, GameForm.ModeForm);
		Assert.Contains("セーブ完了", Play.Screen());
	}

	[Fact]
	public void Forms_FacilityHelpTellsCountAndEffects()
	{
		Play.NewGame();
		Play.Run(OK + "frames 2");
		GameForm.KentikuIndex = 37;
		Assert.Equal("図書室", GameForm.KentikuName[37]);
		// The type's research (文化) is told, not that of the building at BillIndex (パソコン室, 科学).
		GameForm.BillIndex = 8;
		GameForm.CallKentikuSetumei(0);
		Play.Run("frames 1");
		Assert.IsType<SubForm>(MyFormBase.Top);
		// The school starts with one 図書室 (KaishaPListMax by its KentikuPoint).
		Assert.StartsWith("図書室は校内に 1個あり、教員が文化の研究ﾎﾟｲﾝﾄを", Text());
		Play.Run(OK);
		Assert.StartsWith("生徒の能力は、", Text());
	}

	[Fact]
	public void Forms_SaveFormLoadFormKeepEachScreensPosition()
	{
		GameForm.FormX = 1; GameForm.FormY = 2; GameForm.StatusX = 3; GameForm.StatusY = 4; GameForm.FormPageNow = 1;
		GameForm.SaveForm(10);
		GameForm.FormX = 5; GameForm.FormY = 6; GameForm.StatusX = 7; GameForm.StatusY = 8; GameForm.FormPageNow = 0;
		GameForm.SaveForm(11);
		GameForm.LoadForm(10);
		Assert.Equal((1, 2, 3, 4, 1), (GameForm.FormX, GameForm.FormY, GameForm.StatusX, GameForm.StatusY, GameForm.FormPageNow));
		GameForm.LoadForm(11);
		Assert.Equal((5, 6, 7, 8, 0), (GameForm.FormX, GameForm.FormY, GameForm.StatusX, GameForm.StatusY, GameForm.FormPageNow));
	}

	[Fact]
	public void Forms_ChangeStateSetsSoftLabelsAndDropsTheDialog()
	{
		GameForm game = Play.NewGame();
		Play.Run(OK);
		game.SetSoftLabel("a", "b", null, null);
		// A state without labels (null) keeps the current ones.
		game.SetStateSoftLabel(0);
		Assert.Equal(new[] { "a", "b", null, null }, game.softLabelText_);
		SetProtected(game, "softLabels_", new int[][] { new[] { 0, 0 } });
		SetProtected(game, "dialog_", new Dialog(0, ""));
		game.ChangeState(0);
		// AppData.softLabels_[0]
		Assert.Equal(new[] { " ", " ", null, null }, game.softLabelText_);
		Play.Run("frames 1");
		Assert.Same(game, MyFormBase.Top);
	}
}
