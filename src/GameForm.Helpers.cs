using kairo.unity.ui;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// 土地の値段: 建物を建てるときにそのマスを片付ける費用で、壊す費用 HakaiCost と同じ (通路なら
		/// 1000、何も無ければ 0)。
		/// </summary>
		public int MapNedan(int TX, int TY)
		{
			return HakaiCost(TX, TY);
		}

		/// <summary>
		/// 周囲の土地: (TX, TY) を中心とする 3x3 のマスのうち、マップの縁 2 マスより内側にあって空き地
		/// (CheckBuild が建てられるとする土地: MapIndex 0、または MapIndex 1 で MapData が 100～119 か
		/// 140～159) のマスの数。9 ならまわりごと持ち上げられる。
		/// </summary>
		internal static int TakasaSyuui(int TX, int TY)
		{
			int count = 0;
			for (int y = TY - 1; y <= TY + 1; y++)
			{
				for (int x = TX - 1; x <= TX + 1; x++)
				{
					if (x >= 2 && y >= 2 && x < MapMaxX - 2 && y < MapMaxY - 2)
					{
						if (MapIndex[x][y] == 0 || (MapIndex[x][y] == 1
							&& ((MapData[x][y] >= 100 && MapData[x][y] < 120) || (MapData[x][y] >= 140 && MapData[x][y] < 160))))
						{
							count++;
						}
					}
				}
			}
			return count;
		}

		/// <summary>人を描く (オーラなし)。</summary>
		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int pose)
		{
			DrawHuman(g, x, y, face, body, pose, 0);
		}

		/// <summary>
		/// 人を描く。(x, y) は人の 16x29 の当たり枠の左上。人の絵の画像は無いので四角で描く: 体 (服)
		/// の色は body、髪の色は face で決まり、pose % 3 の歩みで足が動く。fire が 1 以上ならオーラの
		/// 枠を付ける。
		/// </summary>
		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int pose, int fire)
		{
			int step = pose % 3;
			// 服
			g.SetColor(60 + body * 37 % 160, 70 + body * 53 % 150, 90 + body * 71 % 130);
			g.FillRect(x + 4, y + 11, 8, 12);
			// 足
			g.SetColor(60, 50, 40);
			g.FillRect(x + 5, y + 23, 2, step == 1 ? 4 : 6);
			g.FillRect(x + 9, y + 23, 2, step == 2 ? 4 : 6);
			// 顔
			g.SetColor(250, 220, 190);
			g.FillRect(x + 4, y + 2, 8, 9);
			// 髪
			g.SetColor(40 + face * 29 % 120, 30 + face * 17 % 80, 20 + face * 11 % 60);
			g.FillRect(x + 3, y, 10, 4);
			if (fire > 0)
			{
				g.SetColor(255, 230, 80);
				g.DrawRect(x, y - 2, 16, 31);
			}
		}

		/// <summary>
		/// 建物の上に重ねる人の影 (呼ぶ側が半透明の描き方にしてから呼ぶ): 人と同じ形を描く。
		/// </summary>
		public static void DrawHuman2(Graphics g, int x, int y, int face, int body, int pose, int fire)
		{
			DrawHuman(g, x, y, face, body, pose, fire);
		}

		/// <summary>
		/// AddEvent で予定されたイベントを行う。毎フレーム呼ばれ、予定の数を EventMax に置く (EventMax が
		/// 0 でない間は MainProcess の日々の進行が止まる)。ゲーム画面が空いているとき (MainMode 0、
		/// ModeForm・ModeMenu・PanelMode が 0、建築モードでない) に先頭のイベントを 1 つ取り出し、残りを
		/// 前に詰めてから行う。画面 (場面、記録、会話) を出すイベントはそこで止まり、閉じると次に進む。
		/// 文が code に無いイベント (6 ヘルプ、7 新聞) や、呼ぶ側が知らせを出し終えているイベントは
		/// 取り出すだけ。
		/// </summary>
		public void DoEvent()
		{
			// AddEvent fills the first free slot and each event taken moves the rest forward, so the
			// queue is packed from slot 0.
			EventMax = 0;
			while (EventMax < EventMode.Length && EventMode[EventMax] != 0)
			{
				EventMax++;
			}
			if (EventMax == 0 || MainMode != 0 || ModeForm != 0 || ModeMenu != 0 || PanelMode != 0 || PointerMode == 1)
			{
				return;
			}
			int TMode = EventMode[0];
			int TTemp = EventTemp[0];
			int TTemp2 = EventTemp2[0];
			for (int i = 0; i < EventMode.Length - 1; i++)
			{
				EventMode[i] = EventMode[i + 1];
				EventTemp[i] = EventTemp[i + 1];
				EventTemp2[i] = EventTemp2[i + 1];
			}
			EventMode[EventMode.Length - 1] = 0;
			EventTemp[EventMode.Length - 1] = 0;
			EventTemp2[EventMode.Length - 1] = 0;
			EventMax--;

			if (TMode == 2)
			{
				//試験結果発表
				CallSikenNext();
			}
			else if (TMode == 3)
			{
				//転校生: TTemp 学年に生徒を招く
				int human = CallNyugakuZyumin(-1, TTemp);
				if (human >= 0)
				{
					AddMessage(0, 0, LT("<0>が入学しました", Seibetu(HumanZyumin[human], ZyuminName[HumanZyumin[human]])));
				}
			}
			else if (TMode == 4)
			{
				//休みの行事: 休み TTemp (GakuenSeason - 10) はカレンダーの行事 1～3 から始まる
				if (TTemp >= 0 && TTemp <= 2)
				{
					StartScene(1, GyouziPointIndex[1 + TTemp]);
				}
			}
			else if (TMode == 5)
			{
				//研究完成
				KentikuEnabled[KenkyuIndex] = 3;
				AddMessage(0, 0, LT("『<0>』の研究が完了しました", KentikuName[KenkyuIndex]));
			}
			else if (TMode == 9)
			{
				//卒業式 (カレンダーの行事 9)
				StartScene(1, GyouziPointIndex[9]);
			}
			else if (TMode == 10)
			{
				//学園祭 (カレンダーの行事 11)。新しい学園の最初のイベントでもあり、そこで★1の学園になる。
				if (SchoolStar == 0)
				{
					SchoolStar = 1;
				}
				StartScene(1, GyouziPointIndex[11]);
			}
			else if (TMode == 11)
			{
				//入学祭 (カレンダーの行事 12)
				StartScene(1, GyouziPointIndex[12]);
			}
			else if (TMode == 12 && TTemp == 4)
			{
				//個人研究成功: 課題 TTemp2 が選べるようになる
				if (KadaiEnabled[TTemp2] == 1)
				{
					KadaiEnabled[TTemp2] = 2;
					AddMessage(0, 0, LT("新しい課題『<0>』", KadaiName[TTemp2][0]));
				}
			}
			else if (TMode == 13 && TTemp == 6)
			{
				//訪問者: 住民 TTemp2 が入学の候補になる
				if (ZyuminEnabled[TTemp2] == 1)
				{
					ZyuminEnabled[TTemp2] = 2;
					AddMessage(0, 0, LT("<0>が訪ねてきました", ZyuminName[TTemp2]));
				}
			}
			else if (TMode == 13 && TTemp == 7)
			{
				//幻の逸材: 教員 TTemp2 の教える力が上がる
				if (HumanEnabled[TTemp2] > 0)
				{
					EventCall[58] = 0;
					HumanIndex = TTemp2;
					ZyuminIndex = HumanZyumin[TTemp2];
					CallEndPointUp();
				}
			}
			else if (TMode == 14)
			{
				//学園の評価が上がる
				SchoolStar++;
				AddMessage(0, 0, LT("学園の評価が★<0>になりました", SchoolStar));
			}
			else if (TMode == 15)
			{
				//最後の年が終わった: 記録の画面
				CallSaveGamen();
			}
			else if (TMode == 18)
			{
				//施設のレベルアップ: 同じ施設の予定が重なることがあるので、条件を見直してから上げる
				int k = TTemp;
				if (KentikuLevel[k] <= 4 && KentikuLvUpRaikyaku[k][KentikuLevel[k] - 1] <= KentikuRaikyaku[k])
				{
					KentikuLevel[k]++;
					AddMessage(0, 0, LT("<0> がレベル<1>になりました", KentikuName[k] + "\t" + KentikuLevel[k]));
				}
			}
			else if (TMode == 19)
			{
				if (TTemp == 0)
				{
					//カレンダーの行事 15
					StartScene(1, GyouziPointIndex[15]);
				}
				else if (ZyugyoZikkoIndex >= 0)
				{
					//授業
					StartScene(0, ZyugyoZikkoIndex);
				}
			}
		}
	}
}
