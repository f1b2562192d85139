// Job 7, Build: facilities and path tools chosen from the build menu and placed in build mode.
using System.Linq;
using form;
using Xunit;

public class BuildTests
{
	const int LEFT = 65536, RIGHT = 262144, DOWN = 524288, OK = 1048576, BACK = 4194304;

	static string Keys(int key, int n)
	{
		return string.Concat(Enumerable.Repeat("key " + key + "\n", n));
	}

	/// <summary>A new school with the opening event scene closed.</summary>
	static GameForm Start()
	{
		GameForm form = Play.NewGame();
		Play.Run("key " + OK + "\nframes 1");
		Assert.Same(form, MyFormBase.Top);
		return form;
	}

	/// <summary>Held RIGHT: 32 presses take the cursor from the start to the empty tile (14,12).</summary>
	static void ToEmptyTile()
	{
		Play.Run(Keys(RIGHT, 32) + "frames 1");
		Assert.Equal((14, 12), (GameForm.PointX, GameForm.PointY));
		Assert.Equal(0, GameForm.MapIndex[14][12]);
	}

	static void Press(int key)
	{
		Play.Run("key " + key + "\nframes 1");
	}

	[Fact]
	public void Build_FacilityFromMenuStandsAtCursorAndIsPaid()
	{
		Start();
		Play.Choose(3);
		ToEmptyTile();
		long before = GameForm.Shikin;
		Press(OK);
		Assert.Equal(3, GameForm.MapIndex[14][12]);
		int bill = GameForm.MapData[14][12];
		Assert.Equal("更衣室", GameForm.KentikuName[GameForm.BillKentiku[bill]]);
		Assert.Equal((14, 12), ((int)GameForm.BillPointX[bill], (int)GameForm.BillPointY[bill]));
		// KentikuHiyou of 更衣室; an empty tile adds no land price (MapNedan 0)
		Assert.Equal(before - 50000, GameForm.Shikin);
	}

	[Fact]
	public void Build_RefusedWhenMoneyShortOrTileTaken()
	{
		Start();
		Play.Choose(3);
		ToEmptyTile();
		// Set low, as after spending: the cost (50000) plus land price must not exceed Shikin.
		GameForm.Shikin = 49999;
		Press(OK);
		Assert.Contains("資金が足りません", GameForm.MessageText);
		Assert.Equal(0, GameForm.MapIndex[14][12]);
		Assert.Equal(49999, GameForm.Shikin);
		GameForm.Shikin = 50000;
		Press(OK);
		Assert.Equal(3, GameForm.MapIndex[14][12]);
		Assert.Equal(0, GameForm.Shikin);
		// The tile now holds the building: CheckBuild 3.
		GameForm.Shikin = 1000000;
		int bill = GameForm.MapData[14][12];
		Press(OK);
		Assert.Contains("下に障害物があります", GameForm.MessageText);
		Assert.Equal(bill, GameForm.MapData[14][12]);
		Assert.Equal(1000000, GameForm.Shikin);
	}

	[Fact]
	public void Build_DemolishFreesTheTileAndPaysHakaiCost()
	{
		Start();
		Play.Choose(3);
		ToEmptyTile();
		Press(OK);
		int bill = GameForm.MapData[14][12];
		Press(BACK);
		Play.Choose(2);
		long before = GameForm.Shikin;
		Press(OK);
		Assert.Equal(0, GameForm.MapIndex[14][12]);
		Assert.Equal(0, GameForm.BillEnabled[bill]);
		Assert.Contains("更衣室を破壊しました", GameForm.MessageText);
		// HakaiCost of a building tile
		Assert.Equal(before - 5000, GameForm.Shikin);
	}

	[Fact]
	public void Build_PathLaidFromStartToCursorTileByTile()
	{
		Start();
		Play.Choose(1);
		ToEmptyTile();
		Press(OK);
		Assert.Equal(1, GameForm.KentikuStep);
		// Right and up of the start tile: the line runs toward lower Y, to (14,10).
		Play.Run(Keys(RIGHT, 18) + "frames 1");
		Assert.Equal((15, 10), (GameForm.PointX, GameForm.PointY));
		long before = GameForm.Shikin;
		Press(OK);
		Assert.Equal(new[] { 1, 1, 1, 0 }, new int[] { GameForm.MapIndex[14][12], GameForm.MapIndex[14][11], GameForm.MapIndex[14][10], GameForm.MapIndex[14][9] });
		// KentikuHiyou of 通路 for each of the three tiles
		Assert.Equal(before - 3000, GameForm.Shikin);
		Assert.Equal(0, GameForm.KentikuStep);
		// A second line from (15,10), left and below it: toward higher Y, to (15,11). Set low, as
		// after spending: funds are checked tile by tile, so only the first of the two is laid.
		Press(OK);
		Play.Run(Keys(LEFT, 9) + "frames 1");
		Assert.Equal((14, 11), (GameForm.PointX, GameForm.PointY));
		GameForm.Shikin = 1500;
		Press(OK);
		Assert.Equal((1, 0), (GameForm.MapIndex[15][10], GameForm.MapIndex[15][11]));
		Assert.Equal(500, GameForm.Shikin);
		Assert.Contains("資金が足りません", GameForm.MessageText);
	}

	/// <summary>An object of the kind (3 wall, 4 fence) on the tile.</summary>
	static bool PieceAt(int kind, int x, int y)
	{
		for (int i = 0; i < GameForm.ObjecEnabled.Length; i++)
		{
			if (GameForm.ObjecEnabled[i] > 0 && GameForm.ObjecSyurui[i] == kind && GameForm.ObjecTX[i] == x && GameForm.ObjecTY[i] == y)
			{
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void Build_FencePathAndItsRemovalAlongALine()
	{
		Start();
		// 柵の通路 unlocked, as research would after a long time.
		GameForm.KentikuEnabled[5] = 3;
		Play.Choose(51);
		ToEmptyTile();
		long before = GameForm.Shikin;
		Play.Run("key " + OK + "\nkey " + OK + "\nframes 1");
		// SimMyRoad kind 0 writes 40 + 0 * 20; SimFence puts fence pieces around it
		Assert.Equal((1, 40), (GameForm.MapIndex[14][12], GameForm.MapData[14][12] / 20 * 20));
		Assert.True(PieceAt(4, 14, 12));
		Assert.Equal(before - 3000, GameForm.Shikin);
		Press(BACK);
		Play.Choose(2);
		Press(OK);
		Assert.Equal(1, GameForm.KentikuStep);
		before = GameForm.Shikin;
		Press(OK);
		Assert.Equal(0, GameForm.MapIndex[14][12]);
		Assert.False(PieceAt(4, 14, 12));
		// HakaiCost of a path tile
		Assert.Equal(before - 1000, GameForm.Shikin);
		// The first removal explains itself once (HelpTalk[6]) in a conversation of three pages.
		Assert.IsType<SubForm>(MyFormBase.Top);
		Assert.Contains("通路を破壊します。", Play.Screen());
		Play.Run("key " + OK + "\nkey " + OK + "\nkey " + OK + "\nframes 1");
		Assert.IsType<GameForm>(MyFormBase.Top);
	}

	[Fact]
	public void Build_LandRaiseLowerAndPond()
	{
		Start();
		Play.Choose(14);
		ToEmptyTile();
		Press(OK);
		// SimTakasa: level 1 flat (20) with a free 3x3, slopes around it (shape 1 below, 4 left)
		Assert.Equal((20, 1, 4), (GameForm.MapTakasa[14][12], GameForm.MapTakasa[14][13], GameForm.MapTakasa[13][12]));
		// The cursor's tile is found again with the height: it is now the slope (14,13).
		Assert.Equal((14, 13), (GameForm.PointX, GameForm.PointY));
		Press(BACK);
		Play.Choose(12);
		Press(OK);
		// SimMizu needs an empty flat tile
		Assert.Equal(0, GameForm.MapIndex[14][13]);
		Press(BACK);
		Play.Choose(78);
		Press(OK);
		Assert.Equal(0, GameForm.MapTakasa[14][13]);
		Press(BACK);
		Play.Choose(12);
		Press(OK);
		Assert.Equal(2, GameForm.MapIndex[14][13]);
		// Raising the pond tile is refused: its 3x3 is not all free land, so nothing is committed.
		Press(BACK);
		Play.Choose(14);
		Assert.Equal((14, 13), (GameForm.PointX, GameForm.PointY));
		Press(OK);
		Assert.Equal((20, 0), (GameForm.MapTakasa[14][12], GameForm.MapTakasa[14][13]));
	}

	[Fact]
	public void Build_WallsAlongStonePathsAndGrassOnEmptyLand()
	{
		GameForm form = Start();
		// 石畳 is SimMyRoad kind 3: data band 40 + 3 * 20 = 100, which WallOn walls in.
		Assert.Equal(1, form.SimMyRoad(14, 12, 3, 0));
		Assert.Equal(100, GameForm.MapData[14][12] / 20 * 20);
		Assert.Equal(1, GameForm.SimWall(14, 12, 0, 0));
		Assert.True(PieceAt(3, 14, 12));
		// Within two tiles of the map edge nothing is placed.
		Assert.Equal(0, GameForm.SimWall(1, 12, 0, 0));
		// SimGrass lays only on an empty flat tile (band 120).
		Assert.Equal(0, form.SimGrass(GameForm.KentikuPointIndex[55], 14, 12, 0));
		Assert.Equal(1, form.SimGrass(GameForm.KentikuPointIndex[55], 14, 11, 0));
		Assert.Equal((1, 120), (GameForm.MapIndex[14][11], GameForm.MapData[14][11] / 20 * 20));
	}
}
