/*
 * Renders one frame of the map view for the partial GameForm, reading and updating many fields
 * shared with the rest of the class. The work runs in a fixed order: clear the offscreen and set
 * its transform from the camera, paint the background and the edge strips uncovered by camera
 * movement, and sort the object index array by base Y. It then draws every enabled on-screen
 * object, optionally redraws humans translucently, and adds bubbles, pointer and placement
 * overlays, the bomb animation and the drag hint. Later passes paint over earlier ones, so moving
 * a block changes what overlaps what.
 */
using System;
using System.Text;
using UnityEngine;
using kairo.unity.ui;
using java.lang;
using java.util;
using kairo.unity.graphics;
using kairo.unity.graph;
using kairo.unity.math;
using form;
using Object = System.Object;
using File = System.IO.File;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using StringEx = java.lang.StringEx;
using BinaryReader = System.IO.BinaryReader;
using BinaryWriter = System.IO.BinaryWriter;
using Stream = System.IO.Stream;
using StringReader = System.IO.StringReader;
using StreamWriter = System.IO.StreamWriter;
using Encoding = System.Text.Encoding;

namespace form {
public partial class GameForm : MyFormBase {

		/// <summary>
		/// Returns true once the frame is drawn; an exception from inside the try still passes
		/// through the finally block that restores VIEW_W and VIEW_H. Every position is a world
		/// coordinate minus CameraX and CameraY, so that formula repeats in every pass.
		/// </summary>
		public bool RenderGameScreen(kairo.unity.ui.Graphics g, kairo.unity.graphics.Offscreen offscreen) {
		  // Scratch locals reused across passes with different meanings in each; check where a
		  // value was last set before reading it in a later block.
		  int x, i, j, n, n2;
      string amountText;
      // Kept only to measure the text width of the remaining count drawn next to the placement
      // preview further down.
      kairo.unity.ui.Font originalFont = g.GetFont();
      // Both counters restart each frame; DebugAlphaDraw is raised once per human drawn in the
      // translucent pass.
      DebugObjecDraw = 0;
      DebugAlphaDraw = 0;
			// The offscreen is cleared to fully transparent black on every call, before anything
			// else is drawn into it.
			offscreen.Clear(0, 0, 0, 0);
			// Saved here and written back in the finally block, so the view size after this call
			// matches the size before it.
			int originalVW = VIEW_W;
			int originalVH = VIEW_H;
      
			// The static layer is shifted by the negated camera at scale 1. RenderStatics runs
			// only while resetOffscreen_ is set; the first-frame branch below sets that flag after
			// this check, so its effect appears from the next call on.
			offscreen.SetStaticsTransform(-CameraX, -CameraY, 0, 1.0f, 1.0f);
			if(resetOffscreen_) {
        offscreen.RenderStatics();
			}
			// Only the background fill and the strip fills are drawn after SetDepth(0, true);
			// depth 0 is set again with false before the objects are drawn.
			kairo.unity.graphics.MeshManager meshManager = g.GetMeshManager();
			meshManager.SetDepth(0, true);

		// The background rectangle starts at -960 on both axes and spans 2000 by 2100, reaching
		// well past the display on every side.
		g.SetColor(106, 221, 246);
		g.FillRect(-960, -960, 2000, 2100);
try {
		// First call only: MapDrawFlag moves to 1 and the previous camera is set to -500,-500, so
		// unless the camera sits exactly there the frame counts as moved and the strips below are
		// filled.
		if (MapDrawFlag == 0) {
			MapDrawFlag = 1;
			resetOffscreen_ = true;
			CameraZenkaiX = -500;
			CameraZenkaiY = -500;
		}

		// Each strip size is the absolute camera change on its axis, or the full display size when
		// that axis did not change. Example: previous Y 100 and CameraY 130 give stripHeight 30,
		// while an unchanged X gives stripWidth DisplayX.
		int stripWidth = 0;
    int stripHeight = 0;

		if (CameraZenkaiY - CameraY > 0) {
			stripHeight = CameraZenkaiY - CameraY;
		} else if (CameraZenkaiY - CameraY < 0) {
			stripHeight = -(CameraZenkaiY - CameraY);
		} else {
			stripHeight = DisplayY;
		}

		if (CameraZenkaiX - CameraX > 0) {
			stripWidth = CameraZenkaiX - CameraX;
		} else if (CameraZenkaiX - CameraX < 0) {
			stripWidth = -(CameraZenkaiX - CameraX);
		} else {
			stripWidth = DisplayX;
		}

		// The four clauses together are true exactly when both axes moved; a diagonal move then
		// widens both strip sizes to the full display.
		if (((CameraZenkaiX - CameraX > 0) && (CameraZenkaiY - CameraY > 0)) || ((CameraZenkaiX - CameraX < 0) && (CameraZenkaiY - CameraY > 0))
			|| ((CameraZenkaiY - CameraY < 0) && (CameraZenkaiX - CameraX > 0)) || ((CameraZenkaiY - CameraY < 0) && (CameraZenkaiX - CameraX < 0))) {
			stripHeight = DisplayY;
			stripWidth = DisplayX;
		}

		DebugDrawFlag = 1;

		// Fills, in the background colour still set, the band of the display uncovered by the
		// move. Example: previous Y 100 and CameraY 130 give a delta of -30, so the band is the
		// bottom 30 rows starting at DisplayY - 30; a positive delta fills the top instead.
		if (CameraZenkaiX != CameraX || CameraZenkaiY != CameraY) {
			if (CameraZenkaiY - CameraY > 0) {
				g.FillRect(0f, 0f, DisplayX, CameraZenkaiY - CameraY);
			}
			if (CameraZenkaiY - CameraY < 0) {
				g.FillRect(0f, DisplayY + (CameraZenkaiY - CameraY), DisplayX, -(CameraZenkaiY - CameraY));
			}
			if (CameraZenkaiX - CameraX > 0) {
				g.FillRect(0f, 0f, CameraZenkaiX - CameraX, DisplayY);
			}
			if (CameraZenkaiX - CameraX < 0) {
				g.FillRect(DisplayX + (CameraZenkaiX - CameraX), 0f, -(CameraZenkaiX - CameraX), DisplayY);
			}
		}

		meshManager.SetDepth(0, false);
		// The previous camera is updated only after the strip fills, so the next call measures
		// movement since this frame.
		CameraZenkaiX = CameraX;
		CameraZenkaiY = CameraY;

		// Insertion sort of ObjecUpDown by ObjecY + ObjecSY, smallest first, so objects lower on
		// screen are drawn later and overlap those above. Swapping only on a strictly smaller key
		// keeps equal keys in their old order, and since the array keeps last frame's order few
		// swaps are usually needed. Example: keys 50 then 30 swap to 30 then 50.
		for (x = 1; x < ObjecMax; x++) {
			for (i = x; i > 0; i--) {
				if (ObjecY[ObjecUpDown[i]] + ObjecSY[ObjecUpDown[i]] < ObjecY[ObjecUpDown[i - 1]] + ObjecSY[ObjecUpDown[i - 1]]) {
					j = ObjecUpDown[i - 1];
					ObjecUpDown[i - 1] = ObjecUpDown[i];
					ObjecUpDown[i] = (short)j;
				} else {
					break;
				}
			}
		}

		// An object is drawn when its box, shifted by the camera, overlaps the display. The left
		// test here uses >= 0 while the bubble pass uses > 0, so an object whose right edge sits
		// exactly at x 0 is drawn but shows no bubble.
		for (x = 0; x < ObjecMax; x++) {
			if (ObjecEnabled[ObjecUpDown[x]] == 1 && -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] >= 0 && -CameraX + ObjecX[ObjecUpDown[x]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[x]] + ObjecWY[ObjecUpDown[x]] > 0 && -CameraY + ObjecY[ObjecUpDown[x]] < DisplayY) {
				// A pending sound (ObjecSound >= 0) plays only in ModeForm 0 and is cleared to -1
				// either way, so it is consumed once. Enabled objects outside the view also have
				// it cleared in the else branch, so their sounds are dropped rather than delayed.
				if (ObjecSound[ObjecUpDown[x]] >= 0) {
					if (ModeForm == 0) {
						SoundPlay(1, ObjecSound[ObjecUpDown[x]]);
					}
					ObjecSound[ObjecUpDown[x]] = -1;
				}
				if (ObjecVisible[ObjecUpDown[x]] == 1) {
					// ObjecSyurui picks the drawing path: 0 goes through ObjecHuman, 1 through
					// ObjecBill and ObjecKentiku, 2 draws from imgKouzi, and 3 and 4 draw from
					// imgBill[21] and imgFence only when SetDrawWall is 1. Other values draw
					// nothing.
					if (ObjecSyurui[ObjecUpDown[x]] == 0) {
						// HumanSyurui 2 draws a 15x17 frame from imgAnimal[0]. The column 15 *
						// ((KeyAnimeT / 4) % 3) steps through three frames, one every 4 ticks;
						// example: KeyAnimeT 9 gives 9/4 = 2 and column 30. HumanDegree from 135
						// to 315 inclusive selects row 34, anything else row 17.
						if (HumanSyurui[ObjecHuman[ObjecUpDown[x]]] == 2) {
							if (HumanDegree[ObjecHuman[ObjecUpDown[x]]] >= 135 && HumanDegree[ObjecHuman[ObjecUpDown[x]]] <= 315) {
								g.DrawImage(imgAnimal[0], -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], 15 * ((KeyAnimeT / 4) % 3), 34, 15, 17);
							} else {
								g.DrawImage(imgAnimal[0], -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], 15 * ((KeyAnimeT / 4) % 3), 17, 15, 17);
							}
						} else {
							DrawHuman(g, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], HumanFace[ObjecHuman[ObjecUpDown[x]]], HumanBody(ObjecHuman[ObjecUpDown[x]]), HumanAnime[ObjecHuman[ObjecUpDown[x]]], HumanFireNow[ObjecHuman[ObjecUpDown[x]]]);
							// An icon floats above the human while HumanUndoTime >= 1 and
							// HumanBill >= 0. Its lift comes from bobCurve indexed by
							// HumanUndoTime modulo 18, so the bob repeats. KentikuPoint values 42,
							// 44, 49 and 29 map to icons 3, 0, 2 and 1; any other value draws no
							// icon.
							if (HumanUndoTime[ObjecHuman[ObjecUpDown[x]]] >= 1 && HumanBill[ObjecHuman[ObjecUpDown[x]]] >= 0) {
								int[] bobCurve = new []{0, 2, 4, 6, 8, 10, 12, 13, 14, 14, 13, 12, 10, 8, 6, 4, 2, 0};
								i = bobCurve[HumanUndoTime[ObjecHuman[ObjecUpDown[x]]] % bobCurve.Length];
								n = -1;
								if (KentikuPoint[BillKentiku[HumanBill[ObjecHuman[ObjecUpDown[x]]]]] == 42) { n = 3; }
								if (KentikuPoint[BillKentiku[HumanBill[ObjecHuman[ObjecUpDown[x]]]]] == 44) { n = 0; }
								if (KentikuPoint[BillKentiku[HumanBill[ObjecHuman[ObjecUpDown[x]]]]] == 49) { n = 2; }
								if (KentikuPoint[BillKentiku[HumanBill[ObjecHuman[ObjecUpDown[x]]]]] == 29) { n = 1; }
								if (n >= 0) {
									// The icon cell is at x 64 + 16 * (n % 2), y 16 * (n / 2);
									// example: n 3 gives (80, 16).
									g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]] - 12 - i, 64 + 16 * (n % 2), 16 * (n / 2), 16, 16);
								}
							}
						}
					} else if (ObjecSyurui[ObjecUpDown[x]] == 1) {
						// KentikuGraph -12 draws from imgSeason at the KentikuShort offsets and
						// -13 from imgBill[13] at ObjecCX and ObjecCY; otherwise a non-negative
						// BillGraph indexes imgBill and a negative one draws no sprite. The bars
						// and icons below are checked either way.
						if (KentikuGraph[ObjecKentiku[ObjecUpDown[x]]] == -12) {
							g.DrawImage(imgSeason, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], KentikuShort[ObjecKentiku[ObjecUpDown[x]]][0], KentikuShort[ObjecKentiku[ObjecUpDown[x]]][1], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						} else if (KentikuGraph[ObjecKentiku[ObjecUpDown[x]]] == -13) {
							g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], ObjecCX[ObjecUpDown[x]], ObjecCY[ObjecUpDown[x]], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						} else if (BillGraph[ObjecBill[ObjecUpDown[x]]] >= 0) {
							g.DrawImage(imgBill[BillGraph[ObjecBill[ObjecUpDown[x]]]], -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], ObjecCX[ObjecUpDown[x]], ObjecCY[ObjecUpDown[x]], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						}
						// The growth bar is drawn only for the building's primary object, so a
						// building made of several objects shows one bar. It shows while 0 <
						// SeichoNow < SeichoMax and BillInNow > 0. SeichoMax > 1 keeps the
						// division safe. The fill is Now*40/Max, rounded down;
						// for example, Now 3 of Max 4 fills three quarters.
						if (BillObjec[ObjecBill[ObjecUpDown[x]]] == ObjecUpDown[x] && BillSeichoMax[ObjecBill[ObjecUpDown[x]]] > 1 && BillSeichoNow[ObjecBill[ObjecUpDown[x]]] > 0 && BillInNow[ObjecBill[ObjecUpDown[x]]] > 0 && BillSeichoNow[ObjecBill[ObjecUpDown[x]]] < BillSeichoMax[ObjecBill[ObjecUpDown[x]]]) {
							// The bar is 40 px of track from sheet row 115 plus a 1 px end cap at
							// its right edge, then the fill from row 120 on top. Its left edge is
							// the object's horizontal centre minus 16, and its height comes from
							// KentikuBarY for the bill's kentiku.
							g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 + 4 - 20, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]], 0, 115, 40, 5);
							g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 + 4 - 20 + 40, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]], 0, 115, 1, 5);
							g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 + 4 - 20, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]], 0, 120, BillSeichoNow[ObjecBill[ObjecUpDown[x]]] * 40 / BillSeichoMax[ObjecBill[ObjecUpDown[x]]], 5);
						}
						// With KentikuPoint 10 and BillPlantStep 3, a 16x16 cell from imgBill[13]
						// is drawn 12 px below the bar, chosen from a grid 15 cells wide starting
						// at row 37. Example: PlantGraph 17 gives column 2, row 1, source (32,
						// 53). It bobs one pixel every 10 ticks.
						if (BillObjec[ObjecBill[ObjecUpDown[x]]] == ObjecUpDown[x] && BillSeichoMax[ObjecBill[ObjecUpDown[x]]] > 1 && BillSeichoNow[ObjecBill[ObjecUpDown[x]]] > 0 && KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 10 && BillPlantStep[ObjecBill[ObjecUpDown[x]]] == 3) {
							g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] + 12 - ((KeyAnimeT / 10) % 2), 16 * (PlantGraph[BillPlantIndex[ObjecBill[ObjecUpDown[x]]]] % 15), 37 + 16 * (PlantGraph[BillPlantIndex[ObjecBill[ObjecUpDown[x]]]] / 15), 16, 16);
						}
						// With BillPlantStep 1, KentikuPoint 35 to 39 pick fixed 16x16 cells on
						// row 53, drawn 5 px above the bar with the same bob; other KentikuPoint
						// values draw nothing here.
						if (BillObjec[ObjecBill[ObjecUpDown[x]]] == ObjecUpDown[x] && BillSeichoMax[ObjecBill[ObjecUpDown[x]]] > 1 && BillSeichoNow[ObjecBill[ObjecUpDown[x]]] > 0 && BillPlantStep[ObjecBill[ObjecUpDown[x]]] == 1) {
							if (KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 35) { g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] - 5 - ((KeyAnimeT / 10) % 2), 128, 53, 16, 16); }
							if (KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 36) { g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] - 5 - ((KeyAnimeT / 10) % 2), 80, 53, 16, 16); }
							if (KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 37) { g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] - 5 - ((KeyAnimeT / 10) % 2), 176, 53, 16, 16); }
							if (KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 38) { g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] - 5 - ((KeyAnimeT / 10) % 2), 144, 53, 16, 16); }
							if (KentikuPoint[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 39) { g.DrawImage(imgBill[13], -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2 - 4, -CameraY + ObjecY[ObjecUpDown[x]] + 6 + KentikuBarY[BillKentiku[ObjecBill[ObjecUpDown[x]]]] - 5 - ((KeyAnimeT / 10) % 2), 48, 53, 16, 16); }
						}
					} else if (ObjecSyurui[ObjecUpDown[x]] == 2) {
						// The imgKouzi sprite always starts at column 0 and ObjecTY selects its
						// row; only kentiku whose graph is 0 or more, -12 or -13 are drawn.
						if (KentikuGraph[ObjecKentiku[ObjecUpDown[x]]] >= 0 || KentikuGraph[ObjecKentiku[ObjecUpDown[x]]] == -12 || KentikuGraph[ObjecKentiku[ObjecUpDown[x]]] == -13) {
							g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], 0, ObjecTY[ObjecUpDown[x]], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						}
					} else if (ObjecSyurui[ObjecUpDown[x]] == 3) {
						if (SetDrawWall == 1) {
							g.DrawImage(imgBill[21], -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], ObjecCX[ObjecUpDown[x]], ObjecCY[ObjecUpDown[x]], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						}
					} else if (ObjecSyurui[ObjecUpDown[x]] == 4) {
						if (SetDrawWall == 1) {
							g.DrawImage(imgFence, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], ObjecCX[ObjecUpDown[x]], ObjecCY[ObjecUpDown[x]], ObjecWX[ObjecUpDown[x]], ObjecWY[ObjecUpDown[x]]);
						}
					}
				}
			} else if (ObjecEnabled[ObjecUpDown[x]] == 1) {
				ObjecSound[ObjecUpDown[x]] = -1;
			}
		}

		// Optional second pass over the same sorted order that redraws humans other than
		// HumanSyurui 2 through DrawHuman2 in render mode 1 with 80 and 175, then returns to mode
		// 0, 255, 0 so later passes draw normally.
		if (SetDrawAlpha == 1) {
			g.SetRenderMode(1, 80, 175);
			for (x = 0; x < ObjecMax; x++) {
				if (ObjecEnabled[ObjecUpDown[x]] == 1 && -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] >= 0 && -CameraX + ObjecX[ObjecUpDown[x]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[x]] + ObjecWY[ObjecUpDown[x]] > 0 && -CameraY + ObjecY[ObjecUpDown[x]] < DisplayY) {
					if (ObjecVisible[ObjecUpDown[x]] == 1) {
						if (ObjecSyurui[ObjecUpDown[x]] == 0 && HumanSyurui[ObjecHuman[ObjecUpDown[x]]] != 2) {
							DrawHuman2(g, -CameraX + ObjecX[ObjecUpDown[x]], -CameraY + ObjecY[ObjecUpDown[x]], HumanFace[ObjecHuman[ObjecUpDown[x]]], HumanBody(ObjecHuman[ObjecUpDown[x]]), HumanAnime[ObjecHuman[ObjecUpDown[x]]], HumanFireNow[ObjecHuman[ObjecUpDown[x]]]);
							DebugAlphaDraw++;
						}
					}
				}
			}
			g.SetRenderMode(0, 255, 0);
		}

		// Runs the same sort again before the bubble pass; starting at x 0 only adds an empty
		// first iteration.
		for (x = 0; x < ObjecMax; x++) {
			for (i = x; i > 0; i--) {
				if (ObjecY[ObjecUpDown[i]] + ObjecSY[ObjecUpDown[i]] < ObjecY[ObjecUpDown[i - 1]] + ObjecSY[ObjecUpDown[i - 1]]) {
					j = ObjecUpDown[i - 1];
					ObjecUpDown[i - 1] = ObjecUpDown[i];
					ObjecUpDown[i] = (short)j;
				} else {
					break;
				}
			}
		}

		// ObjecFukiNow is rebuilt each frame as the number of visible objects with at least one
		// active bubble slot.
		g.SetRenderMode(0, 255, 0);
		ObjecFukiNow = 0;
		for (x = 0; x < ObjecMax; x++) {
			if (ObjecEnabled[ObjecUpDown[x]] == 1 && -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] > 0 && -CameraX + ObjecX[ObjecUpDown[x]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[x]] + ObjecWY[ObjecUpDown[x]] > 0 && -CameraY + ObjecY[ObjecUpDown[x]] < DisplayY) {
				// bubbleShown makes bubble slots 0, 1 and 2 mutually exclusive, in that priority order.
				// Slots 3, 4 and 5 draw regardless. Any slot drawn counts the object once in
				// ObjecFukiNow.
				int bubbleShown = 0;
				// Slot 0 is centred on the object and starts 12 px above its top. Humans go 9 px
				// higher; type 1 objects go 14 px higher, also 16 px right when KentikuKatati is 1
				// or 2, plus a one-pixel bob every 6 ticks that other types also get. A negative
				// index draws nothing but still blocks slots 1 and 2.
				if (ObjecFukidasiTime[ObjecUpDown[x]][0] > 0) {
					bubbleShown = 1;
					int bubbleIndex = ObjecFukidasiIndex[ObjecUpDown[x]][0];
					if (bubbleIndex >= 0) {
						n = -CameraX + (ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2);
						n2 = -CameraY + ObjecY[ObjecUpDown[x]] - 12;
						if (ObjecSyurui[ObjecUpDown[x]] == 0) {
							n2 = n2 - 9;
						} else if (ObjecSyurui[ObjecUpDown[x]] == 1) {
							if (KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 1 || KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[x]]]] == 2) {
								n = n + 16;
								n2 = n2 - 14;
							} else {
								n2 = n2 - 14;
							}
							n2 = n2 - ((KeyAnimeT / 6) % 2);
						} else {
							n2 = n2 - ((KeyAnimeT / 6) % 2);
						}
						DrawFuki(g, n, n2, bubbleIndex);
					}
				}
				if (ObjecFukidasiTime[ObjecUpDown[x]][1] > 0 && bubbleShown == 0) {
					bubbleShown = 1;
					// Slot 1's index modulo 10 selects which ZyuminSeikaku entry is shown; an
					// index below 10 is the rising phase and 10 or more the finished phase. i is
					// progress from 0 to 20, taken from the slot's time minus 1.
					int stat = ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10;
					n = -CameraX + (ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2) + 8;
			 		n2 = -CameraY + ObjecY[ObjecUpDown[x]] - 21;
			 		// The bar width is max*36/50, so a maximum of 50 gives 36 px and 100 gives 72
			 		// px. bubbleWidth adds 16 for the icon and is used to centre the whole bubble.
			 		int bubbleWidth = 16 + CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10) * 36 / 50;

					i = 0;
					if (ObjecFukidasiIndex[ObjecUpDown[x]][1] < 10) {
						i = ObjecFukidasiTime[ObjecUpDown[x]][1] - 1;
						if (i >= 20) {
							i = 20;
						}
						// When the level is at most 4, the current value has reached
						// CallSeikakuMax and the slot's time minus 1 is exactly 25, the slot moves
						// to the finished phase: its time restarts at 1 and 10 is added to its
						// index.
						if (ZyuminSeikakuLevel[HumanZyumin[ObjecHuman[ObjecUpDown[x]]]][ObjecFukidasiIndex[ObjecUpDown[x]][1]] <= 4 && ZyuminSeikakuNow[HumanZyumin[ObjecHuman[ObjecUpDown[x]]]][ObjecFukidasiIndex[ObjecUpDown[x]][1]] >= CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1]) && ObjecFukidasiTime[ObjecUpDown[x]][1] - 1 == 25) {
							ObjecFukidasiTime[ObjecUpDown[x]][1] = 1;
							ObjecFukidasiIndex[ObjecUpDown[x]][1] = (short)(ObjecFukidasiIndex[ObjecUpDown[x]][1] + 10);
						}
					} else {
						i = 20;
					}
					// The shown value moves from Now - Plus to Now over 20 ticks and is capped at
					// the maximum. Example: Now 40, Plus 10 and i 10 give 40 - 10 + 5 = 35, a fill
					// of 35 * 36 / 50 = 25 px.
					j = ZyuminSeikakuNow[HumanZyumin[ObjecHuman[ObjecUpDown[x]]]][ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10] - ObjecFukidasiPlus[ObjecUpDown[x]][1] + i * ObjecFukidasiPlus[ObjecUpDown[x]][1] / 20;
					if (j > CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10)) {
						j = CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10);
					}
					
					// The icon comes from row 0 of imgDataIcon at column 16 times the selected
					// entry; the track, its 1 px cap and the fill follow, all with the same 36/50
					// scaling.
					g.DrawImage(imgDataIcon, n - bubbleWidth / 2 - 3, n2 - 2, 0 + 16 * (ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10), 0, 16, 16);
					g.DrawImage(imgMain, n - bubbleWidth / 2 - 1, n2 + 11 + 3, 0, 115, CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10) * 36 / 50, 5);
					g.DrawImage(imgMain, n - bubbleWidth / 2 - 1 + CallSeikakuMax(HumanZyumin[ObjecHuman[ObjecUpDown[x]]], ObjecFukidasiIndex[ObjecUpDown[x]][1] % 10) * 36 / 50, n2 + 11 + 3, 0, 115, 1, 5);
					g.DrawImage(imgMain, n - bubbleWidth / 2 - 1, n2 + 11 + 3, 0, 120, j * 36 / 50, 5);
					
					// During the rising phase a sign sprite follows the icon: row 66 for a
					// non-negative change, row 76 for a negative one. In the finished phase a
					// 15x16 sprite from (0, 172) is drawn instead.
					if (ObjecFukidasiIndex[ObjecUpDown[x]][1] < 10) {
						if (ObjecFukidasiPlus[ObjecUpDown[x]][1] >= 0) {
							g.DrawImage(imgMain, n - bubbleWidth / 2 + 14, n2 + 3, 223, 66, 8, 9);
						} else {
							g.DrawImage(imgMain, n - bubbleWidth / 2 + 14, n2 + 3, 223, 76, 8, 9);
						}
					} else {
						int[] curve = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 8};
						int[] heights = new int[3];
						i = ObjecFukidasiTime[ObjecUpDown[x]][1];
						if (i >= curve.Length - 1) {
							i = curve.Length - 1;
						}
						// The index is capped at the curve's last entry, so heights[0] runs from
						// -10 to -2 and the sprite climbs 8 px over its first ticks, then stays.
						heights[0] = (sbyte)(curve[i] - 10);
						g.DrawImage(imgMain, n - bubbleWidth / 2 + 14, n2 - 4 - heights[0], 0, 172, 15, 16);
					}
				}
				// The money bubble frame is a fixed 44 px wide, drawn as two halves of the sheet
				// meeting at x 72. The text width is textWidth = 14 + 10 + 8 per character; for example,
				// -150 gives 56. A zero amount shows only the icon, with textWidth = 14.
				if (ObjecFukidasiTime[ObjecUpDown[x]][2] > 0 && bubbleShown == 0) {
					bubbleShown = 1;
					n = -CameraX + (ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2);
					n2 = -CameraY + ObjecY[ObjecUpDown[x]] - 21;
					int amountWidth = 30;
					g.DrawImage(imgMain, n - (amountWidth + 14) / 2, n2, 0, 195, (amountWidth + 14) / 2 + 1, 18);
					g.DrawImage(imgMain, n - (amountWidth + 14) / 2 + (amountWidth + 14) - (amountWidth + 14) / 2, n2, 72 - (amountWidth + 14) / 2, 195, (amountWidth + 14) / 2, 18);
					g.DrawImage(imgMain, n - 2, n2 + 16, 72, 195, 5, 5);

					int textWidth = 14;
					// Only a non-zero amount adds the sign and number; the sign sprite is at row
					// 66 when positive and row 75 when negative, and DrawYen starts 9 px to its
					// right.
					if (ObjecFukidasiPlus[ObjecUpDown[x]][2] >= 1 || ObjecFukidasiPlus[ObjecUpDown[x]][2] < 0) {
						textWidth = textWidth + 10;
						amountText = java.lang.JInteger.ToString(ObjecFukidasiPlus[ObjecUpDown[x]][2]);
						textWidth = textWidth + java.lang.StringEx.Length(amountText) * 8;
						if (ObjecFukidasiPlus[ObjecUpDown[x]][2] >= 0) {
							g.DrawImage(imgMain, n + 15 - textWidth / 2, n2 + 5, 223, 66, 8, 9);
						} else {
							g.DrawImage(imgMain, n + 15 - textWidth / 2, n2 + 5, 223, 75, 8, 9);
						}
						DrawYen(g, n + 15 + 9 - textWidth / 2, n2 + 4, ObjecFukidasiPlus[ObjecUpDown[x]][2], 0, 0);
					}

					// The slot 2 icon comes from row 16 of imgDataIcon at column 16 times the slot
					// index and sits left of centre by half the text width plus 2.
					g.DrawImage(imgDataIcon, n - textWidth / 2 - 2, n2, 0 + 16 * ObjecFukidasiIndex[ObjecUpDown[x]][2], 16, 16, 16);
				}
				// Slots 3, 4 and 5 draw even when an earlier slot drew. Slot 3 lifts its sprite by
				// curve[time - 1], which rises to 10 and falls back to 0, and draws only when its
				// index is 1. Example: time 6 gives index 5 and a lift of 10; from time 17 on the
				// lift is 0.
				if (ObjecFukidasiTime[ObjecUpDown[x]][3] > 0) {
					bubbleShown = 1;
					int[] curve = new[]{0, 2, 4, 6, 8, 10, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0};
					int[] heights = new int[3];
					i = ObjecFukidasiTime[ObjecUpDown[x]][3];
					if (i >= curve.Length - 1) {
						i = curve.Length - 1;
					}
					heights[0] = (sbyte)curve[i];

					n = -CameraX + (ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2);
					n2 = -CameraY + ObjecY[ObjecUpDown[x]] - 14;
					int spriteWidth = 40;
					i = ObjecFukidasiTime[ObjecUpDown[x]][3] - 1;
					if (i >= curve.Length - 1) {
						i = curve.Length - 1;
					}
					if (i >= 0) {
						heights[1] = (sbyte)curve[i];
						if (ObjecFukidasiIndex[ObjecUpDown[x]][3] == 1) {
							g.DrawImage(imgMain, n + 3 - spriteWidth / 2, n2 - heights[1], 19, 213, 40, 15);
						}
					}
				}
				// Slot 4 draws the amount in ObjecFukidasiPlus[4] through DrawYen, lifted by
				// curve[time] with time clamped to 15. Example: time 5 lifts by 10; from 13 onward
				// the lift stays 3.
				if (ObjecFukidasiTime[ObjecUpDown[x]][4] > 0) {
					bubbleShown = 1;
					int[] curve = new[]{2, 4, 6, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 3, 3};
					i = ObjecFukidasiTime[ObjecUpDown[x]][4];
					if (i >= curve.Length) {
						i = curve.Length - 1;
					}
					int lift = curve[i];
					DrawYen(g, -CameraX + ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2, -CameraY + ObjecY[ObjecUpDown[x]] - 10 - lift, ObjecFukidasiPlus[ObjecUpDown[x]][4], 1, -1);
				}

				// Slot 5 rises 8 px over its first ticks: heights[0] is curve[min(time, 9)] - 10,
				// and heights[1] lags one tick. Since the time is above 0 here, heights[1] is
				// always set.
				if (ObjecFukidasiTime[ObjecUpDown[x]][5] > 0) {
					bubbleShown = 1;
					int iconIndex = ObjecFukidasiIndex[ObjecUpDown[x]][5];
			 		n = -CameraX + (ObjecX[ObjecUpDown[x]] + ObjecWX[ObjecUpDown[x]] / 2);
			 		n2 = -CameraY + ObjecY[ObjecUpDown[x]] - 19;
					int[] curve = new[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 8};
					int[] heights = new int[3];
					i = ObjecFukidasiTime[ObjecUpDown[x]][5];
					if (i >= curve.Length - 1) {
						i = curve.Length - 1;
					}
					heights[0] = (sbyte)(curve[i] - 10);
					i = ObjecFukidasiTime[ObjecUpDown[x]][5] - 1;
					if (i >= curve.Length - 1) {
						i = curve.Length - 1;
					}
					if (i >= 0) {
						heights[1] = (sbyte)(curve[i] - 10);
					}
					// A non-negative amount uses a 42 px layout: a 23x13 icon from row 32 at
					// column 23 times the index, then DrawYen. A negative amount uses a 58 px
					// layout with the icon moved right and a 27x16 sprite from (15, 172) after it
					// instead of a number.
					int layoutWidth = 58;
					if (ObjecFukidasiPlus[ObjecUpDown[x]][5] >= 0) {
						layoutWidth = 42;
						g.DrawImage(imgDataIcon, n - layoutWidth / 2 + 2, n2 + 1 - heights[0], 0 + 23 * ObjecFukidasiIndex[ObjecUpDown[x]][5], 32, 23, 13);
						DrawYen(g, n - layoutWidth / 2 + 23 + 2, n2 - heights[0] + 3, ObjecFukidasiPlus[ObjecUpDown[x]][5], 2, 0, 1);
					} else {
						layoutWidth = 58;
						g.DrawImage(imgDataIcon, n - layoutWidth / 2 + 4 + 7, n2 + 1 - heights[0], 0 + 23 * ObjecFukidasiIndex[ObjecUpDown[x]][5], 32, 23, 13);
						g.DrawImage(imgMain, n - layoutWidth / 2 + 29 + 4, n2 - 2 - heights[1], 15, 172, 27, 16);
					}
				}
				if (bubbleShown == 1) {
					ObjecFukiNow++;
				}
			}
		}

           // The 10x16 marker above the pointed human shows only in ModeForm 0 and ModeMenu 0, and
           // only when none of its bubble slots is active. The slot count is read from row 0 of
           // ObjecFukidasiTime, so every row needs that same length.
           if (PointerMode == 0) {
               if (PointerHuman >= 0 && ModeForm == 0 && ModeMenu == 0) {
				   i = 0;
				   for (j = 0; j < ObjecFukidasiTime[0].Length; j++) {
					   if (ObjecFukidasiTime[HumanObjec[PointerHuman]][j] > 0) {
						   i = 1;
					   }
				   }
				   if (i == 0) {
					   g.DrawImage(imgMain, -CameraX + ObjecX[HumanObjec[PointerHuman]] + 4, -CameraY + ObjecY[HumanObjec[PointerHuman]] - 17, 131, 0, 10, 16);
				   }
			   }
			   // Tiles map to the screen isometrically: x is PointX*30 - PointY*30 and y is
			   // PointX*15 + PointY*15. MapTakasa divided by 20 lifts the tile 15 px per step and
			   // its remainder picks the shape; example: 43 lifts 30 px with remainder 3. Only
			   // tiles at least 2 from every map edge are highlighted.
			   if (PointerBill >= 0 && PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && PointerTime > 0) {
			   	// Remainder 0 draws a 60x29 sprite from imgRoad[0]; any other remainder draws four
			   	// blue lines between point pairs taken from MTakasaBox for that remainder, 10 px
			   	// higher.
			   	if (MapTakasa[PointX][PointY] % 20 == 0) {
			   		g.DrawImage(imgRoad[0], -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20), 60, 0, 60, 29);
			   	}
				else {
			   		g.SetColor(0, 0, 255);
			   		g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][2], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][3] - 10);
			   		g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][4], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][5] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10);
			   		g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][8], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][9] - 10);
			   		g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][10], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][11] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10);
				}
			   }
		   } else if (PointerMode == 1) {
			   // levelY is the height lift when the point is inside the 2-tile margin; outside it
			   // the tile is drawn at level 0 and imgCursorNo is added on top.
			   if (PointerIndex == 2) {
				   int levelY = 0;
				   int offMap = 0;
				   if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
					   levelY = -(15 * (MapTakasa[PointX][PointY] / 20));
				   } else {
					   offMap = 1;
				   }
				   g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + levelY, 0, 0, 60, 29);
				   // A 13-tick cycle: i 0 to 2, 3 to 5 and 6 to 12 choose one of three 18x18
				   // sprites at different offsets. The overlay alpha is 225 - 20i clamped to
				   // 30..255, so i 0 gives 225 and i 10 gives 30.
				   i = KeyAnimeT % 13;
				   if (i <= 2) {
					   g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 17, -CameraY + PointX * 15 + PointY * 15 + levelY + 1 - 2, 158, 74, 18, 18);
				   } else if (i <= 5) {
					   g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 6, -CameraY + PointX * 15 + PointY * 15 + levelY + 2 - 2, 140, 74, 18, 18);
				   } else {
					   g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 2, -CameraY + PointX * 15 + PointY * 15 + levelY + 5 - 2, 122, 74, 18, 18);
				   }
				   j = 225 - i * 20;
				   if (j >= 255) {
					   j = 255;
				   }
				   if (j <= 30) {
					   j = 30;
				   }
				   // The chain sets scale to 1 + 0.03i. The overlay grows about the tile centre by
				   // moving left and up by half the growth; example: i 12 gives 1.36, a width of
				   // 81.6 and a shift of 10.8 px left.
				   float scale = 0;
				   if (i == 0) {
					   scale = 1;
				   }
				   if (i == 1) {
					   scale = 1.03f;
				   }
				   if (i == 2) {
					   scale = 1.06f;
				   }
				   if (i == 3) {
					   scale = 1.09f;
				   }
				   if (i == 4) {
					   scale = 1.12f;
				   }
				   if (i == 5) {
					   scale = 1.15f;
				   }
				   if (i == 6) {
					   scale = 1.18f;
				   }
				   if (i == 7) {
					   scale = 1.21f;
				   }
				   if (i == 8) {
					   scale = 1.24f;
				   }
				   if (i == 9) {
					   scale = 1.27f;
				   }
				   if (i == 10) {
					   scale = 1.3f;
				   }
				   if (i == 11) {
					   scale = 1.33f;
				   }
				   if (i == 12) {
					   scale = 1.36f;
				   }
				   // The filter is switched to linear for the scaled draw and the earlier setting
				   // is restored right after, along with render mode 0.
				   bool wasLinear = g.IsLinearFilter();
				   g.LinearFilter(true);
				   g.SetRenderMode(1, j, 255 - j);
				   g.DrawScaledImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 - (60 * scale - 60) / 2, -CameraY + PointX * 15 + PointY * 15 + levelY - (30 * scale - 30) / 2, 60 * scale, 30 * scale, 0, 0, 60, 30);
				   g.SetRenderMode(0, 255, 0);
				   g.LinearFilter(wasLinear);
				   if ((offMap == 1)) {
					   g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + levelY, 0, 0, 22, 22);
				   }
			   } else {
				   // Same pulse for every other PointerIndex, using the tile sprite at x 60 one
				   // pixel higher, with alpha 255 - 20i so i 0 is fully opaque.
				   int levelY = 0;
				   int offMap = 0;
				   if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
					   levelY = -(15 * (MapTakasa[PointX][PointY] / 20));
				   } else {
					   offMap = 1;
				   }
				   g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + levelY - 1, 60, 0, 60, 29);
				   i = KeyAnimeT % 13;
				   j = 255 - i * 20;
				   if (j >= 255) {
					   j = 255;
				   }
				   if (j <= 30) {
					   j = 30;
				   }
				   float scale = 0;
				   if (i == 0) {
					   scale = 1;
				   }
				   if (i == 1) {
					   scale = 1.03f;
				   }
				   if (i == 2) {
					   scale = 1.06f;
				   }
				   if (i == 3) {
					   scale = 1.09f;
				   }
				   if (i == 4) {
					   scale = 1.12f;
				   }
				   if (i == 5) {
					   scale = 1.15f;
				   }
				   if (i == 6) {
					   scale = 1.18f;
				   }
				   if (i == 7) {
					   scale = 1.21f;
				   }
				   if (i == 8) {
					   scale = 1.24f;
				   }
				   if (i == 9) {
					   scale = 1.27f;
				   }
				   if (i == 10) {
					   scale = 1.3f;
				   }
				   if (i == 11) {
					   scale = 1.33f;
				   }
				   if (i == 12) {
					   scale = 1.36f;
				   }
				   bool wasLinear = g.IsLinearFilter();
				   g.LinearFilter(true);
				   g.SetRenderMode(1, j, 255 - j);
				   g.DrawScaledImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 - (60 * scale - 60) / 2, -CameraY + PointX * 15 + PointY * 15 + levelY - (30 * scale - 30) / 2 - 1, 60 * scale, 30 * scale, 60, 0, 60, 30);
				   g.SetRenderMode(0, 255, 0);
				   g.LinearFilter(wasLinear);
				   if ((offMap == 1)) {
					   g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + levelY, 0, 0, 22, 22);
				   }
				   // PointerIndex 1 and 51 to 60 show no preview. ki comes from KentikuPointIndex,
				   // and the sprite blinks: drawn while (KeyAnimeT / 12) % 2 is 0, so 12 ticks on
				   // and 12 off.
				   if (PointerIndex != 1 && (PointerIndex < 51 || PointerIndex > 60) && PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
					   int ki = KentikuPointIndex[PointerIndex];
					   int px = -CameraX + PointX * 30 - PointY * 30;
					   // py raises the sprite by KentikuHY - 29 so its bottom meets a 29 px tile,
					   // then applies the height lift and KentikuZY. px2 centres a sprite of width
					   // KentikuHX on the tile centre at +30, plus KentikuZX; the -12 and -13
					   // graphs use px instead.
					   int py = -CameraY + PointX * 15 + PointY * 15 - (KentikuHY[ki] - 29) - MapTakasa[PointX][PointY] / 20 * 15 + KentikuZY[ki];
					   int px2 = px + 30 - KentikuHX[ki] / 2 + KentikuZX[ki];
					   if (KeyAnimeT / 12 % 2 == 0) {
						   if (KentikuGraph[ki] >= 0) {
							   g.DrawImage(imgBill[KentikuGraph[ki]], px2, py, 0, 0, KentikuHX[ki], KentikuHY[ki]);
						   } else if (KentikuGraph[ki] == -12) {
							   g.DrawImage(imgSeason, px, py, KentikuShort[ki][0], KentikuShort[ki][1], KentikuHX[ki], KentikuHY[ki]);
						   } else if (KentikuGraph[ki] == -13) {
							   g.DrawImage(imgBill[13], px, py, KentikuShort[ki][0], KentikuShort[ki][1], KentikuHX[ki], KentikuHY[ki]);
						   }
						   // Every KenPlus entry whose KenPlusPoint equals this kentiku's
						   // KentikuPoint adds a piece from the same imgBill sheet, offset from
						   // px2 and py.
						   for (i = 0; i < KenPlusMax; i++) {
							   if (KenPlusPoint[i] == KentikuPoint[ki]) {
								   g.DrawImage(imgBill[KentikuGraph[ki]], px2 + KenPlusX[i], py + KenPlusY[i], KenPlusCX[i], KenPlusCY[i], KenPlusWX[i], KenPlusWY[i]);
							   }
						   }
					   }
					   // Shown every frame, not blinking: j is KentikuBillMax minus KaishaPListMax
					   // for this PointerIndex, drawn by DrawYen at the preview's right edge, with
					   // a 9x10 icon placed left of it by the text width from originalFont divided
					   // by 6, times 10.
					   if (KentikuBillMax[ki] >= 0) {
						   j = KentikuBillMax[ki] - KaishaPListMax[PointerIndex];
						   g.DrawImage(imgMain, px2 + KentikuHX[ki] - 8 - originalFont.StringWidth(j + "") / 6 * 10, py - 10, 231, 65, 9, 10);
						   DrawYen(g, px2 + KentikuHX[ki], py - 10, j, 0, 1);
					   }
				   }
			   }
			   // While KentikuStep is 1, a straight run of tiles from KentikuX/Y toward the
			   // pointer is marked. direction is first chosen from the pointer's pixel position
			   // against the start tile centre (x*30 - y*30 + 30, x*15 + y*15 + 15), then
			   // overridden when the pointer tile shares the start's row or column.
			   if (KentikuStep == 1) {
				   g.SetColor(255, 0, 0);
				   int direction = 0;
				   if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY) {
					   direction = 1;
				   } else if (((KentikuX * 30 - KentikuY * 30 + 30 <= PointerX) && (KentikuX * 15 + KentikuY * 15 + 15 <= PointerY))) {
					   direction = 2;
				   } else if (((KentikuX * 30 - KentikuY * 30 + 30 >= PointerX) && (KentikuX * 15 + KentikuY * 15 + 15 <= PointerY))) {
					   direction = 3;
				   } else if (((KentikuX * 30 - KentikuY * 30 + 30 >= PointerX) && (KentikuX * 15 + KentikuY * 15 + 15 >= PointerY))) {
					   direction = 4;
				   }
				   if ((KentikuX == PointX && KentikuY > PointY)) {
					   direction = 1;
				   } else if ((KentikuX < PointX && KentikuY == PointY)) {
					   direction = 2;
				   } else if ((KentikuX == PointX && KentikuY < PointY)) {
					   direction = 3;
				   } else if ((KentikuX > PointX && KentikuY == PointY)) {
					   direction = 4;
				   }
				   // Directions 1 to 4 step Y down, X up, Y up and X down, and the end
				   // KentikuX2/Y2 is snapped onto that axis. Example: start (10,10) and pointer
				   // tile (10,6) give direction 1, end (10,6) and five marked tiles; an end behind
				   // the start makes the loop run zero times.
				   if (direction == 1) {
					   KentikuX2 = KentikuX;
					   KentikuY2 = PointY;
					   for (i = 0; i <= KentikuY - KentikuY2; i++) {
						   if (KentikuX >= 2 && KentikuY - i >= 2 && KentikuX < MapMaxX - 2 && KentikuY - i < MapMaxY - 2) {
							   int tileX = KentikuX;
							   int tileY = KentikuY - i;
							   // Same shape table in each branch: remainder 0 draws a 60x29
							   // sprite, 1 and 2 draw 60x40 sprites raised 12 px, 3 and 4 draw
							   // 60x14 sprites with 3 raised 1 px; other remainders draw nothing,
							   // and tiles outside the 2-tile margin are skipped.
							   if (MapTakasa[tileX][tileY] % 20 == 0) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 29, 60, 29);
							   } else if (MapTakasa[tileX][tileY] % 20 == 1) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 0, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 2) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 60, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 3) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 1, 120, 58, 60, 14);
							   } else if (MapTakasa[tileX][tileY] % 20 == 4) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 58, 60, 14);
							   }
						   }
					   }
				   } else if (direction == 2) {
					   KentikuX2 = PointX;
					   KentikuY2 = KentikuY;
					   for (i = 0; i <= KentikuX2 - KentikuX; i++) {
						   if (KentikuX + i >= 2 && KentikuY >= 2 && KentikuX + i < MapMaxX - 2 && KentikuY < MapMaxY - 2) {
							   int tileX = KentikuX + i;
							   int tileY = KentikuY;
							   if (MapTakasa[tileX][tileY] % 20 == 0) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 29, 60, 29);
							   } else if (MapTakasa[tileX][tileY] % 20 == 1) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 0, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 2) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 60, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 3) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 1, 120, 58, 60, 14);
							   } else if (MapTakasa[tileX][tileY] % 20 == 4) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 58, 60, 14);
							   }
						   }
					   }
				   } else if (direction == 3) {
					   KentikuX2 = KentikuX;
					   KentikuY2 = PointY;
					   for (i = 0; i <= KentikuY2 - KentikuY; i++) {
						   if (KentikuX >= 2 && KentikuY + i >= 2 && KentikuX < MapMaxX - 2 && KentikuY + i < MapMaxY - 2) {
							   int tileX = KentikuX;
							   int tileY = KentikuY + i;
							   if (MapTakasa[tileX][tileY] % 20 == 0) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 29, 60, 29);
							   } else if (MapTakasa[tileX][tileY] % 20 == 1) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 0, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 2) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 60, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 3) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 1, 120, 58, 60, 14);
							   } else if (MapTakasa[tileX][tileY] % 20 == 4) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 58, 60, 14);
							   }
						   }
					   }
				   } else if (direction == 4) {
					   KentikuX2 = PointX;
					   KentikuY2 = KentikuY;
					   for (i = 0; i <= KentikuX - KentikuX2; i++) {
						   if (KentikuX - i >= 2 && KentikuY >= 2 && KentikuX - i < MapMaxX - 2 && KentikuY < MapMaxY - 2) {
							   int tileX = KentikuX - i;
							   int tileY = KentikuY;
							   if (MapTakasa[tileX][tileY] % 20 == 0) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 29, 60, 29);
							   } else if (MapTakasa[tileX][tileY] % 20 == 1) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 0, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 2) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 60, 60, 60, 40);
							   } else if (MapTakasa[tileX][tileY] % 20 == 3) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 1, 120, 58, 60, 14);
							   } else if (MapTakasa[tileX][tileY] % 20 == 4) {
								   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 58, 60, 14);
							   }
						   }
					   }
				   } else {
					   KentikuX2 = PointX;
					   KentikuY2 = PointY;
					   int tileX = KentikuX;
					   int tileY = KentikuY;
					   if (MapTakasa[tileX][tileY] % 20 == 0) {
						   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 29, 60, 29);
					   } else if (MapTakasa[tileX][tileY] % 20 == 1) {
						   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 0, 60, 60, 40);
					   } else if (MapTakasa[tileX][tileY] % 20 == 2) {
						   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 12, 60, 60, 60, 40);
					   } else if (MapTakasa[tileX][tileY] % 20 == 3) {
						   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20) - 1, 120, 58, 60, 14);
					   } else if (MapTakasa[tileX][tileY] % 20 == 4) {
						   g.DrawImage(imgComTouch_, -CameraX + tileX * 30 - tileY * 30, -CameraY + tileX * 15 + tileY * 15 - 15 * (MapTakasa[tileX][tileY] / 20), 180, 58, 60, 14);
					   }
				   }
			   }
		   }

		   // The pointer sprite is drawn at PointerX/Y in world pixels; in PointerMode 1 a sloped
		   // tile (non-zero remainder) also gets the blue outline.
		   if (ModeForm == 0 && PointerTime > 0) {
			   g.DrawImage(imgMain, -CameraX + PointerX, -CameraY + PointerY, 147, 0, 11, 19);
			   if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && PointerMode == 1) {
			   	if (MapTakasa[PointX][PointY] % 20 != 0) {
			   	g.SetColor(0, 0, 255);
			   	g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][2], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][3] - 10);
			   	g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][4], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][5] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10);
			   	g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][8], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][9] - 10);
			   	g.DrawLine(-CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][10], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][11] - 10, -CameraX + PointX * 30 - PointY * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10);
			   	}
			   }
		   }

		   // BombKatati sets how many tiles burst: 1 by default, 2 for 1 or 2, 4 for 3. Katati 1
		   // adds the tile at X-1, 2 adds Y-1, and 3 covers the 2x2 block back to (X-1, Y-1).
		   // Every tile uses the height at BombX, BombY.
		   if (BombTime > 0) {
			   i = 1;
			   if (BombKatati == 1 || BombKatati == 2) {
				   i = 2;
			   } else if (BombKatati == 3) {
				   i = 4;
			   }
			   for (x = 0; x < i; x++) {
				   n = 0;
				   n2 = 0;
				   if (x == 1 && BombKatati == 1) {
					   n = -1;
				   }
				   if (x == 1 && BombKatati == 2) {
					   n2 = -1;
				   }
				   if (x == 1 && BombKatati == 3) {
					   n = -1;
				   }
				   if (x == 2 && BombKatati == 3) {
					   n2 = -1;
				   }
				   if (x == 3 && BombKatati == 3) {
					   n = -1;
					   n2 = -1;
				   }
				   // BombTime 1 to 3, 4 to 6 and 7 to 9 pick a growing sprite; the time advances
				   // one per frame and resets to 0 at 10, ending the animation.
				   if (BombTime <= 3) {
					   g.DrawImage(imgDestruct, -CameraX + (BombX + n) * 30 - (BombY + n2) * 30 + 2, -CameraY + (BombX + n) * 15 + (BombY + n2) * 15 - 6 - 15 * (MapTakasa[BombX][BombY] / 20), 0, 0, 55, 38);
				   } else if (BombTime <= 6) {
					   g.DrawImage(imgDestruct, -CameraX + (BombX + n) * 30 - (BombY + n2) * 30 - 2, -CameraY + (BombX + n) * 15 + (BombY + n2) * 15 - 8 - 15 * (MapTakasa[BombX][BombY] / 20), 55, 0, 69, 43);
				   } else if (BombTime <= 9) {
					   g.DrawImage(imgDestruct, -CameraX + (BombX + n) * 30 - (BombY + n2) * 30 - 13, -CameraY + (BombX + n) * 15 + (BombY + n2) * 15 - 11 - 15 * (MapTakasa[BombX][BombY] / 20), 124, 0, 88, 48);
				   }
			   }
			   BombTime = BombTime + 1;
			   if (BombTime >= 10) {
				   BombTime = 0;
			   }
		   }

			   g.ClearClip();
		   // touchBuildDragFrame_ counts frames of the hint: alpha stays 255 for the first 20,
		   // then comes from Graph.Easing going from 255 toward 0 over 20 frames, and at 0 nothing
		   // is drawn. Four DrawSeb sprites sit 60 px across and 30 px up or down from the tile
		   // centre.
		   if ((PointerMode == 1 && view_.CheckFirstTouch(17) && touchBuildDrag_)) {
			   if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
				   errorFunc_ = 10360;
				   touchBuildDragFrame_++;
				   int alpha = 255;
				   if (touchBuildDragFrame_ > 20) {
					   alpha = kairo.unity.graph.Graph.Easing(255, 0, 20, touchBuildDragFrame_ - 20, 0);
				   }
				   if (alpha > 0) {
					   g.SetRenderMode(1, alpha);
					   // The centre is the tile's midpoint, +30 on x and +15 on y, after the
					   // height lift.
					   int centerX = 0 + (-CameraX + PointX * 30 - PointY * 30 + 30);
					   int centerY = 0 + (-CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + 15);
					   apdat_.resComTouch_.DrawSeb(g, centerX + 60, centerY - 30, 2, 0);
					   apdat_.resComTouch_.DrawSeb(g, centerX + 60, centerY + 30, 2, 1);
					   apdat_.resComTouch_.DrawSeb(g, centerX - 60, centerY + 30, 2, 2);
					   apdat_.resComTouch_.DrawSeb(g, centerX - 60 - 2, centerY - 30 - 7, 2, 3);
					   g.SetRenderMode();
				   }
			   }
			   errorFunc_ = 10380;
		   }
		   g.ClearClip();

} finally {
            // Runs on every exit from the try, including an exception, so the saved view size
            // always comes back.
            VIEW_W = originalVW;
            VIEW_H = originalVH;
        }
			return		true;
		}
}
}
