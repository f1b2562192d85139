// Jobs 8 (save and load), 9 (records) and 10 (back to title).
using System;
using System.IO;
using System.Linq;
using form;
using Xunit;

public class SaveTests
{
	const string OK = "key 1048576\n", SAVE = "key 2097152\n";

	static string SaveFile(string name)
	{
		return Path.Combine(Environment.GetEnvironmentVariable("GAKUEN_SAVE_DIR"), name);
	}

	/// <summary>Plays until the day ends, closing the screens that come up on the way.</summary>
	static void PlayOneDay()
	{
		int day = GameForm.TimeDay;
		for (int i = 0; i < 2000 && GameForm.TimeDay == day; i++)
		{
			Play.Run(MyFormBase.Top is SubForm ? OK : "frames 1");
		}
		Assert.Equal(day + 1, GameForm.TimeDay);
	}

	static string Map()
	{
		return string.Concat(GameForm.MapIndex.Select(row => string.Join(",", row)));
	}

	[Fact]
	public void Save_SaveKeyThenNextStartGoesOnFromTheSameSchool()
	{
		Play.NewGame();
		PlayOneDay();
		Play.Run("frames 30\n" + SAVE);
		Assert.Contains("セーブ完了", Play.Screen());
		// The save screen is on top, so the game stands still from here.
		var before = (GameForm.TimeDay, GameForm.GakuenDayTimeNow, GameForm.Shikin, GameForm.BillMax, GameForm.HumanMax, map: Map());
		Play.Run(OK);
		GameForm form = Play.Restart();
		Assert.Same(form, MyFormBase.Top);
		Assert.Equal((before.TimeDay, before.Shikin, before.BillMax, before.HumanMax, before.map),
			(GameForm.TimeDay, GameForm.Shikin, GameForm.BillMax, GameForm.HumanMax, Map()));
		// Play goes on from the saved time of day (the restart ran one frame).
		Assert.True(GameForm.GakuenDayTimeNow > before.GakuenDayTimeNow);
	}

	[Fact]
	public void Save_AutosaveAtDayEndIsReadBackOnTheNextStart()
	{
		Play.NewGame();
		Play.Run("frames 20");
		Assert.False(File.Exists(SaveFile("game.dat")));
		PlayOneDay();
		Assert.True(File.Exists(SaveFile("game.dat")));
		long shikin = GameForm.Shikin;
		Play.Restart();
		Assert.Equal((1, shikin), (GameForm.TimeDay, GameForm.Shikin));
	}

	[Fact]
	public void Save_FieldOrderReadsBackEveryField()
	{
		Play.NewGame();
		PlayOneDay();
		main.AppData.GetInstance().save_.ints[1] = 1;
		Play.Run(SAVE);
		byte[] game = File.ReadAllBytes(SaveFile("game.dat"));
		byte[] system = File.ReadAllBytes(SaveFile("system.dat"));
		main.AppData.GetInstance().save_.ints[1] = 0;
		// The start alone (Backtitle, data, Deserialize, Deserialize_sys), without the frame that
		// Play.Restart runs, so written again the state must give the same bytes.
		main.AppData.Start();
		MemoryStream stream = new MemoryStream();
		GameForm.Serialize(new java.io.OutputStream(stream));
		Assert.Equal(game.Take((int)stream.Length), stream.ToArray());
		stream = new MemoryStream();
		GameForm.Serialize_sys(new java.io.OutputStream(stream));
		Assert.Equal(system.Take((int)stream.Length), stream.ToArray());
		// save_.ints follow the game's fields: [1] is double speed.
		Assert.Equal(1, main.AppData.GetInstance().save_.ints[1]);
		main.AppData.GetInstance().save_.ints[1] = 0;
	}

	[Fact]
	public void Records_SaveKeepsABetterSchoolInTheRecordList()
	{
		Play.NewGame();
		// Records outlive games (Backtitle keeps them), so the list is set as an earlier game left it.
		GameForm.KirokuName[1] = "前の学園";
		GameForm.KirokuSuzi[1] = GameForm.Shikin - 1;
		GameForm.KirokuTouroku[1] = 5;
		Play.Run(OK + SAVE);
		Assert.Equal(("丘の上の学園", GameForm.Shikin, (sbyte)0), (GameForm.KirokuName[1], GameForm.KirokuSuzi[1], GameForm.KirokuTouroku[1]));
		long record = GameForm.KirokuSuzi[1];
		GameForm.KirokuSuzi[1] = 0;
		Play.Run(OK);
		Play.Restart();
		Assert.Equal(record, GameForm.KirokuSuzi[1]);
		// The record screen (the last year's end) lists both entries with their money.
		GameForm.CallSaveGamen();
		Play.Run("frames 1");
		Assert.Equal(new[] { "記録", GameForm.KirokuName[0] + " " + MyFormBase.YEN(GameForm.KirokuSuzi[0]), GameForm.KirokuName[1] + " " + MyFormBase.YEN(record), "OK" }, Play.Screen());
	}

	[Fact]
	public void Records_NotReplacedByEqualMoneyOrAfterAClear()
	{
		Play.NewGame();
		GameForm.KirokuName[1] = "前の学園";
		// Only strictly greater money replaces the entry.
		GameForm.KirokuSuzi[1] = GameForm.Shikin;
		GameForm.HiScoreSave();
		Assert.Equal("前の学園", GameForm.KirokuName[1]);
		GameForm.KirokuSuzi[1] = 0;
		GameForm.GameClear = 1;
		GameForm.HiScoreSave();
		Assert.Equal(("前の学園", 0L), (GameForm.KirokuName[1], GameForm.KirokuSuzi[1]));
		// Nothing changed, so the system file was not written.
		Assert.False(File.Exists(SaveFile("system.dat")));
		GameForm.GameClear = 0;
	}

	[Fact]
	public void Backtitle_ReturnsPlayStateToStartValues()
	{
		Play.NewGame();
		PlayOneDay();
		GameForm.KirokuSuzi[1] = 123;
		// The way back to the title (no screen leads there yet; the start runs it too).
		GameForm.Backtitle();
		Assert.Equal((string.Empty, 0, 0L, 0, 0, 0, 0, 0, 0), (GameForm.SchoolName, GameForm.TimeDay, GameForm.Shikin, GameForm.BillMax, GameForm.HumanMax, GameForm.ObjecMax, GameForm.KentikuMax, GameForm.MapMaxX, GameForm.EventMax));
		Assert.All(GameForm.MapIndex, row => Assert.All(row, tile => Assert.Equal(0, tile)));
		Assert.All(GameForm.HumanEnabled, h => Assert.Equal(0, h));
		Assert.All(GameForm.BillEnabled, b => Assert.Equal(0, b));
		Assert.Equal((0, 0, 0), (GameForm.PointerMode, GameForm.CameraX, GameForm.SyusiList[0][0][0]));
		// The record list outlives the game.
		Assert.Equal(123, GameForm.KirokuSuzi[1]);
	}

	[Fact]
	public void Backtitle_EachClearUnlocksOneMoreMapVersionUpToFive()
	{
		Play.NewGame();
		GameForm.MapVersionMax = 0;
		GameForm.GameClear = 1;
		GameForm.Backtitle();
		Assert.Equal((1, 0), (GameForm.MapVersionMax, GameForm.GameClear));
		GameForm.GameClear = 1;
		GameForm.Backtitle();
		Assert.Equal(2, GameForm.MapVersionMax);
		GameForm.MapVersionMax = 5;
		GameForm.GameClear = 1;
		GameForm.Backtitle();
		Assert.Equal(5, GameForm.MapVersionMax);
		GameForm.MapVersionMax = 0;
	}
}
