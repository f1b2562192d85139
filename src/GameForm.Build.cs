/*
 * Places and removes buildings on the tile map and keeps the Bill*, Objec*, Map*, Human* and
 * KaishaPList tables consistent with one another. SimKentiku either reserves a free bill slot and
 * free object slots and then writes a whole new building, or it clears the building at
 * PointerBill. It then recomputes walls and fences around the footprint and rebuilds the
 * per-KentikuPoint bill lists. BillIndex and ObjecIndex are shared static fields that it leaves
 * set for the caller. SimRoad lays or clears one road tile and then re-picks the road variant of
 * every road tile in the surrounding 3x3 block from its neighbours; TimeNittei tests a window in a
 * 48-step day, and the two camera methods tie the camera and pointer together.
 */
using kairo.unity.util;
using System;
using UnityEngine;

namespace form
{
	/// <summary>
	/// ゲーム画面フォーム
	/// </summary>
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// 施設建築シミュレート
		/// TPoint：施設ポイント
		/// TX:横座標
		/// TY:縦座標
		/// TMode:0=作る、1=削除、2=テスト作る
		/// TKansei:0=通常、1=完成状態で作る
		/// return 結果
		/// 0=成功、-1=その他エラー
		/// </summary>
		internal static int SimKentiku(int TPoint, int TX, int TY, int TMode, int TKansei)
		{
			// The debug line is printed only for normal builds, with the last argument written as
			// 1, followed by the building name after the // marker.
			if (DM_On[2] == 1 && TKansei == 0)
			{
				Print("SimKentiku(" + TPoint + "," + TX + "," + TY + "," + TMode + ",1); //" + KentikuName[KentikuPointIndex[TPoint]]);
			}
			int i;
			int j;
			int result = 0;
			// baseX, baseY and shape start from the arguments and shape 0, so a failed or test
			// build still runs the later wall and fence pass (where it runs at all) on the single
			// target tile only.
			int baseX = TX;
			int baseY = TY;
			int shape = 0;
			try
			{
				if (TMode == 0 || TMode == 2)
				{
					// objectsNeeded is how many object slots the building needs: one for the main object, plus
					// one per KenPlusPoint entry equal to TPoint.
					int objectsNeeded = 1;
					// Number of free object indices found so far; it stays below objectsNeeded
					// when the object table runs out.
					int objectsReserved = 0;
					// Reserved object indices, lowest first. objects[0] becomes the main object and
					// objects[1..] the extra ones.
					int[] objects = new int[13]
					{
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1,
					-1
					};
					// Starts at 1 for the main object and adds one for each KenPlusPoint entry
					// that matches TPoint.
					int baseCount = 1;
					for (i = 0; i < KenPlusMax; i++)
					{
						if (TPoint == KenPlusPoint[i])
						{
							baseCount++;
						}
					}
					objectsNeeded = baseCount;
					// Shapes 1 and 2 add one object for the second tile, and shape 3 raises the
					// count to at least 4. Example: shape 3 with one KenPlusPoint match gives
					// baseCount 2, raised to 4; with four matches it gives 5, which is kept.
					if (KentikuKatati[KentikuPointIndex[TPoint]] == 1 || KentikuKatati[KentikuPointIndex[TPoint]] == 2)
					{
						objectsNeeded++;
						if (objectsNeeded < 2)
						{
							objectsNeeded = 2;
						}
					}
					else if (KentikuKatati[KentikuPointIndex[TPoint]] == 3 && objectsNeeded < 4)
					{
						objectsNeeded = 4;
					}
					// Picks the lowest bill slot whose BillEnabled is 0, or -1 when every slot is
					// in use.
					BillIndex = -1;
					for (i = 0; i < BillEnabled.Length; i++)
					{
						if (BillEnabled[i] == 0)
						{
							BillIndex = i;
							break;
						}
					}
					// The search marks a copy, so ObjecEnabled itself changes only if the build is
					// committed.
					int[] enabledCopy = new int[ObjecEnabled.Length];
					for (i = 0; i < ObjecEnabled.Length; i++)
					{
						enabledCopy[i] = ObjecEnabled[i];
					}
					// Each pass takes the lowest index still free in the copy, so the reserved
					// indices come out in ascending order.
					for (j = 0; j < objectsNeeded; j++)
					{
						for (i = 0; i < ObjecEnabled.Length; i++)
						{
							if (enabledCopy[i] == 0)
							{
								enabledCopy[i] = 1;
								objects[objectsReserved] = i;
								objectsReserved++;
								break;
							}
						}
					}
					int classState = 0;
					int classNumber = 0;
					int classTaken = 0;
					// Mode 1 buildings need a class number not held by another mode 1 building.
					// The base is 0, 10 or 20 for KentikuPoint 70, 71 or 72, and base+1 to base+4
					// are tried in order. classState ends as 0 for failure, 1 for buildings that need no
					// class, or 2 when a class was found.
					if (KentikuMode[KentikuPointIndex[TPoint]] == 1)
					{
						// With no free bill slot the class search is skipped and classState stays
						// 0.
						if (BillIndex >= 0)
						{
							int classBase = 0;
							// Any KentikuPoint value other than 71 or 72 gives base 0, not only
							// 70.
							classBase = (KentikuPoint[KentikuPointIndex[TPoint]] != 70) ? ((KentikuPoint[KentikuPointIndex[TPoint]] != 71) ? ((KentikuPoint[KentikuPointIndex[TPoint]] == 72) ? 20 : 0) : 10) : 0;
							for (i = 1; i < 5; i++)
							{
								classTaken = 0;
								classNumber = classBase + i;
								for (j = 0; j < BillMax; j++)
								{
									// Only enabled mode 1 buildings other than the new slot count
									// as holding a class number, and only slots below BillMax are
									// scanned.
									if (BillEnabled[j] > 0 && KentikuMode[BillKentiku[j]] == 1 && j != BillIndex && BillClass[j] == classNumber)
									{
										classTaken = 1;
										break;
									}
								}
								if (classTaken == 0)
								{
									break;
								}
							}
							// classTaken still 0 means classNumber is free. If all four numbers are taken, classTaken stays
							// 1 and the build fails.
							if (classTaken == 0)
							{
								Print("教室追加成功 " + classNumber);
								classState = 2;
							}
							else
							{
								Print("エラー　教室追加失敗");
							}
						}
					}
					else
					{
						classState = 1;
					}
					// Logs the chosen bill slot, the number of reserved objects and the number
					// needed.
					kairo.unity.util.Log.Info("Bill" + BillIndex, null);
					kairo.unity.util.Log.Info("TObjec" + objectsReserved, null);
					kairo.unity.util.Log.Info("TGraph" + objectsNeeded, null);
					// objects[0] is -1 when no object is free. It is only used as an index on the
					// commit path, where objectsReserved >= objectsNeeded >= 1.
					ObjecIndex = objects[0];
					// Committing needs a free bill slot, enough reserved objects, TMode 0 and a
					// usable class state, so a test build (TMode 2) never changes any table here.
					if (BillIndex >= 0 && objectsReserved >= objectsNeeded && TMode == 0 && classState > 0)
					{
						BillEnabled[BillIndex] = 1;
						// Coordinates are stored as sbyte and then read back into baseX and baseY,
						// so the later wall and fence pass uses the stored values.
						BillPointX[BillIndex] = (sbyte)TX;
						BillPointY[BillIndex] = (sbyte)TY;
						baseX = BillPointX[BillIndex];
						baseY = BillPointY[BillIndex];
						BillClass[BillIndex] = 0;
						BillKentiku[BillIndex] = KentikuPointIndex[TPoint];
						shape = KentikuKatati[BillKentiku[BillIndex]];
						// Modes 2, 3 and 4 use the "第<1> <0>" template and all other modes use
						// "<0> その<1>". Both receive the kind's name and KentikuNumber+1 as one
						// tab-separated string.
						if (KentikuMode[BillKentiku[BillIndex]] == 2 || KentikuMode[BillKentiku[BillIndex]] == 3 || KentikuMode[BillKentiku[BillIndex]] == 4)
                            BillName[BillIndex] = LT("第<1> <0>", KentikuName[BillKentiku[BillIndex]] + "\t" + (KentikuNumber[BillKentiku[BillIndex]] + 1));
						else
							BillName[BillIndex] = LT("<0> その<1>", KentikuName[BillKentiku[BillIndex]] + "\t" + (KentikuNumber[BillKentiku[BillIndex]] + 1));
						// KentikuNumber is incremented only further down, so this building takes
						// the current count plus one.
						BillNumber[BillIndex] = (short)(KentikuNumber[BillKentiku[BillIndex]] + 1);
						BillInNow[BillIndex] = 0;
						BillInMax[BillIndex] = KentikuInMax[KentikuPointIndex[TPoint]];
                        // All seats are cleared to -1 over the row's full length before any are
                        // filled.
                        for (j = 0; j < BillHuman[BillIndex].Length; j++)
						{
							BillHuman[BillIndex][j] = -1;
						}
						if (classState == 2)
						{
							Print("追加終了 " + classNumber);
							BillClass[BillIndex] = (short)classNumber;
							BillName[BillIndex] = JClass(BillClass[BillIndex]);
							// Class numbers found here are base+1 to base+4, so they are never
							// multiples of 10 and this branch always runs. Each empty seat up to
							// BillInMax takes the first enabled HumanSyurui 0 human of that class
							// who has no home. HumanHome is set straight away, so no human fills
							// two seats.
							if (BillClass[BillIndex] % 10 != 0)
							{
								for (j = 0; j < BillInMax[BillIndex]; j++)
								{
									if (BillHuman[BillIndex][j] != -1)
									{
										continue;
									}
									for (i = 0; i < HumanMax; i++)
									{
										if (HumanEnabled[i] > 0 && HumanClass[i] == BillClass[BillIndex] && HumanHome[i] == -1 && HumanSyurui[i] == 0)
										{
											BillHuman[BillIndex][j] = (short)i;
											HumanHome[i] = (short)BillIndex;
											break;
										}
									}
								}
							}
						}
						// Buildings with KentikuPoint 11 fill their still-empty seats with
						// homeless HumanSyurui 1 humans in the same way.
						if (KentikuPoint[BillKentiku[BillIndex]] == 11)
						{
							for (j = 0; j < BillInMax[BillIndex]; j++)
							{
								if (BillHuman[BillIndex][j] == -1)
								{
									for (i = 0; i < HumanMax; i++)
									{
										if (HumanEnabled[i] > 0 && HumanHome[i] == -1 && HumanSyurui[i] == 1)
										{
											BillHuman[BillIndex][j] = (short)i;
											HumanHome[i] = (short)BillIndex;
											break;
										}
									}
								}
							}
						}
						// Counting this building means the next one of the same kind gets the next
						// number in its name.
						KentikuNumber[BillKentiku[BillIndex]]++;
						BillObjec[BillIndex] = (short)ObjecIndex;
						BillRieki[BillIndex] = 0;
						BillRaikyaku[BillIndex] = 0;
						BillKadai[BillIndex] = 0;
						BillMast[BillIndex] = 0;
						BillWaitMax[BillIndex] = 0;
						BillPlantIndex[BillIndex] = 0;
                        BillPlantStep[BillIndex] = 0;
                        BillTime[BillIndex] = 0;
                        BillSeichoNow[BillIndex] = 0;
						// The growth maximum comes from the kind's table row at index
						// KentikuLevel-1, and a 0 there is stored as 1.
						BillSeichoMax[BillIndex] = (short)KentikuSeichoMax[KentikuPointIndex[TPoint]][KentikuLevel[KentikuPointIndex[TPoint]] - 1];
						if (BillSeichoMax[BillIndex] == 0)
						{
							BillSeichoMax[BillIndex] = 1;
						}
						BillGraph[BillIndex] = (short)KentikuGraph[KentikuPointIndex[TPoint]];
						BillPlusObjecMax[BillIndex] = 0;
						// Kinds with no construction time, and completed-state builds, start at
						// state 1 with time 1000. Otherwise they start at state 3 with time 0.
						if (KentikuKouziTime[KentikuPointIndex[TPoint]] == 0 || TKansei == 1)
						{
							BillKouzi[BillIndex] = 1;
							BillTime[BillIndex] = 1000;
						}
						else
						{
							BillKouzi[BillIndex] = 3;
							BillTime[BillIndex] = 0;
						}
						// A completed-state build sets this KentikuPoint's KaishaPListNew flag if
						// it was 0.
						if (KaishaPListNew[KentikuPoint[BillKentiku[BillIndex]]] == 0 && TKansei == 1)
						{
							KaishaPListNew[KentikuPoint[BillKentiku[BillIndex]]] = 1;
						}
						// The length of row 0 is used for every bill's history rows, which are all
						// reset to -1.
						for (j = 0; j < BillPlantKakoIndex[0].Length; j++)
						{
							BillPlantKakoIndex[BillIndex][j] = -1;
							BillPlantKakoNedan[BillIndex][j] = -1;
						}
						BillPlantMost[BillIndex] = 0;
						BillPlantTime[BillIndex] = 0;
						BillPlantNedan[BillIndex] = 0;
						BillKaburi[BillIndex] = 0;
						// The main object becomes enabled and visible, is linked both ways with
						// the bill, and has its Fukidasi timers cleared.
						ObjecEnabled[ObjecIndex] = 1;
						ObjecVisible[ObjecIndex] = 1;
						ObjecBill[ObjecIndex] = (short)BillIndex;
						ObjecKentiku[ObjecIndex] = KentikuPointIndex[TPoint];
						ObjecSyurui[ObjecIndex] = 2;
						// Isometric placement: X=(TX-TY)*30 and Y=(TX+TY)*15-12-(MapTakasa/20)*15
						// with integer division. Example: TX=10, TY=8, MapTakasa=45 gives X=60 and
						// Y=270-12-30=228.
						ObjecX[ObjecIndex] = (short)(TX * 30 - TY * 30);
						ObjecY[ObjecIndex] = (short)(TX * 15 + TY * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
						ObjecCX[ObjecIndex] = 0;
						ObjecCY[ObjecIndex] = 0;
						ObjecTY[ObjecIndex] = 0;
						ObjecWX[ObjecIndex] = 60;
						ObjecWY[ObjecIndex] = 41;
						ObjecSY[ObjecIndex] = 22;
						for (j = 0; j < ObjecFukidasiTime[ObjecIndex].Length; j++)
						{
							ObjecFukidasiTime[ObjecIndex][j] = 0;
							ObjecFukidasiIndex[ObjecIndex][j] = 0;
							ObjecFukidasiPlus[ObjecIndex][j] = 0;
						}
						int extra;
						// Extra visible parts sit on the neighbouring tiles toward -X and/or -Y.
						// All use the base tile's height. The index is BillPlusObjecMax+1 because
						// objects[0] is the main object.
						if (KentikuKatati[KentikuPointIndex[TPoint]] == 1)
						{
							extra = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[objects[extra]] = 1;
							ObjecVisible[objects[extra]] = 1;
							ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
							ObjecSyurui[objects[extra]] = 2;
							ObjecX[objects[extra]] = (short)((TX - 1) * 30 - TY * 30);
							ObjecY[objects[extra]] = (short)((TX - 1) * 15 + TY * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
							ObjecCX[objects[extra]] = 0;
							ObjecCY[objects[extra]] = 0;
							ObjecTY[objects[extra]] = 0;
							ObjecWX[objects[extra]] = 60;
							ObjecWY[objects[extra]] = 41;
							ObjecSY[objects[extra]] = 22;
							ObjecBill[objects[extra]] = (short)BillIndex;
						}
						if (KentikuKatati[KentikuPointIndex[TPoint]] == 2)
						{
							extra = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[objects[extra]] = 1;
							ObjecVisible[objects[extra]] = 1;
							ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
							ObjecSyurui[objects[extra]] = 2;
							ObjecX[objects[extra]] = (short)(TX * 30 - (TY - 1) * 30);
							ObjecY[objects[extra]] = (short)(TX * 15 + (TY - 1) * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
							ObjecCX[objects[extra]] = 0;
							ObjecCY[objects[extra]] = 0;
							ObjecTY[objects[extra]] = 0;
							ObjecWX[objects[extra]] = 60;
							ObjecWY[objects[extra]] = 41;
							ObjecSY[objects[extra]] = 22;
							ObjecBill[objects[extra]] = (short)BillIndex;
						}
						if (KentikuKatati[KentikuPointIndex[TPoint]] == 3)
						{
							extra = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[objects[extra]] = 1;
							ObjecVisible[objects[extra]] = 1;
							ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
							ObjecSyurui[objects[extra]] = 2;
							ObjecX[objects[extra]] = (short)((TX - 1) * 30 - TY * 30);
							ObjecY[objects[extra]] = (short)((TX - 1) * 15 + TY * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
							ObjecCX[objects[extra]] = 0;
							ObjecCY[objects[extra]] = 0;
							ObjecTY[objects[extra]] = 0;
							ObjecWX[objects[extra]] = 60;
							ObjecWY[objects[extra]] = 41;
							ObjecSY[objects[extra]] = 22;
							ObjecBill[objects[extra]] = (short)BillIndex;
							extra = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[objects[extra]] = 1;
							ObjecVisible[objects[extra]] = 1;
							ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
							ObjecSyurui[objects[extra]] = 2;
							ObjecX[objects[extra]] = (short)(TX * 30 - (TY - 1) * 30);
							ObjecY[objects[extra]] = (short)(TX * 15 + (TY - 1) * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
							ObjecCX[objects[extra]] = 0;
							ObjecCY[objects[extra]] = 0;
							ObjecTY[objects[extra]] = 0;
							ObjecWX[objects[extra]] = 60;
							ObjecWY[objects[extra]] = 41;
							ObjecSY[objects[extra]] = 22;
							ObjecBill[objects[extra]] = (short)BillIndex;
							extra = BillPlusObjecMax[BillIndex] + 1;
							BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
							BillPlusObjecMax[BillIndex]++;
							ObjecEnabled[objects[extra]] = 1;
							ObjecVisible[objects[extra]] = 1;
							ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
							ObjecSyurui[objects[extra]] = 2;
							ObjecX[objects[extra]] = (short)((TX - 1) * 30 - (TY - 1) * 30);
							ObjecY[objects[extra]] = (short)((TX - 1) * 15 + (TY - 1) * 15 - 12 - MapTakasa[TX][TY] / 20 * 15);
							ObjecCX[objects[extra]] = 0;
							ObjecCY[objects[extra]] = 0;
							ObjecTY[objects[extra]] = 0;
							ObjecWX[objects[extra]] = 60;
							ObjecWY[objects[extra]] = 41;
							ObjecSY[objects[extra]] = 22;
							ObjecBill[objects[extra]] = (short)BillIndex;
						}
						// The remaining reserved objects become hidden (ObjecVisible 0,
						// ObjecSyurui 1) until the building has objectsNeeded-1 extra objects. Example: objectsNeeded=4
						// with shape 1 gives 1 visible part and 2 hidden ones.
						if (objectsNeeded > 1)
						{
							i = BillPlusObjecMax[BillIndex];
							for (j = i; j < objectsNeeded - 1; j++)
							{
								extra = BillPlusObjecMax[BillIndex] + 1;
								BillPlusObjec[BillIndex][BillPlusObjecMax[BillIndex]] = (short)objects[extra];
								BillPlusObjecMax[BillIndex]++;
								ObjecKentiku[objects[extra]] = KentikuPointIndex[TPoint];
								ObjecSyurui[objects[extra]] = 1;
								ObjecEnabled[objects[extra]] = 1;
								ObjecVisible[objects[extra]] = 0;
								ObjecBill[objects[extra]] = (short)BillIndex;
							}
						}
						// Rescans the whole table so ObjecMax ends as one past the highest enabled
						// object index.
						for (j = 0; j < ObjecEnabled.Length; j++)
						{
							if (ObjecEnabled[j] > 0)
							{
								ObjecMax = j + 1;
							}
						}
						// BillMax only grows here, so it always covers the highest slot ever used.
						if (BillIndex + 1 > BillMax)
						{
							BillMax = BillIndex + 1;
						}
						// Every footprint tile is marked as building type 3 and holds the bill
						// index. This uses the same neighbour tiles as the extra objects.
						MapIndex[TX][TY] = 3;
						MapData[TX][TY] = (short)BillIndex;
						if (KentikuKatati[BillKentiku[BillIndex]] == 1)
						{
							MapIndex[TX - 1][TY] = 3;
							MapData[TX - 1][TY] = (short)BillIndex;
						}
						else if (KentikuKatati[BillKentiku[BillIndex]] == 2)
						{
							MapIndex[TX][TY - 1] = 3;
							MapData[TX][TY - 1] = (short)BillIndex;
						}
						else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
						{
							MapIndex[TX - 1][TY] = 3;
							MapData[TX - 1][TY] = (short)BillIndex;
							MapIndex[TX][TY - 1] = 3;
							MapData[TX][TY - 1] = (short)BillIndex;
							MapIndex[TX - 1][TY - 1] = 3;
							MapData[TX - 1][TY - 1] = (short)BillIndex;
						}
					}
					else
					{
						// Only the first matching reason is shown, in order: no bill slot, not
						// enough objects, class limit, then a generic failure. Test builds also
						// show the first three messages and skip only the generic one.
						if (BillIndex < 0)
						{
							AddMessage(1, 0, LT("これ以上建物を追加できません"));
						}
						else if (objectsReserved < objectsNeeded)
						{
							AddMessage(1, 0, LT("ｵﾌﾞｼﾞｪｸﾄ数の限界です"));
						}
						else if (classState <= 0 && KentikuMode[KentikuPointIndex[TPoint]] == 1)
						{
							AddMessage(1, 0, LT("<0>の限界数です", KentikuName[KentikuPointIndex[TPoint]]));
						}
						else if (TMode != 2)
						{
							AddMessage(1, 0, LT("建築失敗"));
						}
						result = -1;
						// A test build reports success if a slot and objects exist. It does not
						// check the class availability tested by classState.
						if (TMode == 2 && BillIndex >= 0 && objectsReserved >= objectsNeeded)
						{
							result = 0;
						}
					}
					// Set after every build or test attempt, whether it succeeded or failed.
					ObjecRefresh = 1;
				}
				else if (TMode == 1)
				{
					// Removal works on PointerBill, which the caller must set first. TX and TY
					// play no part, and the stored position and shape drive the later wall and
					// fence pass.
					baseX = BillPointX[PointerBill];
					baseY = BillPointY[PointerBill];
					shape = KentikuKatati[BillKentiku[PointerBill]];
					// For mode 6 buildings, any enabled human whose HumanBill is this building and
					// whose last position is not (0,0) is sent home.
					if (KentikuMode[BillKentiku[PointerBill]] == 6)
					{
						for (i = 0; i < HumanMax; i++)
						{
							if (HumanEnabled[i] > 0 && HumanBill[i] == PointerBill && (HumanLastPX[i] != 0 || HumanLastPY[i] != 0))
							{
								BackToHome(i);
							}
						}
					}
					// For class buildings and KentikuPoint 11, occupants in seats below BillInMax
					// are sent home and lose their home link.
					if (KentikuMode[BillKentiku[PointerBill]] == 1 || KentikuPoint[BillKentiku[PointerBill]] == 11)
					{
						for (i = 0; i < BillInMax[PointerBill]; i++)
						{
							if (BillHuman[PointerBill][i] >= 0 && HumanEnabled[BillHuman[PointerBill][i]] > 0)
							{
								BackToHome(BillHuman[PointerBill][i]);
								HumanHome[BillHuman[PointerBill][i]] = -1;
							}
						}
					}
					// Extra objects are disabled and their Fukidasi timers cleared before the
					// count is reset to 0.
					if (BillPlusObjecMax[PointerBill] > 0)
					{
						for (i = 0; i < BillPlusObjecMax[PointerBill]; i++)
						{
							ObjecEnabled[BillPlusObjec[PointerBill][i]] = 0;
							for (j = 0; j < ObjecFukidasiTime[BillPlusObjec[PointerBill][i]].Length; j++)
							{
								ObjecFukidasiTime[BillPlusObjec[PointerBill][i]][j] = 0;
								ObjecFukidasiIndex[BillPlusObjec[PointerBill][i]][j] = 0;
								ObjecFukidasiPlus[BillPlusObjec[PointerBill][i]][j] = 0;
							}
						}
					}
					BillPlusObjecMax[PointerBill] = 0;
					// The main object is released the same way, and then the bill slot is freed
					// for reuse by the next build's first-free search.
					ObjecEnabled[BillObjec[PointerBill]] = 0;
					for (j = 0; j < ObjecFukidasiTime[BillObjec[PointerBill]].Length; j++)
					{
						ObjecFukidasiTime[BillObjec[PointerBill]][j] = 0;
						ObjecFukidasiIndex[BillObjec[PointerBill]][j] = 0;
						ObjecFukidasiPlus[BillObjec[PointerBill]][j] = 0;
					}
					BillEnabled[PointerBill] = 0;
				}
				// Walls and fences are recomputed around the base tile plus the neighbour tiles of
				// shapes 1 to 3. Test builds and completed-state builds skip this.
				if (TMode != 2 && TKansei == 0)
				{
					SimWall(baseX, baseY, 0, 0);
					SimFence(baseX, baseY, 0, 0);
					if (shape == 1)
					{
						SimWall(baseX - 1, baseY, 0, 0);
						SimFence(baseX - 1, baseY, 0, 0);
					}
					else if (shape == 2)
					{
						SimWall(baseX, baseY - 1, 0, 0);
						SimFence(baseX, baseY - 1, 0, 0);
					}
					else if (shape == 3)
					{
						SimWall(baseX - 1, baseY, 0, 0);
						SimWall(baseX, baseY - 1, 0, 0);
						SimWall(baseX - 1, baseY - 1, 0, 0);
						SimFence(baseX - 1, baseY, 0, 0);
						SimFence(baseX, baseY - 1, 0, 0);
						SimFence(baseX - 1, baseY - 1, 0, 0);
					}
				}
				// The per-KentikuPoint lists are rebuilt from scratch after every call: counts are
				// zeroed, and each enabled bill below BillMax is appended to the list for its
				// KentikuPoint value.
				for (i = 0; i < KaishaPListMax.Length; i++)
				{
					KaishaPListMax[i] = 0;
				}
				for (i = 0; i < BillMax; i++)
				{
					if (BillEnabled[i] == 1)
					{
						KaishaPList[KentikuPoint[BillKentiku[i]]][KaishaPListMax[KentikuPoint[BillKentiku[i]]]] = (short)i;
						KaishaPListMax[KentikuPoint[BillKentiku[i]]]++;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is printed, and result keeps the value it had, which is 0 unless
				// the failure branch already set -1.
				Print("SimKentｴﾗｰ" + ex.ToString());
			}
			// Returns 0 or -1. Removal always returns 0, and a test build returns 0 whenever a
			// slot and enough objects exist.
			return result;
		}
		/// <summary>
		/// 道路シミュレート(TX,TY,TMode)
		/// TMode:
		/// 0=作る
		/// 1=消す
		/// 2=作る（TSheret）
		/// </summary>
		public int SimRoad(int TX, int TY, int TMode)
		{
			int result = 0;
			// Only tiles at least 2 in from every map edge are handled, so a call outside that
			// band returns 0 and changes nothing.
			if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
			{			
				if (TMode == 0 || TMode == 2)
				{
					// A tile can take a road if it is empty, or if it is type 1 with MapData/20
					// not 0 (for example MapData 25), and if MapTakasa%20 is at most 4. The result
					// is 1 when this holds, even in test mode 2.
					if ((MapIndex[TX][TY] == 0 || (MapIndex[TX][TY] == 1 && MapData[TX][TY] / 20 != 0)) && MapTakasa[TX][TY] % 20 <= 4)
					{
						// Only mode 0 writes the tile, first as variant 5. The neighbour pass
						// below replaces that when the new road has road neighbours.
						if (TMode == 0)
						{
							MapIndex[TX][TY] = 1;
							MapData[TX][TY] = 5;
						}
						result = 1;
					}
				}
				else if (TMode == 1 && MapIndex[TX][TY] == 1 && (MapData[TX][TY] < 20 || MapData[TX][TY] >= 40))
				{
					// Removal clears only type 1 tiles whose MapData is below 20 or at least 40,
					// and returns 2.
					MapIndex[TX][TY] = 0;
					MapData[TX][TY] = 1;
					result = 2;
				}
				// Tiles are retiled after every mode 0 or 1 call, even when the build or removal
				// above did nothing. Test mode 2 skips this.
				if (TMode == 0 || TMode == 1)
				{
					for (int i = -1; i <= 1; i++)
					{
						for (int j = -1; j <= 1; j++)
						{
							// Only tiles in the 3x3 block for which MapTest returns 1 are retiled,
							// and the central tile itself is one of them.
							if (TX + i < 0 || TY + j < 0 || TX + i >= MapMaxX - 1 || TY + j >= MapMaxY - 1 || MapTest(TX + i, TY + j) != 1)
							{
								continue;
							}
							// An exception from any lookup skips the remaining checks for this
							// tile only, and the assignments already made stay in place.
							try
							{
								// Later matches overwrite earlier ones, so the most specific
								// pattern wins: 4 for a Y neighbour, 5 for an X neighbour, 6 to 9
								// for corners, 12 to 15 for three-way joins and 10 for all four. A
								// tile with no road neighbour keeps its MapData.
								if (MapTest(TX + i, TY + j + 1) == 1)
								{
									MapData[TX + i][TY + j] = 4;
								}
								if (MapTest(TX + i, TY + j - 1) == 1)
								{
									MapData[TX + i][TY + j] = 4;
								}
								if (MapTest(TX + i + 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 5;
								}
								if (MapTest(TX + i - 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 5;
								}
								// Example: roads only at Y-1 and X+1 give 4, then 5, then 6, and
								// no later check matches, so the tile ends as 6.
								if (MapTest(TX + i, TY + j - 1) == 1 && MapTest(TX + i + 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 6;
								}
								if (MapTest(TX + i, TY + j + 1) == 1 && MapTest(TX + i - 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 7;
								}
								if (MapTest(TX + i, TY + j + 1) == 1 && MapTest(TX + i + 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 8;
								}
								if (MapTest(TX + i, TY + j - 1) == 1 && MapTest(TX + i - 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 9;
								}
								if (MapTest(TX + i - 1, TY + j) == 1 && MapTest(TX + i + 1, TY + j) == 1 && MapTest(TX + i, TY + j + 1) == 1)
								{
									MapData[TX + i][TY + j] = 12;
								}
								if (MapTest(TX + i, TY + j - 1) == 1 && MapTest(TX + i, TY + j + 1) == 1 && MapTest(TX + i + 1, TY + j) == 1)
								{
									MapData[TX + i][TY + j] = 13;
								}
								if (MapTest(TX + i - 1, TY + j) == 1 && MapTest(TX + i, TY + j + 1) == 1 && MapTest(TX + i, TY + j - 1) == 1)
								{
									MapData[TX + i][TY + j] = 14;
								}
								if (MapTest(TX + i - 1, TY + j) == 1 && MapTest(TX + i + 1, TY + j) == 1 && MapTest(TX + i, TY + j - 1) == 1)
								{
									MapData[TX + i][TY + j] = 15;
								}
								if (MapTest(TX + i + 1, TY + j) == 1 && MapTest(TX + i - 1, TY + j) == 1 && MapTest(TX + i, TY + j - 1) == 1 && MapTest(TX + i, TY + j + 1) == 1)
								{
									MapData[TX + i][TY + j] = 10;
								}
								// Variant 16 overrides everything when the tile has roads at X+1,
								// X+1/Y-1 and X+2 and none at Y±1, or the mirrored pattern toward
								// -X. Variant 17 below is the same test along Y.
								if (MapTest(TX + i + 1, TY + j) == 1 && MapTest(TX + i + 1, TY + j - 1) == 1 && MapTest(TX + i + 2, TY + j) == 1 && MapTest(TX + i, TY + j - 1) != 1 && MapTest(TX + i, TY + j + 1) != 1)
								{
									MapData[TX + i][TY + j] = 16;
								}
								if (MapTest(TX + i - 1, TY + j) == 1 && MapTest(TX + i - 1, TY + j - 1) == 1 && MapTest(TX + i - 2, TY + j) == 1 && MapTest(TX + i, TY + j - 1) != 1 && MapTest(TX + i, TY + j + 1) != 1)
								{
									MapData[TX + i][TY + j] = 16;
								}
								if (MapTest(TX + i, TY + j + 1) == 1 && MapTest(TX + i - 1, TY + j + 1) == 1 && MapTest(TX + i, TY + j + 2) == 1 && MapTest(TX + i - 1, TY + j) != 1 && MapTest(TX + i + 1, TY + j) != 1)
								{
									MapData[TX + i][TY + j] = 17;
								}
								if (MapTest(TX + i, TY + j - 1) == 1 && MapTest(TX + i - 1, TY + j - 1) == 1 && MapTest(TX + i, TY + j - 2) == 1 && MapTest(TX + i - 1, TY + j) != 1 && MapTest(TX + i + 1, TY + j) != 1)
								{
									MapData[TX + i][TY + j] = 17;
								}
							}
							catch (Exception)
							{
							}
						}
					}
				}
			}
			// Returns 0 for no change or a failed test, 1 when a road can be or was placed, and 2
			// when one was removed.
			return result;
		}
		/// <summary>
		/// Returns 1 when the time, reduced modulo 48, lies in the half-open window from TStart to
		/// TEnd, and 0 otherwise. A negative time stays negative after %, and equal TStart and TEnd
		/// always give 0.
		/// </summary>
		public int TimeNittei(int TTimeDay, int TStart, int TEnd)
		{
			TTimeDay %= 48;
			int result = 0;
			// When TStart is greater than TEnd the window wraps past the end of the day. Example:
			// TStart 44, TEnd 4 and time 50 reduce to 2, which gives 1.
			if ((TStart < TEnd && TTimeDay % 48 >= TStart && TTimeDay % 48 < TEnd) || (TStart > TEnd && (TTimeDay % 48 >= TStart || TTimeDay % 48 < TEnd)))
			{
				result = 1;
			}
			return result;
		}
		/// <summary>
		/// カメラを先にして、ポインタがカメラ外に出ないように調整する
		/// </summary>
		public static void SetCursorCamera()
		{
			// The camera is kept, and the pointer is moved to the point that centres it on screen:
			// CameraX plus half of GameWidth, and the same for Y.
			if (CameraX != PointerX - GameWidth / 2)
			{
				PointerX = CameraX + GameWidth / 2;
			}
			if (CameraY != PointerY - GameHeight / 2)
			{
				PointerY = CameraY + GameHeight / 2;
			}
		}
		/// <summary>
		/// ポインターに基づいて、カメラをうごかす
		/// </summary>
		public static void CameraControl()
		{
			DebugCode = 10005;
			// This is the inverse of SetCursorCamera: the camera moves so the pointer sits at the
			// centre of the view.
			CameraX = PointerX - GameWidth / 2;
			CameraY = PointerY - GameHeight / 2;

		}
	}
}
