using System.Linq;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;

namespace form
{
	public partial class GameForm : MyFormBase
	{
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
		public static int[][] SchoolSeibetu = Jag1<int>(2, 2);
		// [0] this test, [1] the one before.
		public static short[] SchoolSeiseki = new short[2];
		public static short[] SchoolRank = new short[2];
		// Rows 0-3, columns 0-1, as CallNinkiUp and the b % 4, b / 4 loops use them.
		public static short[][] SchoolNinki = Jag1<short>(4, 2);
		// Saved and cleared by its length only; nothing sets a slot.
		public static int[] SchoolData = new int[0];
		// Saved and cleared by its lengths only (row 0 is read for the width); nothing sets a slot.
		public static short[][] SchoolKamokuTest = Jag1<short>(1, 0);

		public static int SeasonGraph;
		// [ZyuminSeibetu][HumanKigae 0-1], the body drawn for each; [1][0] starts at 1 as Backtitle
		// sets it.
		public static sbyte[][] SeifukuKigae = { new sbyte[] { 0, 0 }, new sbyte[] { 1, 0 } };
		// Two rows (Serialize_sys writes row 0 and row 1 side by side); nothing sets a slot.
		public static sbyte[][] SeifukuEnabled = Jag1<sbyte>(2, 0);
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
		public static int[][] SenmonUpKenkyu = Jag1<int>(22, 3);
		public static int[][] SenmonUpSeikaku = Jag1<int>(22, 4);
		public static sbyte[][] SenmonKentikuP = Jag1<sbyte>(22, 4);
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
		public static int[][][] SyusiList = Jag2<int>(7, 2, 3);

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
		public int[][] TDownPo = Jag1<int>(2, 4);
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
		public static int[][] TTakasa = Jag1<int>(28, 26);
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
		public static int[][] TitleBombX = Jag1<int>(1, 0);
		public static int[][] TitleBombMoveX = Jag1<int>(1, 0);
		public static int[][] TitleBombJumpY = Jag1<int>(1, 0);
		public static int[][] TitleBombPowerY = Jag1<int>(1, 0);
		public static int[][] TitleBombTime = Jag1<int>(1, 0);
		public static int[][] TitleBombPower = Jag1<int>(1, 0);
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
		public static short[][] ZyugyoKamokuUp = Jag1<short>(58, 5);
		public static short[][] ZyugyoKamokuLow = Jag1<short>(58, 5);
		public static short[][] ZyugyoKamokuMax = Jag1<short>(58, 5);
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
		public static sbyte[][] ZyuminSeikakuLevel = Jag1<sbyte>(158, 4);
		public static short[][] ZyuminSeikakuNow = Jag1<short>(158, 4);
		public static sbyte[][] ZyuminSeikakuMoto = Jag1<sbyte>(158, 4);
		// Five subjects.
		public static short[][] ZyuminKamokuNow = Jag1<short>(158, 5);
		public static short[][] ZyuminKamokuUp = Jag1<short>(158, 5);
		public static short[][] ZyuminKamokuMax = Jag1<short>(158, 5);
		public static short[][] ZyuminKamokuMoto = Jag1<short>(158, 5);
		public static sbyte[][] ZyuminTestTen = Jag1<sbyte>(158, 5);
		// Rank in the total and in each of the 5 subjects (CallSikenNext).
		public static sbyte[][] ZyuminZenkaiZyuni = Jag1<sbyte>(158, 6);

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
