using System;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.surface;
using main;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		public void _draw(Graphics g)
		{
			// errorFunc_ marks the stage reached, and the catch block logs it when Config.PRINT is
			// set.
			errorFunc_ = 5000;
			try
			{
				kairo.unity.ui.Font font = g.GetFont(null);
				errorFunc_ = 5400;
				// Once touch 17 is held, its area grows far beyond the view so a drag continues
				// when the finger leaves the screen. Otherwise it covers the view plus the 23 px
				// top bar.
				if (view_.CheckFirstTouch(17))
				{
					GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, kairo.unity.surface.TouchOption.Drag(1, 1).Flag(40));
				}
				else
				{
					GameView.AddTouch(g, 17, 0, 0, VIEW_W, VIEW_H + 23, 0, kairo.unity.surface.TouchOption.Drag(1, 1));
				}
				if (state_ == 0)
				{
					GameView.AddTouch(g, 4, 0, -200, VIEW_W, 233, 22, kairo.unity.surface.TouchOption.Create(32));
				}
				errorFunc_ = 10000;
				DebugObjecDraw = 0;
				DebugAlphaDraw = 0;
				if (OffScreenMode == 1 || (ModeFormZenkai != ModeForm && ModeForm > 0))
				{
					OffScreenMode = 0;
					RefreshMode = 0;
					MapDrawFlag = 0;
				}
				// A change of form or a camera move of more than 20 px on either axis since last
				// frame forces a full map redraw.
				if (ModeFormZenkai != ModeForm || CameraZenkaiY - CameraY > 20 || CameraZenkaiY - CameraY < -20 || CameraZenkaiX - CameraX > 20 || CameraZenkaiX - CameraX < -20)
				{
					MapDrawFlag = 0;
				}
				if (ObjecRefresh != 0)
				{
					// The draw order is reset to the identity before CheckSchool runs.
					for (int i = 0; i < ObjecMax; i++)
					{
						ObjecUpDown[i] = (short)i;
					}
					CheckSchool();
					ObjecRefresh = 0;
				}
				if (MainModeZenkai != MainMode || ModeFormZenkai != ModeForm)
				{
					RefreshEvent[1] = -1L;
				}
				g.SetClip(0f, 0f, DisplayX, DisplayY);
				g.ClearClip();
				if (offGameScreen_ != null)
				{
					g.DrawScaledImage(offGameScreen_.Image, 0f, 0f, VIEW_W, VIEW_H, 0, 0, GetGameWidth(), GetGameHeight());
				}
				int num3 = 0;
				RefreshEvent[1] = TimeDay;
				// Resetting this to −1 makes the money check below redraw unless Shikin is itself
				// −1.
				RefreshEvent[0] = -1L;
				g.DrawImage(imgInterface, 0f, 0f, 0, 0, 240, 23);
				// Each extra year digit and a two-digit month add 10 px, shifting the background
				// segment right to fit the wider date.
				int num4 = 0;
				if (TimeDay / 48 + 1 >= 1000)
				{
					num4 += 10;
				}
				if (TimeDay / 48 + 1 >= 100)
				{
					num4 += 10;
				}
				if (TimeDay / 48 + 1 >= 10)
				{
					num4 += 10;
				}
				if (TimeDay / 4 % 12 + 1 >= 10)
				{
					num4 += 10;
				}
				g.DrawImage(imgInterface, 29 + num4, 0f, 3, 0, 61, 23);
				num4 = 0;
				// TimeDay counts quarter months: 4 per month, 48 per year. For example, TimeDay 53
				// gives year 53/48+1 = 2, month 53/4%12+1 = 2, and step 53%4+1 = 2.
				int num5 = TimeDay / 48 + 1;
				// The year is capped at 9999 so at most four digits are drawn.
				if (num5 > 9999)
				{
					num5 = 9999;
				}
				if (num5 >= 1000)
				{
					g.DrawImage(imgInterface, 41f, 0f, 3, 0, 60, 23);
					// Digit glyphs are 10 px wide starting at source x 131, so digit 7 comes from
					// x 201.
					g.DrawImage(imgMain, 6 + num4, 6f, 131 + 10 * (num5 / 1000 % 10), 85, 10, 12);
					num4 += 10;
				}
				if (num5 >= 100)
				{
					g.DrawImage(imgMain, 6 + num4, 6f, 131 + 10 * (num5 / 100 % 10), 85, 10, 12);
					num4 += 10;
				}
				if (num5 >= 10)
				{
					g.DrawImage(imgMain, 6 + num4, 6f, 131 + 10 * (num5 / 10 % 10), 85, 10, 12);
					num4 += 10;
				}
				g.DrawImage(imgMain, 6 + num4, 6f, 131 + 10 * (num5 / 1 % 10), 85, 10, 12);
				g.DrawImage(imgMain, 18 + num4, 5f, 91, 84, 13, 13);
				if (TimeDay / 4 % 12 + 1 >= 10)
				{
					// A two-digit month starts with the glyph at 141, which is digit 1. The line
					// below then draws only month%10.
					g.DrawImage(imgMain, 32 + num4, 6f, 141, 85, 10, 12);
					num4 += 10;
				}
				g.DrawImage(imgMain, 33 + num4, 6f, 131 + 10 * ((TimeDay / 4 % 12 + 1) % 10), 85, 10, 12);
				g.DrawImage(imgMain, 44 + num4, 6f, 104, 85, 13, 12);
				g.DrawImage(imgMain, 60 + num4, 6f, 131 + 10 * (TimeDay % 4 + 1), 85, 10, 12);
				g.DrawImage(imgMain, 71 + num4, 6f, 117, 85, 14, 12);
				if (RefreshEvent[0] != Shikin)
				{
					RefreshEvent[0] = Shikin;
					g.SetColor(51, 26, 89);
					string word = YEN(Shikin);
					// num3 is 0 here, so this covers x 144 to 250 under the money text.
					g.DrawImage(imgInterface, 144 - num3, 0f, 144 - num3, 0, 106 + num3, 23);
					g.DrawString(word, 232f, 5f, 4);
				}
				num3 = 116;
				int num8 = 4;
				g.SetColor(210, 136, 32);
				g.FillRect(num3, num8 + 20, 123f, 15f);
				g.DrawImage(imgMain, num3 + 4, num8 + 21, 0, 53, 118, 13);
				for (int j = 0; j < 3; j++)
				{
					g.DrawImage(imgDataIcon, num3 + 40 * j - 1, num8 + 20 - 1, 0 + 16 * j, 16, 16, 16);
					DrawYen(g, num3 + 40 * j + 39, num8 + 23, KenkyuPoint[j], 0, 1);
				}
				// The snapshot holds the research totals just drawn.
				for (int k = 0; k < 3; k++)
				{
					KenkyuRefPoint[k] = KenkyuPoint[k];
				}
				DebugDrawFlag = 0;
				int num9 = 6;
				int num10 = 24;
				// The time bar shows only when no form, menu or panel is open and the pointer mode
				// is 0 or 2.
				if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0 && (PointerMode == 0 || PointerMode == 2) && TimeBarTime != 0)
				{
					g.SetColor(83, 54, 13);
					g.FillRect(num9, num10, 103f, 23f);
					g.SetColor(224, 222, 178);
					g.FillRect(num9, num10, 102f, 22f);
					g.SetColor(157, 101, 24);
					g.FillRect(num9 + 1, num10 + 1, 101f, 21f);
					g.SetColor(254, 252, 208);
					g.FillRect(num9 + 1, num10 + 1, 100f, 20f);
					g.SetColor(210, 136, 32);
					g.FillRect(num9 + 2, num10 + 2, 98f, 18f);
					g.SetColor(255, 255, 255);
					g.FillRect(num9 + 2 + 1, num10 + 2 + 1, 96f, 16f);
					g.DrawImage(imgMain, num9 + 3 + 1, num10 + 3 + 1, 0, 52, 95, 15);
					g.SetColor(51, 26, 89);
					g.DrawString(TimeBarString + string.Empty, num9 + 1 + 50, num10 + 5 + 12 - 12, 2);
				}
				int num11 = view_.GetSideSoftWidth();
				// && binds tighter than ||, so this reads as (ModeForm 0 with ModeMenu 1) or
				// ModeForm 8, 17 or 19.
				if (ModeForm == 0 && ModeMenu == 1 || ModeForm == 8 || ModeForm == 17 || ModeForm == 19)
				{
					g.SetOrigin(num11, view_.GetGameHeight() - 240);
					num9 = 6;
					num10 = 213;
					g.SetColor(83, 54, 13);
					// MenuTime[0] of 3 gives full height. Multiplying before dividing means 1
					// still yields 23/3 = 7 rather than 0.
					g.FillRect(num9, num10, 229f, 23 * MenuTime[0] / 3);
					g.SetColor(224, 222, 178);
					g.FillRect(num9, num10, 228f, 22 * MenuTime[0] / 3);
					g.SetColor(157, 101, 24);
					g.FillRect(num9 + 1, num10 + 1, 227f, 21 * MenuTime[0] / 3);
					g.SetColor(254, 252, 208);
					g.FillRect(num9 + 1, num10 + 1, 226f, 20 * MenuTime[0] / 3);
					for (int l = 0; l < 3; l++)
					{
						g.SetColor(210, 136, 32);
						g.FillRect(num9 + 2 + 75 * l, num10 + 2, 74f, 18 * MenuTime[0] / 3);
						g.SetColor(255, 255, 255);
						g.FillRect(num9 + 2 + 75 * l + 1, num10 + 2 + 1, 72f, 16 * MenuTime[0] / 3);
						g.DrawImage(imgMain, num9 + 3 + 75 * l + 1, num10 + 3 + 1, 0, 52, 71, 15 * MenuTime[0] / 3);
						g.DrawImage(imgDataIcon, num9 + 5 + 75 * l - 2, num10 + 4 - 1, 0 + 16 * l, 16, 16, 16 * MenuTime[0] / 3);
						DrawYen(g, num9 + 5 + 75 * l + 66, num10 + 5 + 12 - 10, KenkyuPoint[l], 0, 1);
						g.SetColor(51, 26, 89);
						g.DrawString(LT(KenkyuString[l]), num9 + 4 + 13 + 4 + 75 * l, num10 + 5 + 12 - 12);
					}
					g.SetOrigin(0, 0);
				}
				// num17 is the height already stacked up from the bottom edge. The pointer bar
				// adds 21, each notice its current height, and the report 26.
				int num17 = 0;
				if (PointerMode == 2)
				{
					g.SetOrigin(num11, view_.GetGameHeight() - 240);
					g.DrawImage(imgInterface, 0f, 219 - num17, 0, 23, 240, 21);
					g.SetClip(6f, 219 - num17, 16f, 19f);
					if (HumanSyurui[PointerHuman] == 2)
					{
						g.DrawImage(imgAnimal[0], 6f, 221 - num17, 0, 17, 15, 17);
					}
					else
					{
						DrawHuman(g, 6, 219 - num17, HumanFace[PointerHuman], HumanBody(PointerHuman), 3);
					}
					g.ClearClip();
					num3 = 0;
					// A TargetBoxTime of −1 shows the text just as a positive time does.
					if (TargetBoxTime > 0 || TargetBoxTime == -1)
					{
						if (TargetBoxColor == 0)
						{
							g.SetColor(51, 26, 89);
						}
						else if (TargetBoxColor == 1)
						{
							g.SetColor(205, 26, 39);
						}
						g.DrawString(TargetBoxText, 26 + num3, 236 - num17 - 12);
					}
					num17 += 21;
					g.SetOrigin(0, 0);
				}
				errorFunc_ = 10020;
				// num18 only serves as a test that at least one notice is active.
				int num18 = -1;
				for (int m = 0; m < MessageTime.Length; m++)
				{
					if (MessageTime[m] > 0)
					{
						num18 = m;
					}
				}
				if (num18 >= 0 && ModeForm == 0 && ModeMenu == 0)
				{
					g.SetOrigin(num11, view_.GetGameHeight() - 240);
					for (int n = 0; n < MessageTime.Length; n++)
					{
						if (MessageTime[n] <= 0)
						{
							continue;
						}
						// The sound plays on the tick MessageTime equals 59 unless MessageNoSound
						// is set. Clearing the flag makes a suppression apply only once.
						if (MessageTime[n] == 59)
						{
							if (MessageNoSound[n] == 0)
							{
								SoundPlay(1, 3);
							}
							MessageNoSound[n] = 0;
						}
						// MessageAnime climbs to 3, opening the bar over three frames at heights
						// 7, 14 and 21.
						MessageAnime[n]++;
						if (MessageAnime[n] > 3)
						{
							MessageAnime[n] = 3;
						}
						num17 += 21 * MessageAnime[n] / 3;
						// The clip reaches 30 px above the bar so the icon raised 19 px for long
						// text is not cut off.
						g.SetClip(0f, 240 - num17 - 30, 240f, 21 * MessageAnime[n] / 3 + 30);
						g.DrawImage(imgInterface, 0f, 240 - num17, 0, 23, 240, 21 * MessageAnime[n] / 3);
						num3 = 0;
						if (MessageIcon[n] == 0)
						{
							int num19 = 8;
							num19 = 8 + font.StringWidth(MessageText[n]);
							num19 += 6;
							// Text narrower than 206 px leaves room for the icon at x 200. Wider
							// text pushes the icon up a row.
							if (num19 < 206)
							{
								g.DrawImage(imgMain, 200f, 214 + 24 - num17, 78, 191, 31, 21);
							}
							else
							{
								g.DrawImage(imgMain, 200f, 214 + 24 - num17 - 19, 78, 191, 31, 21);
							}
						}
						else if (MessageIcon[n] == 1)
						{
							// MessageTime/5%2 bobs the icon 1 px every 5 ticks. num3 moves the
							// text right past the icon.
							g.DrawImage(imgMain, 8f, 223 - MessageTime[n] / 5 % 2 * 1 + 21f - num17, 186, 0, 17, 14);
							num3 = 11;
						}
						if (MessageColor[n] == 0)
						{
							g.SetColor(51, 26, 89);
						}
						else if (MessageColor[n] == 1)
						{
							g.SetColor(205, 26, 39);
						}
						g.DrawString(MessageText[n], 10 + num3, 257 - num17 - 12);
					}
					g.SetOrigin(0, 0);
					g.ClearClip();
				}
				else if (ModeForm == 0 && PointerMode == 1)
				{
					g.SetOrigin(0, 0);
					int num20 = view_.lastTouchX;
					int num21 = view_.lastTouchY;
					int num22 = VIEW_W;
					int num23 = VIEW_H - 22;
					// Edge arrows appear while a build is being dragged within 24 px of an edge.
					// The top test at 47 is the 23 px bar plus 24.
					if (PointerMode == 1 && view_.CheckFirstTouch(17) && touchBuildDrag_)
					{
						if (num21 < 47)
						{
							apdat_.DrawSebScale(g, 0, 23, apdat_.resComTouch_.seb[0], 0, num22, -1);
							apdat_.resComTouch_.DrawSeb(g, 0 + num22 / 2, 23f, 1, 0);
						}
						if (num20 > 0 + num22 - 24)
						{
							apdat_.DrawSebScale(g, 0 + num22, 23, apdat_.resComTouch_.seb[0], 1, -1, num23);
							apdat_.resComTouch_.DrawSeb(g, 0 + num22, 23 + num23 / 2, 1, 1);
						}
						if (num21 > 23 + num23 - 22 - 24)
						{
							apdat_.DrawSebScale(g, 0, 1 + num23, apdat_.resComTouch_.seb[0], 2, num22, -1);
							apdat_.resComTouch_.DrawSeb(g, 0 + num22 / 2, -1 + num23, 1, 2);
						}
						if (num20 < 24)
						{
							apdat_.DrawSebScale(g, 0, 23, apdat_.resComTouch_.seb[0], 3, -1, num23);
							apdat_.resComTouch_.DrawSeb(g, 0f, 23 + num23 / 2, 1, 3);
						}
					}
					g.SetOrigin(num11, view_.GetGameHeight() - 240);
					g.DrawImage(imgInterface, 0f, 219f, 0, 23, 240, 21);
					g.SetColor(51, 26, 89);
					if (PointerIndex == 1 || (PointerIndex >= 51 && PointerIndex <= 60))
					{
						if (KentikuStep == 0)
						{
							g.DrawString(LT("どこから<0>を敷きますか？", KentikuName[KentikuPointIndex[PointerIndex]]), 8f, 224f);
						}
						else
						{
							int num24 = 0;
							// Which of the four branches runs depends on where the pointer lies
							// against the start tile's screen position, (X−Y)·30+30 across and
							// (X+Y)·15+15 down. That picks the axis and direction the road runs
							// toward KentikuX2/KentikuY2. If the end lies the other way, the loop
							// bound is negative and nothing is summed. On equal coordinates the
							// first matching branch wins.
							if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
							{
								for (int num25 = 0; num25 <= KentikuY - KentikuY2; num25++)
								{
									// PointerIndex 51–60 maps to SimMyRoad index 0–9.
									if (PointerIndex == 1)
									{
										num24 += SimRoad(KentikuX, KentikuY - num25, 2);
									}
									else
									{
										num24 += SimMyRoad(KentikuX, KentikuY - num25, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
							{
								for (int num26 = 0; num26 <= KentikuX2 - KentikuX; num26++)
								{
									if (PointerIndex == 1)
									{
										num24 += SimRoad(KentikuX + num26, KentikuY, 2);
									}
									else
									{
										num24 += SimMyRoad(KentikuX + num26, KentikuY, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
							{
								for (int num27 = 0; num27 <= KentikuY2 - KentikuY; num27++)
								{
									if (PointerIndex == 1)
									{
										num24 += SimRoad(KentikuX, KentikuY + num27, 2);
									}
									else
									{
										num24 += SimMyRoad(KentikuX, KentikuY + num27, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
							{
								for (int num28 = 0; num28 <= KentikuX - KentikuX2; num28++)
								{
									if (PointerIndex == 1)
									{
										num24 += SimRoad(KentikuX - num28, KentikuY, 2);
									}
									else
									{
										num24 += SimMyRoad(KentikuX - num28, KentikuY, PointerIndex - 51, 2);
									}
								}
							}
							g.DrawString(LT("どこまで敷きますか"), 8f, 224f);
							if (num24 * KentikuHiyou[KentikuPointIndex[PointerIndex]] <= Shikin)
							{
								g.SetColor(0, 36, 170);
							}
							else
							{
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("費用 <0>", YEN(num24 * KentikuHiyou[KentikuPointIndex[PointerIndex]])), 232f, 224f, 4);
						}
					}
					else if (PointerIndex == 2)
					{
						g.SetColor(205, 26, 39);
						if (KentikuStep == 0)
						{
							g.DrawString(LT("どこを破壊しますか？"), 8f, 224f);
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
							{
								// The cost is right-aligned at x 232 by subtracting its measured
								// width.
								g.DrawString(LT("費用 <0>", YEN(HakaiCost(PointX, PointY))), 232 - font.StringWidth(LT("費用 <0>", YEN(HakaiCost(PointX, PointY)))), 224f);
							}
						}
						else
						{
							int num29 = 0;
							int num30 = 0;
							// Demolition counts only tiles at least 2 from every map edge, and
							// only tiles whose MapData/20 matches the start tile's. For example,
							// 45 and 59 share group 2 but 60 does not.
							if (KentikuX >= 2 && KentikuY >= 2 && KentikuX < MapMaxX - 2 && KentikuY < MapMaxY - 2)
							{
								num29 = MapData[KentikuX][KentikuY];
								if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
								{
									for (int num32 = 0; num32 <= KentikuY - KentikuY2; num32++)
									{
										if (KentikuX >= 2 && KentikuY - num32 >= 2 && KentikuX < MapMaxX - 2 && KentikuY - num32 < MapMaxY - 2 && num29 / 20 == MapData[KentikuX][KentikuY - num32] / 20)
										{
											num30 += HakaiCost(KentikuX, KentikuY - num32);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
								{
									for (int num33 = 0; num33 <= KentikuX2 - KentikuX; num33++)
									{
										if (KentikuX + num33 >= 2 && KentikuY >= 2 && KentikuX + num33 < MapMaxX - 2 && KentikuY < MapMaxY - 2 && num29 / 20 == MapData[KentikuX + num33][KentikuY] / 20)
										{
											num30 += HakaiCost(KentikuX + num33, KentikuY);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
								{
									for (int num34 = 0; num34 <= KentikuY2 - KentikuY; num34++)
									{
										if (KentikuX >= 2 && KentikuY + num34 >= 2 && KentikuX < MapMaxX - 2 && KentikuY + num34 < MapMaxY - 2 && num29 / 20 == MapData[KentikuX][KentikuY + num34] / 20)
										{
											num30 += HakaiCost(KentikuX, KentikuY + num34);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
								{
									for (int num35 = 0; num35 <= KentikuX - KentikuX2; num35++)
									{
										if (KentikuX - num35 >= 2 && KentikuY >= 2 && KentikuX - num35 < MapMaxX - 2 && KentikuY < MapMaxY - 2 && num29 / 20 == MapData[KentikuX - num35][KentikuY] / 20)
										{
											num30 += HakaiCost(KentikuX - num35, KentikuY);
										}
									}
								}
							}
							g.DrawString(LT("どこまで破壊しますか？"), 8f, 224f);
							g.DrawString(LT("費用 <0>", YEN(num30)), 232f, 224f, 4);
						}
						g.SetOrigin(0, 0);
					}
					else
					{
						// The land price covers the footprint: shape 1 adds the tile at X−1, shape
						// 2 the tile at Y−1, and shape 3 all four tiles of a 2×2. The building's
						// own cost is added to that total.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							int num36 = MapNedan(PointX, PointY);
							if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1)
							{
								num36 += MapNedan(PointX - 1, PointY);
							}
							else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
							{
								num36 += MapNedan(PointX, PointY - 1);
							}
							else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
							{
								num36 += MapNedan(PointX, PointY - 1);
								num36 += MapNedan(PointX - 1, PointY);
								num36 += MapNedan(PointX - 1, PointY - 1);
							}
							int num37 = CheckBuild();
							g.DrawString(LT("場所(<0>,<1>)", PointX + "\t" + PointY), 8f, 224f);
							// Red means either too little money or a non-zero CheckBuild result.
							if (num36 + KentikuHiyou[KentikuPointIndex[PointerIndex]] <= Shikin && num37 == 0)
							{
								g.SetColor(0, 36, 170);
							}
							else
							{
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("計 <0>", YEN(num36 + KentikuHiyou[KentikuPointIndex[PointerIndex]])), 232f, 224f, 4);
						}
						else
						{
							g.SetColor(255, 0, 0);
							g.DrawString(LT("建築範囲外です"), 8f, 224f);
						}
						g.SetOrigin(0, 0);
					}
				}
				errorFunc_ = 11000;
				// This centres the 240-wide layout horizontally and anchors it 240 px above the
				// bottom.
				g.SetOrigin(view_.GetGameWidth() / 2 - 120, view_.GetGameHeight() - 240);
				if (ModeForm == 0 && ModeMenu == 0 && ReportTime > 0 && PointerMode != 1)
				{
					num17 += 26;
					num9 = 78;
					num10 = 198 - num17 + 52;
					g.DrawImage(imgInterface, 4f, 240 - num17, 0, 64, 232, 22);
					num5 = 0;
					// Four poses of 5 ticks each, 3, 28, 3 and 29, are passed on to DrawHuman.
					if (KeyAnimeT / 5 % 4 == 0)
					{
						num5 = 3;
					}
					else if (KeyAnimeT / 5 % 4 == 1)
					{
						num5 = 28;
					}
					else if (KeyAnimeT / 5 % 4 == 2)
					{
						num5 = 3;
					}
					else if (KeyAnimeT / 5 % 4 == 3)
					{
						num5 = 29;
					}
					if (ReportMode == 0)
					{
						g.SetColor(60, 100, 255);
						g.DrawString(LT("まとめ"), 14f, num10 + 7 - 12);
						if (ReportShikin >= 0)
						{
							g.SetColor(30, 30, 255);
							g.DrawString("+" + YEN(ReportShikin), 130f, num10 + 7 - 12, 4);
						}
						else
						{
							g.SetColor(255, 30, 30);
							g.DrawString(YEN(ReportShikin), 130f, num10 + 7 - 12, 4);
						}
						for (int num38 = 0; num38 < 3; num38++)
						{
							g.DrawImage(imgDataIcon, 142 + 34 * num38, num10 - 26 + 19, 16 * num38, 16, 16, 16);
						}
						// The reveal begins after 10 ticks and grows 2 px per tick up to 50. For
						// example, ReportTime 20 gives 20 px.
						int num39 = ReportTime * 2 - 20;
						if (num39 > 50)
						{
							num39 = 50;
						}
						if (num39 < 0)
						{
							num39 = 0;
						}
						g.SetClip(0f, num10 - 26 + 16 - num39, 240f, num39 + 5);
						for (int num40 = 0; num40 < 3; num40++)
						{
							int x = 150 + 34 * num40;
							int y = num10 - 20 - 26 + 19;
							g.DrawImage(imgMain, x - 16, y, 0, 195, 18, 18);
							g.DrawImage(imgMain, x - 16 + 32 - 16, y, 56, 195, 16, 18);
							g.DrawImage(imgMain, x - 2, y + 16, 72, 195, 5, 5);
							DrawYen(g, 151 + 34 * num40, y + 4, ReportPoint[num40], 2, -1);
						}
						g.ClearClip();
					}
					else
					{
						DrawHuman(g, 14, num10 - 20, 0, SeifukuKigae[0][0], num5);
						DrawHuman(g, 34, num10 - 20, 35, SeifukuKigae[1][0], num5);
						g.SetClip(54f, 0f, 176f, 240f);
						// The month strip slides left from 0 to −44. It stays at 0 up to
						// ReportTime 25 and reaches −44 at 47.
						int num41 = 50 - ReportTime * 2;
						if (num41 < -44)
						{
							num41 = -44;
						}
						if (num41 > 0)
						{
							num41 = 0;
						}
						for (int num42 = 0; num42 < 5; num42++)
						{
							int num43 = 0;
							// Months are compared modulo 12, so month 12 becomes 0, as in the
							// calendar check below. For example, report month 11 with offset 2
							// gives (11+2)%12 = 1.
							int num44 = (ReportDay / 4 % 12 + 1 + num42) % 12;
							TListMax = 0;
							// Month value 8 always lists GyouziPoint[2] and turns its label red.
							if (num44 == 8)
							{
								TList[TListMax++] = GyouziPoint[2];
								num43 = 1;
							}
							for (int num45 = 0; num45 < CalenListMax; num45++)
							{
								if ((CalenDay[CalenList[num45]] / 4 % 12 + 1) % 12 == num44)
								{
									if (CalenGyouziPoint[CalenList[num45]] == 7)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[num45]];
									}
									if (CalenGyouziPoint[CalenList[num45]] == 11)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[num45]];
									}
									// Event 9 is listed only from year 3 onward.
									if (ReportDay / 48 + 1 >= 3 && CalenGyouziPoint[CalenList[num45]] == 9)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[num45]];
									}
									if (CalenGyouziPoint[CalenList[num45]] == 15)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[num45]];
									}
								}
							}
							string word2 = string.Empty;
							// This label yields the same month as num44, except that it prints 12
							// where num44 is 0.
							word2 = LT("<0>月", (ReportDay + num42 * 4) / 4 % 12 + 1);
							if (num43 == 0)
							{
								g.SetColor(30, 30, 30);
							}
							else
							{
								g.SetColor(255, 30, 30);
							}
							g.DrawString(word2, 37 + 42 * (1 + num42) + num41, num10 + 7 - 12, 2);
							for (int num46 = 0; num46 < TListMax; num46++)
							{
								if (TList[num46] == 7)
								{
									// Bubbles stack upward, 16 px apart, with the last one at
									// num10−28.
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 110);
								}
								if (TList[num46] == 1)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 75);
								}
								if (TList[num46] == 2)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 76);
								}
								if (TList[num46] == 3)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 77);
								}
								if (TList[num46] == 9)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 115);
								}
								if (TList[num46] == 11)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 117);
								}
								if (TList[num46] == 15)
								{
									DrawFuki2(g, 37 + 42 * (1 + num42) + num41, num10 - 28 - 16 * (TListMax - 1) + num46 * 16, 135);
								}
							}
						}
						g.ClearClip();
					}
				}
				g.SetOrigin(0, 0);
				if (GamePad.GetInstance().visibleTouchRange_)
				{
					g.SetColor(0, 0, 255);
					for (int num47 = 0; num47 < TDownPo[0].Length; num47++)
					{
						// The modulo wraps the last point back to the first, closing the outline.
						g.DrawLine(TDownPo[0][num47 % TDownPo[0].Length], TDownPo[1][num47 % TDownPo[0].Length], TDownPo[0][(num47 + 1) % TDownPo[0].Length], TDownPo[1][(num47 + 1) % TDownPo[0].Length], 2f);
					}
				}
				errorFunc_ = 11100;
				// These values feed next frame's change checks. An exception skips them, so the
				// change is seen again next frame.
				ModeFormZenkai = ModeForm;
				MainModeZenkai = MainMode;
			}
			catch (Exception ex)
			{
				if (Config.PRINT)
				{
					kairo.unity.util.Log.Info("errLine=" + errorFunc_, null);
				}
				throw ex;
			}
		}
	}
}
