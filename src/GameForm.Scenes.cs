/*
 * Sets up scenes, checks building placement, spawns map objects and enrols residents for the
 * GameForm partial class, all through shared GameForm fields. StartScene clears every per-scene
 * timer, index and human slot. It then branches on TMode to set the scene mode, time limit, music
 * and scene graphic, and switches ModeForm to 34. CheckBuild reads the pointer's map tile and the
 * selected building to return a placement code. CallAnimal turns map coordinates into screen
 * coordinates for a new object in the first free slot. CallNyugakuZyumin picks a resident and the
 * first class with a free seat, then hands both to AddHuman.
 */
using UnityEngine;
namespace form {
	public partial class GameForm : MyFormBase {
		/// <summary>
		/// シーンの開始
		/// </summary>
		internal static void StartScene(int TMode, int TIndex) {
			// Every scene index is set to -1 here, so only the one matching TMode below is left
			// valid after the call.
			FormTime = 0; // シーンが開始して経過
			SceneTime = 0; // シーンが開始して経過
			ZyugyoIndex = -1;
			GyouziIndex = -1;
			KadaiIndex = -1;
			ChosenIndex = -1;
			SceneTime = 0;
			SceneMode = 0;
			SceneHome = -1;
			SceneKouchoLeft = 0; 
			SceneKouchoRight = 0;
			SceneHumanBack = 0;
			SceneCount = 0; 
			SceneGokaku = 0; 
			SceneTimeNow = 0;
			SceneTimeMax = 0;
			SceneArchLeft = 0;
			SceneArchRight = 0;
			SceneZenmenHumanY = 0;
			SceneStringTime = -1;
			SceneStringMode = 0;
			SceneStringMemo = string.Empty;
			EventStringCenter=1;
			HumanSceneMax = 0;
			// SceneSpot entries are reset to -1, the same empty value that HumanSceneSpot gets
			// below.
			for (int i=0; i<SceneSpot.Length; i++) {
				SceneSpot[i]=-1;
			}
			// 授業毎の上昇値をリセット
			for (int i=0; i<ZyugyoUpKenkyu.Length; i++) {
				ZyugyoUpKenkyu[i]=0;
				ZyugyoUpTime[i]=0;
			}
			// Only the first HumanMax rows of HumanPlusPara are cleared.
			for (int i=0; i<HumanMax; i++) {
				for (int j=0; j<HumanPlusPara[i].Length; j++) {
					HumanPlusPara[i][j]=0;
				}
			}
			// Each human slot starts at X -200 with HumanSceneHuman -1 and speed 8, whether or not
			// a human is later placed in it.
			for (int i=0; i<HumanSceneX.Length; i++) {
				HumanSceneX[i] = -200;
				HumanSceneY[i] = 0;
				HumanScenePX[i] = -200;
				HumanScenePY[i] = 0;
				HumanSceneHuman[i] = -1; // インデックスね
				HumanSceneFaceG[i] = 0; // 顔画像ね
				HumanSceneBodyG[i] = 0; // 体画像ね
				HumanSceneMode[i] = 0; //  シーンのモード
				HumanSceneWalk[i] = 0;
				HumanSceneTime[i] = 0; //  シーンのモード
				HumanSceneSpeed[i] = 8; // 歩く想定スピード
				HumanSceneSpot[i] = -1; // どこに行こうとしているか
				HumanSceneFukiIndex[i] = 0;
				HumanSceneFukiTime[i] = 0; // フキダシが現れてからの時間
				HumanSceneFukiMode[i] = 0; // どのふきだしを出すかのモード
				HumanSceneFukiPlus[i] = 0; // どのふきだしのずれ
				HumanSceneFukiY[i] = 0; // フキダシ位置Y
				// The inner bound uses row 0's length, so every HumanSceneUpTime row is assumed to
				// be at least that long.
				for (int j=0; j<HumanSceneUpTime[0].Length; j++) {
					HumanSceneUpTime[i][j] = 0; // 研究値のポイント入手感覚
				}
			}
			FormPageNow = 0;
			// フォームモードごとの初期化地点はここから
			if (TMode == 0) { // 授業系です
				ZyugyoIndex = TIndex;
				SceneMode = ZyugyoScene[ZyugyoIndex];
				SceneTimeMax = ZyugyoTimeMax[ZyugyoIndex];
				SceneTimeNow = 1;
				// Only scene mode 10 starts BGM 7 through SoundPlay(0, ...). Other modes call
				// SoundPlay(1, 15) and leave SoundBGM unchanged.
				if (SceneMode == 10) {
					SoundBGM = 7;
					SoundPlay(0,SoundBGM);
				} else {
					SoundPlay(1, 15);
				}
				SceneGraph = ZyugyoGraph[ZyugyoIndex];
				// 画像の場合は結構こっち
				EventGChange(4,SceneGraph);
				ModeForm = 34;
			} else if (TMode == 1) { // 行事系です
				GyouziIndex = TIndex;
				SceneMode = GyouziScene[GyouziIndex];
				SceneGraph = GyouziGraph[GyouziIndex];
				// 画像の場合は結構こっち
				EventGChange(4,SceneGraph);
				ModeForm = 34;
				// GyouziPoint picks the music and which Scene flags get set. A value other than 9,
				// 11, 13 or 14 keeps the current music and leaves every flag at 0.
				if (GyouziPoint[GyouziIndex] == 9) { // 放課後
					SoundBGM = 4;
					SoundPlay(0,SoundBGM);
					SceneArchLeft = 1;
					SceneArchRight = 1;
					SceneKouchoLeft = 1;
					SceneHumanBack = 1;
				}
				if (GyouziPoint[GyouziIndex] == 11) { // 体育祭
					SoundBGM = 3;
					SoundPlay(0,SoundBGM);
					SceneArchLeft = 1;
					SceneArchRight = 1;
					SceneKouchoRight = 1;
					SceneHumanBack = 1;
				}
				if (GyouziPoint[GyouziIndex] == 13) { // ハロウィーン
					SoundBGM = 7;
					SoundPlay(0,SoundBGM);
				}
				if (GyouziPoint[GyouziIndex] == 14) { // 創立記念日
					SoundBGM = 3;
					SoundPlay(0,SoundBGM);
				}
			} else if (TMode == 2) { // 課題系 制限時間で無駄研究値がどれだけ喪失するか決めます
				// Task scenes always get a 120 time limit and scene mode 7, whatever task is
				// chosen.
				SoundBGM = 2;
				SoundPlay(0,SoundBGM);
				KadaiIndex = TIndex;
				SceneTimeMax = 120;
				SceneTimeNow = 1;
				SceneMode = 7;
				KadaiChosenMax++;
				EventMonthCall[8]++;
				KadaiSuccessOK = 0;
				// CallHuamnKadaiPer is called separately for the print and for the roll. Success
				// needs the rate to exceed Rndm(100), so a rate of 70 succeeds on a roll of 69 or
				// less.
				Print(LT("予想成功率 <0> <1>%",ZyuminName[HumanZyumin[HumanIndex]]+"\t"+CallHuamnKadaiPer(HumanIndex,KadaiIndex)));
				if (CallHuamnKadaiPer(HumanIndex,KadaiIndex) > Rndm(100)) {
					KadaiSuccessOK = 1;
				}
				// KadaiChosenMax was just incremented, so the task started while it was 0 always
				// succeeds.
				if (KadaiChosenMax == 1) {
					KadaiSuccessOK=1;
				}
				if (KadaiSuccessOK == 1) {
					EventMonthCall[7]++;
					EventCall[51]++; // 教師 課題成功数※ユメの数
				}
				SceneGraph = KadaiGraph[KadaiIndex];
				// 画像の場合は結構こっち
				EventGChange(4,SceneGraph);
				ModeForm = 34;
			} else if (TMode == 3) { // クエスト提案
				SoundBGM = 2;
				SoundPlay(0,SoundBGM);
				ChosenIndex = TIndex;
				SceneTimeMax = 120;
				SceneMode = 12;
				// Quest proposals skip the rate and take Rndm(2) directly as the success flag.
				// Their graphic is fixed at 17.
				KadaiSuccessOK = Rndm(2);
				SceneGraph = 17;
				// 画像の場合は結構こっち
				EventGChange(4,SceneGraph);
				ModeForm = 34;
			}
			// Graphic 3 lifts SceneZenmenHumanY to 137 whichever mode picked it.
			if (SceneGraph==3) {
				SceneZenmenHumanY=137;
			}
		}
		/// <summary>
		/// 建築物が建設可能かどうか
		/// </summary>
		public int CheckBuild() {
			// Later checks overwrite earlier ones, so the last failing check wins. For example, a
			// terrain failure (3) on a building at its limit returns 5. 6 and 7 come from the edge
			// rules at the end.
			int returnInt = 0; // 0が問題なし・2が高低差・3が地形・4が範囲外
			// Every footprint tile must have this anchor height and be a multiple of 20. For the
			// anchor tile itself only the %20 test can fail.
			int TakasaTmp = MapTakasa[PointX][PointY];
			// A tile is usable when MapIndex is 0, or MapIndex is 1 with MapData in 100–119 or
			// 140–159.
			if (MapIndex[PointX][PointY] == 0 || (MapIndex[PointX][PointY] == 1 
				&& ((MapData[PointX][PointY] >= 100 && MapData[PointX][PointY] < 120) || (MapData[PointX][PointY] >= 140 && MapData[PointX][PointY] < 160)))) {
				//地形に問題がないので条件なし
				if (MapTakasa[PointX][PointY]%20!=0 || MapTakasa[PointX][PointY]!=TakasaTmp) {
					returnInt = 2;
				}
			} else {
				returnInt = 3;
			}
			// 描画地点の右がつぶれているか調べる
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1 ||
				KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
				if (PointX-1 >= 2 && PointY >= 2 && PointX-1 < MapMaxX-2 && PointY < MapMaxY-2) {
					if (MapIndex[PointX-1][PointY] == 0 || (MapIndex[PointX-1][PointY] == 1 
						&& ((MapData[PointX-1][PointY] >= 100 && MapData[PointX-1][PointY] < 120) || (MapData[PointX-1][PointY] >= 140 && MapData[PointX-1][PointY] < 160)))) {
						//地形に問題がないので条件なし
						if (MapTakasa[PointX-1][PointY]%20!=0 || MapTakasa[PointX-1][PointY]!=TakasaTmp) {
							returnInt = 2;
						}
					} else {
						returnInt = 3;
					}
				} else {
					returnInt = 4;
				}
			}
			// 描画地点の左がつぶれているか調べる
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2 ||
				KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
				if (PointX >= 2 && PointY-1 >= 2 && PointX < MapMaxX-2 && PointY-1 < MapMaxY-2) {
					if (MapIndex[PointX][PointY-1] == 0 || (MapIndex[PointX][PointY-1] == 1 
						&& ((MapData[PointX][PointY-1] >= 100 && MapData[PointX][PointY-1] < 120) || (MapData[PointX][PointY-1] >= 140 && MapData[PointX][PointY-1] < 160)))) {
						//地形に問題がないので条件なし
						if (MapTakasa[PointX][PointY-1]%20!=0 || MapTakasa[PointX][PointY-1]!=TakasaTmp) {
							returnInt = 2;
						}
					} else {
						returnInt = 3;
					}
				} else {
					returnInt = 4;
				}
			}
			// 描画地点の正面がつぶれているか調べる
			if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
				if (PointX-1 >= 2 && PointY-1 >= 2 && PointX-1 < MapMaxX-2 && PointY-1 < MapMaxY-2) {
					if (MapIndex[PointX-1][PointY-1] == 0 || (MapIndex[PointX-1][PointY-1] == 1 
						&& ((MapData[PointX-1][PointY-1] >= 100 && MapData[PointX-1][PointY-1] < 120) || (MapData[PointX-1][PointY-1] >= 140 && MapData[PointX-1][PointY-1] < 160)))) {
						//地形に問題がないので条件なし
						if (MapTakasa[PointX-1][PointY-1]%20!=0 || MapTakasa[PointX-1][PointY-1]!=TakasaTmp) {
							returnInt = 2;
						}
					} else {
						returnInt = 3;
					}
				} else {
					returnInt = 4;
				}
			}
			// A negative KentikuBillMax means no limit. Otherwise, reaching it in KaishaPListMax
			// for this pointer gives 5.
			if (KentikuBillMax[KentikuPointIndex[PointerIndex]] >= 0
				&& KaishaPListMax[PointerIndex] >= KentikuBillMax[KentikuPointIndex[PointerIndex]]) {
				returnInt = 5;
			}
			// Mode 6 buildings with point 18 may sit only on rows Y 2 or MapMaxY-3. Those with
			// point 19 may sit only on columns X 2 or MapMaxX-3.
			if (KentikuMode[KentikuPointIndex[PointerIndex]] == 6) {
				if (KentikuPoint[KentikuPointIndex[PointerIndex]] == 18) {
					// 縦のみ
					if (PointY == 2 || PointY == MapMaxY-3) {
					} else {
						returnInt = 6; // 左右は配置禁止
					}
				} else if (KentikuPoint[KentikuPointIndex[PointerIndex]] == 19) {
					// 横のみ
					if (PointX == 2 || PointX == MapMaxX-3) {
					} else {
						returnInt = 7; // 上下は配置禁止
					}
				}
			}
			return returnInt;
		}
		/// <summary>
		/// 給食機、宣伝カーの生成
		/// </summary>
		public void CallAnimal(int TMode, int x, int y) {
			// If no slot has ObjecEnabled 0, ObjecIndex stays -1 and nothing is created.
			ObjecIndex = -1; // オブジェクトインデックス
			for (int i=0; i<ObjecEnabled.Length; i++) {
				if (ObjecEnabled[i] == 0) { // 空いているオブジェクトを選ぶ
					ObjecIndex = i;
					break;
				}
			}
			if (ObjecIndex >= 0) {
				ObjecEnabled[ObjecIndex] = 1;
				ObjecVisible[ObjecIndex]=1; // とにかく出す
				ObjecBill[ObjecIndex]=0; // 今のところ関係ないかと
				// Each X step moves 30 right and 15 down, each Y step 30 left and 15 down, and
				// every 20 height units lifts by 15. For x=5, y=3, height 40 this gives X 80 and Y
				// 93.
				ObjecX[ObjecIndex] = (short)(x*30 - (y-1)*30 - 32 + 22); // マップ座標からの計算
				ObjecY[ObjecIndex] = (short)(x*15 + (y-1)*15 - 7 - MapTakasa[x][y]/20*15 + 25); // マップ座標からの計算
				ObjecCX[ObjecIndex] = 0;
				ObjecCY[ObjecIndex] = 0;
				// A TMode other than 0 or 1 leaves kind and size at whatever the slot last held.
				if (TMode == 0) {
					ObjecSyurui[ObjecIndex]=30;
					ObjecWX[ObjecIndex]=18;
					ObjecWY[ObjecIndex]=18;
				} else if (TMode == 1) {
					ObjecSyurui[ObjecIndex]=31;
					ObjecWX[ObjecIndex]=26;
					ObjecWY[ObjecIndex]=18;
				}
				ObjecSY[ObjecIndex]=0;
				// ObjecMax is kept one past the highest slot ever used.
				if (ObjecMax <= ObjecIndex) {ObjecMax = ObjecIndex+1;}
				ObjecRefresh = 1;
			}
		}
		/// <summary>
		/// 校長先生からの指名での入学イベント
		/// </summary>
		public int CallNyugakuZyumin(int TZyuminIndex, int TGakunen) { // TgakunenはSTGakunen
			// The result is AddHuman's return, or -1 when no resident or no free seat was found.
			int returnInt; // ZryuminIndexを返します
			int i, j, k;
			int nowZyuminIndex = -1;
			int geiultu = -1;
			// A named resident is used only with ZyuminEnabled 2 and ZyuminSyurui 0; otherwise
			// nothing is added.
			if (TZyuminIndex >= 0) {
				// 指名された住民
				if (ZyuminEnabled[TZyuminIndex] == 2 && ZyuminSyurui[TZyuminIndex] == 0) {
					geiultu = TZyuminIndex;
				}
			} else {
				int[] danjyoCount = new int[2];
				// 学年の男子女子の人数を数える
				for (i=0;i<HumanMax;i++) {
					if (HumanEnabled[i] > 0 && HumanSyurui[i]==0 && HumanClass[i]/10 == TGakunen) {
						// Class/10 gives the grade, and ZyuminSeibetu must be 0 or 1 to index
						// danjyoCount.
						danjyoCount[ZyuminSeibetu[HumanZyumin[i]]]++;
					}
				}
				int bType = 0; // 探す性別
				// 今の状況で男子比率を見てみます
				j = 0;
				if (danjyoCount[0] + danjyoCount[1]>0) {
					// j is the male percentage. With 3 boys and 2 girls it is 60, so a SchoolBoy
					// of 50 looks for a girl. An empty grade gives 0 and looks for a boy whenever
					// SchoolBoy is above 0.
					j = danjyoCount[0]*100/(danjyoCount[0]+danjyoCount[1]);
				}
				// 現在の人数の男女比を調べる
				Print((TGakunen+1)+"年の男性比率 "+j+"％");
				if (j<SchoolBoy) { // 男子が不足していれば男子を探す
					bType = 0; 
				} else {
					bType = 1; 
				}
				// If no resident is eligible and undeferred, residents in state 4 with a positive
				// ZyuminNextYear and an allowed rank are put back to state 2.
				TListMax = 0;
				for (i=0;i<ZyuminMax;++i) {
					if (ZyuminEnabled[i] == 2 && ZyuminSyurui[i] == 0 && ZyuminNextYear[i] == 0 && ZyuminRank[i] <= SchoolStar) {
						TListMax++;
					}
				} // 候補となっているリスト
				if (TListMax==0) { // 候補がいなければ待機中の住民を戻す
					for (i=0;i<ZyuminMax;++i) {
						if (ZyuminEnabled[i] == 4 &&  ZyuminNextYear[i]>0 && ZyuminRank[i] <= SchoolStar) {
							ZyuminNextYear[i]=0;
							ZyuminEnabled[i]=2;
						}
					}
				}
				ListMax = 0;
				for (i=0;i<ZyuminMax;++i) {
					if (ZyuminEnabled[i] == 2 && ZyuminSyurui[i] == 0 && ZyuminRank[i] <= SchoolStar) {
						if ((bType == 0 && ZyuminSeibetu[i]==0) // 男子
						|| (bType == 1 && ZyuminSeibetu[i]==1) // 女子
						|| bType == 2
						) {
							List[ListMax++] = i;
						}
					}
				}
				// With nobody of the wanted gender, the list is rebuilt once for the other gender.
				if (ListMax==0) { // もし見つからなかったらもう片方の種類になると再チャレンジ
					if (bType==0 || bType == 1) {
						bType = 1-bType; // 結局0か1には変わりない
						ListMax = 0;
						for (i=0;i<ZyuminMax;++i) {
							if (ZyuminEnabled[i] == 2 && ZyuminSyurui[i] == 0 && ZyuminRank[i] <= SchoolStar) {
								if ((bType == 0 && ZyuminSeibetu[i]==0) // 男子
								|| (bType == 1 && ZyuminSeibetu[i]==1) // 女子
								|| bType == 2
								) {
									List[ListMax++] = i;
								}
							}
						}
					}
				}
				if (ListMax==0) {
					Print("候補がいない");
				}
				if (ListMax > 0) {
					geiultu = List[Rndm(ListMax)];
				}
				// Until resident 0 reaches ZyuminEnabled 3, it is forced to state 2 and replaces
				// the random pick.
				if (ZyuminEnabled[0] !=3) {
					ZyuminEnabled[0]=2;
					ZyuminNextYear[0]=0;
					geiultu = 0; // 主人公がまだ入学していなければ主人公を優先
				}
			}
			int bNewIndex = -1;
			// Classes are tried from TGakunen*10+1 upward. For grade 1 that is 11, 12 and so on,
			// and the first class building (KentikuMode 1) with a -1 seat wins.
			for (k=0;k<SchoolGakunenMax;k++) {
				for (i=0;i<BillMax;++i) {
					if (BillEnabled[i] > 0 && KentikuMode[BillKentiku[i]] == 1 && BillClass[i] == TGakunen*10+1+k) {
						for (j=0;j<BillInMax[i];j++) {
							if (BillHuman[i][j] == -1) {
								bNewIndex = i;
								break;
							}
						}
					}
					if (bNewIndex >= 0) {break;}
				}
				if (bNewIndex >= 0) {break;}
			}
			// AddHuman gets the resident's ZyuminPoint and the class number of the chosen
			// building.
			if (geiultu >= 0 && bNewIndex >= 0) { // あとはごうせい
				Print(BillName[bNewIndex]+" "+BillClass[bNewIndex]+" へ人の追加を実行");
				nowZyuminIndex = AddHuman(ZyuminPoint[geiultu],0,0,BillClass[bNewIndex]);
			}
			if (geiultu<0) {
				Print("住民が見つからず");
			}
			if (bNewIndex<0) {
				Print("クラスが見つからず");
			}
			returnInt = nowZyuminIndex;
			return returnInt;
		}
	} // class end
} // namespace end
