/*
 * Searches the tile map for walking routes and scores buildings by their neighbourhoods, all
 * through the class-wide map tables (MapIndex, MapData, the Bill* and Kentiku* arrays). SerchRoad
 * spreads walkers outward from a start tile, each stamping the direction it arrived from. When one
 * touches the goal, it follows those stamps back to the start and writes the corner tiles into a
 * person's waypoint arrays (HumanPX, HumanPY, HumanPMax). SerchSenmon2 rebuilds BillSenmon from
 * zero: it surveys 4x4 windows around buildings, calls SubInputSenmon wherever a SenmonKentikuP
 * rule is met, then compares the result with the old table to raise events and messages.
 * CallNinkiUp fills NinkiHenka from limits and random variation.
 */
using System;

using UnityEngine;

using java.util;
using java.lang;
using form;
using kairo.unity.util;


namespace form
{
	public partial class GameForm:MyFormBase
	{
		//----------------------------------------------
		//ゲーム概要
		//----------------------------------------------
		public int MapCheck(int x, int y, int TMode)
		{

			// Returns 1 when the tile passes the mode's test and 0 otherwise: mode 0 accepts only
			// MapIndex 1, mode 1 accepts MapIndex 1 or 2, and any other mode yields 0.
			int b = 0;

			if (TMode == 0 && MapIndex[x][y] == 1)
			{
				b = 1;
			}
			else if (TMode == 1)
			{
				if (MapIndex[x][y] == 1 || MapIndex[x][y] == 2)
				{
					b = 1;
				}
			}

			return b;
		}

		//Mode=0　一瞬の通行チェック用
		//Mode=1　移動可能時に経路をセット
		public int SerchRoad(int t, int X1, int Y1, int X2, int Y2, int TMode, int TJump)
		{

			// DebugCode is overwritten with a new value at each stage, so its last value shows how
			// far a failed call got.
			DebugCode = 750;
			// Result -1 means no route; mode 0 turns it into 0 when a route exists, mode 1 into
			// the step count.
			int b = -1;

			// In mode 0 an identical start and goal counts as reachable at once, and this return
			// leaves NextKensakuLong untouched; in mode 1 the same pair goes on and ends as -1.
			if (X1 == X2 && Y1 == Y2 && TMode == 0)
			{
				b = 0;
				return b;
			}

			DebugCode = 751;
			// Rejects a start index below 2 or a goal index above MapMaxX-3 or MapMaxY-3,
			// returning -1 without setting NextKensakuLong.
			if (X1 < 2 || Y1 < 2 || X2 > MapMaxX - 3 || Y2 > MapMaxY - 3)
			{
				Print("目的地にたどり着けない");
				return b;
			}

			DebugCode = 752;
			int c;
			int d = 0;
			// e is the search grid: 0 unvisited, 5 start tiles, 6 goal tiles, and 1-4 the step
			// used to enter a tile (1 = +y, 2 = -x, 3 = -y, 4 = +x), which the backtrace reverses.
			int[][] e = JTool.MakeArray<int[][]>(new int[] { MapMaxX, MapMaxY });
			// f and g hold each walker's current x and y, h flags a walker that can no longer
			// move, and m counts rounds a walker waits before starting; all four share the index
			// d, the number of walkers so far.
			int[] f = new int[800];
			int[] g = new int[800];
			int[] h = new int[800];
			int[] m = new int[800];

			DebugCode = 753;
			//現在地の隣が通路なら積む
			if (MapIndex[X1][Y1 - 1] == 1)
			{
				// Each walker is placed on the start tile itself, one per open side; with four
				// road neighbours, four walkers start at (X1,Y1) and split up as each claims a
				// different side.
				f[d] = (sbyte)X1;
				g[d] = (sbyte)Y1;
				d++;
			}

			if (MapIndex[X1][Y1 + 1] == 1)
			{
				f[d] = (sbyte)X1;
				g[d] = (sbyte)Y1;
				d++;
			}

			if (MapIndex[X1 - 1][Y1] == 1)
			{
				f[d] = (sbyte)X1;
				g[d] = (sbyte)Y1;
				d++;
			}

			if (MapIndex[X1 + 1][Y1] == 1)
			{
				f[d] = (sbyte)X1;
				g[d] = (sbyte)Y1;
				d++;
			}

			// The start is stamped 5, which also stops the backtrace; the goal is stamped after
			// it, so a shared tile reads 6.
			e[X1][Y1] = 5;
			e[X2][Y2] = 6;

			DebugCode = 754;
			// n becomes 1 when the goal is a building tile; then only walkers standing on road
			// tiles may step into it.
			int n = 0;

			if (TMode <= 1 && MapIndex[X1][Y1] == 3)
			{

				//建物の出口から積む
				int o = BillPointX[MapData[X1][Y1]];
				// o,p is the anchor tile of the start's building, looked up through the index in
				// MapData. Walkers pushed from it get m = 1, so they wait out the first round
				// while the plain start walkers move.
				int p = BillPointY[MapData[X1][Y1]];

				if (e[o][p] == 0)
				{

					if (MapIndex[o][p - 1] == 1)
					{
						f[d] = (sbyte)o;
						g[d] = (sbyte)p;
						m[d] = 1;
						d++;
					}

					if (MapIndex[o][p + 1] == 1)
					{
						f[d] = (sbyte)o;
						g[d] = (sbyte)p;
						m[d] = 1;
						d++;
					}

					if (MapIndex[o - 1][p] == 1)
					{
						f[d] = (sbyte)o;
						g[d] = (sbyte)p;
						m[d] = 1;
						d++;
					}

					if (MapIndex[o + 1][p] == 1)
					{
						f[d] = (sbyte)o;
						g[d] = (sbyte)p;
						m[d] = 1;
						d++;
					}

					e[o][p] = 5;
				}

				// Footprint values 1 and 3 add the tile at x-1 of the anchor, 2 and 3 the tile at
				// y-1, and 3 also the diagonal; each is stamped 5 and seeds delayed walkers from
				// its outward sides.
				if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 1 || KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
				{
					if (e[o - 1][p] == 0)
					{
						e[o - 1][p] = 5;

						if (MapIndex[o - 2][p] == 1)
						{
							f[d] = (sbyte)(o - 1);
							g[d] = (sbyte)p;
							m[d] = 1;
							d++;
						}

						if (MapIndex[o - 1][p - 1] == 1)
						{
							f[d] = (sbyte)(o - 1);
							g[d] = (sbyte)p;
							m[d] = 1;
							d++;
						}

						if (MapIndex[o - 1][p + 1] == 1)
						{
							f[d] = (sbyte)(o - 1);
							g[d] = (sbyte)p;
							m[d] = 1;
							d++;
						}
					}
				}

				if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 2 || KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
				{
					if (e[o][p - 1] == 0)
					{
						e[o][p - 1] = 5;

						if (MapIndex[o][p - 2] == 1)
						{
							f[d] = (sbyte)o;
							g[d] = (sbyte)(p - 1);
							m[d] = 1;
							d++;
						}

						if (MapIndex[o - 1][p - 1] == 1)
						{
							f[d] = (sbyte)o;
							g[d] = (sbyte)(p - 1);
							m[d] = 1;
							d++;
						}

						if (MapIndex[o + 1][p - 1] == 1)
						{
							f[d] = (sbyte)o;
							g[d] = (sbyte)(p - 1);
							m[d] = 1;
							d++;
						}
					}
				}

				if (KentikuKatati[BillKentiku[MapData[X1][Y1]]] == 3)
				{
					if (e[o - 1][p - 1] == 0)
					{
						e[o - 1][p - 1] = 5;
						if (MapIndex[o - 2][p - 1] == 1)
						{
							f[d] = (sbyte)(o - 1);
							g[d] = (sbyte)(p - 1);
							m[d] = 1;
							d++;
						}

						if (MapIndex[o - 1][p - 2] == 1)
						{
							f[d] = (sbyte)(o - 1);
							g[d] = (sbyte)(p - 1);
							m[d] = 1;
							d++;
						}
					}
				}

			}

			DebugCode = 755;
			// A building goal stamps its other footprint tiles 6 as well, so touching any part of
			// the building ends the search.
			if (MapIndex[X2][Y2] == 3)
			{
				n = 1;

				if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 1 && e[X2 - 1][Y2] == 0)
				{
					e[X2 - 1][Y2] = 6;
				}

				if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 2 && e[X2][Y2 - 1] == 0)
				{
					e[X2][Y2 - 1] = 6;
				}

				if (KentikuKatati[BillKentiku[MapData[X2][Y2]]] == 3)
				{
					if (e[X2 - 1][Y2] == 0)
					{
						e[X2 - 1][Y2] = 6;
					}

					if (e[X2][Y2 - 1] == 0)
					{
						e[X2][Y2 - 1] = 6;
					}

					if (e[X2 - 1][Y2 - 1] == 0)
					{
						e[X2 - 1][Y2 - 1] = 6;
					}
				}
			}

			DebugCode = 756;
			// s is the search state: 0 running, 1 found, 2 given up. r counts finished walkers met
			// this round; u,v and w record the tile a walker stood on when it stepped into the
			// goal and the code of that step.
			int r = 0;
			int s = 0;
			int u = 0;
			int v = 0;
			int w = 0;

			// With no walker, or in mode 1 with start equal to goal, the search is skipped and the
			// result stays -1.
			if (d == 0)
			{
				s = 2;
			}

			if (X1 == X2 && Y1 == Y2)
			{
				s = 2;
			}

			int x = 0;
			int y = 0;

			DebugCode = 757;

			// Each round gives every live walker one step. The bound d is re-read, so walkers
			// spawned during a round also step in that same round.
			while (s == 0)
			{

				r = 0;

				DebugCode = 7570;
				for (c = 0; c < d; c++)
				{
					DebugCode = 7571;
					if (m[c] == 0)
					{

						DebugCode = 7572;
						if (h[c] == 0)
						{

							DebugCode = 7573;
							// A walker already on a goal tile ends the search where it stands; u,
							// v and w keep their earlier values in this case.
							if (e[f[c]][g[c]] == 6)
							{
								h[c] = 1;
								x = f[c];
								y = g[c];

								s = 1;
								break;
							}

							DebugCode = 7574;
							// Read as (n == 1 && road) || n == 0. Neighbours are checked in the
							// order +x, -x, +y, -y; the first goal tile found is restamped with
							// the entry code so the backtrace can leave it.
							if (n == 1 && MapIndex[f[c]][g[c]] == 1 || n == 0)
							{

								DebugCode = 7575;
								if (e[f[c] + 1][g[c]] == 6)
								{
									h[c] = 1;
									e[f[c] + 1][g[c]] = 4;
									x = f[c] + 1;
									y = g[c];
									w = 4;
									s = 1;
									u = f[c];
									v = g[c];
									break;
								}

								if (e[f[c] - 1][g[c]] == 6)
								{
									h[c] = 1;
									e[f[c] - 1][g[c]] = 2;
									x = f[c] - 1;
									y = g[c];
									w = 2;
									s = 1;
									u = f[c];
									v = g[c];
									break;
								}

								if (e[f[c]][g[c] + 1] == 6)
								{
									h[c] = 1;
									e[f[c]][g[c] + 1] = 1;
									x = f[c];
									y = g[c] + 1;
									w = 1;
									s = 1;
									u = f[c];
									v = g[c];
									break;
								}

								if (e[f[c]][g[c] - 1] == 6)
								{
									h[c] = 1;
									e[f[c]][g[c] - 1] = 3;
									x = f[c];
									y = g[c] - 1;
									w = 3;
									s = 1;
									u = f[c];
									v = g[c];
									break;
								}
							}

							DebugCode = 7576;
							// Otherwise the walker takes the first free road side in the order -y,
							// +y, -x, +x, stamps it, and clones itself there once per free road
							// side around the new tile. Example: reaching a crossroads with three
							// untouched arms gives three clones plus the original; three claim an
							// arm and one finds none and stops.
							int cm = 0;

							if (e[f[c]][g[c] - 1] == 0 && MapIndex[f[c]][g[c] - 1] == 1)
							{
								DebugCode = 7577;
								g[c]--;
								e[f[c]][g[c]] = 3;

								if (e[f[c] + 1][g[c]] == 0 && MapIndex[f[c] + 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c] - 1][g[c]] == 0 && MapIndex[f[c] - 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] + 1] == 0 && MapIndex[f[c]][g[c] + 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] - 1] == 0 && MapIndex[f[c]][g[c] - 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								cm = 1;
							}
							else if (e[f[c]][g[c] + 1] == 0 && MapIndex[f[c]][g[c] + 1] == 1)
							{
								DebugCode = 7578;
								g[c]++;
								e[f[c]][g[c]] = 1;

								if (e[f[c] + 1][g[c]] == 0 && MapIndex[f[c] + 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c] - 1][g[c]] == 0 && MapIndex[f[c] - 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] + 1] == 0 && MapIndex[f[c]][g[c] + 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] - 1] == 0 && MapIndex[f[c]][g[c] - 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								cm = 1;
							}
							else if (e[f[c] - 1][g[c]] == 0 && MapIndex[f[c] - 1][g[c]] == 1)
							{
								DebugCode = 7579;
								f[c]--;
								e[f[c]][g[c]] = 2;

								DebugCode = 75790;
								if (e[f[c] + 1][g[c]] == 0 && MapIndex[f[c] + 1][g[c]] == 1)
								{
									DebugCode = 75791;
									f[d] = f[c];
									DebugCode = 75792;
									g[d] = g[c];
									DebugCode = 75793;
									d++;
								}

								DebugCode = 75794;
								if (e[f[c] - 1][g[c]] == 0 && MapIndex[f[c] - 1][g[c]] == 1)
								{
									DebugCode = 75795;
									f[d] = f[c];
									DebugCode = 75796;
									g[d] = g[c];
									DebugCode = 75797;
									d++;
								}

								DebugCode = 757971;
								if (e[f[c]][g[c] + 1] == 0 && MapIndex[f[c]][g[c] + 1] == 1)
								{
									DebugCode = 75798;
									f[d] = f[c];
									DebugCode = 75799;
									g[d] = g[c];
									DebugCode = 75780;
									d++;
								}

								DebugCode = 7579801;
								if (e[f[c]][g[c] - 1] == 0 && MapIndex[f[c]][g[c] - 1] == 1)
								{
									DebugCode = 75781;
									f[d] = f[c];
									DebugCode = 75782;
									g[d] = g[c];
									DebugCode = 75783;
									d++;
								}

								cm = 1;
							}
							else if (e[f[c] + 1][g[c]] == 0 && MapIndex[f[c] + 1][g[c]] == 1)
							{
								DebugCode = 7580;
								f[c]++;
								e[f[c]][g[c]] = 4;

								if (e[f[c] + 1][g[c]] == 0 && MapIndex[f[c] + 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c] - 1][g[c]] == 0 && MapIndex[f[c] - 1][g[c]] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] + 1] == 0 && MapIndex[f[c]][g[c] + 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								if (e[f[c]][g[c] - 1] == 0 && MapIndex[f[c]][g[c] - 1] == 1)
								{
									f[d] = f[c];
									g[d] = g[c];
									d++;
								}

								cm = 1;
							}

							// A walker with no free side is marked done for good and is counted in
							// r from the next round on.
							if (cm == 0)
							{
								h[c] = 1;
							}
						}
						else
						{
							// When the finished walkers met this round reach d, nothing can move
							// and the search gives up; mode 1 logs the cancel only while
							// HumanRoadCancel[t] is 0.
							r++;

							if (d <= r)
							{
								if (TMode == 1)
								{
									if (HumanRoadCancel[t] == 0)
									{
										Print("キャンセル " + X1 + " " + Y1 + " " + X2 + " " + Y2);
									}
								}

								s = 2;
							}
						}
					}
					else
					{
						// A delayed walker spends this round counting down instead of moving.
						m[c]--;
					}
				}
			}

			DebugCode = 758;
			// cs counts path steps, db is the previous code, and dr/dw collect the tiles where the
			// code changes, @do of them; dg,dh end as the first tile after the start.
			int cs = 0;
			int db = 0;
			int dg = 0;
			int dh = 0;
			int @do = 0;
			int[] dr = new int[256];
			int[] dw = new int[256];
			int dx = 0;

			// Mode 0 only needs to know that a route exists; no path is built and cs stays 0.
			if (s == 1 && TMode == 0)
			{
				b = 0;
			}

			DebugCode = 759;
			if (s == 1 && TMode == 1)
			{

				// Steps against each stamp (1 → y-1, 2 → x+1, 3 → y+1, 4 → x-1) until a 5 tile is
				// reached, recording a corner at each change of code, the goal first since db
				// starts at 0. Example: stamps 4,4,1 from the goal give corners at the goal and at
				// the tile stamped 1, and cs = 3.
				while (dx == 0)
				{
					dg = x;
					dh = y;

					if (e[x][y] == 1)
					{
						cs++;
						if (db != e[x][y])
						{
							dr[@do] = (sbyte)x;
							dw[@do] = (sbyte)y;
							@do++;
						}

						db = e[x][y];
						y--;
					}
					else if (e[x][y] == 2)
					{
						cs++;
						if (db != e[x][y])
						{
							dr[@do] = (sbyte)x;
							dw[@do] = (sbyte)y;
							@do++;
						}

						db = e[x][y];
						x++;
					}
					else if (e[x][y] == 3)
					{
						cs++;
						if (db != e[x][y])
						{
							dr[@do] = (sbyte)x;
							dw[@do] = (sbyte)y;
							@do++;
						}

						db = e[x][y];
						y++;
					}
					else if (e[x][y] == 4)
					{
						cs++;
						if (db != e[x][y])
						{
							dr[@do] = (sbyte)x;
							dw[@do] = (sbyte)y;
							@do++;
						}

						db = e[x][y];
						x--;
					}

					if (e[x][y] == 5)
					{
						dx = 1;
					}
				}

				// HumanPX[0].Length is used as every person's waypoint capacity; a larger corner
				// count is only logged, and the write below runs only while @do is strictly under
				// that capacity minus one.
				if (HumanPX[0].Length - 1 < @do)
				{
					Print("SerchRoadｴﾗｰ SerchPMax=" + @do);
				}

				if (cs >= 0)
				{
					b = cs;
				}

				if (dx == 1 && HumanPX[0].Length - 1 > @do && TMode == 1)
				{
					// w is the code of the step into the goal.
					HumanNarabuDirec[t] = (sbyte)w;

					if (TJump == 1)
					{
						// Tile centres are tile*600+300 in the units of HumanX and HumanY, so tile
						// 5 becomes 3300.
						HumanX[t] = (short)(X1 * 600 + 300);
						HumanY[t] = (short)(Y1 * 600 + 300);
					}

					// The waypoint list restarts from zero. The first tile after the start leads
					// it unless it already is the corner nearest the start, since dr/dw run from
					// goal to start.
					HumanPNow[t] = 0;
					HumanPMax[t] = 0;

					if (dg != dr[@do - 1] || dh != dw[@do - 1])
					{
						HumanPX[t][HumanPMax[t]] = (short)(dg * 600 + 300);
						HumanPY[t][HumanPMax[t]] = (short)(dh * 600 + 300);
						HumanPMax[t] += 1;
					}

					// Corners are copied in reverse, start side first. Before the last one, the
					// goal tile, the entry tile u,v is inserted unless it already ends the list,
					// so the final two waypoints are the entry tile and the goal.
					for (c = 0; c < @do; c++)
					{
						if (c == @do - 1)
						{
							bool already = HumanPMax[t] > 0
								&& HumanPX[t][HumanPMax[t] - 1] == u * 600 + 300
								&& HumanPY[t][HumanPMax[t] - 1] == v * 600 + 300;

							if (!already)
							{
								HumanPX[t][HumanPMax[t]] = (short)(u * 600 + 300);
								HumanPY[t][HumanPMax[t]] = (short)(v * 600 + 300);
								HumanPMax[t] += 1;
							}
						}

						HumanPX[t][HumanPMax[t]] = (short)(dr[@do - 1 - c] * 600 + 300);
						HumanPY[t][HumanPMax[t]] = (short)(dw[@do - 1 - c] * 600 + 300);
						HumanPMax[t] += 1;
					}
				}
			}

			DebugCode = 760;
			// NextKensakuLong takes the step count when b is not negative (0 in mode 0) and -1
			// otherwise.
			if (b >= 0)
			{
				NextKensakuLong = cs;
			}
			else
			{
				NextKensakuLong = -1;
			}

			return b;
		}

		/// <summary>
		/// Each call snapshots the old values into d and replaces BillSenmon with a zeroed 196x22
		/// table. Each qualifying window adds to it through SubInputSenmon, and the new values are
		/// then compared with d to fire one-time events and a CallFuki for buildings whose values
		/// rose.
		/// </summary>
		internal static void SerchSenmon2()
		{
			int b = 0;
			int c = 0;
			DebugCode = 802;
			// Only enabled buildings are copied, so a disabled building's old values read as 0 in
			// the comparison below.
			var d = JTool.MakeArray<int[][]>(new int[] { 196, 22 });
			b = 0;

			while (b < BillMax)
			{
				if (BillEnabled[b] == 1)
				{
					c = 0;
					while (c < BillSenmon[0].Length)
					{
						d[b][c] = BillSenmon[b][c];
						c++;
					}
				}

				b++;
			}

			DebugCode = 803;
			BillSenmon = JTool.MakeArray<sbyte[][]>(new int[] { 196, 22 });

			DebugCode = 804;
			// e marks window centres already surveyed, so neighbouring buildings do not survey the
			// same centre twice.
			var e = JTool.MakeArray<int[][]>(new int[] { MapMaxX, MapMaxY });

			for (int f = 0; f < BillMax; f++)
			{
				if (BillEnabled[f] == 1)
				{
					// Buildings of mode 5 start no survey, but their tiles still count inside
					// other surveys through p.
					if (KentikuMode[BillKentiku[f]] != 5)
					{
						DebugCode = 805;

						for (int g = 0; g < 4; g++)
						{
							for (int h = 0; h < 4; h++)
							{
								DebugCode = 806;
								// Candidate centres run from anchor-1 to anchor+2 on each axis, 16
								// in all, and must lie at least two tiles inside every edge.
								int m = BillPointX[f] - 1 + g;
								int n = BillPointY[f] - 1 + h;

								if (m >= 2 && n >= 2 && m < MapMaxX - 2 && n < MapMaxY - 2)
								{
									DebugCode = 807;
									if (e[m][n] == 0)
									{
										DebugCode = 808;
										e[m][n] = 1;

										// Each survey covers the 4x4 block from (m-2, n-2) to
										// (m+1, n+1). Counts are per tile, so a 2x2 building adds
										// 4 to u and to its o entry. Buildings with nonzero
										// BillKouzi are left out.
										int[] o = new int[96];
										int p = 0;
										int r = 0;
										int s = 0;
										int t = 0;
										int u = 0;

										for (int v = 0; v < 4; v++)
										{
											for (int w = 0; w < 4; w++)
											{
												int x = m - 2 + v;
												int y = n - 2 + w;

												if (x >= 2 && y >= 2 && x < MapMaxX - 2 && y < MapMaxY - 2)
												{
													if (MapTakasa[x][y] % 20 != 0)
													{
														r++;
													}

													if (MapIndex[x][y] == 1)
													{
														if (MapData[x][y] >= 120 && MapData[x][y] < 140)
														{
															t++;
														}
													}
													else if (MapIndex[x][y] == 2)
													{
														s++;
													}
													else if (MapIndex[x][y] == 3 && BillKouzi[MapData[x][y]] == 0)
													{
														o[KentikuPoint[BillKentiku[MapData[x][y]]]]++;

														if (KentikuMode[BillKentiku[MapData[x][y]]] == 5)
														{
															p++;
														}

														u++;
													}
												}
											}
										}

										DebugCode = 809;
										// A rule needs at least two building tiles. A slot is met
										// when its building's mode is 2 or 3 and o holds its
										// point, when its mode is 5 and p > 0, or when its point
										// is 12, 14 or 55 and s, r or t, respectively, is
										// positive; an empty slot (0) is never met.
										if (u >= 2)
										{
											for (int ad = 0; ad < SenmonMax; ad++)
											{
												int[] @as = new int[4];

												DebugCode = 80900;
												for (b = 0; b < 4; b++)
												{
													DebugCode = 80901;
													if (SenmonKentikuP[ad][b] == 0)
													{
														DebugCode = 80902;
														@as[b] = 0;
													}
													else if (KentikuMode[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 2 || KentikuMode[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 3)
													{
														DebugCode = 80903;
														if (o[SenmonKentikuP[ad][b]] > 0)
														{
															DebugCode = 80904;
															@as[b] = 1;
														}
													}
													else if (KentikuMode[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 5)
													{
														DebugCode = 80905;
														if (p > 0)
														{
															DebugCode = 80906;
															@as[b] = 1;
														}
													}
													else if (KentikuPoint[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 12)
													{
														DebugCode = 80907;
														if (s > 0)
														{
															DebugCode = 80908;
															@as[b] = 1;
														}
													}
													else if (KentikuPoint[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 14)
													{
														DebugCode = 80909;
														if (r > 0)
														{
															DebugCode = 80910;
															@as[b] = 1;
														}
													}
													else if (KentikuPoint[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 55)
													{
														DebugCode = 80911;
														if (t > 0)
														{
															DebugCode = 80912;
															@as[b] = 1;
														}
													}
												}

												DebugCode = 80913;
												// A rule fires when slots 0 and 1 are both met and
												// at least one of slots 2 and 3 is met.
												if (@as[0] == 1 && @as[1] == 1)
												{
													if (@as[2] == 1 || @as[3] == 1)
													{
														DebugCode = 80914;

														// Each mode 2 or 3 building tile in the window whose
														// point matches a slot calls SubInputSenmon, so a
														// building spanning several matching tiles, or
														// matching several slots, gets several calls.
														for (int by = 0; by < 4; by++)
														{
															for (int cm = 0; cm < 4; cm++)
															{
																DebugCode = 80915;
																int cs = m - 2 + by;
																int db = n - 2 + cm;

																DebugCode = 80916;
																if (cs >= 2 && db >= 2 && cs < MapMaxX - 2 && db < MapMaxY - 2)
																{
																	for (b = 0; b < 4; b++)
																	{
																		if (SenmonKentikuP[ad][b] > 0)
																		{
																			DebugCode = 80917;
																			if (MapIndex[cs][db] == 3)
																			{
																				DebugCode = 80918;
																				if (KentikuMode[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 2 || KentikuMode[KentikuPointIndex[SenmonKentikuP[ad][b]]] == 3)
																				{
																					DebugCode = 80919;
																					if (SenmonKentikuP[ad][b] == KentikuPoint[BillKentiku[MapData[cs][db]]])
																					{
																						DebugCode = 80920;
																						SubInputSenmon(cs, db, SenmonPoint[ad]);
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			DebugCode = 810;
			// SenmonPointList is recounted from zero from the rebuilt table.
			b = 0;

			while (b < SenmonPointList.Length)
			{
				SenmonPointList[b] = 0;
				b++;
			}

			DebugCode = 811;
			b = 0;

			while (b < BillMax)
			{
				if (BillEnabled[b] == 1)
				{
					DebugCode = 812;
					c = 0;

					while (c < BillSenmon[0].Length)
					{
						DebugCode = 813;
						// Any rise over the snapshot calls AddEvent(12, 3, 0) only while
						// EventCall[28] is 0, which this sets to 1, and calls CallFuki on that
						// building's object for each column that rose.
						if (d[b][c] < BillSenmon[b][c])
						{
							DebugCode = 814;
							if (EventCall[28] == 0)
							{
								EventCall[28] = 1;
								AddEvent(12, 3, 0);
							}

							DebugCode = 815;
							CallFuki(0, 78, 0, 50, BillObjec[b]);
						}

						// Column c maps to a point value through SenmonPoint; each building with a
						// positive value adds 1 to that point's tally and sets its SenmonEnabled
						// entry.
						if (BillSenmon[b][c] > 0)
						{
							DebugCode = 816;
							SenmonPointList[SenmonPoint[c]]++;
							DebugCode = 817;
							SenmonEnabled[SenmonPointIndex[SenmonPoint[c]]] = 1;
						}

						c++;
					}
				}

				b++;
			}

			b = 0;

			// The first time a tally is positive, EventCall[30 + point] is set and a message is
			// posted, so it appears once per point.
			while (b < SenmonMax)
			{
				if (SenmonPointList[b] > 0)
				{
					if (EventCall[30 + SenmonPoint[b]] == 0)
					{
						EventCall[30 + SenmonPoint[b]] = 1;
						AddMessage(0, 0, LT("『<0>』が初誕生しました!!", SenmonName[SenmonPointIndex[b]]));
					}
				}
				b++;
			}

		}

		/// <summary>
		/// Adds 1 to column SenmonPointIndex[TSenP] of each mode 1, 2 or 3 building with a tile in
		/// the window around (x,y), capping at 100, which fits in sbyte. MapDrawFlag is cleared
		/// afterwards, and any exception is logged, not rethrown.
		/// </summary>
		internal static void SubInputSenmon(int x, int y, int TSenP)
		{

			try
			{
				DebugCode = 80921;
				int b = x;
				int c = y;
				int d = 0;
				// A building tile is swapped for its anchor and footprint value, so the window is
				// measured from the anchor; any other tile uses itself with a 3x3 window.
				if (MapIndex[x][y] == 3)
				{
					DebugCode = 80922;
					if (KentikuMode[BillKentiku[MapData[x][y]]] == 1 || KentikuMode[BillKentiku[MapData[x][y]]] == 2 || KentikuMode[BillKentiku[MapData[x][y]]] == 3)
					{
						DebugCode = 80923;
						d = KentikuKatati[BillKentiku[MapData[x][y]]];
						DebugCode = 80924;
						b = BillPointX[MapData[x][y]];
						DebugCode = 80925;
						c = BillPointY[MapData[x][y]];
					}
				}

				int e = 3;
				int f = 3;
				int g = 0;
				int h = 0;
				DebugCode = 80926;

				// Footprint 0 gives 3x3 from (b-1, c-1), 1 gives 4x3 from (b-2, c-1), 2 gives 3x4
				// from (b-1, c-2), 3 gives 4x4 from (b-2, c-2): the footprint plus one tile on
				// every side.
				if (d == 0)
				{
				}
				else if (d == 1)
				{
					e = 4;
					f = 3;
					g = -1;
					h = 0;
				}
				else if (d == 2)
				{
					e = 3;
					f = 4;
					g = 0;
					h = -1;
				}
				else if (d == 3)
				{
					e = 4;
					f = 4;
					g = -1;
					h = -1;
				}

				DebugCode = 80927;
				for (int m = 0; m < e; m++)
				{
					for (int n = 0; n < f; n++)
					{
						if (MapIndex[b - 1 + g + m][c - 1 + h + n] == 3)
						{
							DebugCode = 80928;
							if (KentikuMode[BillKentiku[MapData[b - 1 + g + m][c - 1 + h + n]]] == 1 || KentikuMode[BillKentiku[MapData[b - 1 + g + m][c - 1 + h + n]]] == 2 || KentikuMode[BillKentiku[MapData[b - 1 + g + m][c - 1 + h + n]]] == 3)
							{
								DebugCode = 80929;
								// A building gains 1 for each of its tiles inside the window, so a
								// 2x2 building fully inside gains 4.
								BillSenmon[MapData[b - 1 + g + m][c - 1 + h + n]][SenmonPointIndex[TSenP]]++;
								DebugCode = 80930;
								if (BillSenmon[MapData[b - 1 + g + m][c - 1 + h + n]][SenmonPointIndex[TSenP]] > 100)
								{
									DebugCode = 80931;
									BillSenmon[MapData[b - 1 + g + m][c - 1 + h + n]][SenmonPointIndex[TSenP]] = 100;
								}
							}
						}
					}
				}

				MapDrawFlag = 0;
			}
			catch (System.Exception o)
			{
				Print("SubInputSenmon " + o.ToString());
			}
		}

		public void CommonCode(int TIndex)
		{
			// Forwards with both extra parameters set to 0.
			CommonCode(TIndex, 0, 0);
		}

		/// <summary>
		/// The body is empty, so calls through either overload change no state.
		/// </summary>
		public void CommonCode(int TIndex, int TPara0, int TPara1)
		{
		}

		/// <summary>
		/// Stores the eight change amounts in NinkiHenka, zeroes those that SchoolNinki's limit
		/// blocks, then adds random variation to the rest.
		/// </summary>
		internal static void CallNinkiUp(int TUp00, int TUp01, int TMax00, int TMax01, int TUp10, int TUp11, int TMax10, int TMax11, int TUp20, int TUp21, int TMax20, int TMax21, int TUp30, int TUp31, int TMax30, int TMax31)
		{
			int b;
			// c holds the limits in the same [row][column] layout as NinkiHenka.
			int[][] c = JTool.MakeArray<int[][]>(new int[] { 5, 2 });

			c[0][0] = TMax00;
			c[0][1] = TMax01;
			c[1][0] = TMax10;
			c[1][1] = TMax11;
			c[2][0] = TMax20;
			c[2][1] = TMax21;
			c[3][0] = TMax30;
			c[3][1] = TMax31;

			NinkiHenka[0][0] = TUp00;
			NinkiHenka[0][1] = TUp01;
			NinkiHenka[1][0] = TUp10;
			NinkiHenka[1][1] = TUp11;
			NinkiHenka[2][0] = TUp20;
			NinkiHenka[2][1] = TUp21;
			NinkiHenka[3][0] = TUp30;
			NinkiHenka[3][1] = TUp31;

			//念のために学校人気がMax以上の場合0にしてしまう
			b = 0;
			// b walks the eight cells column by column: b % 4 is the row and b / 4 the column, so
			// b = 5 is [1][1]. A limit of 0 means none; a rise stops once SchoolNinki is at or
			// above the limit, a fall once it is at or below.
			while (b < 8)
			{
				if (c[b % 4][b / 4] != 0)
				{
					if (NinkiHenka[b % 4][b / 4] > 0)
					{
						if (SchoolNinki[b % 4][b / 4] >= c[b % 4][b / 4])
						{
							NinkiHenka[b % 4][b / 4] = 0;
						}
					}
					else if (NinkiHenka[b % 4][b / 4] < 0)
					{
						if (SchoolNinki[b % 4][b / 4] <= c[b % 4][b / 4])
						{
							NinkiHenka[b % 4][b / 4] = 0;
						}
					}
				}

				b++;
			}

			b = 0;

			while (b < 8)
			{
				// A change of 12 or more gains Rndm(4), plus Rndm(5) when Rndm(6) is 0; below -10
				// it loses the same way. Other nonzero changes shift by -1 + Rndm(3) or 1 -
				// Rndm(3), and a change of 0 stays 0.
				if (NinkiHenka[b % 4][b / 4] >= 12)
				{
					NinkiHenka[b % 4][b / 4] += Rndm(4);
					if (Rndm(6) == 0)
					{
						NinkiHenka[b % 4][b / 4] += Rndm(5);
					}
				}
				else if (NinkiHenka[b % 4][b / 4] > 0)
				{
					NinkiHenka[b % 4][b / 4] += -1 + Rndm(3);
				}
				else if (NinkiHenka[b % 4][b / 4] < -10)
				{
					NinkiHenka[b % 4][b / 4] -= Rndm(4);
					if (Rndm(6) == 0)
					{
						NinkiHenka[b % 4][b / 4] -= Rndm(5);
					}
				}
				else if (NinkiHenka[b % 4][b / 4] < 0)
				{
					NinkiHenka[b % 4][b / 4] += 1 - Rndm(3);
				}

				b++;
			}
		}
	}
}
