/*
 * Edits the road, water and grass layers of the tile map and reads the terrain height under a
 * human, all through the shared grids MapIndex, MapData and MapTakasa. MapIndex picks a tile's
 * layer: cleared tiles get 0, roads and grass share 1, and water uses 2. For index 1, MapData / 20
 * picks the kind and the remainder picks the shape. SimMyRoad, SimMizu and SimGrass first set or
 * clear the target tile, then rescan its 3×3 block and rewrite each matching tile's shape from its
 * four edge neighbours, so one call does both the edit and the reshape. MapSame is the band test
 * that road and grass reshaping rely on, and BillName_ builds a building's label.
 */
using System;
using kairo.common.cfg;
using kairo.unity.util;
using UnityEngine;


namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Lays (TMode 0), tests (TMode 2) or removes (TMode 1) a road of kind TIndex at tile (TX,
        /// TY). Returns 1 when a road fits, 2 after a removal and 0 otherwise. Modes 0 and 1 then
        /// reshape the 3×3 block around the tile, even when nothing was laid or removed. Mode 2
        /// never writes to the map.
        /// </summary>
        public int SimMyRoad(int TX, int TY, int TIndex, int TMode)
        {
            int i = 0;
            // bandKey is the MapData value whose band of 20 identifies this road kind. MapSame
            // compares only that band, so any shape code of the same kind matches it.
            int bandKey = 40 + TIndex * 20;
            // Tiles within two of any map edge are refused and return 0. That margin also keeps
            // every ±1 neighbour read in the reshape pass inside the arrays.
            if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
            {
                if (TMode == 0 || TMode == 2)
                {
                    if (MapIndex[TX][TY] == 0 || MapIndex[TX][TY] == 1)
                    {
                        // The tile must not already be in this band, and its MapTakasa shape part
                        // (code % 20) must be 0 to 4, so flat tiles and the ramp codes 1–4 accept
                        // a road. Index-1 tiles of another band also pass, such as grass at 120
                        // whenever TIndex is not 4, so they get overwritten.
                        if (MapData[TX][TY] / 20 != (40 + TIndex * 20) / 20 && MapTakasa[TX][TY] % 20 <= 4)
                        {
                            // Mode 2 leaves this branch with i = 1 and no write, which reports
                            // that a road fits without changing the map.
                            if (TMode == 0)
                            {
                                MapIndex[TX][TY] = 1;
                                // The new tile starts with shape +0. The reshape pass below sets
                                // its final shape from its neighbours.
                                MapData[TX][TY] = (short)(40 + TIndex * 20);
                            }
                            i = 1;
                        }
                    }
                }
                else if (TMode == 1)
                {
                    if (MapIndex[TX][TY] == 1)
                    {
                        // This takes MapData values below 20 or at least 40. The removed tile
                        // gets index 0 and data 1, the same values SimMizu and SimGrass use for
                        // a cleared tile.
                        if (MapData[TX][TY] < 20 || MapData[TX][TY] >= 40)
                        {
                            // The band key and kind come from the removed tile, so the neighbours
                            // of that kind are the ones reshaped. TIndex comes back as data / 20 -
                            // 2, the inverse of the laying formula 40 + TIndex * 20.
                            bandKey = MapData[TX][TY];
                            TIndex = MapData[TX][TY] / 20 - 2;
                            MapIndex[TX][TY] = 0;
                            MapData[TX][TY] = 1;
                            i = 2;
                        }
                    }
                }
                // Reshape pass: every tile in the 3×3 block with index 1 and the bandKey band gets
                // a shape from its four edge neighbours. The checks run in order and the last
                // match wins. A tile with no neighbour of its kind keeps its old code. Example:
                // neighbours at X-1, X+1 and Y+1 give +0, then +1, +5, +6 and finally +8, so the
                // data ends as 48 + TIndex * 20.
                if (TMode == 0 || TMode == 1)
                {
                    // dx offsets X and dy offsets Y.
                    for (int dx = -1; dx <= 1; dx++)
                    {
                        for (int dy = -1; dy <= 1; dy++)
                        {
                            // Only the centre tile is range-checked here. Its ±1 neighbours stay
                            // valid because TX and TY were already kept two tiles from each edge.
                            if (TX + dx >= 0 && TY + dy >= 0 && TX + dx < MapMaxX - 1 && TY + dy < MapMaxY - 1 && MapSame(TX + dx, TY + dy, 1, bandKey) == 1)
                            {
                                try
                                {
                                    // A neighbour on the Y axis gives +0. A neighbour on the X
                                    // axis then overrides it with +1, so opposite pairs end as +0
                                    // (Y-1 and Y+1) or +1 (X-1 and X+1).
                                    if (MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(40 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(40 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(41 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(41 + TIndex * 20);
                                    }
                                    // Two-neighbour corners: +4 for Y-1 with X+1, +5 for Y+1 with
                                    // X-1, +6 for Y+1 with X+1, and +12 for Y-1 with X-1.
                                    if (MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1 && MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(44 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1 && MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(45 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1 && MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(46 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1 && MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(52 + TIndex * 20);
                                    }
                                    // Three-neighbour shapes, named by the side they lack: +8
                                    // lacks Y-1, +9 lacks X-1, +10 lacks X+1 and +13 lacks Y+1.
                                    // They come after the corners, so they override them.
                                    if (MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(48 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1 && MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(49 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(50 + TIndex * 20);
                                    }
                                    if (MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(53 + TIndex * 20);
                                    }
                                    // All four neighbours give +2. As the last check, it overrides
                                    // every earlier match.
                                    if (MapSame(TX + dx + 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx - 1, TY + dy, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy - 1, 1, bandKey) == 1 && MapSame(TX + dx, TY + dy + 1, 1, bandKey) == 1)
                                    {
                                        MapData[TX + dx][TY + dy] = (short)(42 + TIndex * 20);
                                    }

                                }
                                catch (Exception e)
                                {
                                    // An exception while reshaping one tile is logged only when
                                    // Config.PRINT is set and is otherwise dropped. The loop goes
                                    // on with the next tile.
                                    if(Config.PRINT)
                                    {
                                        Log.Info(e);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // i stays 0 for refused positions, for failed checks and for any TMode other than 0, 1
            // or 2.
            return i;
        }

        /// <summary>
        /// Returns MapData / 20 + 1 for an index-1 tile and 0 for any other index. Example: a road
        /// laid with TIndex 1 has data 60–79 and gives 4, and grass at 120–139 gives 7. There is no
        /// bounds check, so TX and TY must be valid indices.
        /// </summary>
        public int MapTest(int TX, int TY)
        {
            int i = 0;
            if (MapIndex[TX][TY] == 1)
            {
                i = MapData[TX][TY] / 20 + 1;
            }
            return i;
        }

        /// <summary>
        /// Returns 1 when the tile's index equals TIndex and its MapData is in the same band of 20
        /// as TData, and 0 otherwise. The shape part is ignored. Example: TData 65 matches data 60
        /// through 79. There is no bounds check, so callers keep the coordinates inside the arrays.
        /// </summary>
        public int MapSame(int TX, int TY, int TIndex, int TData)
        {
            int i = 0;
            if (MapIndex[TX][TY] == TIndex && MapData[TX][TY] / 20 * 20 == TData / 20 * 20)
            {
                i = 1;
            }
            return i;
        }

        /// <summary>
        /// Returns the vertical offset for human THumanIndex from the MapTakasa code of the tile
        /// under it. Positions use 600 units per tile, so HumanX / 600 is the column and HumanX %
        /// 600 is the place inside it. Codes of 0 or below give 0. Each level (code / 20) adds -15,
        /// and ramp codes add up to -15 more. Example: code 21 at HumanY % 600 = 0 gives -15 - 15 =
        /// -30, and at 599 gives -15 - 0 = -15.
        /// </summary>
        static internal int TakasaY(int THumanIndex)
        {
            int Wh = THumanIndex;
            int Wi = 0;
            if (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] > 0)
            {
                Wi -= 15 * (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] / 20);
                // Codes 1–4 (code % 20) are ramps. They add a lift that grows across the tile,
                // from 0 up to 600 / 40. Codes 1 and 2 are highest at the low Y
                // or low X side, and codes 3 and 4 at the high side.
                if (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] % 20 == 1)
                {
                    Wi -= (600 - HumanY[Wh] % 600) / 40;
                }
                else if (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] % 20 == 2)
                {
                    Wi -= (600 - HumanX[Wh] % 600) / 40;
                }
                else if (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] % 20 == 3)
                {
                    Wi -= (HumanY[Wh] % 600) / 40;
                }
                else if (MapTakasa[HumanX[Wh] / 600][HumanY[Wh] / 600] % 20 == 4)
                {
                    Wi -= (HumanX[Wh] % 600) / 40;
                }
            }
            return Wi;
        }

        /// <summary>
        /// Places water (TMode 0) on an index-0 tile whose MapTakasa % 20 is 0, or clears the tile
        /// to index 0 and data 1 (TMode 1) without checks. It then marks border tiles and
        /// recomputes the water shape of the 3×3 block. Unlike SimMyRoad, it has no range check of
        /// its own and returns nothing.
        /// </summary>
        public void SimMizu(int TPoint, int TX, int TY, int TMode)
        {
            if (TMode == 0)
            {
                if (MapIndex[TX][TY] == 0 && MapTakasa[TX][TY] % 20 == 0)
                {
                    MapIndex[TX][TY] = 2;
                    MapData[TX][TY] = 0;
                }
            }
            else if (TMode == 1)
            {
                MapIndex[TX][TY] = 0;
                MapData[TX][TY] = 1;
            }
            // A tile two from an edge sets the border tile beside it to index 2, so shaping treats
            // the map edge as water. These four checks run in every mode, including right after a
            // clear.
            if (TX == 2)
            {
                MapIndex[TX - 1][TY] = 2;
            }
            if (TY == 2)
            {
                MapIndex[TX][TY - 1] = 2;
            }
            if (TX == MapMaxX - 3)
            {
                MapIndex[TX + 1][TY] = 2;
            }
            if (TY == MapMaxY - 3)
            {
                MapIndex[TX][TY + 1] = 2;
            }
            // In this loop Wy offsets X and Wx offsets Y. Each water tile in the block is reset to
            // 0, then given one code from its four edge neighbours. The sixteen conditions are
            // mutually exclusive, so their order does not matter, and 0 stays only when all four
            // neighbours are water.
            for (int Wy = -1; Wy <= 1; Wy++)
            {
                for (int Wx = -1; Wx <= 1; Wx++)
                {
                    if (TX + Wy >= 0 && TY + Wx >= 0 && TX + Wy < MapMaxX - 1 && TY + Wx < MapMaxY - 1 && MapIndex[TX + Wy][TY + Wx] == 2)
                    {
                        MapData[TX + Wy][TY + Wx] = 0;
                        // Codes by which neighbours are water (L = X-1, R = X+1, U = Y-1, D =
                        // Y+1): 1 none, 2 U+D, 3 L+R, 4 R, 5 L, 6 D, 7 U, 8 L+D, 9 R+U, 10 R+D, 11
                        // L+U, 12 all but L, 13 all but U, 14 all but D, 15 all but R.
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 1;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 2;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 3;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 4;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 5;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 6;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 7;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 8;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 9;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 10;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 11;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] != 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 12;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] != 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 13;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] == 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] != 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 14;
                        }
                        if (MapIndex[TX + Wy - 1][TY + Wx] == 2 && MapIndex[TX + Wy + 1][TY + Wx] != 2 && MapIndex[TX + Wy][TY + Wx - 1] == 2 && MapIndex[TX + Wy][TY + Wx + 1] == 2)
                        {
                            MapData[TX + Wy][TY + Wx] = 15;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places grass (TMode 0) on an index-0 tile whose MapTakasa % 20 is 0, or clears the tile
        /// without checks (TMode 1). It then reshapes the 3×3 block and calls SimFence on the tile.
        /// Returns 1 when grass was placed, 2 after a clear and 0 otherwise.
        /// </summary>
        public int SimGrass(int TPoint, int TX, int TY, int TMode)
        {
            // Grass shares index 1 with roads and is told apart only by its MapData band, 120
            // through 139.
            int grassIndex = 1;
            int grassBase = 120;
            int Wr = 0;
            if (TMode == 0)
            {
                if (MapIndex[TX][TY] == 0 && MapTakasa[TX][TY] % 20 == 0)
                {
                    MapIndex[TX][TY] = (sbyte)grassIndex;
                    MapData[TX][TY] = (short)grassBase;
                    Wr = 1;
                }
            }
            else if (TMode == 1)
            {
                MapIndex[TX][TY] = 0;
                MapData[TX][TY] = 1;
                Wr = 2;
            }
            for (int Wy = -1; Wy <= 1; Wy++)
            {
                for (int Wx = -1; Wx <= 1; Wx++)
                {
                    // A tile counts as grass only with index 1 and data in 120–139, so road tiles
                    // of other bands are left alone. Its data is reset to 120, then the same
                    // exclusive neighbour table as SimMizu adds 1 to 15; with all four neighbours
                    // grass it stays 120. Example: grass only at X-1 and Y-1 gives 120 + 11 = 131.
                    if (TX + Wy >= 0 && TY + Wx >= 0 && TX + Wy < MapMaxX - 1 && TY + Wx < MapMaxY - 1 && MapIndex[TX + Wy][TY + Wx] == grassIndex && MapSame(TX + Wy, TY + Wx, grassIndex, grassBase) == 1)
                    {
                        // Prints the tile's previous data before it is overwritten.
                        Print("" + MapData[TX + Wy][TY + Wx]);
                        MapData[TX + Wy][TY + Wx] = (short)grassBase;
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 1);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 2);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 3);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 4);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 5);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 6);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 7);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 8);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 9);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 10);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 11);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 12);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 13);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 0)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 14);
                        }
                        if (MapSame(TX + Wy - 1, TY + Wx, grassIndex, grassBase) == 1 && MapSame(TX + Wy + 1, TY + Wx, grassIndex, grassBase) == 0 && MapSame(TX + Wy, TY + Wx - 1, grassIndex, grassBase) == 1 && MapSame(TX + Wy, TY + Wx + 1, grassIndex, grassBase) == 1)
                        {
                            MapData[TX + Wy][TY + Wx] = (short)(grassBase + 15);
                        }
                    }
                }
            }
            // SimFence runs at the end of every call, whatever the mode and whether or not the
            // tile changed.
            SimFence(TX, TY, 0, 0);
            return Wr;
        }

        /// <summary>
        /// Builds the label for building TBill from the mode of its kind,
        /// KentikuMode[BillKentiku[TBill]]. Mode 1 returns JClass of the building's class. Modes 2,
        /// 3, 4, 7 and 8 use the template that puts &lt;1&gt; before &lt;0&gt;, and every other
        /// mode uses the template that starts with &lt;0&gt;.
        /// </summary>
        static public string BillName_(int TBill)
        {
            string Wx = string.Empty;
            if (KentikuMode[BillKentiku[TBill]] == 1)
            {
                Wx = JClass(BillClass[TBill]);
            }
            else if (KentikuMode[BillKentiku[TBill]] == 2 || KentikuMode[BillKentiku[TBill]] == 3 || KentikuMode[BillKentiku[TBill]] == 4 || KentikuMode[BillKentiku[TBill]] == 7 || KentikuMode[BillKentiku[TBill]] == 8)
            {
                // The translated kind name and BillNumber are joined by a tab into one argument,
                // which is passed with the template.
                Wx = LT("第<1> <0>", LT(KentikuName[BillKentiku[TBill]]) + "\t" + BillNumber[TBill]);
            }
            else
            {
                Wx = LT("<0> その<1>", LT(KentikuName[BillKentiku[TBill]]) + "\t" + BillNumber[TBill]);
            }
            return Wx;
        }
    }
}
