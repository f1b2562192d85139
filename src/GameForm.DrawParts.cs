/*
 * Part of the GameForm partial class that draws the game's screens and keeps some of its
 * bookkeeping. It draws speech balloons, falling petals, money amounts built digit by digit from
 * sprite cells in imgMain, event animations, framed windows, boxes and scroll bars. It also
 * changes state and soft-key labels, computes research and demolition costs, posts money to the
 * SyusiList ledger and Shikin, sets the season from TimeDay, and counts friends. Most routines
 * read and write static fields declared elsewhere in the class, so all callers share one global
 * state. DrawEvent advances its counters on every call, so each extra call per frame speeds up its
 * animation.
 */
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using java.lang;

namespace form
{
	public partial class GameForm:MyFormBase
	{
		public void _draw2(Graphics g)
		{
		}

		// 吹き出しの描画
		public static void DrawFuki(Graphics g, int tx, int ty, int TFuki)
		{
			// fukiText is indexed by TFuki - 10, so balloon ids start at 10; for example, TFuki 24
			// picks entry 14. The colours are packed integers handed straight to Balloon.
			Balloon b = new Balloon(LT(fukiText[TFuki - 10]), -15972869);
			// Only these five text entries switch to the second packed text colour; every other
			// entry keeps Balloon's default text colour.
			if (TFuki - 10 == 14 || TFuki - 10 == 71 || TFuki - 10 == 73 || TFuki - 10 == 74 || TFuki - 10 == 87)
			{
				b.TextColor = -51144;
			}
			b.Draw(g, tx, ty + 21);
			return;
		}

		// 吹き出しの描画
		public static void DrawFuki2(Graphics g, int tx, int ty, int TFuki)
		{
			// The body is identical to DrawFuki, so both methods draw the same balloon for the
			// same arguments.
			Balloon b = new Balloon(LT(fukiText[TFuki - 10]), -15972869);
			if (TFuki - 10 == 14 || TFuki - 10 == 71 || TFuki - 10 == 73 || TFuki - 10 == 74 || TFuki - 10 == 87)
			{
				b.TextColor = -51144;
			}
			b.Draw(g, tx, ty + 21);
			return;
		}

		// さくらの花びらを描画
		public static void DrawSakura(Graphics g, int TMode)
		{
			// A petal slot is drawn only while its timer is positive and its layer flag equals
			// TMode, so each call draws one layer. Positions are stored in tenths of a pixel and
			// divided by 10 here.
			for (int c = 0; c < TitleSakuraTime.Length; c++)
			{
				if (TitleSakuraTime[c] > 0 && TitleSakuraOmote[c] == TMode)
				{
					// Time/9 % 6 cycles through six 8x8 cells, changing every 9 ticks (54 per
					// cycle). For example, time 20 gives 2/6 → frame 2 → cell (228,118). Frames 0
					// and 4 share a cell, as do frames 1 and 3.
					if (TitleSakuraTime[c] / 9 % 6 == 0)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 220, 118, 8, 8);
					}
					else if (TitleSakuraTime[c] / 9 % 6 == 1)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 220, 127, 8, 8);
					}
					else if (TitleSakuraTime[c] / 9 % 6 == 2)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 228, 118, 8, 8);
					}
					else if (TitleSakuraTime[c] / 9 % 6 == 3)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 220, 127, 8, 8);
					}
					else if (TitleSakuraTime[c] / 9 % 6 == 4)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 220, 118, 8, 8);
					}
					else if (TitleSakuraTime[c] / 9 % 6 == 5)
					{
						g.DrawImage(imgEvent[1], TitleSakuraX[c] / 10, TitleSakuraY[c] / 10, 228, 127, 8, 8);
					}
				}
			}
			return;
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		public override bool Finish()
		{
			base.Finish();
			// After base cleanup, a garbage collection is requested; the method reports success
			// unconditionally.
			JSystem.Gc();
			return true;
		}

		public void ChangeState(int state)
		{
			// Soft labels are set from the new state before frame_ and dialog_ are reset, so the
			// new state begins at frame 0 with no dialog.
			SetStateSoftLabel(state);
			frame_ = 0;
			dialog_ = null;
			state_ = state;
			return;
		}

		public void SetStateSoftLabel(int state)
		{
			// Each softLabels_ entry holds two indices into AppData.softLabels_, for the left and
			// right keys. A state with a null entry leaves the current labels untouched.
			int[] labels = softLabels_[state];
			if (labels == null)
			{
				return;
			}
			int l = labels[0];
			int r = labels[1];
			base.SetSoftLabel(AppData.softLabels_[l], AppData.softLabels_[r], null, null);
			return;
		}

		public static void Print(string t)
		{
			if (Config.PRINT)
			{
				Log.Info(t, null);
			}
			return;
		}

		public static int Rndm(int n)
		{
			// Taking the absolute value of the remainder yields 0..n-1 for positive n. An n of 0
			// throws a division error.
			return JMath.Abs(Rnd.NextInt() % n);
		}

		public int HakaiCost(int TX, int TY)
		{
			int THakai = 0;
			THakai = 0;
			// Map index 1 costs 1000 and index 3 costs 5000; every other index costs nothing.
			if (MapIndex[TX][TY] == 1)
			{
				THakai = 1000;
			}
			else if (MapIndex[TX][TY] == 3)
			{
				THakai = 5000;
			}
			return THakai;
		}

		// 研究の費用
		internal static int KenkyuCost(int TKenIndex, int TM)
		{
			int TKenkyu = 0;
			if (TM < 4)
			{
				// Each SchoolKenMax point adds 10% to the table price. For example, a base of 300
				// with SchoolKenMax 2 gives 300*120/100 = 360. The result is capped at 999.
				TKenkyu = KentikuShort[TKenIndex][TM] * (100 + SchoolKenMax * 10) / 100;
				if (TKenkyu > 999)
				{
					TKenkyu = 999;
				}
			}
			else if (TM == 4)
			{
				// キャンセルの場合
				TKenkyu = KentikuHiyou[TKenIndex] / 2 * (100 + SchoolKenMax * 10) / 100;
			}
			if (TKenkyu < 0)
			{
				TKenkyu = 0;
			}
			return TKenkyu;
		}

		// 会計処理
		internal static void Calcu(long TMoney, int TMode)
		{
			// Row 0 of SyusiList[TMode] accumulates income and row 1 accumulates expenses. All
			// three columns receive the same amount. A zero amount counts as income, and expenses
			// are stored as positive numbers. The ledger adds the int-cast value, while Shikin
			// receives the full long.
			if (TMoney >= 0)
			{
				SyusiList[TMode][0][0] += (int)TMoney;
				SyusiList[TMode][0][1] += (int)TMoney;
				SyusiList[TMode][0][2] += (int)TMoney;
			}
			else
			{
				SyusiList[TMode][1][0] +=  - (int)TMoney;
				SyusiList[TMode][1][1] +=  - (int)TMoney;
				SyusiList[TMode][1][2] +=  - (int)TMoney;
			}
			Shikin += TMoney;
			return;
		}

		// 頭にゼロをつける
		public string AddZero(long TNum, int TKeta)
		{
			string TS = JString.ValueOf(TNum);
			// Pads with leading zeros up to TKeta characters. For example, 7 with width 3 gives
			// "007"; longer strings are returned unchanged.
			if (TS.Length < TKeta)
			{
				int i;
				int j = TKeta - TS.Length;
				for (i = 0; i < j; i++)
				{
					TS = "0" + TS;
				}
			}
			return TS;
		}

		// 季節の変化処理。３ヶ月ごとに季節が変わり、建物のグラフィックも変わる
		internal static void SeadonChange()
		{
			// TimeDay/4 % 12 + 1 gives a month from 1 to 12, four TimeDay units per month. For
			// example, TimeDay 20 → 5 + 1 = 6 → GameSeason 1. Months 12, 1 and 2 map to 3, months
			// 3–5 to 0, and months 9–11 to 2.
			int SeasonTime = TimeDay / 4 % 12 + 1;
			if (SeasonTime <= 2 || SeasonTime >= 12)
			{
				GameSeason = 3;
			}
			else if (SeasonTime >= 3 && SeasonTime <= 5)
			{
				GameSeason = 0;
			}
			else if (SeasonTime >= 6 && SeasonTime <= 8)
			{
				GameSeason = 1;
			}
			else if (SeasonTime >= 9 && SeasonTime <= 11)
			{
				GameSeason = 2;
			}
			// Graphics set 3 is reloaded only when the season differs from the one last loaded,
			// which SeasonGraph remembers. Set 7 is refreshed on every call.
			if (SeasonGraph != GameSeason)
			{
				EventGChange(3, GameSeason);
				SeasonGraph = GameSeason;
			}
			EventGChange(7, GameSeason);
			// In season 3, sets 8–10 load images 11–13; in all other seasons they load 6–8.
			if (GameSeason == 3)
			{
				EventGChange(8, 11);
				EventGChange(9, 12);
				EventGChange(10, 13);
			}
			else
			{
				EventGChange(8, 6);
				EventGChange(9, 7);
				EventGChange(10, 8);
			}
			MapDrawFlag = 0;
			return;
		}

		// 値段を描画する
		// TYen 金額
		// TKigou 記号 0:￥なし 1:￥あり 2:円なし 3:円あり
		// TMode 0:左寄せ 1:右よせ -1:中央
		internal static int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode)
		{
			// Same as the full overload with colour 0.
			return DrawYen(g, x, y, TYen, TKigou, TMode, 0);
		}

		// TColor 0:白 1:黄色 2:赤色 3:黒色
		internal static int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode, int TColor)
		{
			// A negative amount is drawn as its absolute value with iro 0, which moves digit,
			// symbol and separator cells down one 10-pixel row. The yellow and red options apply
			// only to non-negative amounts. The -1 result is reached only when negation leaves the
			// value negative, which for int happens only with int.MinValue.
			int iro = 1;
			if (TYen < 0)
			{
				iro = 0;
				TYen =  - TYen;
			}
			int i;
			int DrawCount = 0;
			int TS1 = 0;
			if (TYen >= 0)
			{
				string TS = JInteger.ToString(TYen);
				// DrawCount reserves symbol width: 10 for the cell at column 131 (TKigou 1), 9 for
				// the cell at column 223 (TKigou 2), and 19 for both (TKigou 3). TS1 is an extra
				// 10 pixels used for placement.
				if (TKigou == 1)
				{
					DrawCount = 10;
					if (Language.GetLanguageCode() != "ja-JP")
					{
						TS1 = 10;
					}
				}
				if (TKigou == 2)
				{
					DrawCount = 9;
				}
				if (TKigou == 3)
				{
					TS1 = 10;
					DrawCount = 19;
				}
				int TX = 0;
				// TMode 1 shifts the start left by the full width so the text ends at x, and -1
				// centres it with an extra 2-pixel shift. Outside ja-JP the width also includes
				// TS1. For example, 12345 with TKigou 1 in ja-JP gives width 5*8+10 = 50 and TX =
				// -50.
				if (TMode == 1)
				{
					if (Language.GetLanguageCode() == "ja-JP")
					{
						TX =  - (TS.Length * 8 + DrawCount);
					}
					else
					{
						TX =  - (TS.Length * 8 + DrawCount + TS1);
					}
				}
				if (TMode ==  - 1)
				{
					if (Language.GetLanguageCode() == "ja-JP")
					{
						TX =  - (TS.Length * 8 + DrawCount) / 2 - 2;
					}
					else
					{
						TX =  - (TS.Length * 8 + DrawCount + TS1) / 2 - 2;
					}
				}
				// In ja-JP the column-131 cell is drawn before the digits; in other languages it
				// is drawn right after the last digit.
				if (TKigou == 1 || TKigou == 3)
				{
					if (TColor == 1 && iro == 1)
					{
						if (Language.GetLanguageCode() == "ja-JP")
						{
							g.DrawImage(imgMain, x + TS1 + TX, y, 131, 123, 9, 10);
						}
						else
						{
							g.DrawImage(imgMain, x + TX + DrawCount + TS.Length * 8, y, 131, 123, 9, 10);
						}
					}
					else if (Language.GetLanguageCode() == "ja-JP")
					{
						g.DrawImage(imgMain, x + TS1 + TX, y, 131, 65 + 10 * (1 - iro), 9, 10);
					}
					else
					{
						g.DrawImage(imgMain, x + TX + DrawCount + TS.Length * 8, y, 131, 65 + 10 * (1 - iro), 9, 10);
					}
				}
				if (TKigou == 2 || TKigou == 3)
				{
					if (TColor == 1 && iro == 1)
					{
						g.DrawImage(imgMain, x + TX, y, 223, 123, 8, 10);
					}
					else
					{
						g.DrawImage(imgMain, x + TX, y, 223, 65 + 10 * (1 - iro), 8, 10);
					}
				}
				// Digits are drawn right to left, with i = 0 being the last character. Every third
				// digit from the right gets a separator on its right edge; for example, 1234567
				// gets marks after 1 and after 4, giving 1,234,567.
				for (i = 0; i < TS.Length; i++)
				{
					int c = JInteger.ParseInt(StringEx.SubstringJ(TS, TS.Length - i - 1, TS.Length - i));
					if (TColor == 1 && iro == 1)
					{
						g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8, y, 140 + 8 * c, 123, 8, 10);
						if (i > 0 && i % 3 == 0)
						{
							g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8 + 6, y + 5, 220, 129, 3, 4);
						}
					}
					else if (TColor == 2 && iro == 1)
					{
						g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8, y, 140 + 8 * c, 133, 8, 10);
						if (i > 0 && i % 3 == 0)
						{
							g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8 + 6, y + 5, 220, 129, 3, 4);
						}
					}
					else if (TColor == 3)
					{
						g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8, y, 140 + 8 * c, 75, 8, 10);
						if (i > 0 && i % 3 == 0)
						{
							g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8 + 6, y + 5, 220, 81, 3, 4);
						}
					}
					else
					{
						g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8, y, 140 + 8 * c, 65 + (1 - iro) * 10, 8, 10);
						if (i > 0 && i % 3 == 0)
						{
							g.DrawImage(imgMain, x + TX + (TS.Length * 8 + DrawCount) - i * 8 - 8 + 6, y + 5, 220, 71 + (1 - iro) * 10, 3, 4);
						}
					}
				}
				// Returns the symbol reserve plus 8 pixels per digit, excluding TS1; for example,
				// 12345 with TKigou 1 returns 50.
				DrawCount += TS.Length * 8;
			}
			else
			{
				DrawCount =  - 1;
			}
			return DrawCount;
		}

		// イベント画面の描画
		internal static void DrawEvent(Graphics g, int x, int y, int TGraph)
		{
			// The background is drawn first, then the clip keeps all animated sprites inside the
			// 180x80 panel. TGraph values other than 0 and 1 draw only the background.
			g.DrawImage(imgEvent[0], x, y, 0, 0, 180, 80);
			// フィールドのクリップかけ
			g.SetClip(x, y, 180, 80);
			if (TGraph == 0)
			{
				// Simple jump physics: the velocity gains 3 per call, and on reaching the ground
				// the jump relaunches at -40. For example, starting from 0: Y -40, then -77, then
				// -111.
				EventJumpY += EventJumpPower;
				EventJumpPower += 3;
				if (EventJumpY >= 0)
				{
					EventJumpPower = -40;
					EventJumpY = 0;
				}
				// The two crowd strips swap vertical order every 10 ticks.
				if (EventTime / 10 % 2 == 0)
				{
					g.DrawImage(imgEvent[0], x, y, 0, 131, 180, 28);
					g.DrawImage(imgEvent[0], x, y + 28, 0, 159, 180, 20);
				}
				else
				{
					g.DrawImage(imgEvent[0], x, y, 0, 159, 180, 20);
					g.DrawImage(imgEvent[0], x, y + 20, 0, 131, 180, 28);
				}
				int[] poseTable = new int[] {0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0, 3, 3, 4, 4, 4, 3, 3, 0, 0, 0, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 2, 1, 0};
				// The table has 37 entries, but the frame runs 0..45, so frames 36–45 clamp to the
				// final idle pose for 20 ticks before the loop restarts.
				int poseFrame = EventTime / 2 % 46;
				if (poseFrame >= poseTable.Length - 1)
				{
					poseFrame = poseTable.Length - 1;
				}
				int pose = poseTable[poseFrame];
				// Four figures stand on each side. Each left figure steps 20 pixels right and 1
				// pixel up per n, and the right side mirrors this from x+160.
				for (int n = 0; n < 4; n++)
				{
					int hx = x + 3 + 20 * n;
					int hy = y + 46 - n;
					if (pose == 0)
					{
						DrawHuman(g, hx, hy, 0, 0, 3);
					}
					else
					{
						g.DrawImage(imgYorokobi, hx - 2, hy - 1, 19 * (pose - 1), 0, 19, 30);
					}
					hx = x + 180 - 20 - 20 * n;
					// Once that resident's ZyuminEnabled entry reaches 3, EventChinpan becomes 1.
					// Nothing here resets it, and it replaces the rightmost figure with a jumping
					// one.
					if (ZyuminEnabled[ZyuminPointIndex[156]] == 3)
					{
						EventChinpan = 1;
					}
					if (n == 0 && EventChinpan == 1)
					{
						g.DrawImage(imgYorokobi, x + 157, y + 72, 38, 28, 18, 2);
						g.DrawImage(imgYorokobi, x + 160, y + EventJumpY / 25, 137, 91, 14, 31);
						// Within 60 units of the ground the landing sprite is used; higher up, the
						// airborne sprite is used.
						if (EventJumpY / 10 >= -6)
						{
							g.DrawImage(imgYorokobi, x + 161, y + 52 + EventJumpY / 10, 123, 114, 13, 21);
						}
						else
						{
							g.DrawImage(imgYorokobi, x + 159, y + 53 + EventJumpY / 10, 121, 92, 16, 20);
						}
					}
					else if (pose == 0)
					{
						DrawHuman(g, hx, hy, 35, 1, 6);
					}
					else
					{
						g.DrawImage(imgYorokobi, hx - 1, hy - 1, 19 * (pose + 3), 30, 19, 30);
					}
				}
				for (int bar = 0; bar < 3; bar++)
				{
					int top = 0;
					// Each bar's counter indexes TEv[0] at counter*30/100, about 0.3 entries per
					// frame; for example, counter 10 → entry 3. Past the end the last entry is
					// held, and a negative counter uses entry 0. top trims the bar from above
					// while its bottom stays at y+80.
					if (EventGraphAnime[bar] >= 0)
					{
						if (TEv[0].Length > EventGraphAnime[bar] * 30 / 100)
						{
							top = TEv[0][EventGraphAnime[bar] * 30 / 100];
						}
						else
						{
							top = TEv[0][TEv[0].Length - 1];
						}
					}
					else
					{
						top = TEv[0][0];
					}
					if (bar == 0)
					{
						g.DrawImage(imgEvent[0], x + 20, y + 30 + top, 0, 81, 43, 50 - top);
					}
					if (bar == 1)
					{
						g.DrawImage(imgEvent[0], x + 68, y + 30 + top, 43, 81, 43, 50 - top);
					}
					if (bar == 2)
					{
						g.DrawImage(imgEvent[0], x + 118, y + 30 + top, 86, 81, 42, 50 - top);
					}
					EventGraphAnime[bar] += 1;
				}
			}
			else if (TGraph == 1)
			{
				// The two figures flip sprites every 5 EventJumpY ticks, with the right one offset
				// by 2. Here EventJumpY is used only as a counter and is incremented at the end.
				g.DrawImage(imgYorokobi, x + 2, y + 48, 15 * (EventJumpY / 5 % 2), 89, 15, 26);
				g.DrawImage(imgYorokobi, x + 159, y + 48, 90 + 15 * ((EventJumpY + 2) / 5 % 2), 89, 15, 26);
				for (int bar = 0; bar < 3; bar++)
				{
					int top = 0;
					if (EventGraphAnime[bar] >= 0)
					{
						if (TEv[0].Length > EventGraphAnime[bar] * 30 / 100)
						{
							top = TEv[0][EventGraphAnime[bar] * 30 / 100];
						}
						else
						{
							top = TEv[0][TEv[0].Length - 1];
						}
					}
					else
					{
						top = TEv[0][0];
					}
					if (bar == 0)
					{
						g.DrawImage(imgEvent[0], x + 28, y + 33 + top, 0, 81, 27, 47 - top);
					}
					if (bar == 1)
					{
						g.DrawImage(imgEvent[0], x + 80, y + 33 + top, 27, 81, 23, 47 - top);
					}
					if (bar == 2)
					{
						g.DrawImage(imgEvent[0], x + 128, y + 33 + top, 50, 81, 23, 47 - top);
					}
					EventGraphAnime[bar] += 1;
				}
				EventJumpY++;
			}
			// クリップ解除
			g.ClearClip();
			// イベントの経過時間
			EventTime++;
		}

		// ガリベンくんを描画
		internal static void DrawGariben(Graphics g, int x, int y, int TTime)
		{
			g.DrawImage(imgGariben, x, y, 0, 0, 32, 17);
			// Steps through 12 poses, two ticks each; face picks a 25-pixel cell at 33+25*face.
			// Steps 5–7 and 9 also draw a small overlay above. For example, TTime 18 → step 9 →
			// face 2 plus the cell at column 169.
			int step = TTime / 2 % 12;
			int face = 0;
			if (step == 0)
			{
				face = 0;
			}
			else if (step == 1)
			{
				face = 1;
			}
			else if (step == 2)
			{
				face = 2;
			}
			else if (step == 3)
			{
				face = 1;
			}
			else if (step == 4)
			{
				face = 3;
			}
			else if (step == 5)
			{
				face = 1;
				g.DrawImage(imgGariben, x + 1, y - 12, 158, 0, 11, 7);
			}
			else if (step == 6)
			{
				face = 2;
				g.DrawImage(imgGariben, x - 2, y - 13, 158, 7, 9, 6);
			}
			else if (step == 7)
			{
				face = 1;
				g.DrawImage(imgGariben, x - 4, y - 7, 158, 13, 6, 4);
			}
			else if (step == 8)
			{
				face = 4;
			}
			else if (step == 9)
			{
				face = 2;
				g.DrawImage(imgGariben, x + 27, y - 13, 169, 0, 10, 8);
			}
			else if (step == 10)
			{
				face = 1;
			}
			else if (step == 11)
			{
				face = 2;
			}
			g.DrawImage(imgGariben, x + 9, y - 11, 33 + 25 * face, 0, 25, 17);
		}

		public void DrawTargetBox(Graphics g, int x, int y, int GWidth, int GHeight)
		{
			// Three nested fills, each moved 1 pixel down-right and shrinking by 2 more. This
			// leaves 1-pixel bands at the top and left and 2-pixel bands at the bottom and right.
			g.SetColor(70, 84, 79);
			g.FillRect(x, y, GWidth, GHeight);
			g.SetColor(160, 177, 240);
			g.FillRect(x + 1, y + 1, GWidth - 3, GHeight - 3);
			g.SetColor(240, 242, 250);
			g.FillRect(x + 2, y + 2, GWidth - 5, GHeight - 5);
		}

		public static void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
		{
			int screenW = 240;
			int screenH = 240;
			// Centres the window in a fixed 240x240 area, with GTop as a vertical offset. For
			// example, a 200x100 window with GTop 0 gets left 20 and top 70.
			int left = screenW / 2 - GWidth / 2;
			int top = screenH / 2 - GHeight / 2 + GTop;
			g.SetColor(62, 36, 0);
			g.FillRect(left - 2, top - 2, GWidth + 5, GHeight + 4);
			g.SetColor(70, 84, 79);
			g.FillRect(left - 2, top - 2, GWidth + 4, GHeight + 3);
			g.SetColor(229, 147, 21);
			g.FillRect(left - 1, top - 1, GWidth + 2, GHeight + 1);
			g.SetColor(226, 178, 112);
			g.FillRect(left, top, GWidth, GHeight - 1);
			g.SetColor(248, 234, 218);
			g.FillRect(left + 1, top + 1, GWidth - 2, GHeight - 3);
			// A 19-pixel title strip comes from imgInterface. The title is anchored at the screen
			// centre, and the colour is reset to black for later drawing.
			g.DrawImage(imgInterface, left, top, 0, 45, GWidth, 19);
			g.SetColor(0, 0, 100);
			g.DrawString(T_S, screenW / 2, top + 2, 2);
			g.SetColor(0, 0, 0);
		}

		public static void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
		{
			g.SetColor(253, 247, 242);
			// Takes two corners rather than a size. The corners are blanked with the backdrop
			// colour and then covered with 4x4 corner cells from imgMain.
			g.FillRect(BoxX1, BoxY1, BoxX2 - BoxX1, BoxY2 - BoxY1);
			g.SetColor(248, 204, 183);
			g.DrawRect(BoxX1 + 1, BoxY1 + 1, BoxX2 - BoxX1 - 3, BoxY2 - BoxY1 - 3);
			g.SetColor(240, 242, 250);
			g.FillRect(BoxX1, BoxY1, 4, 4);
			g.FillRect(BoxX2 - 4, BoxY1, 4, 4);
			g.FillRect(BoxX2 - 4, BoxY2 - 4, 4, 4);
			g.FillRect(BoxX1, BoxY2 - 4, 4, 4);
			g.DrawImage(imgMain, BoxX1, BoxY1, 8, 0, 4, 4);
			g.DrawImage(imgMain, BoxX2 - 4, BoxY1, 12, 0, 4, 4);
			g.DrawImage(imgMain, BoxX2 - 4, BoxY2 - 4, 12, 4, 4, 4);
			g.DrawImage(imgMain, BoxX1, BoxY2 - 4, 8, 4, 4, 4);
		}

		// スクロールバー
		public static void DrawScrollBarY(Graphics g, int TX, int TY, int THeight, int TBarCountMax, int TFormY, int TMax)
		{
			// hidden is the number of rows that don't fit. The thumb length is height/(hidden+1)+1
			// and its offset is height*TFormY/(hidden+1). For example, THeight 101 → 100 with 10
			// rows and 5 visible: hidden 5, thumb 17 pixels long, and TFormY 3 places it 50 pixels
			// down.
			THeight--;
			if (THeight <= 1)
			{
				THeight = 1;
			}
			g.SetColor(228, 214, 218);
			g.FillRect(TX, TY, 3, THeight);
			int hidden = TMax - TBarCountMax;
			if (hidden < 0)
			{
				hidden = 0;
			}
			// スクロールバー本体
			g.SetColor(179, 118, 95);
			g.FillRect(TX, TY + THeight * TFormY / (hidden + 1), 3, THeight / (1 + hidden) + 1);
			g.SetColor(255, 220, 149);
			g.FillRect(TX + 1, TY + THeight * TFormY / (hidden + 1) + 1, 1, THeight / (1 + hidden) + 1 - 2);
		}

		// フレンド関係チェック
		internal static void CheckFriend()
		{
			// Counts, for each human, the other enabled humans with a positive HumanFriend entry.
			// The human itself is excluded, and a disabled human gets 0. Both loops run over
			// HumanMax, so the cost is quadratic.
			for (int human = 0; human < HumanMax; human++)
			{
				HumanFriendMax[human] = 0;
				for (int other = 0; other < HumanMax; other++)
				{
					if (HumanEnabled[human] > 0 && HumanEnabled[other] > 0 && human != other && HumanFriend[human][other] > 0)
					{
						HumanFriendMax[human]++;
					}
				}
			}
		}
	}
}
