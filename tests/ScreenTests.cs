// Jobs 4 to 6 (game screen, camera, select) and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using form;
using kairo.unity.surface;
using kairo.unity.ui;
using Xunit;

public class ScreenTests : IDisposable
{
	/// <summary>The zoom outlives a game (Backtitle keeps it): each test leaves the start view.</summary>
	public void Dispose()
	{
		GameView.GetInstance().SetGameSize(240, 320);
		GameForm.scale_ = 100;
		GameForm.GameWidth = 240;
		GameForm.GameHeight = 240;
	}

	const string OK = "key 1048576";

	/// <summary>The screen point of tile (x, y): its centre, raised 15 per full 20 of height.</summary>
	static string Tile(int x, int y)
	{
		int px = 30 * (x - y) + 30, py = 15 * (x + y) + 15 - GameForm.MapTakasa[x][y] / 20 * 15;
		return (px - GameForm.CameraX) * GameForm.scale_ / 100 + " " + (py - GameForm.CameraY) * GameForm.scale_ / 100;
	}

	/// <summary>The screen point of the middle of person h's 16 by 29 hit box.</summary>
	static string Person(int h)
	{
		int o = GameForm.HumanObjec[h];
		return (GameForm.ObjecX[o] + 8 - GameForm.CameraX) * GameForm.scale_ / 100 + " " + (GameForm.ObjecY[o] + 14 - GameForm.CameraY) * GameForm.scale_ / 100;
	}

	/// <summary>Waits until person h walks in sight, and brings the camera over them (as a drag would).</summary>
	static void Follow(GameForm f, int h)
	{
		SchoolTests.Until(f, () => GameForm.HumanStatus[h] == 10 && GameForm.ObjecVisible[GameForm.HumanObjec[h]] == 1, 400);
		GameForm.PointerX = GameForm.ObjecX[GameForm.HumanObjec[h]];
		GameForm.PointerY = GameForm.ObjecY[GameForm.HumanObjec[h]];
		GameForm.CameraControl();
		Play.Run("frames 1");
	}

	static string Screen()
	{
		return string.Join("|", Play.Screen());
	}

	[Fact]
	public void GameScreen_MoneyTimeBarMessagesBalloonsAndBuildCost()
	{
		GameForm f = Play.NewGame();
		Play.Run(OK);
		HashSet<string> drawn = new HashSet<string>();
		for (int i = 0; i < 20; i++)
		{
			Play.Run("frames 1");
			drawn.UnionWith(Play.Screen());
		}
		// The status bar's money, the time bar, a notice and a balloon over a new building.
		Assert.Contains("￥2,500,000", drawn);
		Assert.Contains("登校開始", drawn);
		Assert.Contains(" 少女 さくら が入学しました", drawn);
		Assert.Contains("オープンしました!", drawn);
		// The build cursor shows its tile and the cost with the land under a 2x2 classroom.
		Play.Choose(70);
		Play.Run("frames 60");
		int x = GameForm.PointX, y = GameForm.PointY;
		int land = f.MapNedan(x, y) + f.MapNedan(x, y - 1) + f.MapNedan(x - 1, y) + f.MapNedan(x - 1, y - 1);
		Assert.Contains("場所(" + x + "," + y + ")", Play.Screen());
		Assert.Contains("計 " + GameForm.YEN(200000 + land), Play.Screen());
	}

	[Fact]
	public void DrawYen_WidthBySymbol()
	{
		Graphics g = new Graphics();
		// 8 a digit, plus 10 for ￥, 9 for 円, 19 for both; the sign does not count.
		Assert.Equal(40, GameForm.DrawYen(g, 0, 0, 12345, 0, 0));
		Assert.Equal(50, GameForm.DrawYen(g, 0, 0, 12345, 1, 1));
		Assert.Equal(49, GameForm.DrawYen(g, 0, 0, 12345, 2, -1));
		Assert.Equal(59, GameForm.DrawYen(g, 0, 0, 12345, 3, 0));
		Assert.Equal(50, GameForm.DrawYen(g, 0, 0, -12345, 1, 0, 1));
	}

	[Fact]
	public void Camera_DragPansPinchZoomsKeysMove()
	{
		Play.NewGame();
		Play.Run(OK);
		int x = GameForm.CameraX, y = GameForm.CameraY;
		// Dragging the map up and left by 60 pans the camera down and right with it.
		Play.Run("drag 120 200 60 140\nframes 10");
		Assert.True(GameForm.CameraX - x >= 60);
		Assert.Equal(GameForm.CameraX - x, GameForm.CameraY - y);
		// A pinch of 60 zooms to 120%: the view then spans 200 by 266, centred on the pointer.
		Play.Run("pinch 60");
		Assert.Equal(120, GameForm.scale_);
		Assert.Equal(GameForm.PointerX - 100, GameForm.CameraX);
		Assert.Equal(GameForm.PointerY - 133, GameForm.CameraY);
		// An arrow key moves the cursor 3 and the camera with it.
		int px = GameForm.PointerX;
		Play.Run("key 262144");
		Assert.Equal(px + 3, GameForm.PointerX);
		Assert.Equal(GameForm.PointerX - 100, GameForm.CameraX);
	}

	[Fact]
	public void Pinch_StopsAt100AndStaysWithinTheScaleRange()
	{
		GameForm f = Play.NewGame();
		Play.Run(OK);
		// The pinch value runs from the minimum to 240; above 100 the scale is 40 less, but not
		// under 100.
		int[][] steps = { new[] { 30, 100 }, new[] { 30, 120 }, new[] { 200, 200 }, new[] { -500, 60 }, new[] { 40, 100 } };
		foreach (int[] s in steps)
		{
			Play.Run("pinch " + s[0]);
			Assert.Equal(s[1], GameForm.scale_);
		}
		// Draw brings a scale set out of range back within it.
		GameForm.scale_ = 300;
		Play.Run("frames 1");
		Assert.Equal(200, GameForm.scale_);
		// A view wider than 240 has a minimum of 75 (Dispose puts the view back).
		GameView.GetInstance().SetGameSize(480, 640);
		Play.Run("frames 1\npinch -500");
		Assert.Equal(75, GameForm.scale_);
	}

	[Fact]
	public void Drag_SmallMovesIgnoredAndAFlingCoasts()
	{
		Play.NewGame();
		Play.Run(OK);
		int x = GameForm.CameraX, y = GameForm.CameraY;
		// Moves under 4 pixels from the down point do not pan.
		Play.Run("drag 120 200 123 202\nframes 5");
		Assert.Equal(x, GameForm.CameraX);
		Assert.Equal(y, GameForm.CameraY);
		// The release speed is 15 (the last step of 60/4); the camera coasts 15, 8, 5, 3, 1, 1, 1
		// (the speed divided by 1.75 each frame, fractions carried) beyond the 60 dragged.
		Play.Run("drag 120 200 60 200\nframes 20");
		Assert.Equal(x + 60 + 34, GameForm.CameraX);
		Assert.Equal(y, GameForm.CameraY);
	}

	[Fact]
	public void Keys_FasterWhenHeldDiagonalAndStopAtTheMapEdge()
	{
		Play.NewGame();
		Play.Run(OK + "\nkey 262144");
		int x = GameForm.PointerX;
		// Held (pressed on consecutive frames), the cursor goes 3 a frame, then 6 from the fifth.
		Play.Run(string.Concat(Enumerable.Repeat("key 262144\n", 4)));
		Assert.Equal(x + 15, GameForm.PointerX);
		Assert.Equal(GameForm.PointerX - GameForm.GameWidth / 2, GameForm.CameraX);
		// Right and up together step 4 across and 2 up, the tiles' slope.
		int y = GameForm.PointerY;
		Play.Run("frames 1\nkey 393216");
		Assert.Equal(x + 19, GameForm.PointerX);
		Assert.Equal(y - 2, GameForm.PointerY);
		// The cursor stops at (MapMaxX - 2) * 30 + 28 = 808 on the right.
		GameForm.PointerX = 806;
		GameForm.CameraControl();
		Play.Run("frames 1\nkey 262144");
		Assert.Equal(808, GameForm.PointerX);
		// A camera past the left edge comes back to half a screen left of it.
		GameForm.CameraX = -2000;
		Play.Run("frames 1");
		Assert.Equal(-((GameForm.MapMaxY - 2) * 30 - 30) - GameForm.GameWidth / 2, GameForm.CameraX);
	}

	[Fact]
	public void BuildTouch_TheCursorTileTakesTheTapOthersMoveTheCursor()
	{
		GameForm f = Play.NewGame();
		Play.Run(OK + "\npinch 60");
		Play.Choose(1);
		int x = GameForm.PointX + 2, y = GameForm.PointY;
		// A tap off the cursor's tile glides the cursor there and lays nothing.
		Play.Run("tap " + Tile(x, y) + "\nframes 12");
		Assert.Equal(0, GameForm.KentikuStep);
		Assert.Equal(x, GameForm.PointX);
		Assert.Equal(y, GameForm.PointY);
		// A touch on the cursor's tile (CheckTouchCell at 120%) takes it as the road's start.
		Play.Run("tap " + Tile(x, y));
		Assert.Equal(1, GameForm.KentikuStep);
		Assert.Equal(x, f.KentikuX);
		Assert.Equal(y, f.KentikuY);
	}

	[Fact]
	public void Select_TapOnAStudentOpensTheStudentScreen()
	{
		// An earlier school showed the student help; a new school shows it again.
		main.AppData.GetInstance().save_.ints[6] = 1;
		GameForm f = Play.NewGame();
		SchoolTests.Until(f, () => SchoolTests.Students() > 0, 60);
		int s = SchoolTests.Student(1);
		Follow(f, s);
		Play.Run("tap " + Person(s));
		Assert.Equal(s, GameForm.PointerHuman);
		// The first time, a help text comes first; then the student's screen.
		Assert.Contains("生徒の情報を表示します。", Screen());
		Play.Run(OK + "\n" + OK + "\nframes 1");
		Assert.Equal(10, GameForm.ModeForm);
		Assert.Equal("生徒の情報| 少女 さくら |OK", Screen());
	}

	[Fact]
	public void Select_TeacherFacilityClassListOrNothing()
	{
		GameForm f = Play.NewGame();
		Play.Run(OK);
		int teacher = GameForm.BillHuman[GameForm.MapData[12][17]][0];
		Follow(f, teacher);
		Play.Run("tap " + Person(teacher));
		Assert.Equal(1, GameForm.FormPageNow);
		Assert.StartsWith("教員の情報| 用務員 ", Screen());
		Play.Run(OK);
		// Back over the buildings, where the school started (as a drag would).
		GameForm.CameraX = -289;
		GameForm.CameraY = 239;
		// A facility: its screen, and its way to the gate is looked up.
		Play.Run("tap " + Tile(12, 17));
		Assert.Equal("施設の情報|第1 職員室|OK", Screen());
		Assert.Equal(f.SerchRoad(0, 12, 17, 11, 23, 0, 0), GameForm.BillGoBack[GameForm.PointerBill]);
		Play.Run(OK);
		// Another facility right after opens that one, not the last.
		Play.Run("tap " + Tile(7, 14));
		Assert.Equal("施設の情報|第1 直売所|OK", Screen());
		Play.Run(OK);
		// A classroom opens the class list on its class.
		Play.Run("tap " + Tile(8, 17));
		Assert.Equal("着替え場所選択|1年1組|OK", Screen());
		Play.Run(OK);
		// A road selects nothing.
		Play.Run("tap " + Tile(8, 15));
		Assert.Equal(-1, GameForm.PointerBill);
		Assert.Same(f, MyFormBase.Top);
	}
}
