using System.Linq;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		// Allocates a jagged array with every row, so no row is ever null.
		private static T[][] Jag1<T>(int a, int b)
		{
			T[][] r = new T[a][];
			for (int i = 0; i < a; i++)
			{
				r[i] = new T[b];
			}
			return r;
		}

		// The same for three levels: every row and every inner row.
		private static T[][][] Jag2<T>(int a, int b, int c)
		{
			T[][][] r = new T[a][][];
			for (int i = 0; i < a; i++)
			{
				r[i] = Jag1<T>(b, c);
			}
			return r;
		}

		// The 25 cells of the 5 by 5 block around a cell (offsets -2 to 2), row by row.
		public static int[] AroundX = {
			-2, -1, 0, 1, 2, -2, -1, 0, 1, 2, -2, -1, 0, 1, 2, -2, -1, 0, 1, 2, -2, -1, 0, 1, 2
		};
		public static int[] AroundY = {
			-2, -2, -2, -2, -2, -1, -1, -1, -1, -1, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2
		};

		// ---- 建物 ---- 196 slots: SerchSenmon2 makes BillSenmon and its copy { 196, 22 } and
		// walks them to BillMax, which is at most BillEnabled.Length.
		public static int BillMax;
		public static int BillIndex;
		public static short[] BillClass = new short[196];
		public static short[] BillDayTeacher = new short[196];
		public static sbyte[] BillEnabled = new sbyte[196];
		public static short[] BillGoBack = new short[196];
		public static short[] BillGraph = new short[196];
		public static sbyte[] BillInMax = new sbyte[196];
		public static sbyte[] BillInNow = new sbyte[196];
		public static sbyte[] BillKaburi = new sbyte[196];
		public static sbyte[] BillKadai = new sbyte[196];
		public static short[] BillKentiku = new short[196];
		public static sbyte[] BillKouzi = new sbyte[196];
		public static sbyte[] BillMast = new sbyte[196];
		// Backtitle's start value.
		public static string[] BillName = Enumerable.Repeat(string.Empty, 196).ToArray();
		public static short[] BillNumber = new short[196];
		public static short[] BillObjec = new short[196];
		public static sbyte[] BillPlantIndex = new sbyte[196];
		public static int[] BillPlantMost = new int[196];
		public static int[] BillPlantNedan = new int[196];
		public static sbyte[] BillPlantStep = new sbyte[196];
		public static short[] BillPlantTime = new short[196];
		public static sbyte[] BillPointX = new sbyte[196];
		public static sbyte[] BillPointY = new sbyte[196];
		public static short[] BillRaikyaku = new short[196];
		public static int[] BillRieki = new int[196];
		public static short[] BillSeichoMax = new short[196];
		public static short[] BillSeichoNow = new short[196];
		public static int[] BillTime = new int[196];
		public static short[] BillWaitMax = new short[196];
		public static sbyte[] BillPlusObjecMax = new sbyte[196];
		// Seats of classrooms (KentikuMode 1) and of point 11: a class has four seats (a grade
		// opens a class per 4 students), point 11 seats the teachers, residents 110 to 119. So
		// KentikuInMax of those kinds must not pass 10.
		public static short[][] BillHuman = Jag1<short>(196, 10);
		// Extra objects: SimKentiku reserves at most 13 objects, the first being the main one.
		public static short[][] BillPlusObjec = Jag1<short>(196, 12);
		// Specialty levels, one per Senmon (22).
		public static sbyte[][] BillSenmon = Jag1<sbyte>(196, 22);
		// Harvest history, newest first: two entries, the least that the shift in HumanAction
		// moves.
		public static sbyte[][] BillPlantKakoIndex = Jag1<sbyte>(196, 2);
		public static int[][] BillPlantKakoNedan = Jag1<int>(196, 2);

		// ---- 体と顔 (AddBodyFace) ---- 13 values a row; nothing bounds the row count but the data
		// set: 32 rows.
		public static int BodyFaceMax;
		public static sbyte[][] BodyFace = Jag1<sbyte>(32, 13);

		// Demolition effect (RunKey starts it, RenderGameScreen plays it).
		public int BombKatati;
		public int BombTime;
		public int BombX;
		public int BombY;

		// ---- カレンダー (AddCalen) ---- one slot per week of the year (CalenDay is TimeDay % 48).
		public static int CalenListMax;
		public static int CalenIndex;
		public static sbyte[] CalenEnabled = new sbyte[48];
		public static sbyte[] CalenDay = new sbyte[48];
		public static sbyte[] CalenRest = new sbyte[48];
		public static int[] CalenGyouziPoint = new int[48];
		public static int[] CalenList = new int[48];

		// The list CallSchoolHumanList returns; only its first CallListMax entries count.
		public int[] CallList = new int[0];
		public static int CallListMax;

		public static int CameraX;
		public static int CameraY;
		// The camera of the last frame drawn.
		public int CameraZenkaiX;
		public int CameraZenkaiY;

		// StartScene's reset value.
		public static int ChosenIndex = -1;

		// Debug switches: [0], [1] mark the draw colour, [2] prints builds and DebugPrint.
		public static int[] DM_On = new int[3];
		public static int DebugCode;
		public int DebugSubCode;
		public int DebugAlphaDraw;
		public int DebugDrawFlag;
		public int DebugObjecDraw;
		public int DebugBackForm;
		// The logical screen that objects are culled and clipped to: the far edges of the sky fill
		// in RenderGameScreen, past any logical screen (640 wide for a 480 view at scale 75).
		public int DisplayX = 1040;
		public int DisplayY = 1140;

		// ---- 進路 (AddDream) ---- points up to 49 (DreamPoint 49, and flag[DreamPoint] in
		// SerchNewDream is sized by DreamEnabled.Length), so 50 entries.
		public static int DreamMax;
		public static sbyte[] DreamEnabled = new sbyte[50];
		public static sbyte[] DreamFavoriteKamoku = new sbyte[50];
		public static sbyte[] DreamFavoriteSiken = new sbyte[50];
		public static sbyte[] DreamHard = new sbyte[50];
		public static sbyte[] DreamHomeGraph = new sbyte[50];
		public static string[] DreamName = new string[50];
		public static short[] DreamNenpo = new short[50];
		public static short[] DreamOB = new short[50];
		public static int[] DreamPoint = new int[50];
		public static int[] DreamPointIndex = new int[50];
		public static int[] DreamPointMax = new int[50];
		public static sbyte[] DreamRank = new sbyte[50];
		public static short[] DreamSiken = new short[50];
		public static sbyte[] DreamSyurui = new sbyte[50];
		public static short[] DreamZyumin = new short[50];
		// Four personality thresholds.
		public static short[][] DreamHakkenPara = Jag1<short>(50, 4);

		// ---- イベント ---- EventCall flags up to [63]; day, month and year flags up to [6], [8]
		// and [20]; help topics up to [10].
		public static int[] EventCall = new int[64];
		public static sbyte[] EventDayCall = new sbyte[7];
		public static sbyte[] EventMonthCall = new sbyte[9];
		public static sbyte[] EventYearCall = new sbyte[21];
		public static short[] HelpTalk = new short[11];
		// The AddEvent queue: nothing bounds it, and one event can be posted per person in a pass,
		// so 32 slots.
		public static int EventMax;
		public static short[] EventMode = new short[32];
		public static int[] EventTemp = new int[32];
		public static int[] EventTemp2 = new int[32];
		public static int EventTargetHuman;
		// The event picture (Event_init, EventGChange mode 4, DrawEvent).
		public static int EventGraphic;
		public static int EventTextTime;
		public static int EventTime;
		public static int EventJumpY;
		public static int EventJumpPower;
		public static int EventChinpan;
		public static int EventStringCenter;
		// Four bars, started at 0, -2, -4 and -6.
		public static int[] EventGraphAnime = new int[4];

		// ---- フォーム ---- per ModeForm (values up to 99) in SaveForm/LoadForm.
		public static int FormX;
		public static int FormY;
		public static int FormPageNow;
		public static int FormTime;
		public int FormTime2;
		public int FormZyuminBack;
		public static sbyte[] FormBackX = new sbyte[100];
		public static sbyte[] FormBackY = new sbyte[100];
		public static sbyte[] FormPageBack = new sbyte[100];

		// ---- 吹き出し (AddFuki) ---- one per balloon number; the TFuki values used run up to 139.
		public static int FukiMax;
		public static short[] FukiCX = new short[140];
		public static short[] FukiCY = new short[140];
		public static short[] FukiWX = new short[140];
		public static short[] FukiWY = new short[140];
		public static short[] FukiZX = new short[140];
		public static short[] FukiZY = new short[140];
		public static short[] FukiZWX = new short[140];

		// ---- 学園 ---- the school day in 240ths of GakuenDayTimeMax (2400, as the HumanMove
		// comment counts it): teachers come at 60, the way to school opens at 80, lessons start at
		// 100 and end at 180, before the 210 and 235 of going home.
		public int GakuenDayTimeMax = 2400;
		public int[] GakuenTeacherTime = { 60 };
		public short[] GakuenTime = { 80, 100, 180 };
		public static int GakuenDayTimeFirst;
		public static int GakuenDayTimeNow;
		public static int GakuenMode;
		public static int GakuenTeacherMode;
		public static int GakuenSeason;
		public static int GakuenBillKoumon;
		public static int GakuenBillTeacher;
		// Only [0] is used (0 lessons, 1 to 3 the test).
		public static int[] GakuenMonth = new int[1];
		// [0] chat count on the way to school, [1] at going home.
		public int[] GakuenFukiTalk = new int[2];
		// School-office buildings (KentikuMode 6), bill indices.
		public static int GakuenKoumonMax;
		public static short[] GakuenKoumonBill = new short[196];
		// The three terms, display keys for LT (GakuenSeason 0 to 2).
		public string[] GakkiName = { "1学期", "2学期", "3学期" };

		// ---- ゲーム ----
		public static int GameClear;
		public static int GameSpeed;
		public static int GameSeason;
		public int GameStart;
		public int GameInstall;
		// Four years: the last one is announced and the clear comes with the fifth (経過日数(４年)).
		public int GameEndYear = 4;
		// The logical game size, cached by GetGameWidth/GetGameHeight; 240 until the first call, as
		// StartNewSchool puts the camera 120 up and left of the pointer.
		public static int GameWidth = 240;
		public static int GameHeight = 240;

		// ---- 行事 (AddGyouzi) ---- points 1 to 15 (GyouziPointIndex[15]).
		public static int GyouziMax;
		// StartScene's reset value.
		public static int GyouziIndex = -1;
		public static int[] GyouziDay = new int[16];
		public static int[] GyouziGraph = new int[16];
		public static string[] GyouziName = new string[16];
		public static int[] GyouziPoint = new int[16];
		public static int[] GyouziPointIndex = new int[16];
		public static int[] GyouziScene = new int[16];
		public static int[] GyouziYusen = new int[16];

		// Cursor glide to a touched person (OnTouchCamera sets it, MainProcess runs 10 steps).
		public static int HosokuGX;
		public static int HosokuGY;
		public static int HosokuSX;
		public static int HosokuSY;
		public static int HosokuTime;

		// ---- 人間 ---- 96 people: goMeetState (new int[96]) in HumanMove bounds HumanMax.
		public static int HumanMax;
		public static int HumanIndex;
		public static sbyte[] HumanAnime = new sbyte[96];
		public static short[] HumanBackTime = new short[96];
		public static short[] HumanBenkyo = new short[96];
		public static short[] HumanBill = new short[96];
		public static short[] HumanBillMax = new short[96];
		public static sbyte[] HumanBillWaitCount = new sbyte[96];
		public static int[] HumanChokin = new int[96];
		public static sbyte[] HumanClass = new sbyte[96];
		public static short[] HumanDegree = new short[96];
		public static sbyte[] HumanDream = new sbyte[96];
		public static sbyte[] HumanEnabled = new sbyte[96];
		public static sbyte[] HumanFace = new sbyte[96];
		public static sbyte[] HumanFireNow = new sbyte[96];
		public static sbyte[] HumanFriendMax = new sbyte[96];
		public static short[] HumanGoKentiku = new short[96];
		public static short[] HumanGoMeet = new short[96];
		public static sbyte[] HumanGoTime = new sbyte[96];
		public static short[] HumanGoalLong = new short[96];
		public static sbyte[] HumanGokakuDream = new sbyte[96];
		public static short[] HumanHome = new short[96];
		public static sbyte[] HumanKigae = new sbyte[96];
		public static short[] HumanLastPX = new short[96];
		public static short[] HumanLastPY = new short[96];
		public static sbyte[] HumanMeetHost = new sbyte[96];
		public static short[] HumanMeetWait = new short[96];
		public static sbyte[] HumanMode = new sbyte[96];
		public static sbyte[] HumanNarabuDirec = new sbyte[96];
		public static short[] HumanNarabuIndex = new short[96];
		public static sbyte[] HumanNarabuLock = new sbyte[96];
		public static sbyte[] HumanNarabuNon = new sbyte[96];
		public static short[] HumanNextFuki = new short[96];
		public static sbyte[] HumanNinki = new sbyte[96];
		public static short[] HumanObjec = new short[96];
		public static sbyte[] HumanPMax = new sbyte[96];
		public static sbyte[] HumanPNow = new sbyte[96];
		public static int[] HumanRndm100 = new int[96];
		public static int[] HumanRoadCancel = new int[96];
		public static sbyte[] HumanSisterDay = new sbyte[96];
		public static sbyte[] HumanSisterIndex = new sbyte[96];
		public static sbyte[] HumanStatus = new sbyte[96];
		public static short[] HumanStop = new short[96];
		public static sbyte[] HumanStudyLock = new sbyte[96];
		public static sbyte[] HumanSyurui = new sbyte[96];
		public static int[] HumanTanka = new int[96];
		public static sbyte[] HumanTempAnime = new sbyte[96];
		public static int[] HumanTime = new int[96];
		public static sbyte[] HumanType = new sbyte[96];
		public static short[] HumanUndo = new short[96];
		public static short[] HumanWalkLong = new short[96];
		public int[] HumanAyasiTime = new int[96];
		public int[] HumanUndoTime = new int[96];
		// [0] to [3] flags of a stay.
		public static sbyte[][] HumanByte = Jag1<sbyte>(96, 4);
		// [0] first arrival at home, [1] countdown to a return (復帰), [3] set to -1 by AddHuman.
		public static short[][] HumanData = Jag1<short>(96, 4);
		// Daily counts [1], [2]; monthly count [0].
		public static sbyte[][] HumanDayAction = Jag1<sbyte>(96, 3);
		public static sbyte[][] HumanMonthAction = Jag1<sbyte>(96, 1);
		public static sbyte[][] HumanFriend = Jag1<sbyte>(96, 96);
		// Waypoints: HumanPMax is a byte in the save, so at most 127 points (SerchRoad stores a route
		// only while its corners fit).
		public static int[][] HumanPX = Jag1<int>(96, 127);
		public static int[][] HumanPY = Jag1<int>(96, 127);
		// Screen positions averaged over two samples, the least the jump test in HumanMove reads.
		public short[][] HumanAverageX = Jag1<short>(96, 2);
		public short[][] HumanAverageY = Jag1<short>(96, 2);
		// Only cleared by StartScene; nothing reads or fills a slot.
		public static int[][] HumanPlusPara = Jag1<int>(96, 0);
		// Walking: the most a heading turns in one tick (HumanMove overwrites the turned heading),
		// and the distance at which a walker snaps onto its waypoint, one step of 40 along Y (Distan
		// counts Y one and a half times).
		public int HumanRange = 30;
		public int HumanWidthDistan = 60;

		// ---- シーンの人 (StartScene) ---- only cleared by StartScene; nothing reads or fills a slot.
		public static int HumanSceneMax;
		public static int[] HumanSceneX = new int[0];
		public static int[] HumanSceneY = new int[0];
		public static int[] HumanScenePX = new int[0];
		public static int[] HumanScenePY = new int[0];
		public static int[] HumanSceneHuman = new int[0];
		public static int[] HumanSceneFaceG = new int[0];
		public static int[] HumanSceneBodyG = new int[0];
		public static int[] HumanSceneMode = new int[0];
		public static int[] HumanSceneWalk = new int[0];
		public static int[] HumanSceneTime = new int[0];
		public static int[] HumanSceneSpeed = new int[0];
		public static int[] HumanSceneSpot = new int[0];
		public static int[] HumanSceneFukiIndex = new int[0];
		public static int[] HumanSceneFukiTime = new int[0];
		public static int[] HumanSceneFukiMode = new int[0];
		public static int[] HumanSceneFukiPlus = new int[0];
		public static int[] HumanSceneFukiY = new int[0];
		// StartScene reads row 0's length only inside the loop above.
		public static int[][] HumanSceneUpTime = Jag1<int>(1, 0);
	}
}
