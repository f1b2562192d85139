using System.Linq;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		// 40 px: the pinch padding of the scale range, and the same constant wherever the code
		// reads it (600 / 40 = 15 px of slope lift, road band 40 + TIndex * 20, bar width ...).
		public const int PINCH_SACLE_PADDING = 40;

		public static kairo.unity.math.Random Rnd = new kairo.unity.math.Random();

		// 人間 (96 people: HumanMax must not exceed 96, see goMeetState in HumanMove)
		public static short[] HumanX = new short[96];
		public static short[] HumanY = new short[96];
		public static short[] HumanZX = new short[96];
		public static short[] HumanZY = new short[96];
		public static short[] HumanZatudanHuman = new short[96];
		public static sbyte[] HumanZatudanMode = new sbyte[96];
		public static short[] HumanZatudanTime = new short[96];
		public static sbyte[] HumanZenkaiDreamDay = new sbyte[96];
		public short[] HumanZenkaiX = new short[96];
		public short[] HumanZenkaiY = new short[96];
		public static sbyte[] HumanZisyuMode = new sbyte[96];
		public static short[] HumanZyumin = new short[96];

		// 標語 (the data set decides the count)
		public static int HyogoMax;
		public static sbyte[] HyogoEnabled = new sbyte[16];
		public static int[] HyogoHiyou = new int[16];
		public static string[] HyogoName = new string[16];
		public static int[] HyogoPoint = new int[16];
		public static int[] HyogoPointIndex = new int[16];

		// Index of the image now loaded in each slot; -1 = none yet, so the first EventGChange
		// of any index loads it.
		public static int[] IndexImgEvent = { -1, -1 };
		public static int IndexImgFloorMain = -1;
		public static int IndexImgGrass = -1;
		public static int IndexImgRoad1 = -1;
		public static int IndexImgRoad2 = -1;
		public static int IndexImgRoad3 = -1;
		public static int IndexImgSeason = -1;

		// 課題: points 0 to 9 (KadaiPointIndex[5] .. [9]), six level rows (TLevelIndex 0 to 5),
		// four research values and five subjects per row.
		public static int KadaiMax;
		public static int KadaiChosenMax;
		public static int KadaiIndex;
		public static int KadaiSuccessOK;
		public static sbyte[] KadaiEnabled = new sbyte[10];
		public static sbyte[] KadaiGraph = new sbyte[10];
		public static short[][][] KadaiKamoku = Jag2<short>(10, 6, 5);
		public static sbyte[] KadaiLevelMax = new sbyte[10];
		public static sbyte[] KadaiLevelNow = new sbyte[10];
		public static string[] KadaiMemo = new string[10];
		public static string[][] KadaiName = Jag1<string>(10, 6);
		public static int[] KadaiPoint = new int[10];
		public static int[] KadaiPointIndex = new int[10];
		public static int[] KadaiSippaiIndex = new int[10];
		public static int[][] KadaiUpGessya = Jag1<int>(10, 6);
		public static short[][][] KadaiUpPara = Jag2<short>(10, 6, 4);

		// Buildings of each facility point (0 to 83); a list row holds every bill (196).
		public static short[][] KaishaPList = Jag1<short>(84, 196);
		public static int[] KaishaPListMax = new int[84];
		public static sbyte[] KaishaPListNew = new sbyte[84];

		// The five subjects, display keys for LT.
		public string[] KamokuName = { "国語", "数学", "理科", "社会", "英語" };

		// 建築物の追加オブジェクト (the data set decides the count)
		public static int KenPlusMax;
		public static short[] KenPlusCX = new short[64];
		public static short[] KenPlusCY = new short[64];
		public static short[] KenPlusPoint = new short[64];
		public static short[] KenPlusSY = new short[64];
		public static short[] KenPlusWX = new short[64];
		public static short[] KenPlusWY = new short[64];
		public static short[] KenPlusX = new short[64];
		public static short[] KenPlusY = new short[64];

		// 研究: three research kinds
		public static int KenkyuIndex;
		public static int KenkyuMax;
		public static int KenkyuMode;
		public static int KenkyuNow;
		public static int[] KenkyuPoint = new int[3];
		public int[] KenkyuRefPoint = new int[3];
		// The three research kinds, display keys for LT.
		public static string[] KenkyuString = { "文化", "科学", "スポーツ" };
		public static int[] KenkyuZenkaiPoint = new int[3];

		// 建築物: 84 kinds, because arrays sized by KentikuEnabled.Length are indexed by facility
		// point (up to 83); five levels; four research and four character values per level.
		public static int KentikuMax;
		public static int KentikuAddLevel;
		// -1 so that the first AddKenPara row starts at level 0 even for building 0.
		public static int KentikuIndex = -1;
		public static int KentikuStep;
		public int KentikuX;
		public int KentikuX2;
		public int KentikuY;
		public int KentikuY2;
		public static int[] KentikuActionMax = new int[84];
		public static sbyte[] KentikuBarY = new sbyte[84];
		public static sbyte[] KentikuBillMax = new sbyte[84];
		public static sbyte[] KentikuEnabled = new sbyte[84];
		public static int[][] KentikuFire = Jag1<int>(84, 5);
		public static sbyte[] KentikuFormX = new sbyte[84];
		public static int[] KentikuGraph = new int[84];
		public static int[] KentikuHX = new int[84];
		public static int[] KentikuHY = new int[84];
		public static int[][] KentikuHanbai = Jag1<int>(84, 5);
		public static int[] KentikuHiyou = new int[84];
		public static sbyte[] KentikuInMax = new sbyte[84];
		public static int[] KentikuIzihi = new int[84];
		public static sbyte[] KentikuKatati = new sbyte[84];
		public static sbyte[][][] KentikuKenkyu = Jag2<sbyte>(84, 4, 5);
		public static sbyte[] KentikuKoumoku = new sbyte[84];
		public static int[] KentikuKouziTime = new int[84];
		public static sbyte[] KentikuLevel = new sbyte[84];
		public static int[][] KentikuLvUpRaikyaku = Jag1<int>(84, 5);
		public static string[] KentikuMemo = new string[84];
		public static sbyte[] KentikuMode = new sbyte[84];
		public static string[] KentikuName = new string[84];
		public static sbyte[][] KentikuNinki = Jag1<sbyte>(84, 5);
		public static short[] KentikuNumber = new short[84];
		public static int[] KentikuPoint = new int[84];
		// -1 marks a point with no building kind (CheckTouchCell tests for it).
		public static sbyte[] KentikuPointIndex = Enumerable.Repeat<sbyte>(-1, 84).ToArray();
		public static int[] KentikuPointMax = new int[84];
		public static int[] KentikuRaikyaku = new int[84];
		public static int[] KentikuRieki = new int[84];
		public static int[] KentikuSY = new int[84];
		public static int[][] KentikuSeichoMax = Jag1<int>(84, 5);
		public static short[][][] KentikuSeikaku = Jag2<short>(84, 4, 5);
		public static short[][] KentikuShort = Jag1<short>(84, 4);
		public static int[] KentikuSyukaku = new int[84];
		public static int[] KentikuUse = new int[84];
		public static int[] KentikuZX = new int[84];
		public static int[] KentikuZY = new int[84];

		// キー
		public int KeyAnimeT;
		public int KeyCameraTime;
		public int KeyNext107;
		public int KeyPress;

		// 記録: exactly two records
		public int KirokuLoad;
		public static string[] KirokuName = { string.Empty, string.Empty };
		public static long[] KirokuSuzi = new long[2];
		public static sbyte[] KirokuTouroku = new sbyte[2];

		// Holds residents (CallNyugakuZyumin) as well as people and classrooms
		// (CallSchoolHumanList), so it is as long as the resident table.
		public static int[] List = new int[158];
		public static int ListMax;

		// Outline of the cursor tile for each slope shape (MapTakasa % 20, 0 to 12): the points
		// top, right, left, bottom, left, right as x, y + 10 (the draw subtracts 10); a raised
		// corner is 15 px higher.
		public int[][] MTakasaBox = new int[][]
		{
			new int[] { 30, 10, 60, 25, 0, 25, 30, 40, 0, 25, 60, 25 },
			new int[] { 30, -5, 60, 10, 0, 25, 30, 40, 0, 25, 60, 10 },
			new int[] { 30, -5, 60, 25, 0, 10, 30, 40, 0, 10, 60, 25 },
			new int[] { 30, 10, 60, 25, 0, 10, 30, 25, 0, 10, 60, 25 },
			new int[] { 30, 10, 60, 10, 0, 25, 30, 25, 0, 25, 60, 10 },
			new int[] { 30, -5, 60, 25, 0, 25, 30, 40, 0, 25, 60, 25 },
			new int[] { 30, -5, 60, 10, 0, 10, 30, 40, 0, 10, 60, 10 },
			new int[] { 30, 10, 60, 25, 0, 10, 30, 40, 0, 10, 60, 25 },
			new int[] { 30, 10, 60, 10, 0, 25, 30, 40, 0, 25, 60, 10 },
			new int[] { 30, -5, 60, 25, 0, 10, 30, 25, 0, 10, 60, 25 },
			new int[] { 30, -5, 60, 10, 0, 25, 30, 25, 0, 25, 60, 10 },
			new int[] { 30, 10, 60, 10, 0, 10, 30, 25, 0, 10, 60, 10 },
			new int[] { 30, 10, 60, 25, 0, 25, 30, 25, 0, 25, 60, 25 },
		};

		public static int MainMode;
		public int MainModeZenkai;

		// マップ: every site is 28 by 26 cells
		public static sbyte[][] MapIndex = Jag1<sbyte>(28, 26);
		public static short[][] MapData = Jag1<short>(28, 26);
		public static sbyte[][] MapTakasa = Jag1<sbyte>(28, 26);
		public static int MapMaxX;
		public static int MapMaxY;
		public static int MapDrawFlag;
		public static int MapVersionMax;

		// フィールド: sites 0 to 4
		public static int MapFieldIndex;
		public static int MapFieldMax;
		public static int[] MapFieldClear = new int[5];
		public static sbyte[] MapFieldEnabled = new sbyte[5];
		public static string[] MapFieldMemo = new string[5];
		public static string[] MapFieldName = new string[5];
		public static int[] MapFieldPoint = new int[5];
		public static int[] MapFieldPointIndex = new int[5];

		// 会合: a meeting takes two people (meetSize 2), so 96 people make at most 48.
		public int MeetIndex;
		public short[] MeetList = new short[96];
		public int MeetListMax;
		public static sbyte[] MeetEnabled = new sbyte[48];
		public static int[] MeetFirstTime = new int[48];
		public static int[] MeetHumanMax = new int[48];
		public static short[][] MeetHumanMaxList = Jag1<short>(48, 2);
		public static int[] MeetHumanNow = new int[48];
		public static short[][] MeetHumanNowList = Jag1<short>(48, 2);
		public static int[] MeetMode = new int[48];
		public static int[] MeetNextKigae = new int[48];
		public static int[] MeetPointX = new int[48];
		public static int[] MeetPointY = new int[48];
		public static int[] MeetTime = new int[48];

		public int[] MenuNew = new int[1];
		public int[] MenuTime = new int[1];
		public static int[] MenuZenkaiY = new int[1];

		// メッセージ: three slots, as the class-size check can post three in one tick.
		public static int[] MessageAnime = new int[3];
		public static int[] MessageColor = new int[3];
		public static int[] MessageIcon = new int[3];
		public static int[] MessageMode = new int[3];
		public static int[] MessageNoSound = new int[3];
		public static string[] MessageText = new string[3];
		public static int[] MessageTime = new int[3];

		public int ModeCaption;
		public static int ModeForm;
		public static int ModeFormBack;
		public static int ModeFormZenkai;
		public static int ModeMenu;

		// ニュース: topics 0 to 59
		public static short[] NewsTalk = new short[60];
		public int NextKensakuLong;
		// Four popularity kinds, two values each.
		public static int[][] NinkiHenka = Jag1<int>(4, 2);

		// オブジェクト: 1000 slots; six balloon slots each (CallFuki modes 0 to 5).
		public static int ObjecMax;
		public static int ObjecIndex;
		public static int ObjecGenkai;
		public static int ObjecRefresh;
		public int ObjecFukiNow;
		public short[] ObjecUpDown = new short[1000];
		public static short[] ObjecBill = new short[1000];
		public static short[] ObjecCX = new short[1000];
		public static short[] ObjecCY = new short[1000];
		public static sbyte[] ObjecEnabled = new sbyte[1000];
		public static short[][] ObjecFukidasiIndex = Jag1<short>(1000, 6);
		public static int[][] ObjecFukidasiPlus = Jag1<int>(1000, 6);
		public static short[][] ObjecFukidasiTime = Jag1<short>(1000, 6);
		public static short[] ObjecHuman = new short[1000];
		public static short[] ObjecKentiku = new short[1000];
		public static short[] ObjecSY = new short[1000];
		// -1 = no sound waiting to play.
		public static int[] ObjecSound = Enumerable.Repeat(-1, 1000).ToArray();
		public static sbyte[] ObjecSyurui = new sbyte[1000];
		public static short[] ObjecTX = new short[1000];
		public static short[] ObjecTY = new short[1000];
		public static sbyte[] ObjecVisible = new sbyte[1000];
		public static short[] ObjecWX = new short[1000];
		public static short[] ObjecWY = new short[1000];
		public static short[] ObjecX = new short[1000];
		public static short[] ObjecY = new short[1000];

		public int OffScreenMode;

		// オファー (the data set decides the count)
		public static int OfferMax;
		public static sbyte[] OfferEnabled = new sbyte[32];
		public static int[] OfferHousyu = new int[32];
		public static short[] OfferKentikuPoint = new short[32];
		public static short[] OfferKentikuUse = new short[32];
		public static string[] OfferName = new string[32];
		public static int[] OfferPoint = new int[32];
		public static int[] OfferPointIndex = new int[32];
		public static sbyte[] OfferSyurui = new sbyte[32];
		public static sbyte[] OfferYasumi = new sbyte[32];

		public int PanelMode;

		// 植物: points 0 to 9
		public static int PlantMax;
		public static sbyte[] PlantEnabled = new sbyte[10];
		public static sbyte[] PlantGraph = new sbyte[10];
		public static string[] PlantName = new string[10];
		public static int[] PlantNedan = new int[10];
		public static int[] PlantOKList = new int[10];
		public static int PlantOKListMax;
		public static int[] PlantPoint = new int[10];
		public static int[] PlantPointIndex = new int[10];

		// ポインター
		public static int PointX;
		public static int PointY;
		// -1 = nothing selected.
		public static int PointerBill = -1;
		public static int PointerHuman = -1;
		public static int PointerIndex;
		public static int PointerMode;
		public static int PointerTime;
		public int PointerTimeHuman;
		public static int PointerX;
		public static int PointerY;
		public static int PointerZenkaiX;
		public static int PointerZenkaiY;
		public static int PointingDevicePower;

		// [0] money and [1] day last drawn.
		public long[] RefreshEvent = new long[2];
		public int RefreshMode;

		// 報告: one entry per research kind
		public int ReportDay;
		public int[] ReportMaxOn = new int[3];
		public static short[] ReportMaxPoint = new short[3];
		public int ReportMode;
		public static short[] ReportPoint = new short[3];
		public int ReportShikin;
		public int ReportTime;

		public static int SceneArchLeft;
		public static int SceneArchRight;
	}
}
