/*
 * Loads master-data rows into static parallel arrays and handles view zoom and map-cell touch
 * hits. Most Add* methods write one row at the current counter (SenmonMax, ZyugyoMax and the
 * like), record TPoint→row in a *PointIndex array, and then advance the counter. Some calls depend
 * on earlier ones: AddCalen with a zero month or week, AddKenPara and AddZyumin all read rows
 * already written. The instance half turns scale_ into logical screen size, clamps zoom changes,
 * and tests touches against isometric cell diamonds drawn around the camera.
 */
using System;
using UnityEngine;

using Random=kairo.unity.math.Random;

namespace form {
public partial class GameForm : MyFormBase {
	
	/// <summary>
	/// Fills row SenmonMax and stores the lookup both ways: SenmonPointIndex[point]=row and
	/// SenmonPoint[row]=point. There is no bounds check, so the arrays must already be large enough
	/// for every row added.
	/// </summary>
	internal static void AddSenmon(int TPoint,string TName,int TUpKenkyu0,int TUpKenkyu1,int TUpKenkyu2,int TUpSeikaku0,int TUpSeikaku1,int TUpSeikaku2,int TUpSeikaku3,int SKP0,int SKP1,int SKP2
			,int SKP3 ) {
		// TPoint is used directly as an index. A repeated TPoint makes the lookup point to the
		// newer row, and the older row can then be found only by its row number.
		SenmonPointIndex[TPoint]  = SenmonMax;
		SenmonPoint     [SenmonMax]  = TPoint;
		
		SenmonName      [SenmonMax]  = TName;
		SenmonUpKenkyu  [SenmonMax][0] = TUpKenkyu0;
		SenmonUpKenkyu  [SenmonMax][1] = TUpKenkyu1;
		SenmonUpKenkyu  [SenmonMax][2] = TUpKenkyu2;
		
		SenmonUpSeikaku   [SenmonMax][0] = TUpSeikaku0;
		SenmonUpSeikaku   [SenmonMax][1] = TUpSeikaku1;
		SenmonUpSeikaku   [SenmonMax][2] = TUpSeikaku2;
		SenmonUpSeikaku   [SenmonMax][3] = TUpSeikaku3;
		
		// The casts to sbyte keep only the low byte in C#'s default unchecked context, so a value
		// such as 200 would be stored as -56.
		SenmonKentikuP  [SenmonMax][0] = (sbyte)SKP0;
		SenmonKentikuP  [SenmonMax][1] = (sbyte)SKP1;
		SenmonKentikuP  [SenmonMax][2] = (sbyte)SKP2;
		SenmonKentikuP  [SenmonMax][3] = (sbyte)SKP3;
		
		SenmonMax++;
	}
	
	/// <summary>
	/// Takes the first calendar slot whose CalenEnabled is 0 and marks it 1. If every slot is in
	/// use, the entry is dropped without any signal.
	/// </summary>
	internal static void AddCalen(int TPoint,int TMonth,int TWeek,int TRest) {
		for(int n = 0; n < CalenEnabled.Length; n++) {
			if(CalenEnabled[n] == 0) {
				CalenEnabled[n] = 1;
				CalenGyouziPoint[n] = TPoint;
				CalenRest[n] = (sbyte)TRest;
				// A zero month or week means the day is copied from the gyouzi row for TPoint, so
				// AddGyouzi must already have run for that point.
				if(TMonth == 0 || TWeek == 0) {
					CalenDay[n] = (sbyte)GyouziDay[GyouziPointIndex[TPoint]];
				} else {
					// Days are counted as four weeks per month from zero. Month 3, week 2 gives
					// (2*4)+1 = 9.
					CalenDay[n] = (sbyte)((TMonth - 1) * 4 + (TWeek - 1));
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Appends a zyugyo row at ZyugyoMax and indexes it by TPoint. TKnekyuPoint is stored in
	/// ZyugyoKenkyuPoint.
	/// </summary>
	internal static void AddZyugyo(int TPoint,int TScene,int TGraph,string TName,int TEnabled,int TRank,int TSyurui,int TAction,int THiyou,int TTimeMax,
			int TKamokuUp0,int TKamokuUp1,int TKamokuUp2,int TKamokuUp3,int TKamokuUp4,
			int TKamokuLow0,int TKamokuLow1,int TKamokuLow2,int TKamokuLow3,int TKamokuLow4,
			int TKamokuMax0,int TKamokuMax1,int TKamokuMax2,int TKamokuMax3,int TKamokuMax4,
			int TKenkyuIndex,int TKnekyuPoint,int TKigae,string TMemo) {
		ZyugyoPointIndex[TPoint] = ZyugyoMax;
		ZyugyoPoint[ZyugyoMax] = TPoint;
		
		ZyugyoScene[ZyugyoMax] = (sbyte)TScene;
		ZyugyoGraph[ZyugyoMax] = (sbyte)TGraph;
		ZyugyoName[ZyugyoMax] = TName;
		ZyugyoEnabled[ZyugyoMax] = (sbyte)TEnabled;
		ZyugyoRank[ZyugyoMax] = (sbyte)TRank;
		ZyugyoSyurui[ZyugyoMax] = (sbyte)TSyurui;
		// Hiyou and TimeMax keep their full int value. Most other fields are narrowed to sbyte or
		// short.
		ZyugyoHiyou[ZyugyoMax] = THiyou;
		ZyugyoAction[ZyugyoMax] = (sbyte)TAction;
		ZyugyoTimeMax[ZyugyoMax] = TTimeMax;
		
		// The three five-entry blocks hold per-kamoku Up, Low and Max values, each cast to short.
		ZyugyoKamokuUp[ZyugyoMax][0] = (short)TKamokuUp0;
		ZyugyoKamokuUp[ZyugyoMax][1] = (short)TKamokuUp1;
		ZyugyoKamokuUp[ZyugyoMax][2] = (short)TKamokuUp2;
		ZyugyoKamokuUp[ZyugyoMax][3] = (short)TKamokuUp3;
		ZyugyoKamokuUp[ZyugyoMax][4] = (short)TKamokuUp4;
		
		ZyugyoKamokuLow[ZyugyoMax][0] = (short)TKamokuLow0;
		ZyugyoKamokuLow[ZyugyoMax][1] = (short)TKamokuLow1;
		ZyugyoKamokuLow[ZyugyoMax][2] = (short)TKamokuLow2;
		ZyugyoKamokuLow[ZyugyoMax][3] = (short)TKamokuLow3;
		ZyugyoKamokuLow[ZyugyoMax][4] = (short)TKamokuLow4;
		
		ZyugyoKamokuMax[ZyugyoMax][0] = (short)TKamokuMax0;
		ZyugyoKamokuMax[ZyugyoMax][1] = (short)TKamokuMax1;
		ZyugyoKamokuMax[ZyugyoMax][2] = (short)TKamokuMax2;
		ZyugyoKamokuMax[ZyugyoMax][3] = (short)TKamokuMax3;
		ZyugyoKamokuMax[ZyugyoMax][4] = (short)TKamokuMax4;
		
		ZyugyoKenkyuIndex[ZyugyoMax] = TKenkyuIndex;
		ZyugyoKenkyuPoint[ZyugyoMax] = TKnekyuPoint;
		ZyugyoKigae[ZyugyoMax] = (sbyte)TKigae;
		ZyugyoMemo[ZyugyoMax] = TMemo;
		
		ZyugyoMax++;
	}
	
	/// <summary>
	/// One kadai row is built across several calls, one per level index, and every call writes to
	/// row KadaiMax. KadaiMax advances only on the level 5 call, so the calls for one kadai must
	/// finish with level 5 before the next kadai starts.
	/// </summary>
	internal static void AddKadai(int TPoint,int TLevelIndex,int TEnabled,string TName,int TGessya,int TGraph,int TUp0,int TUp1,int TUp2,int TUp3,
			 int  TKamoku0,int TKamoku1,int TKamoku2,int TKamoku3,int TKamoku4,
			 int TKenkyuIndex,
			 string TMemo) {
	
		// Name, gessya, the four UpPara values and the five Kamoku values are stored per level.
		// KadaiName[row][level] therefore needs at least six level slots.
		KadaiName[KadaiMax][TLevelIndex] = TName;
		
		KadaiUpGessya[KadaiMax][TLevelIndex] = TGessya;
		
		KadaiUpPara[KadaiMax][TLevelIndex][0] = (short)TUp0;
		KadaiUpPara[KadaiMax][TLevelIndex][1] = (short)TUp1;
		KadaiUpPara[KadaiMax][TLevelIndex][2] = (short)TUp2;
		KadaiUpPara[KadaiMax][TLevelIndex][3] = (short)TUp3;
		
		KadaiKamoku[KadaiMax][TLevelIndex][0] = (short)TKamoku0;
		KadaiKamoku[KadaiMax][TLevelIndex][1] = (short)TKamoku1;
		KadaiKamoku[KadaiMax][TLevelIndex][2] = (short)TKamoku2;
		KadaiKamoku[KadaiMax][TLevelIndex][3] = (short)TKamoku3;
		KadaiKamoku[KadaiMax][TLevelIndex][4] = (short)TKamoku4;
		
		// Enabled, SippaiIndex (taken from TKenkyuIndex) and Memo come only from the level 0 call.
		// The same arguments on the other calls are ignored.
		if (TLevelIndex == 0)
		{
			KadaiEnabled[KadaiMax] = (sbyte)TEnabled;
			KadaiSippaiIndex[KadaiMax] = TKenkyuIndex;
			KadaiMemo[KadaiMax] = TMemo;
		}
		// The level 5 call closes the row. It registers TPoint, sets the graph and the level range
		// 1..5, and moves KadaiMax on. TPoint and TGraph are used only on this call.
		if (TLevelIndex == 5) {
			KadaiPointIndex[TPoint] = KadaiMax;
			KadaiPoint[KadaiMax] = TPoint;
			
			KadaiLevelNow[KadaiMax] = 1;
			KadaiLevelMax[KadaiMax] = 5;
			KadaiGraph[KadaiMax] = (sbyte)TGraph;
			
			KadaiMax++;
		}
	}
	
	/// <summary>
	/// Appends a hyogo row and indexes it by TPoint.
	/// </summary>
	internal static void AddHyogo(int TPoint,string TName,int TEnabled,int THiyou) {
		HyogoPointIndex[TPoint] = HyogoMax;
		HyogoPoint[HyogoMax] = TPoint;
		
		HyogoName[HyogoMax] = TName;
		HyogoEnabled[HyogoMax] = (sbyte)TEnabled;
		HyogoHiyou[HyogoMax] = THiyou;
		
		HyogoMax++;
	}
	
	/// <summary>
	/// Appends a gyouzi row. AddCalen later reads its day when a calendar entry gives no month or
	/// week.
	/// </summary>
	internal static void AddGyouzi(int TPoint,int TScene,int TGraph,string TName,int TMonth,int TWeek,int TYusen) {
		GyouziPointIndex[TPoint] = GyouziMax;
		GyouziPoint[GyouziMax] = TPoint;

		GyouziScene[GyouziMax] = TScene;
		GyouziGraph[GyouziMax] = TGraph;
		GyouziName[GyouziMax] = TName;
		// Uses the same day encoding as AddCalen: month 1, week 1 gives 0, and month 12, week 4
		// gives 47.
		GyouziDay[GyouziMax] = (TMonth - 1) * 4 + (TWeek - 1);
		GyouziYusen[GyouziMax] = TYusen;
		GyouziMax++;
	}
	
	/// <summary>
	/// Fuki rows have no point lookup, so they are addressed only by the order in which they were
	/// added.
	/// </summary>
	internal static void AddFuki(int TCX,int TCY,int TWX,int TWY,int TZX,int TZY,int TZWX) {
		FukiCX[FukiMax] = (short)TCX;
		FukiCY[FukiMax] = (short)TCY;
		FukiWX[FukiMax] = (short)TWX;
		FukiWY[FukiMax] = (short)TWY;
		FukiZX[FukiMax] = (short)TZX;
		FukiZY[FukiMax] = (short)TZY;
		FukiZWX[FukiMax] = (short)TZWX;
		FukiMax++;
	}
	
	/// <summary>
	/// Appends thirteen sbyte values as one BodyFace row, addressed by order of addition.
	/// </summary>
	internal static void AddBodyFace(int P0,int P1,int P2,int P3,int P4,int P5,int P6,int P7,int P8,int P9,int P10,int P11,int P12) {
		BodyFace[BodyFaceMax][0] = (sbyte)P0;
		BodyFace[BodyFaceMax][1] = (sbyte)P1;
		BodyFace[BodyFaceMax][2] = (sbyte)P2;
		BodyFace[BodyFaceMax][3] = (sbyte)P3;
		BodyFace[BodyFaceMax][4] = (sbyte)P4;
		BodyFace[BodyFaceMax][5] = (sbyte)P5;
		BodyFace[BodyFaceMax][6] = (sbyte)P6;
		BodyFace[BodyFaceMax][7] = (sbyte)P7;
		BodyFace[BodyFaceMax][8] = (sbyte)P8;
		BodyFace[BodyFaceMax][9] = (sbyte)P9;
		BodyFace[BodyFaceMax][10] = (sbyte)P10;
		BodyFace[BodyFaceMax][11] = (sbyte)P11;
		BodyFace[BodyFaceMax][12] = (sbyte)P12;
		
		BodyFaceMax++;
	}
	
	/// <summary>
	/// Adds one level of parameters to an existing building. The static KentikuIndex and
	/// KentikuAddLevel carry over between calls. A call for the same building as the previous call
	/// moves to the next level, and a call for a different building restarts at level 0. All levels
	/// of one building must therefore be added one after another, because interleaving two
	/// buildings would overwrite level 0.
	/// </summary>
	internal static void AddKenPara(int TPoint,int TLvUpRaikyaku,int THanbai,int TSeichoMax,int TNinki,
			int TK0,int TK1,int TK2,int TK3,
			int TS0,int TS1,int TS2,int TS3,
			int TFire) {
		// Needs AddKentiku to have registered TPoint first, otherwise the lookup does not give
		// that building's row.
		int n = KentikuPointIndex[TPoint];
		
		if (KentikuIndex == n) {
			KentikuAddLevel++;
		} else {
			KentikuAddLevel = 0;
		}
		
		KentikuIndex = n;
		
		
		KentikuLvUpRaikyaku[KentikuIndex][KentikuAddLevel] = TLvUpRaikyaku;
		// Hanbai is stored times 100, so 5 becomes 500.
		KentikuHanbai      [KentikuIndex][KentikuAddLevel] = THanbai * 100;
		KentikuSeichoMax   [KentikuIndex][KentikuAddLevel] = TSeichoMax;
		KentikuNinki       [KentikuIndex][KentikuAddLevel] = (sbyte)TNinki;
		
		// The Kenkyu and Seikaku arrays are indexed [building][slot][level], with level last. The
		// other arrays in this method are [building][level].
		KentikuKenkyu[KentikuIndex][0][KentikuAddLevel] = (sbyte)TK0;
		KentikuKenkyu[KentikuIndex][1][KentikuAddLevel] = (sbyte)TK1;
		KentikuKenkyu[KentikuIndex][2][KentikuAddLevel] = (sbyte)TK2;
		KentikuKenkyu[KentikuIndex][3][KentikuAddLevel] = (sbyte)TK3;
		
		KentikuSeikaku[KentikuIndex][0][KentikuAddLevel] = (short)TS0;
		KentikuSeikaku[KentikuIndex][1][KentikuAddLevel] = (short)TS1;
		KentikuSeikaku[KentikuIndex][2][KentikuAddLevel] = (short)TS2;
		KentikuSeikaku[KentikuIndex][3][KentikuAddLevel] = (short)TS3;
		KentikuFire[KentikuIndex][KentikuAddLevel] = TFire;
		
	}
	
	/// <summary>
	/// Stores the building point itself as a short, not a resolved row index. Rows are addressed by
	/// order of addition.
	/// </summary>
	internal static void AddKenPlusOb(int TPoint,int TX,int TY,int TCX,int TCY,int TWX,int TWY,int TSY) {

		
		KenPlusPoint[KenPlusMax] = (short)TPoint;
		KenPlusX[KenPlusMax] = (short)TX;
		KenPlusY[KenPlusMax] = (short)TY;
		KenPlusCX[KenPlusMax] = (short)TCX;
		KenPlusCY[KenPlusMax] = (short)TCY;
		KenPlusWX[KenPlusMax] = (short)TWX;
		KenPlusWY[KenPlusMax] = (short)TWY;
		KenPlusSY[KenPlusMax] = (short)TSY;
		KenPlusMax++;
	}
	
	/// <summary>
	/// Appends a building row. KentikuPointIndex holds the row as an sbyte, which limits lookups to
	/// rows 0..127.
	/// </summary>
	internal static void AddKentiku(int TPoint,string TName,int THiyou,int TLevel,int TIzihi,int TFormX,int TMode,int TGraph,int TKoumoku,int TInMax,
			int THX,int THY,int TSY,int TZX,int TZY,int TKatati,int TKouziTime,int TActionMax,
			int KP0,int KP1,int KP2,int KP3,
			int TBarY,
			string TMemo) {
		KentikuPointIndex[TPoint] = (sbyte)KentikuMax;
		KentikuPoint[KentikuMax] = TPoint;
		
		KentikuName[KentikuMax] = TName;
		KentikuHiyou[KentikuMax] = THiyou;
		// TLevel is stored in KentikuEnabled.
		KentikuEnabled[KentikuMax] = (sbyte)TLevel;
		// Izihi is stored times 1000, so 3 becomes 3000.
		KentikuIzihi[KentikuMax] = TIzihi * 1000;
		KentikuKoumoku[KentikuMax] = (sbyte)TKoumoku;
		KentikuFormX[KentikuMax] = (sbyte)TFormX;
		KentikuMode[KentikuMax] = (sbyte)TMode;
		
		// When FormX is 0 or 1, BillMax is set to -1. Larger FormX values leave BillMax unchanged.
		if (KentikuFormX[KentikuMax] <= 1) {
			KentikuBillMax[KentikuMax] = -1;
		}
		
		KentikuGraph[KentikuMax] = TGraph;
		KentikuInMax[KentikuMax] = (sbyte)TInMax;
		// A nonzero KentikuLevel already in the array is kept. Only an unset (0) level is raised
		// to 1.
		if (KentikuLevel[KentikuMax] == 0) {
			KentikuLevel[KentikuMax] = 1;
		}
		
		KentikuHX[KentikuMax] = THX;
		KentikuHY[KentikuMax] = THY;
		KentikuSY[KentikuMax] = TSY;
		KentikuZX[KentikuMax] = TZX;
		KentikuZY[KentikuMax] = TZY;
		KentikuKatati[KentikuMax] = (sbyte)TKatati;
		KentikuKouziTime[KentikuMax] = TKouziTime;
		
		KentikuActionMax[KentikuMax] = TActionMax;
		
		KentikuShort[KentikuMax][0] = (short)KP0;
		KentikuShort[KentikuMax][1] = (short)KP1;
		KentikuShort[KentikuMax][2] = (short)KP2;
		KentikuShort[KentikuMax][3] = (short)KP3;
		
		KentikuBarY[KentikuMax] = (sbyte)TBarY;
		KentikuMemo[KentikuMax] = TMemo;
		
		KentikuMax++;
	}
	
	/// <summary>
	/// Appends a plant row and indexes it by TPoint.
	/// </summary>
	internal static void AddPlant(int TPoint,int TEnabled,string TName,int TGraph,int TNedan) {
		PlantPointIndex[TPoint] = PlantMax;
		PlantPoint[PlantMax] = TPoint;
		
		PlantEnabled[PlantMax] = (sbyte)TEnabled;
		PlantName[PlantMax] = TName;
		PlantGraph[PlantMax] = (sbyte)TGraph;
		PlantNedan[PlantMax] = TNedan;
		PlantMax++;
	}
	
	/// <summary>
	/// Appends a map field row and indexes it by TPoint.
	/// </summary>
	internal static void AddMap(int TPoint,int TEnabled,string TName,string TMemo) {
		MapFieldPointIndex[TPoint] = MapFieldMax;
		MapFieldPoint[MapFieldMax] = TPoint;
		
		MapFieldEnabled[MapFieldMax] = (sbyte)TEnabled;
		MapFieldName[MapFieldMax] = TName;
		MapFieldMemo[MapFieldMax] = TMemo;
		MapFieldMax++;
	}
	
	/// <summary>
	/// Appends a sister row and indexes it by TPoint.
	/// </summary>
	internal static void AddSister(int TPoint,int TRank,int TEnabled,int TGraph,string TName,int TStarMax,int TFlag,int TSymHuman,
			string TMemo) {
		SisterPointIndex[TPoint] = SisterMax;
		SisterPoint[SisterMax] = TPoint;
		SisterRank[SisterMax] = (sbyte)TRank;
		SisterEnabled[SisterMax] = (sbyte)TEnabled;
		SisterGraph[SisterMax] = (sbyte)TGraph;
		SisterName[SisterMax] = TName;
		SisterStarMax[SisterMax] = (sbyte)TStarMax;
		SisterFlag[SisterMax] = (sbyte)TFlag;
		SisterSymHuman[SisterMax] = (sbyte)TSymHuman;
		SisterMemo[SisterMax] = TMemo;
		
		SisterMax++;
	}
	
	/// <summary>
	/// Appends an offer row. The linked building is stored as its point value, not as a row index.
	/// </summary>
	internal static void AddOffer(int TPoint,int TEnabled,int TSyurui,string TName,int THousyu,int TYasumi,int TKentikuPoint,int TKentikuUse) {
		OfferPointIndex[TPoint] = OfferMax;
		OfferPoint[OfferMax] = TPoint;
		OfferEnabled[OfferMax] = (sbyte)TEnabled;
		OfferSyurui[OfferMax] = (sbyte)TSyurui;
		OfferName[OfferMax] = TName;
		OfferHousyu[OfferMax] = THousyu;
		OfferYasumi[OfferMax] = (sbyte)TYasumi;
		OfferKentikuPoint[OfferMax] = (short)TKentikuPoint;
		OfferKentikuUse[OfferMax] = (short)TKentikuUse;
		
		OfferMax++;
	}
	
	/// <summary>
	/// Appends a dream row. The four HakkenPara values are cast to short.
	/// </summary>
	internal static void AddDream(int TPoint,int TEnabled,int TSyurui,string TName,int THomeG,int TNenpo,int TRank,int THard,
			int THakkenPara0,int THakkenPara1,int THakkenPara2,int THakkenPara3,
			int TSiken,int TFavoriteKamoku,int TFavoriteShiken) {
			
		DreamPointIndex[TPoint] = DreamMax;
		DreamPoint[DreamMax] = TPoint;
		DreamEnabled[DreamMax] = (sbyte)TEnabled;
		DreamSyurui[DreamMax] = (sbyte)TSyurui;
		DreamName[DreamMax] = TName;
		DreamHomeGraph[DreamMax] = (sbyte)THomeG;
		DreamNenpo[DreamMax] = (short)TNenpo;
		DreamRank[DreamMax] = (sbyte)TRank;
		DreamHard[DreamMax] = (sbyte)THard;
		
		DreamHakkenPara[DreamMax][0] = (short)THakkenPara0;
		DreamHakkenPara[DreamMax][1] = (short)THakkenPara1;
		DreamHakkenPara[DreamMax][2] = (short)THakkenPara2;
		DreamHakkenPara[DreamMax][3] = (short)THakkenPara3;
		DreamSiken[DreamMax] = (short)TSiken;
		DreamFavoriteKamoku[DreamMax] = (sbyte)TFavoriteKamoku;
		DreamFavoriteSiken[DreamMax] = (sbyte)TFavoriteShiken;
		
		DreamMax++;
	}
	
	/// <summary>
	/// Appends a resident row. ZyuminPointIndex holds the row as a short.
	/// </summary>
	internal static void AddZyumin(int TPoint,int TEnabled,int TSyurui,string TName,int TFace,int TBody,int TSeibetu,int TZikkaDream,
			int TKyuyo,int TWalk,
			int TSL0,int TSL1,int TSL2,int TSL3,int TRank,
			int TKn0,int TKn1,int TKn2,int TKn3,int TKn4,
			int TKm0,int TKm1,int TKm2,int TKm3,int TKm4,
			string TFrom) {
		ZyuminPointIndex[TPoint] = (short)ZyuminMax;
		ZyuminPoint[ZyuminMax] = TPoint;
		ZyuminEnabled[ZyuminMax] = (sbyte)TEnabled;
		ZyuminSyurui[ZyuminMax] = (sbyte)TSyurui;
		ZyuminName[ZyuminMax] = TName;
		ZyuminFace[ZyuminMax] = (sbyte)TFace;
		ZyuminBody[ZyuminMax] = (sbyte)TBody;
		ZyuminSeibetu[ZyuminMax] = (sbyte)TSeibetu;
		ZyuminZikkaDream[ZyuminMax] = (sbyte)TZikkaDream;
		
		// Kyuyo scale depends on Syurui: kind 0 multiplies by 100 and any other kind by 10000, so
		// 3 becomes 300 or 30000.
		if (TSyurui == 0) {
			ZyuminKyuyo[ZyuminMax] = TKyuyo * 100;
		}
		else
		{
			ZyuminKyuyo[ZyuminMax] = TKyuyo * 10000;
		}
		
		ZyuminWalkLong[ZyuminMax] = (sbyte)TWalk;
		// ZyuminHuman starts at -1 for every new row.
		ZyuminHuman[ZyuminMax] = -1;
		
		ZyuminSeikakuLevel[ZyuminMax][0] = (sbyte)TSL0;
		ZyuminSeikakuLevel[ZyuminMax][1] = (sbyte)TSL1;
		ZyuminSeikakuLevel[ZyuminMax][2] = (sbyte)TSL2;
		ZyuminSeikakuLevel[ZyuminMax][3] = (sbyte)TSL3;
		
		// The starting value is 10% of the level's maximum plus Rndm of 45% of it, using integer
		// division. It reads the levels written just above, so they must be stored first. Level 3
		// gives max 45, so 4 + Rndm(20).
		ZyuminSeikakuNow[ZyuminMax][0] = (short)(CallSeikakuMax(ZyuminMax,0) * 10 / 100 + Rndm(CallSeikakuMax(ZyuminMax,0) * 45 / 100));
		ZyuminSeikakuNow[ZyuminMax][1] = (short)(CallSeikakuMax(ZyuminMax,1) * 10 / 100 + Rndm(CallSeikakuMax(ZyuminMax,1) * 45 / 100));
		ZyuminSeikakuNow[ZyuminMax][2] = (short)(CallSeikakuMax(ZyuminMax,2) * 10 / 100 + Rndm(CallSeikakuMax(ZyuminMax,2) * 45 / 100));
		ZyuminSeikakuNow[ZyuminMax][3] = (short)(CallSeikakuMax(ZyuminMax,3) * 10 / 100 + Rndm(CallSeikakuMax(ZyuminMax,3) * 45 / 100));
		
		ZyuminRank[ZyuminMax] = (sbyte)TRank;
		
		int n;
		
		// The starting personality levels are copied into SeikakuMoto, and the starting kamoku
		// values into KamokuMoto below, so both start equal to the current values.
		for (n = 0;n < ZyuminSeikakuLevel[ZyuminMax].Length;n++) {
			ZyuminSeikakuMoto[ZyuminMax][n]  = ZyuminSeikakuLevel[ZyuminMax][n];
		}
		
		ZyuminKamokuNow[ZyuminMax][0] = (short)TKn0;
		ZyuminKamokuNow[ZyuminMax][1] = (short)TKn1;
		ZyuminKamokuNow[ZyuminMax][2] = (short)TKn2;
		ZyuminKamokuNow[ZyuminMax][3] = (short)TKn3;
		ZyuminKamokuNow[ZyuminMax][4] = (short)TKn4;
		ZyuminKamokuMax[ZyuminMax][0] = (short)TKm0;
		ZyuminKamokuMax[ZyuminMax][1] = (short)TKm1;
		ZyuminKamokuMax[ZyuminMax][2] = (short)TKm2;
		ZyuminKamokuMax[ZyuminMax][3] = (short)TKm3;
		ZyuminKamokuMax[ZyuminMax][4] = (short)TKm4;
		ZyuminFrom[ZyuminMax] = TFrom;
		
		for (n = 0;n < ZyuminKamokuNow[ZyuminMax].Length;n++) {
			ZyuminKamokuMoto[ZyuminMax][n]  = ZyuminKamokuNow[ZyuminMax][n];
		}
		
		// Every test score slot starts at -1.
		for (n = 0;n < ZyuminTestTen[ZyuminMax].Length;n++) {
			ZyuminTestTen[ZyuminMax][n] = -1;
		}
		ZyuminMax++;
	}
	
	/// <summary>
	/// Maps a resident's personality level to a maximum: 1→35, 2→40, 3→45, 4→50 and 5→50. Any other
	/// level, including 0, returns 0.
	/// </summary>
	internal static int CallSeikakuMax(int TZyuminIndex,int TIndex)
	{
		int max = 0;
		
		if (ZyuminSeikakuLevel[TZyuminIndex][TIndex] == 1) {
			max = 35;
		}
		else if (ZyuminSeikakuLevel[TZyuminIndex][TIndex] == 2) {
			max = 40;
		}
		else if (ZyuminSeikakuLevel[TZyuminIndex][TIndex] == 3) {
			max = 45;
		}
		else if (ZyuminSeikakuLevel[TZyuminIndex][TIndex] == 4) {
			max = 50;
		}
		else if (ZyuminSeikakuLevel[TZyuminIndex][TIndex] == 5) {
			max = 50;
		}
		
		if (max > 100) {
			max = 100;
		}
		
		return max;
	}
	
	/// <summary>
	/// Returns the shared getScaleRange_tmp buffer, not a new array, so each call overwrites the
	/// values a caller got from an earlier call.
	/// </summary>
	private int[] GetScaleRange() {
		getScaleRange_tmp[0] = GetScaleMin();
		getScaleRange_tmp[1] = GetScaleMax();
		return getScaleRange_tmp;
	}
	
	//あまり小さいと、屋台がはみ出すので。
	//幅240で割り切り良い数値を検索した結果。
	private int GetScaleMin() {
		// The minimum zoom depends on the raw view width: 75 above 240, otherwise 60.
		if (view_.GetGameWidth() > 240) {
			return 75;
		}
		return 60;
	}
	
	private int GetScaleMax() {
		return 200;
	}
	
	/// <summary>
	/// Clamps the requested zoom to GetScaleRange and returns early if it is unchanged. Otherwise
	/// it stores scale_, then runs SetCursorCamera and CameraControl with the new scale.
	/// </summary>
	private void SetScale(int scale) {
		int[] range = GetScaleRange();
		scale = main.AppData.Clamp(scale, range[0], range[1]);
		if(scale == scale_)
			return;
		
		// GetGameWidth and GetGameHeight also refresh the GameWidth and GameHeight fields as a
		// side effect, here with the old scale and below with the new one.
		int buf_w_old = GetGameWidth();
		int buf_h_old = GetGameHeight();
		
		scale_ = scale;
		
		SetCursorCamera();
		
		int buf_w_new = GetGameWidth();
		int buf_h_new = GetGameHeight();
		
		CameraControl();
	}
	
	public int GetGameWidth() {
		// scale_ is a percentage. A view 480 wide at scale 200 gives 480*100/200 = 240 logical
		// units. SetScale keeps it at 60 or more, so this division is never by zero after a
		// SetScale.
		GameWidth = view_.GetGameWidth() * 100 / scale_;
		return GameWidth;
	}
	
	public int GetGameHeight() {
		GameHeight = view_.GetGameHeight() * 100 / scale_;
		return GameHeight;
	}

	
	//先に計算しておいた当たり判定関数を使用するので、画面を表示する時に、
	//4頂点を計算する[KentikuMode]==0の描画の場合の、kentikuDraw3dと
	//同じ処理にする事に注意！
	private bool CheckTouchCell(int xi,int yi,int tx,int ty)
	{
		// Cells within two of any map edge never match.
		if (xi >= 2 && yi >= 2 && xi < MapMaxX  -2 && yi < MapMaxY - 2)
		{
			// The touch point gets the same camera offset and scale as the cell corners, so both
			// are compared in scaled screen space.
			int TouchX = (-CameraX + tx) * scale_ / 100;
			int TouchY = (-CameraY + ty) * scale_ / 100;
			
			// Isometric placement: each step in x moves 30 right and 15 down, and each step in y
			// moves 30 left and 15 down. Height lifts the cell 15 per 20 units. For xi=3, yi=2,
			// height 40 and the camera at 0: originX = 90-60 = 30 and originY = 45+30-30+15 = 60.
			int originX =  -CameraX + ((xi * 30) - (yi * 30));;
			int originY =  -CameraY + ((xi * 15) + (yi * 15) - 15 * (MapTakasa[xi][yi] / 20) + 15);
			
			int d = 0;
			// When the building under PointerIndex has Katati 3, d = 3 widens the left, right and
			// top corners.
			if( PointerIndex >= 0 && KentikuPointIndex[ PointerIndex ] >= 0 && KentikuKatati[ KentikuPointIndex[ PointerIndex ] ] == 3) {
				d = 3;
			}
			
			// The four corners are left, top, right and bottom of the cell diamond. Each is padded
			// outward by a few pixels after scaling, so the hit area is a little larger than the
			// cell.
			TDownPo[0][0] = originX * scale_ / 100 - 16 - d * 2;
			TDownPo[1][0] = originY * scale_ / 100 - 3 - d;
			TDownPo[0][1] = (originX + 30) * scale_ / 100;
			TDownPo[1][1] = ((originY - 15) * scale_ / 100) - 5 - 6 - d * 2;
			TDownPo[0][2] = ((originX + 60) * scale_ / 100) + 10 + 6 + d * 2;
			TDownPo[1][2] = originY * scale_ / 100 - 3 - d;
			TDownPo[0][3] = (originX + 30) * scale_ / 100;
			TDownPo[1][3] = ((originY + 15) * scale_ / 100) + 5;
			
			// Each corner becomes a Vector3D with the screen x in x and the screen y in z, and y
			// set to 0, before the containment test.
			kairo.unity.m3d4.util3d.Vector3D[] rect = new kairo.unity.m3d4.util3d.Vector3D[4];
			for(int i = 0; i < rect.Length; i++) {
				rect[i] = new kairo.unity.m3d4.util3d.Vector3D();
				rect[i].Set(TDownPo[0][i], 0, TDownPo[1][i]);
			}
			return kairo.unity.math.KairoMath.IsContainPoint(rect, TouchX, TouchY);
		}
		return false;
	}
	
	public override bool OnTouchEvent(kairo.unity.surface.TouchEvent e) {
		// Events from component 17 go to the camera handler and return false. Events from any
		// other component return true without further handling.
		if(e.component.id == 17) {
			OnTouchCamera(e.type, e.component.value, e);
			return false;
		}
		return true;
	}
	
	
}


}
