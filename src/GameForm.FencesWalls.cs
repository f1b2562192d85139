/*
 * Rebuilds the fence (kind 4) and wall (kind 3) sprite objects on the 3x3 block of tiles around a
 * given tile, so that each piece there shows the right joins to its neighbours. Both methods run
 * the same two passes. The first pass disables every object of their kind on the nine tiles. The
 * second pass visits each tile that still carries a fence or wall, asks SerchFence or SerchWall
 * which of four sides need a piece, and fills one object slot per side. The objects live in
 * parallel static arrays such as ObjecEnabled, ObjecX and ObjecCX, shared with the rest of
 * GameForm. A new piece takes the first disabled slot, lifts ObjecMax if it lands past the end,
 * and sets ObjecRefresh. Screen position comes from an isometric formula on the tile coordinates
 * and MapTakasa, and the sprite sheet cell from the height remainder and, for walls, from
 * neighbouring walls.
 */
using UnityEngine;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>塀を置く</summary>
		/// <param name="TX">X</param>
		/// <param name="TY">Y</param>
		/// <returns>成功=1, 失敗=0</returns>
		internal static int SimFence(int TX, int TY, int TIndex, int TMode)
		{
			// Returns 1 when at least one fence piece was created. Returns 0 when the tile lies
			// outside the inner band, no tile in the block qualifies, or no slot was free.
			int ret = 0;
			// The two-tile margin keeps the whole block at least one tile from every edge: TX = 2
			// gives block columns 1 to 3, and TX = MapMaxX - 3 gives a last column of MapMaxX - 2.
			// Outside the band nothing is cleared or created.
			if (TX >= 2 && TY >= 2 && TX < (MapMaxX - 2) && TY < (MapMaxY - 2))
			{
				int loop;
				// First pass: free every kind-4 object on the nine tiles, so the second pass can
				// redraw them without stacking copies. This scan runs over the whole array, not
				// only up to ObjecMax.
				for (int i = -1; i <= 1; i++)
				{
					for (int j = -1; j <= 1; j++)
					{
						if (TX + i >= 0 && TY + j >= 0 && TX + i < (MapMaxX - 1) && TY + j < (MapMaxY - 1))
						{
							for (loop = 0; loop < ObjecEnabled.Length; loop++)
							{
								if (ObjecEnabled[loop] > 0 && ObjecSyurui[loop] == 4 && ObjecTX[loop] == TX + i && ObjecTY[loop] == TY + j)
								{
									// Only the enabled flag is cleared; the slot's other fields
									// stay until the slot is reused.
									ObjecEnabled[loop] = 0;
								}
							}
						}
					}
				}
				// Second pass: a tile gets pieces only when FenceOn is positive and MapTakasa % 20
				// is at most 4, so remainders 5 to 19 get no fence.
				for (int i = -1; i <= 1; i++)
				{
					for (int j = -1; j <= 1; j++)
					{
						if (TX + i >= 0 && TY + j >= 0 && TX + i < (MapMaxX - 1) && TY + j < (MapMaxY - 1) && FenceOn(TX + i, TY + j) > 0 && ((MapTakasa[TX + i][TY + j]) % 20) <= 4)
						{
							// SerchFence gives one flag per side, read in the order 3, 0, 1, 2.
							// Each flag equal to 1 makes one object, so a tile can hold up to four
							// pieces.
							int[] TWall = SerchFence(TX + i, TY + j);
							if (TWall[3] == 1)
							{
								// First-fit slot search, which also finds slots the first pass
								// just freed. If none is free, ObjecIndex stays -1 and this side
								// is dropped without any message.
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 4;
									// Each step in X moves the piece 30 right and 15 down, each
									// step in Y moves it 30 left and 15 down, and each full 20 of
									// MapTakasa lifts it 15. For tile (5, 4) at height 40: X = 150
									// - 90 - 32 = 28 and Y = 75 + 45 - 7 - 30 + 3 = 86.
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - (TY + j - 1) * 30 - 32);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									// The height remainder picks the sprite row (CY 0, 33 or 80)
									// and its size. This side handles only remainders 0, 1 and 3.
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										// FenceOn picks a 64-pixel block of columns: FenceOn = 2
										// gives CX = 64 here and 96 on the sides whose columns
										// start at 32.
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 0;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 1)
									{
										ObjecX[ObjecIndex] += 0;
										// Moving the top up 14 while the height grows from 33 to
										// 47 keeps the bottom edge where the flat sprite's bottom
										// is.
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 47;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 33;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 3)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 1;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 21;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 80;
									}
									else
									{
										// Any other remainder only logs this text. The lines after
										// it still run, and the piece still counts toward the
										// return value.
										Print("呼び出されちゃダメ");
									}
									// Stores the current BillIndex with the piece. ObjecMax is
									// kept one past the highest slot used, and ObjecRefresh = 1
									// marks the arrays as changed.
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 0 starts 31 pixels right of side 3 (offset -1 instead of -32)
							// and takes its columns from 32. It accepts remainders 0, 2 and 4,
							// which are the ones side 3 rejects apart from 0.
							if (TWall[0] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 4;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - (TY + j - 1) * 30 - 1);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 0;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 2)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 47;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 33;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 4)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 1;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 21;
										ObjecSY[ObjecIndex] = 21;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 80;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 1 sits +30 in X and +15 in Y from side 3 and uses the same
							// columns and remainders.
							if (TWall[1] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 4;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 + 30 - (TY + j - 1) * 30 - 32);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 33;
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 0;
										ObjecSY[ObjecIndex] = 26;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 1)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 47;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 33;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 3)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 1;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 21;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 80;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 2 sits -30 in X and +15 in Y from side 0 and uses that side's
							// columns and remainders.
							if (TWall[2] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 4;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - 30 - (TY + j - 1) * 30 - 1);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 0;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 2)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 47;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 33;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 4)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 1;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 21;
										ObjecSY[ObjecIndex] = 21;
										ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + i, TY + j) - 1) * 64);
										ObjecCY[ObjecIndex] = 80;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
						}
					}
				}
			}
			// ret stays 1 once any side of any tile got a slot, even if later sides found none.
			return ret;
		}

		/// <summary>壁をおく</summary>
		/// <returns>成功=1, 失敗=0</returns>
		internal static int SimWall(int TX, int TY, int TIndex, int TMode)
		{
			// Same two-pass rebuild and return rule as SimFence, for kind 3. Below, x and y stand
			// for TX + i and TY + j.
			int ret = 0;
			int i;
			int j;
			int loop;
			if (TX >= 2 && TY >= 2 && TX < (MapMaxX - 2) && TY < (MapMaxY - 2))
			{
				// This clearing scan stops at ObjecMax. Nothing here lowers ObjecMax, so it still
				// covers every slot filled so far.
				for (i = -1; i <= 1; i++)
				{
					for (j = -1; j <= 1; j++)
					{
						if (TX + i >= 0 && TY + j >= 0 && TX + i < (MapMaxX - 1) && TY + j < (MapMaxY - 1))
						{
							for (loop = 0; loop < ObjecMax; loop++)
							{
								if (ObjecEnabled[loop] > 0 && ObjecSyurui[loop] == 3 && ObjecTX[loop] == TX + i && ObjecTY[loop] == TY + j)
								{
									ObjecEnabled[loop] = 0;
								}
							}
						}
					}
				}
				for (i = -1; i <= 1; i++)
				{
					for (j = -1; j <= 1; j++)
					{
						// Only tiles with MapIndex 1 and WallOn exactly 1 are rebuilt, again only
						// for remainders 0 to 4.
						if (TX + i >= 0 && TY + j >= 0 && TX + i < (MapMaxX - 1) && TY + j < (MapMaxY - 1) && MapIndex[TX + i][TY + j] == 1 && WallOn(TX + i, TY + j) == 1 && ((MapTakasa[TX + i][TY + j]) % 20) <= 4)
						{
							// The flat sprites below also read SerchWall and MapIndex on tiles one
							// step away. The margin checked at the top keeps those lookups between
							// 0 and MapMaxX - 1 (or MapMaxY - 1).
							int[] TWall = SerchWall(TX + i, TY + j);
							if (TWall[3] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 3;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - (TY + j - 1) * 30 - 32);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										// C# binds && tighter than ||. Row 99 is chosen when
										// ((x-1, y+1) has side 0, (x, y-1) has neither side 2 nor
										// 3, and (x-1, y-1) has no side 2), or when ((x, y-1) has
										// no side 3 and (x, y+1) has side 3).
										if (SerchWall(TX + i - 1, TY + j + 1)[0] == 1 && SerchWall(TX + i, TY + j - 1)[2] == 0 && SerchWall(TX + i - 1, TY + j - 1)[2] == 0 && SerchWall(TX + i, TY + j - 1)[3] == 0 || SerchWall(TX + i, TY + j - 1)[3] == 0 && SerchWall(TX + i, TY + j + 1)[3] == 1)
										{
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 99;
										}
										else if (SerchWall(TX + i, TY + j)[0] == 0 && SerchWall(TX + i, TY + j - 1)[3] == 0 && SerchWall(TX + i - 1, TY + j - 1)[2] == 0 && SerchWall(TX + i, TY + j + 1)[3] == 0)
										{
											// Row 33: the tile has no side 0, (x, y-1) has no side
											// 3, (x-1, y-1) has no side 2, and (x, y+1) has no
											// side 3.
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 33;
										}
										else if (MapIndex[TX + i - 1][TY + j] == 0 && MapIndex[TX + i - 1][TY + j + 1] == 1)
										{
											// Row 66 comes from the map rather than the walls:
											// MapIndex is 0 at (x-1, y) and 1 at (x-1, y+1). Any
											// other case falls to row 0.
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 66;
										}
										else
										{
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 0;
										}
										// Every third row of tiles switches to column 33 whatever
										// row was chosen: y = 6 gives CX = 33, while y = 7 keeps
										// 0.
										if (((TY + j) % 3) == 0)
										{
											ObjecCX[ObjecIndex] = 33;
										}
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 1)
									{
										// The remainder 1 slope uses the 48-pixel sprite at row
										// 132, raised 14 so its bottom matches the flat sprite.
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 48;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = 0;
										ObjecCY[ObjecIndex] = 132;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 3)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] += 0;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 19;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = 0;
										ObjecCY[ObjecIndex] = 180;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 0 walls take column 66. The flat row depends on side 3 of the
							// tile and of (x+1, y-1), side 1 of (x-1, y-1), and side 0 of (x-1,
							// y).
							if (TWall[0] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 3;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - (TY + j - 1) * 30 - 1);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										// Row 33: the tile has no side 3, (x+1, y-1) has side 3,
										// (x-1, y-1) has no side 1, and (x-1, y) has no side 0.
										if (SerchWall(TX + i, TY + j)[3] == 0 && SerchWall(TX + i + 1, TY + j - 1)[3] == 1 && SerchWall(TX + i - 1, TY + j - 1)[1] == 0 && SerchWall(TX + i - 1, TY + j)[0] == 0)
										{
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 33;
										}
										else if (SerchWall(TX + i - 1, TY + j - 1)[1] == 1 && SerchWall(TX + i + 1, TY + j - 1)[3] == 1 || (SerchWall(TX + i - 1, TY + j)[0] == 1 && (SerchWall(TX + i + 1, TY + j)[0] == 1 || SerchWall(TX + i + 1, TY + j - 1)[3] == 1) || SerchWall(TX + i, TY + j)[3] == 1 && SerchWall(TX + i + 1, TY + j - 1)[3] == 1))
										{
											// Row 66 has three routes. First, (x+1, y-1) has side
											// 3 together with either side 1 at (x-1, y-1) or the
											// tile's own side 3. Second, (x-1, y) has side 0 while
											// (x+1, y) has side 0. Third, (x-1, y) has side 0
											// while (x+1, y-1) has side 3.
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 66;
										}
										else if (SerchWall(TX + i, TY + j)[3] == 0 && SerchWall(TX + i - 1, TY + j)[0] == 0 && SerchWall(TX + i - 1, TY + j - 1)[1] == 0)
										{
											// Row 99 when the tile has no side 3, (x-1, y) has no
											// side 0 and (x-1, y-1) has no side 1, without the row
											// 33 case. All remaining cases use row 0.
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 99;
										}
										else
										{
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 0;
										}
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 2)
									{
										// Here, unlike SimFence, the slope sprites for sides 0 and
										// 2 move one pixel right.
										ObjecX[ObjecIndex] += 1;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 48;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = 66;
										ObjecCY[ObjecIndex] = 132;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 4)
									{
										ObjecX[ObjecIndex] += 1;
										ObjecY[ObjecIndex] += 0;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 19;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = 66;
										ObjecCY[ObjecIndex] = 180;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 1 walls use column 0 with the same slope rows as side 3. The
							// flat case also gets the every-third-row switch to column 33.
							if (TWall[1] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 3;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 + 30 - (TY + j - 1) * 30 - 32);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 33;
										// Row 33 when the tile has no side 0, (x, y-1) has neither
										// side 1 nor 2, and (x+1, y-1) has no side 2; otherwise
										// row 0.
										if (SerchWall(TX + i, TY + j)[0] == 0 && SerchWall(TX + i, TY + j - 1)[2] == 0 && SerchWall(TX + i, TY + j - 1)[1] == 0 && SerchWall(TX + i + 1, TY + j - 1)[2] == 0)
										{
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 33;
										}
										else
										{
											ObjecCX[ObjecIndex] = 0;
											ObjecCY[ObjecIndex] = 0;
										}
										if (((TY + j) % 3) == 0)
										{
											ObjecCX[ObjecIndex] = 33;
										}
										ObjecSY[ObjecIndex] = 26;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 1)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 48;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = 0;
										ObjecCY[ObjecIndex] = 132;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 3)
									{
										ObjecX[ObjecIndex] += 0;
										ObjecY[ObjecIndex] += 0;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 19;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = 0;
										ObjecCY[ObjecIndex] = 180;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
							// Side 2 walls use column 66 and the same slope handling as side 0.
							if (TWall[2] == 1)
							{
								ObjecIndex = -1;
								for (loop = 0; loop < ObjecEnabled.Length; loop++)
								{
									if (ObjecEnabled[loop] == 0)
									{
										ObjecIndex = loop;
										break;
									}
								}
								if (ObjecIndex >= 0)
								{
									ObjecEnabled[ObjecIndex] = 1;
									ObjecVisible[ObjecIndex] = 1;
									ObjecKentiku[ObjecIndex] = 0;
									ObjecSyurui[ObjecIndex] = 3;
									ObjecX[ObjecIndex] = (short)((TX + i) * 30 - 30 - (TY + j - 1) * 30 - 1);
									ObjecY[ObjecIndex] = (short)((TX + i) * 15 + 15 + (TY + j - 1) * 15 - 7 - (MapTakasa[TX + i][TY + j]) / 20 * 15 + 3);
									ObjecTX[ObjecIndex] = (short)(TX + i);
									ObjecTY[ObjecIndex] = (short)(TY + j);
									if (((MapTakasa[TX + i][TY + j]) % 20) == 0)
									{
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 33;
										ObjecSY[ObjecIndex] = 26;
										// Row 33: the tile has no side 3, (x-1, y) has neither
										// side 1 nor 2, and (x-1, y+1) has no side 1.
										if (SerchWall(TX + i, TY + j)[3] == 0 && SerchWall(TX + i - 1, TY + j)[2] == 0 && SerchWall(TX + i - 1, TY + j)[1] == 0 && SerchWall(TX + i - 1, TY + j + 1)[1] == 0)
										{
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 33;
										}
										else if (SerchWall(TX + i, TY + j)[3] == 0 && SerchWall(TX + i - 1, TY + j)[2] == 1 && SerchWall(TX + i - 1, TY + j)[1] == 0 || SerchWall(TX + i, TY + j)[1] == 1)
										{
											// Row 66 when the tile has no side 3 and (x-1, y) has
											// side 2 but not side 1, or whenever the tile itself
											// has side 1. Otherwise row 0 is used.
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 66;
										}
										else
										{
											ObjecCX[ObjecIndex] = 66;
											ObjecCY[ObjecIndex] = 0;
										}
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 2)
									{
										ObjecX[ObjecIndex] += 1;
										ObjecY[ObjecIndex] -= 14;
										ObjecWX[ObjecIndex] = 33;
										ObjecWY[ObjecIndex] = 48;
										ObjecSY[ObjecIndex] = 30;
										ObjecCX[ObjecIndex] = 66;
										ObjecCY[ObjecIndex] = 132;
									}
									else if (((MapTakasa[TX + i][TY + j]) % 20) == 4)
									{
										ObjecX[ObjecIndex] += 1;
										ObjecY[ObjecIndex] += 0;
										ObjecWX[ObjecIndex] = 32;
										ObjecWY[ObjecIndex] = 19;
										ObjecSY[ObjecIndex] = 19;
										ObjecCX[ObjecIndex] = 66;
										ObjecCY[ObjecIndex] = 180;
									}
									else
									{
										Print("呼び出されちゃダメ");
									}
									ObjecBill[ObjecIndex] = (short)BillIndex;
									if (ObjecMax <= ObjecIndex)
									{
										ObjecMax = ObjecIndex + 1;
									}
									ObjecRefresh = 1;
									ret = 1;
								}
							}
						}
					}
				}
			}
			// As in SimFence, 1 means at least one wall piece took a slot.
			return ret;
		}
	}
}
