/*
 * Simulates raising or lowering one map tile by a 20-unit height step, then reshapes nearby tiles
 * and raises them where needed; it also finds which sides of fence and wall tiles face open ground
 * or certain buildings. SimTakasa works on the scratch grid TTakasa, which the outermost call
 * copies from MapTakasa; each height packs a step (value / 20) and a shape number (value % 20).
 * Raises spread recursively through KadoSaiki and NanameSaiki, and each refused raise bumps
 * TTakaOK. Only the outermost call writes the grid back, and only when nothing was refused, so a
 * raise lands whole or not at all. The fence and wall searches read the committed MapTakasa
 * shapes.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        //------------------------立体地形シミュレーション------------------------//

        // 高さの段数（２０単位）
        private static int Dan(int x, int y)
        {
            // Integer division drops the shape part: 47 gives step 2.
            return TTakasa[x][y] / 20;
        }

        // 段数はそのままで形状番号を設定
        private static void Katachi(int x, int y, int katachi)
        {
            // Dividing and then multiplying by 20 clears the old shape, so 47 with shape 5 becomes
            // 45; katachi must stay below 20 or it would change the step.
            TTakasa[x][y] = TTakasa[x][y] / 20 * 20 + katachi;
        }

        /// <summary>
        /// TMode 1 lowers the tile by one step and TMode 0 tries to raise it. TSaiki 0 marks the
        /// outermost call; recursive calls pass 1, so the whole cascade shares one scratch grid and
        /// one failure count. Neighbours up to two cells away are read without bound checks, so
        /// every tile the cascade reaches must lie at least two cells inside the arrays.
        /// </summary>
        public void SimTakasa(int TX, int TY, int TMode, int TSaiki)
        {
            if (TSaiki == 0)
            {
                for (int y = 0; y < MapMaxY; y++)
                {
                    for (int x = 0; x < MapMaxX; x++)
                    {
                        TTakasa[x][y] = MapTakasa[x][y];
                    }
                }
                TTakaOK = 0;
            }

            int kekka = 0;
            if (TMode == 1)
            {
                // Subtracting 20 keeps the shape, so 45 becomes 25; at step 0 the tile is set to 0
                // instead, which clears its shape.
                if (Dan(TX, TY) >= 1)
                {
                    TTakasa[TX][TY] -= 20;
                }
                else
                {
                    TTakasa[TX][TY] = 0;
                }
            }

            // A raise needs TakasaSyuui of 9 or more and a step of 2 or less, so the step tops out
            // at 3.
            if (TMode == 0 && TakasaSyuui(TX, TY) >= 9 && Dan(TX, TY) <= 2)
            {
                // The raised tile becomes flat with shape 0: 27 (step 1, shape 7) becomes 40.
                TTakasa[TX][TY] = (Dan(TX, TY) + 1) * 20;
                // h is read after the raise. Katachi never changes a neighbour's step, so these
                // comparisons stay valid across all the assignments below.
                int h = Dan(TX, TY);

                // Each lower edge neighbour gets a slope shape, and later, stricter tests in the
                // same group overwrite it with 6, 9, 10 or 11 depending on which flanking cells
                // are at or above h, so the order of these lines matters.
                if (h > Dan(TX, TY + 1)) Katachi(TX, TY + 1, 1);
                if (h > Dan(TX, TY + 1) && h > Dan(TX + 1, TY + 1) && h > Dan(TX, TY + 2) && h <= Dan(TX - 1, TY + 1)) Katachi(TX, TY + 1, 6);
                if (h > Dan(TX, TY + 1) && h > Dan(TX - 1, TY + 1) && h > Dan(TX, TY + 2) && h <= Dan(TX + 1, TY + 1)) Katachi(TX, TY + 1, 10);

                if (h > Dan(TX + 1, TY)) Katachi(TX + 1, TY, 2);
                if (h > Dan(TX + 1, TY) && h > Dan(TX + 1, TY + 1) && h > Dan(TX + 2, TY) && h <= Dan(TX + 1, TY - 1)) Katachi(TX + 1, TY, 6);
                if (h > Dan(TX + 1, TY) && h > Dan(TX + 1, TY - 1) && h > Dan(TX + 2, TY) && h <= Dan(TX + 1, TY + 1)) Katachi(TX + 1, TY, 9);

                // The TY-1 and TX-1 sides get their plain slope only when both cells flanking them
                // are also lower, unlike the TY+1 and TX+1 sides.
                if (h > Dan(TX, TY - 1) && h > Dan(TX + 1, TY - 1) && h > Dan(TX - 1, TY - 1)) Katachi(TX, TY - 1, 3);
                if (h > Dan(TX, TY - 1) && h > Dan(TX - 1, TY - 1) && h > Dan(TX, TY - 2) && h <= Dan(TX + 1, TY - 1)) Katachi(TX, TY - 1, 11);
                if (h > Dan(TX, TY - 1) && h > Dan(TX + 1, TY - 1) && h > Dan(TX, TY - 2) && h <= Dan(TX - 1, TY - 1)) Katachi(TX, TY - 1, 9);

                if (h > Dan(TX - 1, TY) && h > Dan(TX - 1, TY - 1) && h > Dan(TX - 1, TY + 1)) Katachi(TX - 1, TY, 4);
                if (h > Dan(TX - 1, TY) && h > Dan(TX - 1, TY - 1) && h > Dan(TX - 2, TY) && h <= Dan(TX - 1, TY + 1)) Katachi(TX - 1, TY, 11);
                if (h > Dan(TX - 1, TY) && h > Dan(TX - 1, TY + 1) && h > Dan(TX - 2, TY) && h <= Dan(TX - 1, TY - 1)) Katachi(TX - 1, TY, 10);

                // A diagonal cell gets corner shape 5, 7, 8 or 12 only when it and both cells
                // between it and the centre are lower.
                if (h > Dan(TX, TY + 1) && h > Dan(TX + 1, TY) && h > Dan(TX + 1, TY + 1)) Katachi(TX + 1, TY + 1, 5);
                if (h > Dan(TX + 1, TY - 1) && h > Dan(TX + 1, TY) && h > Dan(TX, TY - 1)) Katachi(TX + 1, TY - 1, 7);
                if (h > Dan(TX - 1, TY + 1) && h > Dan(TX - 1, TY) && h > Dan(TX, TY + 1)) Katachi(TX - 1, TY + 1, 8);
                if (h > Dan(TX - 1, TY - 1) && h > Dan(TX - 1, TY) && h > Dan(TX, TY - 1)) Katachi(TX - 1, TY - 1, 12);

                kekka = 1;
            }
            else if (TMode == 0)
            {
                // A raise that was requested but refused counts as a failure, and any failure
                // blocks the commit at the outermost call.
                kekka = 2;
                TTakaOK++;
            }

            // After a raise, one-cell dips are raised too. An orthogonal neighbour that is lower
            // than this tile, with the cell beyond it at least as high, is raised recursively:
            // steps 2, 1, 2 in a row raise the middle cell to 2.
            if (kekka == 1)
            {
                // 上下左右
                if (Dan(TX, TY) <= Dan(TX + 2, TY) && Dan(TX, TY) > Dan(TX + 1, TY)) SimTakasa(TX + 1, TY, 0, 1);
                if (Dan(TX, TY) <= Dan(TX - 2, TY) && Dan(TX, TY) > Dan(TX - 1, TY)) SimTakasa(TX - 1, TY, 0, 1);
                if (Dan(TX, TY) <= Dan(TX, TY + 2) && Dan(TX, TY) > Dan(TX, TY + 1)) SimTakasa(TX, TY + 1, 0, 1);
                if (Dan(TX, TY) <= Dan(TX, TY - 2) && Dan(TX, TY) > Dan(TX, TY - 1)) SimTakasa(TX, TY - 1, 0, 1);

                // 桂馬の位置
                KadoSaiki(TX, TY, -2, -1, -1, 0, -1, -1);
                KadoSaiki(TX, TY, -1, -2, 0, -1, -1, -1);
                KadoSaiki(TX, TY, -1, 2, 0, 1, -1, 1);
                KadoSaiki(TX, TY, 1, 2, 0, 1, 1, 1);
                KadoSaiki(TX, TY, 2, 1, 1, 0, 1, 1);
                KadoSaiki(TX, TY, 2, -1, 1, 0, 1, -1);
                KadoSaiki(TX, TY, 1, -2, 0, -1, 1, -1);
                KadoSaiki(TX, TY, -2, 1, -1, 0, -1, 1);

                // 斜め
                NanameSaiki(TX, TY, 1, -1);
                NanameSaiki(TX, TY, -1, 1);
                NanameSaiki(TX, TY, 1, 1);
                NanameSaiki(TX, TY, -1, -1);
            }

            // A lowering never touches TTakaOK, so as an outermost call it always commits.
            if (TSaiki == 0 && TTakaOK == 0)
            {
                for (int y = 0; y < MapMaxY; y++)
                {
                    for (int x = 0; x < MapMaxX; x++)
                    {
                        // The cast fits because raises stop at step 3, which is 60 plus a shape
                        // below 20.
                        MapTakasa[x][y] = (sbyte)TTakasa[x][y];
                    }
                }
            }
        }

        /// <summary>
        /// Fills a gap toward the knight-move cell (fx, fy); a and b are the two cells between that
        /// cell and this tile. Nothing happens if the far cell is lower or either middle cell
        /// already shares this step. Otherwise a is raised if it is lower and TakasaSyuui allows,
        /// else b under the same test, and if neither qualifies the case counts as a failure. With
        /// h 2, a far cell at 2 and both middle cells at 1, a is tried first.
        /// </summary>
        private void KadoSaiki(int TX, int TY, int fx, int fy, int ax, int ay, int bx, int by)
        {
            int h = Dan(TX, TY);
            if (h > Dan(TX + fx, TY + fy)) return;
            if (h == Dan(TX + ax, TY + ay) || h == Dan(TX + bx, TY + by)) return;

            if (h > Dan(TX + ax, TY + ay) && TakasaSyuui(TX + ax, TY + ay) >= 9)
            {
                SimTakasa(TX + ax, TY + ay, 0, 1);
            }
            else if (h > Dan(TX + bx, TY + by) && TakasaSyuui(TX + bx, TY + by) >= 9)
            {
                SimTakasa(TX + bx, TY + by, 0, 1);
            }
            else
            {
                TTakaOK++;
            }
        }

        /// <summary>
        /// Fills a diagonal gap toward the cell two steps along (sx, sy). It returns when that far
        /// cell is lower, when either pair of side cells already stays at this step, or when the
        /// diagonal neighbour is not lower. Otherwise it raises that neighbour, or counts a failure
        /// if TakasaSyuui is under 9.
        /// </summary>
        private void NanameSaiki(int TX, int TY, int sx, int sy)
        {
            int h = Dan(TX, TY);
            if (h > Dan(TX + 2 * sx, TY + 2 * sy)) return;
            if (h == Dan(TX, TY + sy) && h == Dan(TX + sx, TY + 2 * sy)) return;
            if (h == Dan(TX + sx, TY) && h == Dan(TX + 2 * sx, TY + sy)) return;
            if (h <= Dan(TX + sx, TY + sy)) return;

            if (TakasaSyuui(TX + sx, TY + sy) >= 9)
            {
                SimTakasa(TX + sx, TY + sy, 0, 1);
            }
            else
            {
                TTakaOK++;
            }
        }

        //------------------------フェンス------------------------//

        internal static int FenceOn(int TX, int TY)
        {
            // Returns 1 for MapIndex 1 with MapData 40 to 59, 2 for MapData 60 to 79, and 1 for
            // MapIndex 3 whose KentikuPoint, found through BillKentiku, is in the listed set;
            // anything else gives 0. The MapIndex tests exclude each other, so at most one value
            // applies.
            int ret = 0;
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 40 && MapData[TX][TY] < 60)
            {
                ret = 1;
            }
            if (MapIndex[TX][TY] == 1 && MapData[TX][TY] >= 60 && MapData[TX][TY] < 80)
            {
                ret = 2;
            }
            if (MapIndex[TX][TY] == 3)
            {
                int point = KentikuPoint[BillKentiku[MapData[TX][TY]]];
                if (point == 32 || point == 75 || point == 76 || point == 77 || point == 41)
                {
                    ret = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses the same point set as WallBill.
        /// </summary>
        internal static int FenceBill(int TX, int TY)
        {
            int ret = 0;
            if (MapIndex[TX][TY] == 3)
            {
                int point = KentikuPoint[BillKentiku[MapData[TX][TY]]];
                if (point == 6 || point == 7 || point == 8 || point == 9 || point == 22)
                {
                    ret = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Flags the sides of a fence tile that border a MapIndex 0 cell or a FenceBill building:
        /// index 0 is TY-1, 1 is TX+1, 2 is TY+1 and 3 is TX-1. The TX sides are skipped when
        /// MapTakasa % 20 is 2 or 4, and the TY sides when it is 1 or 3. A tile with FenceOn 0
        /// yields all zeros.
        /// </summary>
        internal static int[] SerchFence(int TX, int TY)
        {
            int[] muki = new int[4];
            if (FenceOn(TX, TY) > 0)
            {
                if (MapIndex[TX - 1][TY] == 0 || FenceBill(TX - 1, TY) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 2 && MapTakasa[TX][TY] % 20 != 4) muki[3] = 1;
                }
                if (MapIndex[TX + 1][TY] == 0 || FenceBill(TX + 1, TY) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 2 && MapTakasa[TX][TY] % 20 != 4) muki[1] = 1;
                }
                if (MapIndex[TX][TY - 1] == 0 || FenceBill(TX, TY - 1) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 1 && MapTakasa[TX][TY] % 20 != 3) muki[0] = 1;
                }
                if (MapIndex[TX][TY + 1] == 0 || FenceBill(TX, TY + 1) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 1 && MapTakasa[TX][TY] % 20 != 3) muki[2] = 1;
                }
            }
            return muki;
        }

        //------------------------壁------------------------//

        internal static int WallBill(int TX, int TY)
        {
            int ret = 0;
            if (MapIndex[TX][TY] == 3)
            {
                int point = KentikuPoint[BillKentiku[MapData[TX][TY]]];
                if (point == 6 || point == 7 || point == 8 || point == 9 || point == 22)
                {
                    ret = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests only MapData ranges, not MapIndex; SerchWall adds the MapIndex 1 check.
        /// </summary>
        internal static int WallOn(int TX, int TY)
        {
            int ret = 0;
            if (MapData[TX][TY] >= 100 && MapData[TX][TY] < 120)
            {
                ret = 1;
            }
            if (MapData[TX][TY] >= 140 && MapData[TX][TY] < 180)
            {
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same side layout and shape rules as SerchFence, with WallOn as the tile test
        /// and WallBill as the building test.
        /// </summary>
        internal static int[] SerchWall(int TX, int TY)
        {
            int[] muki = new int[4];
            if (MapIndex[TX][TY] == 1 && WallOn(TX, TY) == 1)
            {
                if (MapIndex[TX - 1][TY] == 0 || WallBill(TX - 1, TY) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 2 && MapTakasa[TX][TY] % 20 != 4) muki[3] = 1;
                }
                if (MapIndex[TX + 1][TY] == 0 || WallBill(TX + 1, TY) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 2 && MapTakasa[TX][TY] % 20 != 4) muki[1] = 1;
                }
                if (MapIndex[TX][TY - 1] == 0 || WallBill(TX, TY - 1) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 1 && MapTakasa[TX][TY] % 20 != 3) muki[0] = 1;
                }
                if (MapIndex[TX][TY + 1] == 0 || WallBill(TX, TY + 1) == 1)
                {
                    if (MapTakasa[TX][TY] % 20 != 1 && MapTakasa[TX][TY] % 20 != 3) muki[2] = 1;
                }
            }
            return muki;
        }
    }
}
