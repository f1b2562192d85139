/*
 * Each frame, this draws the game screen and the interface laid over it. First it registers the
 * touch areas and clears the map and offscreen redraw flags when the form or camera has changed.
 * It then scales the offscreen game image into the view and draws, in turn: the date and money
 * header, the research-point panel, the time bar, the menu point bar, the bottom stack (pointer
 * bar, notices or the build and demolish cost line), the report panel and an optional touch-range
 * outline. ModeFormZenkai and MainModeZenkai are compared near the start and only updated at the
 * end, so the tests always see the values from the previous call. stackHeight carries the height
 * used so far from the bottom edge from one section to the next, so each later section sits above
 * the earlier ones.
 */
using System;
using kairo.common.cfg;
using kairo.unity.ui;
using kairo.unity.surface;
using main;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Draws one frame with g and changes shared form state along the way. errorFunc_ is set to
		/// a checkpoint number as drawing moves on; if anything throws, the catch can log how far
		/// the frame got before rethrowing.
		/// </summary>
		public void _draw(Graphics g)
		{
			errorFunc_ = 5000;
			try
			{
				kairo.unity.ui.Font font = g.GetFont(null);
				errorFunc_ = 5400;
				// While touch 17 is already active per CheckFirstTouch, its drag area is widened
				// from -1000 to +1000 around the view. Otherwise it covers only the view plus 23
				// extra rows.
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
					// Touch 4 runs from y -200 to y 33 (−200 + 233) across the full width, and
					// only exists while state_ is 0.
					GameView.AddTouch(g, 4, 0, -200, VIEW_W, 233, 22, kairo.unity.surface.TouchOption.Create(32));
				}
				errorFunc_ = 10000;
				DebugObjecDraw = 0;
				DebugAlphaDraw = 0;
				// Leaving offscreen mode, or switching to a different nonzero form since the last
				// frame, resets all three redraw modes.
				if (OffScreenMode == 1 || (ModeFormZenkai != ModeForm && ModeForm > 0))
				{
					OffScreenMode = 0;
					RefreshMode = 0;
					MapDrawFlag = 0;
				}
				// A camera jump of more than 20 on either axis since the stored camera, or any
				// form change, forces a full map redraw.
				if (ModeFormZenkai != ModeForm || CameraZenkaiY - CameraY > 20 || CameraZenkaiY - CameraY < -20 || CameraZenkaiX - CameraX > 20 || CameraZenkaiX - CameraX < -20)
				{
					MapDrawFlag = 0;
				}
				// On request, ObjecUpDown is reset to the identity order 0..ObjecMax−1 before
				// CheckSchool runs. The flag is then cleared so this happens once per request.
				if (ObjecRefresh != 0)
				{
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
					// The offscreen image is scaled from the full game size down into the VIEW_W ×
					// VIEW_H area.
					g.DrawScaledImage(offGameScreen_.Image, 0f, 0f, VIEW_W, VIEW_H, 0, 0, GetGameWidth(), GetGameHeight());
				}
				int offsetX = 0;
				RefreshEvent[1] = TimeDay;
				// Because RefreshEvent[0] is set to -1 here, the money block below runs on every
				// frame where Shikin is not -1.
				RefreshEvent[0] = -1L;
				g.DrawImage(imgInterface, 0f, 0f, 0, 0, 240, 23);
				// shiftX adds 10 px for each extra digit, one per year threshold (10, 100, 1000)
				// and one for a two-digit month. The interface piece then moves right by that
				// amount. Example: year 12 and month 11 give shiftX 20, so the piece is drawn at x
				// 49.
				int shiftX = 0;
				if (TimeDay / 48 + 1 >= 1000)
				{
					shiftX += 10;
				}
				if (TimeDay / 48 + 1 >= 100)
				{
					shiftX += 10;
				}
				if (TimeDay / 48 + 1 >= 10)
				{
					shiftX += 10;
				}
				if (TimeDay / 4 % 12 + 1 >= 10)
				{
					shiftX += 10;
				}
				g.DrawImage(imgInterface, 29 + shiftX, 0f, 3, 0, 61, 23);
				shiftX = 0;
				// Year is TimeDay / 48 + 1 and month is TimeDay / 4 % 12 + 1. It is clamped here
				// so at most four digits are drawn. Example: TimeDay 100 gives year 3, month 2,
				// and a third value TimeDay % 4 + 1 = 1.
				int year = TimeDay / 48 + 1;
				if (year > 9999)
				{
					year = 9999;
				}
				if (year >= 1000)
				{
					g.DrawImage(imgInterface, 41f, 0f, 3, 0, 60, 23);
					// Digit d is cut from imgMain at x 131 + 10·d and is 10 px wide. Digits are
					// drawn from the left, and shiftX grows by 10 for each one. Example: year 305
					// draws 3 at x 6, 0 at x 16 and 5 at x 26, leaving shiftX at 20.
					g.DrawImage(imgMain, 6 + shiftX, 6f, 131 + 10 * (year / 1000 % 10), 85, 10, 12);
					shiftX += 10;
				}
				if (year >= 100)
				{
					g.DrawImage(imgMain, 6 + shiftX, 6f, 131 + 10 * (year / 100 % 10), 85, 10, 12);
					shiftX += 10;
				}
				if (year >= 10)
				{
					g.DrawImage(imgMain, 6 + shiftX, 6f, 131 + 10 * (year / 10 % 10), 85, 10, 12);
					shiftX += 10;
				}
				g.DrawImage(imgMain, 6 + shiftX, 6f, 131 + 10 * (year / 1 % 10), 85, 10, 12);
				// This separator sits just after the last year digit. The later month glyphs are
				// also placed relative to shiftX.
				g.DrawImage(imgMain, 18 + shiftX, 5f, 91, 84, 13, 13);
				if (TimeDay / 4 % 12 + 1 >= 10)
				{
					// A two-digit month draws the cell at 141, which is digit 1 (131 + 10). Then
					// shiftX moves on before the ones digit.
					g.DrawImage(imgMain, 32 + shiftX, 6f, 141, 85, 10, 12);
					shiftX += 10;
				}
				g.DrawImage(imgMain, 33 + shiftX, 6f, 131 + 10 * ((TimeDay / 4 % 12 + 1) % 10), 85, 10, 12);
				g.DrawImage(imgMain, 44 + shiftX, 6f, 104, 85, 13, 12);
				// This draws the third value TimeDay % 4 + 1, which is always 1 to 4, so it needs
				// only one digit.
				g.DrawImage(imgMain, 60 + shiftX, 6f, 131 + 10 * (TimeDay % 4 + 1), 85, 10, 12);
				g.DrawImage(imgMain, 71 + shiftX, 6f, 117, 85, 14, 12);
				if (RefreshEvent[0] != Shikin)
				{
					RefreshEvent[0] = Shikin;
					g.SetColor(51, 26, 89);
					// offsetX is 0 here, so this covers x 144 to 250 under the money text.
					g.DrawImage(imgInterface, 144 - offsetX, 0f, 144 - offsetX, 0, 106 + offsetX, 23);
					g.DrawString(YEN(Shikin), 232f, 5f, 4);
				}
				// The research panel starts at (116, 24). Three icons sit 40 px apart, icon j is
				// cut from imgDataIcon at x 16·j, and value j is drawn with DrawYen at offsetX +
				// 40·j + 39.
				offsetX = 116;
				int offsetY = 4;
				g.SetColor(210, 136, 32);
				g.FillRect(offsetX, offsetY + 20, 123f, 15f);
				g.DrawImage(imgMain, offsetX + 4, offsetY + 21, 0, 53, 118, 13);
				for (int j = 0; j < 3; j++)
				{
					g.DrawImage(imgDataIcon, offsetX + 40 * j - 1, offsetY + 20 - 1, 0 + 16 * j, 16, 16, 16);
					DrawYen(g, offsetX + 40 * j + 39, offsetY + 23, KenkyuPoint[j], 0, 1);
				}
				// KenkyuRefPoint is set to the values just drawn.
				for (int k = 0; k < 3; k++)
				{
					KenkyuRefPoint[k] = KenkyuPoint[k];
				}
				DebugDrawFlag = 0;
				int barX = 6;
				int barY = 24;
				// The time bar only appears on the plain map: no form, menu or panel, pointer mode
				// 0 or 2, and TimeBarTime nonzero. The filled rectangles are each inset or shrunk
				// by one pixel, and together they build its layered border.
				if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0 && (PointerMode == 0 || PointerMode == 2) && TimeBarTime != 0)
				{
					g.SetColor(83, 54, 13);
					g.FillRect(barX, barY, 103f, 23f);
					g.SetColor(224, 222, 178);
					g.FillRect(barX, barY, 102f, 22f);
					g.SetColor(157, 101, 24);
					g.FillRect(barX + 1, barY + 1, 101f, 21f);
					g.SetColor(254, 252, 208);
					g.FillRect(barX + 1, barY + 1, 100f, 20f);
					g.SetColor(210, 136, 32);
					g.FillRect(barX + 2, barY + 2, 98f, 18f);
					g.SetColor(255, 255, 255);
					g.FillRect(barX + 2 + 1, barY + 2 + 1, 96f, 16f);
					g.DrawImage(imgMain, barX + 3 + 1, barY + 3 + 1, 0, 52, 95, 15);
					g.SetColor(51, 26, 89);
					g.DrawString(TimeBarString + string.Empty, barX + 1 + 50, barY + 5 + 12 - 12, 2);
				}
				// Setting the origin to (sideWidth, game height − 240) places a 240-px-tall layout
				// against the bottom of the game area. The same origin is used for the pointer bar
				// and the notices.
				int sideWidth = view_.GetSideSoftWidth();
				// && binds tighter than ||, so this reads as (ModeForm 0 and ModeMenu 1), or
				// ModeForm 8, 17 or 19.
				if (ModeForm == 0 && ModeMenu == 1 || ModeForm == 8 || ModeForm == 17 || ModeForm == 19)
				{
					g.SetOrigin(sideWidth, view_.GetGameHeight() - 240);
					barX = 6;
					barY = 213;
					g.SetColor(83, 54, 13);
					// Every height is scaled by MenuTime[0] / 3 after multiplying, so the bar
					// grows with MenuTime[0]. Example: MenuTime[0] = 1 gives 23·1/3 = 7 px, and 3
					// gives the full 23 px.
					g.FillRect(barX, barY, 229f, 23 * MenuTime[0] / 3);
					g.SetColor(224, 222, 178);
					g.FillRect(barX, barY, 228f, 22 * MenuTime[0] / 3);
					g.SetColor(157, 101, 24);
					g.FillRect(barX + 1, barY + 1, 227f, 21 * MenuTime[0] / 3);
					g.SetColor(254, 252, 208);
					g.FillRect(barX + 1, barY + 1, 226f, 20 * MenuTime[0] / 3);
					for (int l = 0; l < 3; l++)
					{
						g.SetColor(210, 136, 32);
						// Three cells are placed 75 px apart, each 74 px wide. Each has its own
						// icon, DrawYen value and label from KenkyuString.
						g.FillRect(barX + 2 + 75 * l, barY + 2, 74f, 18 * MenuTime[0] / 3);
						g.SetColor(255, 255, 255);
						g.FillRect(barX + 2 + 75 * l + 1, barY + 2 + 1, 72f, 16 * MenuTime[0] / 3);
						g.DrawImage(imgMain, barX + 3 + 75 * l + 1, barY + 3 + 1, 0, 52, 71, 15 * MenuTime[0] / 3);
						g.DrawImage(imgDataIcon, barX + 5 + 75 * l - 2, barY + 4 - 1, 0 + 16 * l, 16, 16, 16 * MenuTime[0] / 3);
						DrawYen(g, barX + 5 + 75 * l + 66, barY + 5 + 12 - 10, KenkyuPoint[l], 0, 1);
						g.SetColor(51, 26, 89);
						g.DrawString(LT(KenkyuString[l]), barX + 4 + 13 + 4 + 75 * l, barY + 5 + 12 - 12);
					}
					g.SetOrigin(0, 0);
				}
				// stackHeight is the height already stacked up from the bottom edge. The pointer bar
				// adds 21, each notice its current height, and the report 26.
				int stackHeight = 0;
				// In pointer mode 2, the portrait is clipped to a 16 × 19 box at the bar's left
				// end. A HumanSyurui of 2 draws an animal sprite instead of DrawHuman.
				if (PointerMode == 2)
				{
					g.SetOrigin(sideWidth, view_.GetGameHeight() - 240);
					g.DrawImage(imgInterface, 0f, 219 - stackHeight, 0, 23, 240, 21);
					g.SetClip(6f, 219 - stackHeight, 16f, 19f);
					if (HumanSyurui[PointerHuman] == 2)
					{
						g.DrawImage(imgAnimal[0], 6f, 221 - stackHeight, 0, 17, 15, 17);
					}
					else
					{
						DrawHuman(g, 6, 219 - stackHeight, HumanFace[PointerHuman], HumanBody(PointerHuman), 3);
					}
					g.ClearClip();
					offsetX = 0;
					// A TargetBoxTime of -1 shows the text with no time limit, like any positive
					// value does. A TargetBoxColor other than 0 or 1 keeps whatever color was set
					// last.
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
						g.DrawString(TargetBoxText, 26 + offsetX, 236 - stackHeight - 12);
					}
					stackHeight += 21;
					g.SetOrigin(0, 0);
				}
				errorFunc_ = 10020;
				// lastNotice only serves as a test that at least one notice is active.
				int lastNotice = -1;
				for (int m = 0; m < MessageTime.Length; m++)
				{
					if (MessageTime[m] > 0)
					{
						lastNotice = m;
					}
				}
				// Notices only appear with no form and no menu open. Because of the else-if, the
				// pointer-mode-1 line below is skipped on any frame where a notice is showing on
				// the plain map.
				if (lastNotice >= 0 && ModeForm == 0 && ModeMenu == 0)
				{
					g.SetOrigin(sideWidth, view_.GetGameHeight() - 240);
					for (int n = 0; n < MessageTime.Length; n++)
					{
						if (MessageTime[n] <= 0)
						{
							continue;
						}
						// A notice plays its sound when its timer equals 59, unless MessageNoSound
						// is set. Either way the flag is then cleared.
						if (MessageTime[n] == 59)
						{
							if (MessageNoSound[n] == 0)
							{
								SoundPlay(1, 3);
							}
							MessageNoSound[n] = 0;
						}
						// MessageAnime grows by 1 per frame up to 3. This makes the bar height
						// 21·anime/3, that is 7, 14, then 21 px, so the notice slides in over
						// three frames.
						MessageAnime[n]++;
						if (MessageAnime[n] > 3)
						{
							MessageAnime[n] = 3;
						}
						// Notices are drawn in index order, each one above the height already
						// stacked. The clip reaches 30 px above the bar so the icon and text drawn
						// above it are not cut off.
						stackHeight += 21 * MessageAnime[n] / 3;
						g.SetClip(0f, 240 - stackHeight - 30, 240f, 21 * MessageAnime[n] / 3 + 30);
						g.DrawImage(imgInterface, 0f, 240 - stackHeight, 0, 23, 240, 21 * MessageAnime[n] / 3);
						offsetX = 0;
						if (MessageIcon[n] == 0)
						{
							// The text width is 8 + the string width + 6. When that is 206 or
							// more, the marker at x 200 is raised 19 px.
							int textWidth = 8;
							textWidth = 8 + font.StringWidth(MessageText[n]);
							textWidth += 6;
							if (textWidth < 206)
							{
								g.DrawImage(imgMain, 200f, 214 + 24 - stackHeight, 78, 191, 31, 21);
							}
							else
							{
								g.DrawImage(imgMain, 200f, 214 + 24 - stackHeight - 19, 78, 191, 31, 21);
							}
						}
						else if (MessageIcon[n] == 1)
						{
							// MessageTime/5%2 bobs the icon 1 px every 5 ticks. offsetX moves the
							// text right past the icon.
							g.DrawImage(imgMain, 8f, 223 - MessageTime[n] / 5 % 2 * 1 + 21f - stackHeight, 186, 0, 17, 14);
							offsetX = 11;
						}
						if (MessageColor[n] == 0)
						{
							g.SetColor(51, 26, 89);
						}
						else if (MessageColor[n] == 1)
						{
							g.SetColor(205, 26, 39);
						}
						g.DrawString(MessageText[n], 10 + offsetX, 257 - stackHeight - 12);
					}
					g.SetOrigin(0, 0);
					g.ClearClip();
				}
				else if (ModeForm == 0 && PointerMode == 1)
				{
					g.SetOrigin(0, 0);
					int touchX = view_.lastTouchX;
					int touchY = view_.lastTouchY;
					int areaW = VIEW_W;
					int areaH = VIEW_H - 22;
					// While dragging a build in pointer mode 1, a touch within 24 px of the left
					// or right edge, or near the top (y < 47) or bottom, draws a strip and marker
					// on that edge. Several edges can show at once.
					if (PointerMode == 1 && view_.CheckFirstTouch(17) && touchBuildDrag_)
					{
						if (touchY < 47)
						{
							apdat_.DrawSebScale(g, 0, 23, apdat_.resComTouch_.seb[0], 0, areaW, -1);
							apdat_.resComTouch_.DrawSeb(g, 0 + areaW / 2, 23f, 1, 0);
						}
						if (touchX > 0 + areaW - 24)
						{
							apdat_.DrawSebScale(g, 0 + areaW, 23, apdat_.resComTouch_.seb[0], 1, -1, areaH);
							apdat_.resComTouch_.DrawSeb(g, 0 + areaW, 23 + areaH / 2, 1, 1);
						}
						if (touchY > 23 + areaH - 22 - 24)
						{
							apdat_.DrawSebScale(g, 0, 1 + areaH, apdat_.resComTouch_.seb[0], 2, areaW, -1);
							apdat_.resComTouch_.DrawSeb(g, 0 + areaW / 2, -1 + areaH, 1, 2);
						}
						if (touchX < 24)
						{
							apdat_.DrawSebScale(g, 0, 23, apdat_.resComTouch_.seb[0], 3, -1, areaH);
							apdat_.resComTouch_.DrawSeb(g, 0f, 23 + areaH / 2, 1, 3);
						}
					}
					g.SetOrigin(sideWidth, view_.GetGameHeight() - 240);
					g.DrawImage(imgInterface, 0f, 219f, 0, 23, 240, 21);
					g.SetColor(51, 26, 89);
					// PointerIndex 1 and 51..60 are line-laid items. PointerIndex 1 uses SimRoad,
					// and 51..60 use SimMyRoad with index PointerIndex − 51 (0..9). Step 0 asks
					// for the start; later steps count tiles toward KentikuX2/KentikuY2.
					if (PointerIndex == 1 || (PointerIndex >= 51 && PointerIndex <= 60))
					{
						if (KentikuStep == 0)
						{
							g.DrawString(LT("どこから<0>を敷きますか？", KentikuName[KentikuPointIndex[PointerIndex]]), 8f, 224f);
						}
						else
						{
							int roadTiles = 0;
							// The walk direction comes from comparing the pointer with the start
							// tile's screen point (X·30 − Y·30 + 30, X·15 + Y·15 + 15). Example:
							// start (4, 2) gives (90, 105), and a pointer at or right of 90 and at
							// or above 105 walks Y down to KentikuY2. Ties go to the first branch
							// that matches. If the target lies the other way, the loop count is
							// negative and no tiles are added.
							if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
							{
								for (int step = 0; step <= KentikuY - KentikuY2; step++)
								{
									if (PointerIndex == 1)
									{
										roadTiles += SimRoad(KentikuX, KentikuY - step, 2);
									}
									else
									{
										roadTiles += SimMyRoad(KentikuX, KentikuY - step, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
							{
								for (int step = 0; step <= KentikuX2 - KentikuX; step++)
								{
									if (PointerIndex == 1)
									{
										roadTiles += SimRoad(KentikuX + step, KentikuY, 2);
									}
									else
									{
										roadTiles += SimMyRoad(KentikuX + step, KentikuY, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
							{
								for (int step = 0; step <= KentikuY2 - KentikuY; step++)
								{
									if (PointerIndex == 1)
									{
										roadTiles += SimRoad(KentikuX, KentikuY + step, 2);
									}
									else
									{
										roadTiles += SimMyRoad(KentikuX, KentikuY + step, PointerIndex - 51, 2);
									}
								}
							}
							else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
							{
								for (int step = 0; step <= KentikuX - KentikuX2; step++)
								{
									if (PointerIndex == 1)
									{
										roadTiles += SimRoad(KentikuX - step, KentikuY, 2);
									}
									else
									{
										roadTiles += SimMyRoad(KentikuX - step, KentikuY, PointerIndex - 51, 2);
									}
								}
							}
							g.DrawString(LT("どこまで敷きますか"), 8f, 224f);
							// The cost is tiles × the item's KentikuHiyou, for example 5 × 100 =
							// 500. It shows blue when Shikin covers it and red otherwise.
							if (roadTiles * KentikuHiyou[KentikuPointIndex[PointerIndex]] <= Shikin)
							{
								g.SetColor(0, 36, 170);
							}
							else
							{
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("費用 <0>", YEN(roadTiles * KentikuHiyou[KentikuPointIndex[PointerIndex]])), 232f, 224f, 4);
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
								// The left x is 232 minus the text width, so the cost ends at x
								// 232. It is only shown when the tile is at least 2 tiles inside
								// the map edge.
								g.DrawString(LT("費用 <0>", YEN(HakaiCost(PointX, PointY))), 232 - font.StringWidth(LT("費用 <0>", YEN(HakaiCost(PointX, PointY)))), 224f);
							}
						}
						else
						{
							int startTile = 0;
							int cost = 0;
							// Only tiles in the same group as the start count toward the cost,
							// with the group taken as MapData / 20. Example: 43 and 47 match (both
							// 2), but 39 and 40 do not. Every step also checks the 2-tile margin
							// again, so the walk can leave the map without indexing out of bounds.
							if (KentikuX >= 2 && KentikuY >= 2 && KentikuX < MapMaxX - 2 && KentikuY < MapMaxY - 2)
							{
								startTile = MapData[KentikuX][KentikuY];
								if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
								{
									for (int step = 0; step <= KentikuY - KentikuY2; step++)
									{
										if (KentikuX >= 2 && KentikuY - step >= 2 && KentikuX < MapMaxX - 2 && KentikuY - step < MapMaxY - 2 && startTile / 20 == MapData[KentikuX][KentikuY - step] / 20)
										{
											cost += HakaiCost(KentikuX, KentikuY - step);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
								{
									for (int step = 0; step <= KentikuX2 - KentikuX; step++)
									{
										if (KentikuX + step >= 2 && KentikuY >= 2 && KentikuX + step < MapMaxX - 2 && KentikuY < MapMaxY - 2 && startTile / 20 == MapData[KentikuX + step][KentikuY] / 20)
										{
											cost += HakaiCost(KentikuX + step, KentikuY);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
								{
									for (int step = 0; step <= KentikuY2 - KentikuY; step++)
									{
										if (KentikuX >= 2 && KentikuY + step >= 2 && KentikuX < MapMaxX - 2 && KentikuY + step < MapMaxY - 2 && startTile / 20 == MapData[KentikuX][KentikuY + step] / 20)
										{
											cost += HakaiCost(KentikuX, KentikuY + step);
										}
									}
								}
								else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
								{
									for (int step = 0; step <= KentikuX - KentikuX2; step++)
									{
										if (KentikuX - step >= 2 && KentikuY >= 2 && KentikuX - step < MapMaxX - 2 && KentikuY < MapMaxY - 2 && startTile / 20 == MapData[KentikuX - step][KentikuY] / 20)
										{
											cost += HakaiCost(KentikuX - step, KentikuY);
										}
									}
								}
							}
							g.DrawString(LT("どこまで破壊しますか？"), 8f, 224f);
							g.DrawString(LT("費用 <0>", YEN(cost)), 232f, 224f, 4);
						}
						g.SetOrigin(0, 0);
					}
					else
					{
						// Placement cost is MapNedan for the tile itself, plus more tiles
						// depending on KentikuKatati. Shape 1 adds X−1, shape 2 adds Y−1, and
						// shape 3 adds X−1, Y−1 and both together, four tiles in all. Any other
						// shape uses one tile.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							int landPrice = MapNedan(PointX, PointY);
							if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1)
							{
								landPrice += MapNedan(PointX - 1, PointY);
							}
							else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
							{
								landPrice += MapNedan(PointX, PointY - 1);
							}
							else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
							{
								landPrice += MapNedan(PointX, PointY - 1);
								landPrice += MapNedan(PointX - 1, PointY);
								landPrice += MapNedan(PointX - 1, PointY - 1);
							}
							int buildCheck = CheckBuild();
							g.DrawString(LT("場所(<0>,<1>)", PointX + "\t" + PointY), 8f, 224f);
							// The total is blue only when Shikin covers land plus building cost
							// and CheckBuild returns 0. Either failure shows it in red.
							if (landPrice + KentikuHiyou[KentikuPointIndex[PointerIndex]] <= Shikin && buildCheck == 0)
							{
								g.SetColor(0, 36, 170);
							}
							else
							{
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("計 <0>", YEN(landPrice + KentikuHiyou[KentikuPointIndex[PointerIndex]])), 232f, 224f, 4);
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
				// The report uses a 240-wide layout centered on the game width (half width − 120),
				// not the side offset used above.
				g.SetOrigin(view_.GetGameWidth() / 2 - 120, view_.GetGameHeight() - 240);
				// The report adds 26 to the stack, so it sits above the pointer bar or notices.
				// barY is 250 − stackHeight: with nothing below it, stackHeight becomes 26 and
				// barY is 224.
				if (ModeForm == 0 && ModeMenu == 0 && ReportTime > 0 && PointerMode != 1)
				{
					stackHeight += 26;
					barX = 78;
					barY = 198 - stackHeight + 52;
					g.DrawImage(imgInterface, 4f, 240 - stackHeight, 0, 64, 232, 22);
					int pose = 0;
					// Every 5 ticks of KeyAnimeT the pose moves through 3, 28, 3, 29, repeating
					// every 20 ticks.
					if (KeyAnimeT / 5 % 4 == 0)
					{
						pose = 3;
					}
					else if (KeyAnimeT / 5 % 4 == 1)
					{
						pose = 28;
					}
					else if (KeyAnimeT / 5 % 4 == 2)
					{
						pose = 3;
					}
					else if (KeyAnimeT / 5 % 4 == 3)
					{
						pose = 29;
					}
					if (ReportMode == 0)
					{
						g.SetColor(60, 100, 255);
						g.DrawString(LT("まとめ"), 14f, barY + 7 - 12);
						// A non-negative total gets a leading "+" and blue. A negative one is
						// drawn in red with its own sign from YEN.
						if (ReportShikin >= 0)
						{
							g.SetColor(30, 30, 255);
							g.DrawString("+" + YEN(ReportShikin), 130f, barY + 7 - 12, 4);
						}
						else
						{
							g.SetColor(255, 30, 30);
							g.DrawString(YEN(ReportShikin), 130f, barY + 7 - 12, 4);
						}
						for (int j = 0; j < 3; j++)
						{
							g.DrawImage(imgDataIcon, 142 + 34 * j, barY - 26 + 19, 16 * j, 16, 16, 16);
						}
						// revealH is ReportTime·2 − 20, clamped to 0..50. The clip window above
						// the icons opens upward as ReportTime grows. Example: ReportTime 10 gives
						// 0, 20 gives 20, and 35 or more gives 50.
						int revealH = ReportTime * 2 - 20;
						if (revealH > 50)
						{
							revealH = 50;
						}
						if (revealH < 0)
						{
							revealH = 0;
						}
						g.SetClip(0f, barY - 26 + 16 - revealH, 240f, revealH + 5);
						for (int j = 0; j < 3; j++)
						{
							int x = 150 + 34 * j;
							int y = barY - 20 - 26 + 19;
							g.DrawImage(imgMain, x - 16, y, 0, 195, 18, 18);
							g.DrawImage(imgMain, x - 16 + 32 - 16, y, 56, 195, 16, 18);
							g.DrawImage(imgMain, x - 2, y + 16, 72, 195, 5, 5);
							DrawYen(g, 151 + 34 * j, y + 4, ReportPoint[j], 2, -1);
						}
						g.ClearClip();
					}
					else
					{
						DrawHuman(g, 14, barY - 20, 0, SeifukuKigae[0][0], pose);
						DrawHuman(g, 34, barY - 20, 35, SeifukuKigae[1][0], pose);
						g.SetClip(54f, 0f, 176f, 240f);
						// slideX is 50 − 2·ReportTime, clamped to −44..0. The month row stays
						// still until ReportTime passes 25, then moves left 2 px per tick and
						// stops at ReportTime 47.
						int slideX = 50 - ReportTime * 2;
						if (slideX < -44)
						{
							slideX = -44;
						}
						if (slideX > 0)
						{
							slideX = 0;
						}
						for (int monthOffset = 0; monthOffset < 5; monthOffset++)
						{
							int redLabel = 0;
							// monthMod is (month + offset) % 12, so it runs 0..11 with 12 shown as
							// 0. Example: month 11 with offset 1 gives 0.
							int monthMod = (ReportDay / 4 % 12 + 1 + monthOffset) % 12;
							TListMax = 0;
							// When monthMod is 8, GyouziPoint[2] is added and that month's label
							// turns red.
							if (monthMod == 8)
							{
								TList[TListMax++] = GyouziPoint[2];
								redLabel = 1;
							}
							// Calendar entries are matched by month. Only codes 7, 11 and 15 are
							// kept, plus code 9 once ReportDay / 48 + 1 is at least 3.
							for (int calen = 0; calen < CalenListMax; calen++)
							{
								if ((CalenDay[CalenList[calen]] / 4 % 12 + 1) % 12 == monthMod)
								{
									if (CalenGyouziPoint[CalenList[calen]] == 7)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[calen]];
									}
									if (CalenGyouziPoint[CalenList[calen]] == 11)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[calen]];
									}
									if (ReportDay / 48 + 1 >= 3 && CalenGyouziPoint[CalenList[calen]] == 9)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[calen]];
									}
									if (CalenGyouziPoint[CalenList[calen]] == 15)
									{
										TList[TListMax++] = CalenGyouziPoint[CalenList[calen]];
									}
								}
							}
							string monthLabel = string.Empty;
							// This label yields the same month as monthMod, except that it prints 12
							// where monthMod is 0.
							monthLabel = LT("<0>月", (ReportDay + monthOffset * 4) / 4 % 12 + 1);
							if (redLabel == 0)
							{
								g.SetColor(30, 30, 30);
							}
							else
							{
								g.SetColor(255, 30, 30);
							}
							// Month columns are 42 px apart, with the first at x 79 + slideX. The
							// clip from x 54 hides columns that slide past the portraits.
							g.DrawString(monthLabel, 37 + 42 * (1 + monthOffset) + slideX, barY + 7 - 12, 2);
							// Each listed code is drawn as a bubble with its own DrawFuki2 id.
							// Codes with no branch here draw nothing but still take up a row in
							// the stack.
							for (int bubble = 0; bubble < TListMax; bubble++)
							{
								if (TList[bubble] == 7)
								{
									// Bubbles stack upward, 16 px apart, with the last one at
									// barY−28.
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 110);
								}
								if (TList[bubble] == 1)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 75);
								}
								if (TList[bubble] == 2)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 76);
								}
								if (TList[bubble] == 3)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 77);
								}
								if (TList[bubble] == 9)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 115);
								}
								if (TList[bubble] == 11)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 117);
								}
								if (TList[bubble] == 15)
								{
									DrawFuki2(g, 37 + 42 * (1 + monthOffset) + slideX, barY - 28 - 16 * (TListMax - 1) + bubble * 16, 135);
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
					// The points in TDownPo[0] (x) and TDownPo[1] (y) are joined in order. The
					// modulo links the last point back to the first, so the outline is closed.
					for (int point = 0; point < TDownPo[0].Length; point++)
					{
						g.DrawLine(TDownPo[0][point % TDownPo[0].Length], TDownPo[1][point % TDownPo[0].Length], TDownPo[0][(point + 1) % TDownPo[0].Length], TDownPo[1][(point + 1) % TDownPo[0].Length], 2f);
					}
				}
				errorFunc_ = 11100;
				// These are stored last so the next frame can spot a form or main-mode change.
				ModeFormZenkai = ModeForm;
				MainModeZenkai = MainMode;
			}
			catch (Exception ex)
			{
				// The log line gives the last checkpoint reached before the exception is thrown
				// again.
				if (Config.PRINT)
				{
					kairo.unity.util.Log.Info("errLine=" + errorFunc_, null);
				}
				throw ex;
			}
		}
	}
}
