using System.Linq;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.m3d4.util3d;

namespace form
{
	public partial class GameForm : MyFormBase
	{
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
		public static short[][] BillHuman = JTool.MakeArray<short[][]>(new int[] { 196, 10 });
		// Extra objects: SimKentiku reserves at most 13 objects, the first being the main one.
		public static short[][] BillPlusObjec = JTool.MakeArray<short[][]>(new int[] { 196, 12 });
		// Specialty levels, one per Senmon (22).
		public static sbyte[][] BillSenmon = JTool.MakeArray<sbyte[][]>(new int[] { 196, 22 });
		// Harvest history, newest first: two entries, the least that the shift in HumanAction
		// moves.
		public static sbyte[][] BillPlantKakoIndex = JTool.MakeArray<sbyte[][]>(new int[] { 196, 2 });
		public static int[][] BillPlantKakoNedan = JTool.MakeArray<int[][]>(new int[] { 196, 2 });

		// ---- 体と顔 (AddBodyFace) ---- 13 values a row, one row for each row of the data set.
		public static int BodyFaceMax;
		public static sbyte[][] BodyFace = JTool.MakeArray<sbyte[][]>(new int[] { 1, 13 });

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
		public static short[][] DreamHakkenPara = JTool.MakeArray<short[][]>(new int[] { 50, 4 });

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

		// ---- 吹き出し (AddFuki) ---- filled in order, one for each row of the data set.
		public static int FukiMax;
		public static short[] FukiCX = new short[1];
		public static short[] FukiCY = new short[1];
		public static short[] FukiWX = new short[1];
		public static short[] FukiWY = new short[1];
		public static short[] FukiZX = new short[1];
		public static short[] FukiZY = new short[1];
		public static short[] FukiZWX = new short[1];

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
		public static sbyte[][] HumanByte = JTool.MakeArray<sbyte[][]>(new int[] { 96, 4 });
		// [0] first arrival at home, [1] countdown to a return (復帰), [3] set to -1 by AddHuman.
		public static short[][] HumanData = JTool.MakeArray<short[][]>(new int[] { 96, 4 });
		// Daily counts [1], [2]; monthly count [0].
		public static sbyte[][] HumanDayAction = JTool.MakeArray<sbyte[][]>(new int[] { 96, 3 });
		public static sbyte[][] HumanMonthAction = JTool.MakeArray<sbyte[][]>(new int[] { 96, 1 });
		public static sbyte[][] HumanFriend = JTool.MakeArray<sbyte[][]>(new int[] { 96, 96 });
		// Waypoints: HumanPMax is a byte in the save, so at most 127 points (SerchRoad stores a route
		// only while its corners fit).
		public static int[][] HumanPX = JTool.MakeArray<int[][]>(new int[] { 96, 127 });
		public static int[][] HumanPY = JTool.MakeArray<int[][]>(new int[] { 96, 127 });
		// Screen positions averaged over two samples, the least the jump test in HumanMove reads.
		public short[][] HumanAverageX = JTool.MakeArray<short[][]>(new int[] { 96, 2 });
		public short[][] HumanAverageY = JTool.MakeArray<short[][]>(new int[] { 96, 2 });
		// Only cleared by StartScene; nothing reads or fills a slot.
		public static int[][] HumanPlusPara = JTool.MakeArray<int[][]>(new int[] { 96, 0 });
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
		public static int[][] HumanSceneUpTime = JTool.MakeArray<int[][]>(new int[] { 1, 0 });

		// How far a pinch may stretch the scale past its maximum.
		public const int PINCH_SCALE_PADDING = 40;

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
		public static short[][][] KadaiKamoku = JTool.MakeArray<short[][][]>(new int[] { 10, 6, 5 });
		public static sbyte[] KadaiLevelMax = new sbyte[10];
		public static sbyte[] KadaiLevelNow = new sbyte[10];
		public static string[] KadaiMemo = new string[10];
		public static string[][] KadaiName = JTool.MakeArray<string[][]>(new int[] { 10, 6 });
		public static int[] KadaiPoint = new int[10];
		public static int[] KadaiPointIndex = new int[10];
		public static int[] KadaiSippaiIndex = new int[10];
		public static int[][] KadaiUpGessya = JTool.MakeArray<int[][]>(new int[] { 10, 6 });
		public static short[][][] KadaiUpPara = JTool.MakeArray<short[][][]>(new int[] { 10, 6, 4 });

		// Buildings of each facility point (0 to 83); a list row holds every bill (196).
		public static short[][] KaishaPList = JTool.MakeArray<short[][]>(new int[] { 84, 196 });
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
		public static int KentikuIndex;
		public static int KentikuStep;
		public int KentikuX;
		public int KentikuX2;
		public int KentikuY;
		public int KentikuY2;
		public static int[] KentikuActionMax = new int[84];
		public static sbyte[] KentikuBarY = new sbyte[84];
		public static sbyte[] KentikuBillMax = new sbyte[84];
		public static sbyte[] KentikuEnabled = new sbyte[84];
		public static int[][] KentikuFire = JTool.MakeArray<int[][]>(new int[] { 84, 5 });
		public static sbyte[] KentikuFormX = new sbyte[84];
		public static int[] KentikuGraph = new int[84];
		public static int[] KentikuHX = new int[84];
		public static int[] KentikuHY = new int[84];
		public static int[][] KentikuHanbai = JTool.MakeArray<int[][]>(new int[] { 84, 5 });
		public static int[] KentikuHiyou = new int[84];
		public static sbyte[] KentikuInMax = new sbyte[84];
		public static int[] KentikuIzihi = new int[84];
		public static sbyte[] KentikuKatati = new sbyte[84];
		public static sbyte[][][] KentikuKenkyu = JTool.MakeArray<sbyte[][][]>(new int[] { 84, 4, 5 });
		public static sbyte[] KentikuKoumoku = new sbyte[84];
		public static int[] KentikuKouziTime = new int[84];
		public static sbyte[] KentikuLevel = new sbyte[84];
		public static int[][] KentikuLvUpRaikyaku = JTool.MakeArray<int[][]>(new int[] { 84, 5 });
		public static string[] KentikuMemo = new string[84];
		public static sbyte[] KentikuMode = new sbyte[84];
		public static string[] KentikuName = new string[84];
		public static sbyte[][] KentikuNinki = JTool.MakeArray<sbyte[][]>(new int[] { 84, 5 });
		public static short[] KentikuNumber = new short[84];
		public static int[] KentikuPoint = new int[84];
		// -1 marks a point with no building kind (CheckTouchCell tests for it).
		public static sbyte[] KentikuPointIndex = Enumerable.Repeat<sbyte>(-1, 84).ToArray();
		public static int[] KentikuPointMax = new int[84];
		public static int[] KentikuRaikyaku = new int[84];
		public static int[] KentikuRieki = new int[84];
		public static int[] KentikuSY = new int[84];
		public static int[][] KentikuSeichoMax = JTool.MakeArray<int[][]>(new int[] { 84, 5 });
		public static short[][][] KentikuSeikaku = JTool.MakeArray<short[][][]>(new int[] { 84, 4, 5 });
		public static short[][] KentikuShort = JTool.MakeArray<short[][]>(new int[] { 84, 4 });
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
		public static sbyte[][] MapIndex = JTool.MakeArray<sbyte[][]>(new int[] { 28, 26 });
		public static short[][] MapData = JTool.MakeArray<short[][]>(new int[] { 28, 26 });
		public static sbyte[][] MapTakasa = JTool.MakeArray<sbyte[][]>(new int[] { 28, 26 });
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
		public static short[][] MeetHumanMaxList = JTool.MakeArray<short[][]>(new int[] { 48, 2 });
		public static int[] MeetHumanNow = new int[48];
		public static short[][] MeetHumanNowList = JTool.MakeArray<short[][]>(new int[] { 48, 2 });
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
		public static int[][] NinkiHenka = JTool.MakeArray<int[][]>(new int[] { 4, 2 });

		// オブジェクト: 1000 slots; six balloon slots each (CallFuki modes 0 to 5).
		public static int ObjecMax;
		public static int ObjecIndex;
		public static int ObjecGenkai;
		public static int ObjecRefresh;
		public int ObjecFukiNow;
		// The draw order: it starts as the identity that _draw resets it to on ObjecRefresh.
		public short[] ObjecUpDown = Enumerable.Range(0, 1000).Select(i => (short)i).ToArray();
		public static short[] ObjecBill = new short[1000];
		public static short[] ObjecCX = new short[1000];
		public static short[] ObjecCY = new short[1000];
		public static sbyte[] ObjecEnabled = new sbyte[1000];
		public static short[][] ObjecFukidasiIndex = JTool.MakeArray<short[][]>(new int[] { 1000, 6 });
		public static int[][] ObjecFukidasiPlus = JTool.MakeArray<int[][]>(new int[] { 1000, 6 });
		public static short[][] ObjecFukidasiTime = JTool.MakeArray<short[][]>(new int[] { 1000, 6 });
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

		// ---- シーン (StartScene) ----
		public static int SceneCount;
		public static int SceneGokaku;
		public static int SceneHumanBack;
		public static int SceneKouchoLeft;
		public static int SceneKouchoRight;
		public static int SceneMode;
		public static int SceneGraph;
		public static int SceneStringMode;
		public static int SceneTime;
		public static int SceneTimeMax;
		public static int SceneTimeNow;
		public static int SceneZenmenHumanY;
		// StartScene's reset value.
		public static int SceneHome = -1;
		public static int SceneStringTime = -1;
		public static string SceneStringMemo = string.Empty;
		// Only cleared (to -1) by StartScene; nothing reads or fills a slot.
		public static int[] SceneSpot = new int[0];

		// ---- 学校 ----
		public static string SchoolName = string.Empty;
		public static sbyte SchoolStar;
		public static int SchoolBoy;
		public static int SchoolFireMax;
		// Classes per grade: SimKentiku numbers a grade's classes base+1 to base+4.
		public int SchoolGakunenMax = 4;
		public static short SchoolKakoNinki;
		public static int SchoolKenMax;
		public static int SchoolMaxRank;
		public static int SchoolZenkaiRank;
		public static int SchoolSotugyoMax;
		public static sbyte SchoolSingakuPer;
		// One entry per grade (classroom kinds 70, 71, 72).
		public static sbyte[] SchoolClassMax = new sbyte[3];
		public static sbyte[] SchoolSeitoMax = new sbyte[3];
		// Counted by HumanSyurui 0 and 1 in CheckSchool.
		public static int[] SchoolHumanMax = new int[2];
		// [HumanSyurui 0-1][ZyuminSeibetu 0-1].
		public static int[][] SchoolSeibetu = JTool.MakeArray<int[][]>(new int[] { 2, 2 });
		// [0] this test, [1] the one before.
		public static short[] SchoolSeiseki = new short[2];
		public static short[] SchoolRank = new short[2];
		// Rows 0-3, columns 0-1, as CallNinkiUp and the b % 4, b / 4 loops use them.
		public static short[][] SchoolNinki = JTool.MakeArray<short[][]>(new int[] { 4, 2 });
		// Saved and cleared by its length only; nothing sets a slot.
		public static int[] SchoolData = new int[0];
		// Saved and cleared by its lengths only (row 0 is read for the width); nothing sets a slot.
		public static short[][] SchoolKamokuTest = JTool.MakeArray<short[][]>(new int[] { 1, 0 });

		public static int SeasonGraph;
		// [ZyuminSeibetu][HumanKigae 0-1], the body drawn for each; [1][0] starts at 1 as Backtitle
		// sets it.
		public static sbyte[][] SeifukuKigae = { new sbyte[] { 0, 0 }, new sbyte[] { 1, 0 } };
		// Two rows (Serialize_sys writes row 0 and row 1 side by side); nothing sets a slot.
		public static sbyte[][] SeifukuEnabled = JTool.MakeArray<sbyte[][]>(new int[] { 2, 0 });
		// The four personality stats, ZyuminSeikakuLevel[..][0-3]: 0 limits how far one goes out,
		// 1 how long the fire lasts, 2 how sociable one is, 3 what one says in a chat.
		public static string[] SeikakuName = { "行動力", "集中力", "社交性", "感受性" };
		// Human indices; goMeetState (new int[96]) bounds HumanMax at 96.
		public static int[] SeitoList = new int[96];
		public static int SeitoListMax;

		// ---- 専門 (AddSenmon) ---- 22 entries: BillSenmon is made { 196, 22 } and read to
		// [0].Length.
		public static int SenmonMax;
		public int SenmonMode;
		public static sbyte[] SenmonEnabled = new sbyte[22];
		public static int[] SenmonPoint = new int[22];
		// Points run below SenmonMax: SerchNewDream counts them in new int[SenmonMax].
		public static int[] SenmonPointIndex = new int[22];
		public static string[] SenmonName = new string[22];
		public static short[] SenmonPointList = new short[22];
		public static int[][] SenmonUpKenkyu = JTool.MakeArray<int[][]>(new int[] { 22, 3 });
		public static int[][] SenmonUpSeikaku = JTool.MakeArray<int[][]>(new int[] { 22, 4 });
		public static sbyte[][] SenmonKentikuP = JTool.MakeArray<sbyte[][]>(new int[] { 22, 4 });
		public static int[] SenmonList = new int[22];
		public static int SenmonListMax;
		// One per subject.
		public static int[] SenseiUpPoint = new int[5];

		public static int SetDrawAlpha;
		public static int SetDrawWall;
		public static long Shikin;
		public static long ZenkaiShikin;
		// [kind 0-6][0 income, 1 expense][3 periods], the 7 by 2 by 3 bounds of Serialize and
		// Backtitle.
		public static int[][][] SyusiList = JTool.MakeArray<int[][][]>(new int[] { 7, 2, 3 });

		// ---- 妹 (AddSister) ----
		public static int SisterMax;
		public static sbyte SisterGoDayNow;
		public static sbyte SisterGoDayMax;
		public static sbyte SisterGoIndex;
		public static short SisterGoHuman;
		public static sbyte SisterGoRndm100;
		// Nothing bounds the sister table but the data set: 16 entries.
		public static sbyte[] SisterEnabled = new sbyte[16];
		public static int[] SisterPoint = new int[16];
		public static int[] SisterPointIndex = new int[16];
		public static sbyte[] SisterRank = new sbyte[16];
		public static sbyte[] SisterGraph = new sbyte[16];
		public static string[] SisterName = new string[16];
		public static sbyte[] SisterStarMax = new sbyte[16];
		public static sbyte[] SisterStarNow = new sbyte[16];
		public static sbyte[] SisterFlag = new sbyte[16];
		public static sbyte[] SisterSymHuman = new sbyte[16];
		public static string[] SisterMemo = new string[16];

		public string SoftLabelTemp1;
		public string SoftLabelTemp2;
		public static int SoundBGM;
		public static int StatusX;
		public static int StatusY;
		// Indexed by ModeForm (values up to 99) in SaveForm/LoadForm.
		public static sbyte[] StatusBackX = new sbyte[100];
		public static sbyte[] StatusBackY = new sbyte[100];
		// Bill indices (BillMax, at most 196).
		public static int[] TClassList = new int[196];
		public static int TClassListMax;
		// [0] x, [1] y of the four corners CheckTouchCell fills.
		public int[][] TDownPo = JTool.MakeArray<int[][]>(new int[] { 2, 4 });
		public int TDownX;
		public int TDownY;
		public int TDragOn;
		public int TDragStart;
		public int TRoadSkip;
		// Top offset of a rising bar, by EventGraphAnime * 30 / 100: 50 is empty, 0 is full (height
		// 50 - top).
		public static int[][] TEv = { new int[] { 50, 44, 37, 30, 23, 17, 12, 8, 5, 3, 1, 0 } };
		// The widest fill is the outing list: up to 4 entries per building (BillEnabled.Length
		// 196).
		public static int[] TList = new int[784];
		public static int TListMax;
		public int TTakaOK;
		// Working copy of MapTakasa, the map of 28 by 26.
		public static int[][] TTakasa = JTool.MakeArray<int[][]>(new int[] { 28, 26 });
		public static int TargetBoxColor;
		public static int TargetBoxIcon;
		public static string TargetBoxText;
		public static int TargetBoxTime;
		// Flags 3 to 7 are used.
		public int[] TenkoList = new int[8];
		public static string TimeBarString;
		public static int TimeBarTime;
		public static int TimeDay;
		public static int TimeFirstDay;

		// ---- タイトル ---- Backtitle only clears these; nothing in the code sets a count or a slot.
		public static int TitleTime;
		public static int TitleCMTime;
		public static int TitleMenuTime;
		public static int TitleStringY = 600;
		public static int[] TitleBomb = new int[0];
		// Backtitle reads row 0's length.
		public static int[][] TitleBombX = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[][] TitleBombMoveX = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[][] TitleBombJumpY = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[][] TitleBombPowerY = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[][] TitleBombTime = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[][] TitleBombPower = JTool.MakeArray<int[][]>(new int[] { 1, 0 });
		public static int[] TitleSakuraX = new int[0];
		public static int[] TitleSakuraY = new int[0];
		public static int[] TitleSakuraPowerX = new int[0];
		public static int[] TitleSakuraPowerY = new int[0];
		public static int[] TitleSakuraTime = new int[0];
		public static int[] TitleSakuraOmote = new int[0];
		public static int[] TitleHumanTime = new int[0];
		public static int[] TitleHumanX = new int[0];
		public static int[] TitleHumanY = new int[0];
		public static int[] TitleHumanMode = new int[0];
		public static int[] TitleHumanAnime = new int[0];
		public static int[] TitleHumanFace = new int[0];
		public static int[] TitleHumanBody = new int[0];
		public static int[] TitleHumanJumpY = new int[0];
		public static int[] TitleHumanPower = new int[0];

		public int VIEW_W;
		public int VIEW_H;
		// Step frame added to the facing strip of 3 frames (0 is the standing frame).
		public int[] WalkAnime = { 0, 1, 0, 2 };

		// ---- 授業 (AddZyugyo) ---- 58 entries: points up to 57 (ZyugyoPointIndex[57]).
		public static int ZyugyoMax;
		public static int ZyugyoIndex;
		public static int ZyugyoZikkoIndex;
		public static int ZyugyoZikkoHuman;
		public static int[] ZyugyoPointIndex = new int[58];
		public static int[] ZyugyoPoint = new int[58];
		public static sbyte[] ZyugyoScene = new sbyte[58];
		public static sbyte[] ZyugyoGraph = new sbyte[58];
		public static sbyte[] ZyugyoEnabled = new sbyte[58];
		public static sbyte[] ZyugyoRank = new sbyte[58];
		public static sbyte[] ZyugyoSyurui = new sbyte[58];
		public static sbyte[] ZyugyoAction = new sbyte[58];
		public static sbyte[] ZyugyoKigae = new sbyte[58];
		public static string[] ZyugyoName = new string[58];
		public static string[] ZyugyoMemo = new string[58];
		public static int[] ZyugyoHiyou = new int[58];
		public static int[] ZyugyoTimeMax = new int[58];
		public static int[] ZyugyoKenkyuIndex = new int[58];
		public static int[] ZyugyoKenkyuPoint = new int[58];
		public static int[] ZyugyoKaisai = new int[58];
		public static short[][] ZyugyoKamokuUp = JTool.MakeArray<short[][]>(new int[] { 58, 5 });
		public static short[][] ZyugyoKamokuLow = JTool.MakeArray<short[][]>(new int[] { 58, 5 });
		public static short[][] ZyugyoKamokuMax = JTool.MakeArray<short[][]>(new int[] { 58, 5 });
		// Only cleared by StartScene; nothing reads or fills a slot.
		public static int[] ZyugyoUpKenkyu = new int[0];
		public static int[] ZyugyoUpTime = new int[0];

		// ---- 住民 (AddZyumin) ---- 158 entries: points up to 157 (ZyuminPointIndex[157]).
		public static int ZyuminMax;
		public static int ZyuminIndex;
		public static short[] ZyuminPointIndex = new short[158];
		public static int[] ZyuminPoint = new int[158];
		public static sbyte[] ZyuminEnabled = new sbyte[158];
		public static sbyte[] ZyuminSyurui = new sbyte[158];
		public static sbyte[] ZyuminFace = new sbyte[158];
		public static sbyte[] ZyuminBody = new sbyte[158];
		public static sbyte[] ZyuminSeibetu = new sbyte[158];
		public static sbyte[] ZyuminZikkaDream = new sbyte[158];
		public static sbyte[] ZyuminWalkLong = new sbyte[158];
		public static sbyte[] ZyuminHuman = new sbyte[158];
		public static sbyte[] ZyuminRank = new sbyte[158];
		public static sbyte[] ZyuminNextYear = new sbyte[158];
		public static string[] ZyuminName = new string[158];
		public static string[] ZyuminFrom = new string[158];
		public static int[] ZyuminKyuyo = new int[158];
		public static sbyte[][] ZyuminSeikakuLevel = JTool.MakeArray<sbyte[][]>(new int[] { 158, 4 });
		public static short[][] ZyuminSeikakuNow = JTool.MakeArray<short[][]>(new int[] { 158, 4 });
		public static sbyte[][] ZyuminSeikakuMoto = JTool.MakeArray<sbyte[][]>(new int[] { 158, 4 });
		// Five subjects.
		public static short[][] ZyuminKamokuNow = JTool.MakeArray<short[][]>(new int[] { 158, 5 });
		public static short[][] ZyuminKamokuUp = JTool.MakeArray<short[][]>(new int[] { 158, 5 });
		public static short[][] ZyuminKamokuMax = JTool.MakeArray<short[][]>(new int[] { 158, 5 });
		public static short[][] ZyuminKamokuMoto = JTool.MakeArray<short[][]>(new int[] { 158, 5 });
		public static sbyte[][] ZyuminTestTen = JTool.MakeArray<sbyte[][]>(new int[] { 158, 5 });
		// Rank in the total and in each of the 5 subjects (CallSikenNext).
		public static sbyte[][] ZyuminZenkaiZyuni = JTool.MakeArray<sbyte[][]>(new int[] { 158, 6 });

		// 256 * sin(i * 1.5 degrees), i = 0..239; 256 * 15 / 100 gives the 38 that HumanMove snaps
		// to 40.
		public int[] sintbl = Enumerable.Range(0, 240).Select(i => (int)System.Math.Round(256 * System.Math.Sin(i * 1.5 * System.Math.PI / 180))).ToArray();
		// 256 * cos(i * 1.5 degrees), i = 0..239.
		public int[] costbl = Enumerable.Range(0, 240).Select(i => (int)System.Math.Round(256 * System.Math.Cos(i * 1.5 * System.Math.PI / 180))).ToArray();
		// atan2(ty, tx) for tx, ty 0..15, in 4096ths of a turn (1024 is 90 degrees).
		public static int[][] atantbl = Enumerable.Range(0, 16).Select(ty => Enumerable.Range(0, 16).Select(tx => (int)System.Math.Round(System.Math.Atan2(ty, tx) * 4096 / (2 * System.Math.PI))).ToArray()).ToArray();

		// Balloon texts, indexed by TFuki - 10 (the TFuki values used run from 10 to 139).
		public static string[] fukiText = {
			"がんばっていこー!",
			"",
			"",
			"",
			"工事がんばれー!",
			"オープンしました!",
			"",
			"",
			"ふんふ～ん♪",
			"ジャングルだ!",
			"話が長いなぁ…",
			"",
			"学園祭たのしいね!",
			"よろしくね",
			"たのしい!",
			"最高!!",
			"",
			"おいしい!",
			"ふぅ…",
			"遅刻しちゃう!",
			"はじめまして!",
			"るんるん♪",
			"もうすぐ試験ですね",
			"いいね!",
			"授業を始めます",
			"誰もいない…",
			"会議終わったよ～",
			"",
			"まあまあかな",
			"学園祭の準備です",
			"なるほど…",
			"今日もがんばろう",
			"勉強がわかってきた!",
			"勉強むずかしい…",
			"今日はここまで",
			"",
			"全然わからない…",
			"うーん…",
			"もっと勉強しなきゃ",
			"完璧!",
			"準備完了!",
			"",
			"授業中です",
			"着替えた!",
			"わいわい",
			"楽しいな",
			"また来よう",
			"ドキドキ…",
			"できるかな?",
			"",
			"親友だね!",
			"仲良くなったね",
			"!?",
			"きれい…",
			"ふむふむ",
			"そろそろ収穫かな",
			"燃えてきた!",
			"ねえねえ",
			"すごい!",
			"",
			"",
			"",
			"あれ?",
			"",
			"",
			"入学式",
			"試験",
			"夏休み",
			"専門性UP!",
			"交代します!",
			"えいっ!",
			"ふぅ",
			"よし!",
			"できた!",
			"実ってきた!",
			"",
			"",
			"",
			"",
			"",
			"",
			"",
			"がんばるぞ",
			"ひと休み",
			"",
			"気持ちいい",
			"ぽかぽか",
			"満点だ!",
			"",
			"",
			"",
			"",
			"ふわぁ…",
			"ぐーぐー",
			"むにゃむにゃ",
			"",
			"赤点かも…",
			"補習はいやだ…",
			"いい感じ!",
			"",
			"学園祭",
			"何を出そうか?",
			"お化け屋敷!",
			"喫茶店がいいな",
			"劇をやろう!",
			"放課後",
			"",
			"体育祭",
			"",
			"",
			"",
			"いい天気",
			"風が気持ちいい",
			"落ち葉だ",
			"秋だなぁ",
			"くしゅん!",
			"",
			"",
			"",
			"",
			"聞いて聞いて",
			"",
			"",
			"♪",
			"",
			"卒業式",
			"やる気が出てきた!",
			"店舗がオープンしましたよ!",
			"小テストです がんばって!",
			"燃えてきたー!!"
		};

		// Set by AppData.Start.
		public static main.AppData apdat_;
		public bool autoSave_;
		public static int errorFunc_;
		public int frame_;
		public int homenb5stop;
		public bool resetOffscreen_;
		public kairo.unity.graphics.Offscreen offGameScreen_;
		// Percent; 100 is 1:1, within GetScaleRange.
		public static int scale_ = 100;
		// Raw pinch value; 100 to 140 all give scale 100 (OnTouchCamera case 12).
		public int pinchScaleValue_ = 100;
		public int[] getScaleRange_tmp = new int[2];
		public int select_;
		public bool touchSkip_;
		public bool touchDragCamera_;
		public bool touchBuildDrag_;
		public int touchBuildDragFrame_;
		public bool isBuildTrack_;
		public bool buildLock_;
		public int buildDownX_;
		public int buildDownY_;
		// Recent drag deltas (int[2]), newest first.
		public java.util.Vector touchCameraPoint_ = new java.util.Vector();
		public Vector3D touchCameraSpeed_ = new Vector3D();
		public Vector3D touchCameraDecimal_ = new Vector3D();

		// ---- 画像 ----
		public static Image imgMain;
		public static Image imgInterface;
		public Image imgDataIcon;
		public Image imgComTouch_;
		public Image imgCursorNo;
		public Image imgDestruct;
		public Image imgFence;
		public static Image imgGariben;
		public static Image imgGrass;
		public Image imgKouzi;
		public static Image imgSeason;
		public static Image imgYorokobi;
		public Image[] imgAnimal = new Image[1];
		// Indexes 13 and 21 are fixed; KentikuGraph values must stay below 22.
		public Image[] imgBill = new Image[22];
		// [0] event picture, [1] home picture (EventGChange modes 4 and 1).
		public static Image[] imgEvent = new Image[2];
		public static Image[] imgRoad = new Image[4];
	}
}
