/*
 * Decides which Kentiku entries a human unlocks for research, and computes school-side values: the
 * season of a day, the seisyun score and fire rate of a bill from its surroundings, a spot's
 * price, subject scores and aura gain and loss. Everything works on shared arrays indexed by
 * human, Zyumin, bill, Kentiku index or map cell. KentikuPointIndex and PlantPointIndex turn a
 * point number into an array index. CallBillSeisyun and CallBillFirePer scan the same 25
 * AroundX/AroundY offsets and tally neighbours the same way, but use different weights.
 * CallCameraNedan prices a spot from the best CallBillSeisyun result around it.
 */
namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Runs the unlock checks for one human, then one balloon and one message for whatever
        /// unlocked, then star-gated random events and plant grants; the random parts can trigger
        /// on any call.
        /// </summary>
        public void SerchNewKentiku(int THumanIndex)
        {
            // The four Seikaku levels of the human's Zyumin, read below by position 0 to 3 in the
            // unlock conditions.
            int[] seikaku = new int[4];
            for (int i = 0; i < 4; i++)
            {
                seikaku[i] = ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][i];
            }
            // Pixel coordinates divided by 600 give the map cell; on a bill cell (MapIndex 3) this
            // is the Kentiku point of the bill the human stands on, otherwise -1, so conditions
            // like "standingPoint == 45" fail off a bill.
            int standingPoint = -1;
            if (THumanIndex >= 0 && MapIndex[HumanX[THumanIndex] / 600][HumanY[THumanIndex] / 600] == 3)
            {
                standingPoint = KentikuPoint[BillKentiku[MapData[HumanX[THumanIndex] / 600][HumanY[THumanIndex] / 600]]];
            }
            // unlocked counts the entries switched in this call; lastPoint keeps the point of the
            // latest one and is read only by the single-unlock message.
            int unlocked = 0;
            int lastPoint = 0;
            // Each line switches an entry only while it is still in state 1, so a repeat call does
            // not count it again. Standing on one point opens the next in chains such as 43 to 30
            // to 31 to 23. Example: SchoolStar 3 with 35 to 38 all in state 1 switches four
            // entries, giving unlocked 4 and the general message.
            UnlockKentiku(35, SchoolStar >= 1, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(36, SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(37, SchoolStar >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(38, SchoolStar >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(39, SchoolStar >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(34, SchoolHumanMax[0] >= 10, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(15, KaishaPListMax[34] >= 1 && SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(5, SchoolHumanMax[0] >= 7, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(50, SchoolHumanMax[0] >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(25, SchoolHumanMax[0] >= 16, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(20, SchoolHumanMax[0] >= 5, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(33, SchoolHumanMax[0] >= 7, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(21, SchoolHumanMax[0] >= 5, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(24, SchoolHumanMax[0] >= 7, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(73, SchoolStar >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(74, SchoolStar >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(43, SchoolStar >= 3 && seikaku[0] >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(45, seikaku[1] >= 3 && SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(46, seikaku[3] >= 3 && SchoolStar >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(47, standingPoint == 45 && seikaku[1] >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(48, seikaku[1] >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(30, SchoolStar >= 3 && standingPoint == 43, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(17, seikaku[0] >= 2 && SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(42, seikaku[3] >= 2 && SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(44, standingPoint == 42 && seikaku[0] >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(49, KaishaPListMax[42] >= 2 && seikaku[0] >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(29, standingPoint == 49 && seikaku[0] >= 4, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(31, standingPoint == 30 && seikaku[1] >= 4 && SchoolStar >= 3, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(23, standingPoint == 31 && seikaku[0] >= 5 && SchoolStar >= 5, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(41, SchoolHumanMax[0] >= 5, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(40, SchoolStar >= 2, 2, ref unlocked, ref lastPoint);
            UnlockKentiku(32, SchoolHumanMax[0] >= 16, 2, ref unlocked, ref lastPoint);
            // These last three move their entries to state 3 instead of 2.
            UnlockKentiku(51, SchoolStar >= 2, 3, ref unlocked, ref lastPoint);
            UnlockKentiku(55, SchoolStar >= 3, 3, ref unlocked, ref lastPoint);
            UnlockKentiku(56, SchoolStar >= 4, 3, ref unlocked, ref lastPoint);
            // One balloon above the human covers any number of unlocks.
            if (unlocked > 0)
            {
                CallFuki(3, 1, 0, 50, HumanObjec[THumanIndex]);
            }
            if (unlocked == 1)
            {
                // Example: if only point 50 switched, lastPoint is 50 and the message shows
                // KentikuName[KentikuPointIndex[50]].
                AddMessage(0, 0, MyFormBase.LT("『<0>』が研究可能になりました", KentikuName[KentikuPointIndex[lastPoint]]));
            }
            else if (unlocked >= 2)
            {
                AddMessage(0, 0, MyFormBase.LT("研究できる施設が増えました"));
            }
            // Parallel arrays: event number, SchoolStar needed, and point whose name is shown.
            // Each unfired event gets a 1 in Rndm(4) chance once the star is reached. Every firing
            // event sets both points 18 and 19 to state 3 and raises both maxima by one; only the
            // message name differs. Several events firing in one call add one each.
            int[] eventNos = { 13, 14, 16, 18 };
            int[] starNeeds = { 2, 3, 4, 5 };
            int[] namePoints = { 19, 18, 18, 18 };
            for (int i = 0; i < eventNos.Length; i++)
            {
                if (EventCall[eventNos[i]] == 0 && SchoolStar >= starNeeds[i] && Rndm(4) == 0)
                {
                    EventCall[eventNos[i]] = 1;
                    KentikuEnabled[KentikuPointIndex[18]] = 3;
                    KentikuBillMax[KentikuPointIndex[18]] += 1;
                    KentikuEnabled[KentikuPointIndex[19]] = 3;
                    KentikuBillMax[KentikuPointIndex[19]] += 1;
                    AddMessage(0, 0, MyFormBase.LT("<0> の最大数UP", KentikuName[KentikuPointIndex[namePoints[i]]]));
                }
            }
            // Star 2 gives a 1 in Rndm(5) chance at plant 2; stars 3 to 5 each give a 1 in
            // Rndm(20) chance at a pair. CallPlantPlus ignores plants already in state 2, so
            // repeat hits change nothing.
            if (SchoolStar >= 2 && Rndm(5) == 0)
            {
                CallPlantPlus(PlantPointIndex[2]);
            }
            if (SchoolStar >= 3 && Rndm(20) == 0)
            {
                CallPlantPlus(PlantPointIndex[4]);
                CallPlantPlus(PlantPointIndex[5]);
            }
            if (SchoolStar >= 4 && Rndm(20) == 0)
            {
                CallPlantPlus(PlantPointIndex[7]);
                CallPlantPlus(PlantPointIndex[6]);
            }
            if (SchoolStar >= 5 && Rndm(20) == 0)
            {
                CallPlantPlus(PlantPointIndex[9]);
                CallPlantPlus(PlantPointIndex[8]);
            }
        }

        /// <summary>
        /// Moves an entry from state 1 to state when ready is true and records it in count and
        /// lastPoint; entries in any other state stay as they are.
        /// </summary>
        private static void UnlockKentiku(int point, bool ready, sbyte state, ref int count, ref int lastPoint)
        {
            int index = KentikuPointIndex[point];
            if (KentikuEnabled[index] == 1 && ready)
            {
                KentikuEnabled[index] = state;
                count++;
                lastPoint = point;
            }
        }

        /// <summary>
        /// Uses TMode 1, which the two-argument overload does not read.
        /// </summary>
        public static int HumanBody(int t)
        {
            return HumanBody(t, 1);
        }

        /// <summary>
        /// A human with HumanSyurui 0 takes its body from SeifukuKigae, by its Zyumin's
        /// ZyuminSeibetu and its own HumanKigae; any other human uses its Zyumin's ZyuminBody.
        /// </summary>
        internal static int HumanBody(int t, int TMode)
        {
            if (HumanSyurui[t] == 0)
            {
                return SeifukuKigae[ZyuminSeibetu[HumanZyumin[t]]][HumanKigae[t]];
            }
            return ZyuminBody[HumanZyumin[t]];
        }

        /// <summary>
        /// Wraps the day into a 48-day cycle, then tests ranges with TimeNittei in order; the first
        /// match wins. The three GyouziDay ranges (10 to 12) are tested first, so they override the
        /// base results 0, 1 and 2. Example: day 50 becomes 2 before any test.
        /// </summary>
        public int SeasonMode(int TTimeDay)
        {
            TTimeDay %= 48;
            int season;
            if (TimeNittei(TTimeDay, GyouziDay[GyouziPointIndex[2]], GyouziDay[GyouziPointIndex[5]]) == 1)
            {
                season = 11;
            }
            else if (TimeNittei(TTimeDay, GyouziDay[GyouziPointIndex[3]], GyouziDay[GyouziPointIndex[6]]) == 1)
            {
                season = 12;
            }
            else if (TimeNittei(TTimeDay, GyouziDay[GyouziPointIndex[1]], GyouziDay[GyouziPointIndex[4]]) == 1)
            {
                season = 10;
            }
            else if (TimeNittei(TTimeDay, 12, GyouziDay[GyouziPointIndex[5]]) == 1)
            {
                season = 0;
            }
            else if (TimeNittei(TTimeDay, GyouziDay[GyouziPointIndex[5]], GyouziDay[GyouziPointIndex[6]]) == 1)
            {
                season = 1;
            }
            else
            {
                season = 2;
            }
            return season;
        }

        /// <summary>
        /// Gives each enabled HumanSyurui 1 human with HumanHome -1 the first empty slot in a point
        /// 11 bill, scanning bills by index. Humans with no free slot keep -1 and are tried again
        /// on the next call. HumanHome and BillHuman are set together so the two links stay in
        /// step.
        /// </summary>
        public void CallSyokuinAddHome()
        {
            for (int human = 0; human < HumanMax; human++)
            {
                if (HumanEnabled[human] > 0 && HumanSyurui[human] == 1 && HumanHome[human] == -1)
                {
                    int freeBill = -1;
                    int freeSlot = -1;
                    // The freeBill < 0 test stops the bill scan once a slot is found; the break
                    // below only leaves the slot loop.
                    for (int bill = 0; bill < BillMax && freeBill < 0; bill++)
                    {
                        if (BillEnabled[bill] > 0 && KentikuPoint[BillKentiku[bill]] == 11)
                        {
                            for (int slot = 0; slot < BillInMax[bill]; slot++)
                            {
                                if (BillHuman[bill][slot] == -1)
                                {
                                    freeBill = bill;
                                    freeSlot = slot;
                                    break;
                                }
                            }
                        }
                    }
                    if (freeBill >= 0 && freeSlot >= 0)
                    {
                        // Bill and human indices are stored as short, so they must fit in that
                        // range.
                        HumanHome[human] = (short)freeBill;
                        BillHuman[freeBill][freeSlot] = (short)human;
                    }
                }
            }
        }

        /// <summary>
        /// Grants a plant once: state 2 plus a message. Only the first grant of all sets
        /// EventCall[20] to 1 and stores that plant's index in EventCall[21].
        /// </summary>
        public void CallPlantPlus(int TIndex)
        {
            if (PlantEnabled[TIndex] != 2)
            {
                PlantEnabled[TIndex] = 2;
                AddMessage(0, 0, MyFormBase.LT("<0> の種を入手しました", PlantName[TIndex]));
                if (EventCall[20] == 0)
                {
                    EventCall[20] = 1;
                    EventCall[21] = TIndex;
                }
            }
        }

        /// <summary>
        /// Returns 8 for any human.
        /// </summary>
        internal static int SubWalkLong(int THumanIndex)
        {
            return 8;
        }

        /// <summary>
        /// Adds ZyuminKamokuUp only to scores below 82, and the sum is capped at 82; the result is
        /// then capped at 100. Examples: 70 with growth 20 gives 82, 85 stays 85, and 120 gives
        /// 100.
        /// </summary>
        internal static int CallKamokuNow(int TZyuminIndex, int TKamokuIndex)
        {
            int value = ZyuminKamokuNow[TZyuminIndex][TKamokuIndex];
            if (value < 82)
            {
                value += ZyuminKamokuUp[TZyuminIndex][TKamokuIndex];
                if (value >= 82)
                {
                    value = 82;
                }
            }
            if (value > 100)
            {
                value = 100;
            }
            return value;
        }

        /// <summary>
        /// Returns the stored maximum unchanged.
        /// </summary>
        internal static int CallKamokuMax(int TZyuminIndex, int TKamokuIndex)
        {
            return ZyuminKamokuMax[TZyuminIndex][TKamokuIndex];
        }

        /// <summary>
        /// Prices a spot from the 25 cells around (x, y). Only finished bills count (BillKouzi 0).
        /// It keeps the highest CallBillSeisyun and counts mode 5, 7 and 8 bills. No bill is marked
        /// as seen, so a bill covering several cells is counted once per cell.
        /// </summary>
        public int CallCameraNedan(int x, int y, int TMode)
        {
            int bestSeisyun = 0;
            int trees = 0;
            for (int i = 0; i < 25; i++)
            {
                int px = x + AroundX[i];
                int py = y + AroundY[i];
                if (MapIndex[px][py] == 3)
                {
                    int bill = MapData[px][py];
                    if (BillKouzi[bill] == 0)
                    {
                        int seisyun = CallBillSeisyun(bill);
                        if (bestSeisyun < seisyun)
                        {
                            bestSeisyun = seisyun;
                        }
                        int mode = KentikuMode[BillKentiku[bill]];
                        if (mode == 5 || mode == 7 || mode == 8)
                        {
                            trees++;
                        }
                    }
                }
            }
            // Each seisyun tier (up to 20, 21 to 50, 51 to 80, above) sets a base in thousands of
            // 2, 4, 8 or 14 plus a Rndm value. Every two trees add 1000, using integer division,
            // so 5 trees add 2000.
            int price;
            if (bestSeisyun <= 20)
            {
                price = (Rndm(3) + 2) * 1000;
            }
            else if (bestSeisyun <= 50)
            {
                price = (Rndm(3) + 4) * 1000;
            }
            else if (bestSeisyun <= 80)
            {
                price = (Rndm(4) + 8) * 1000;
            }
            else
            {
                price = (Rndm(4) + 14) * 1000;
            }
            price += trees / 2 * 1000;
            // Mode 0 doubles the price, mode 2 quadruples it, mode 1 keeps it. Other modes return
            // the unscaled price without logging. Example: base 9000 plus 3 trees gives 10000, and
            // 40000 in mode 2.
            if (TMode == 0)
            {
                price *= 2;
                Print("ｶﾒﾗ撮影 " + x + "," + y + " " + MyFormBase.YEN(price) + "円 最高青春" + bestSeisyun + " 木" + trees);
            }
            else if (TMode == 1)
            {
                Print("写生 " + x + "," + y + " " + MyFormBase.YEN(price) + "円 最高青春" + bestSeisyun + " 木" + trees);
            }
            else if (TMode == 2)
            {
                price *= 4;
                Print("釣り " + x + "," + y + " " + MyFormBase.YEN(price) + "円 最高青春" + bestSeisyun + " 木" + trees);
            }
            return price;
        }

        /// <summary>
        /// Returns 1 for Kentiku of mode 2, 7 or 8 except points 11, 18 and 19, and 0 otherwise.
        /// </summary>
        internal static int SeisyunOK(int TKentikuIndex)
        {
            int mode = KentikuMode[TKentikuIndex];
            int point = KentikuPoint[TKentikuIndex];
            if ((mode == 2 || mode == 7 || mode == 8) && point != 11 && point != 18 && point != 19)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Scores a bill from the 25 offsets around its BillPointX/BillPointY anchor and clamps the
        /// result to 1..999. Terrain and map-cell counts come only from cells at least two cells
        /// inside the map edge; neighbour bills come from any scanned cell.
        /// </summary>
        internal static int CallBillSeisyun(int TIndex)
        {
            int score = 0;
            // Indexed by Kentiku point, not Kentiku index, so every point value must be below
            // KentikuEnabled.Length.
            int[] nearKentiku = new int[KentikuEnabled.Length];
            int[] seen = new int[BillMax];
            int greenBills = 0;
            int slopes = 0;
            int mapType2Cells = 0;
            int decoC = 0;
            int decoA = 0;
            int decoB = 0;
            int point = KentikuPoint[BillKentiku[TIndex]];
            int mode = KentikuMode[BillKentiku[TIndex]];
            for (int i = 0; i < 25; i++)
            {
                int px = BillPointX[TIndex] + AroundX[i];
                int py = BillPointY[TIndex] + AroundY[i];
                if (MapIndex[px][py] == 3)
                {
                    int bill = MapData[px][py];
                    // seen makes a bill covering several cells count once; the bill itself is
                    // excluded.
                    if (seen[bill] == 0 && bill != TIndex)
                    {
                        seen[bill] = 1;
                        nearKentiku[KentikuPoint[BillKentiku[bill]]]++;
                    }
                }
                if (px >= 2 && py >= 2 && px < MapMaxX - 2 && py < MapMaxY - 2)
                {
                    // A height that is not a multiple of 20 counts as a slope.
                    if (MapTakasa[px][py] % 20 != 0)
                    {
                        slopes++;
                    }
                    if (MapIndex[px][py] == 1)
                    {
                        // Three MapData ranges on MapIndex 1 cells are counted separately; each
                        // gets its own cap below.
                        if (MapData[px][py] >= 40 && MapData[px][py] < 60)
                        {
                            decoA++;
                        }
                        if (MapData[px][py] >= 120 && MapData[px][py] < 140)
                        {
                            decoB++;
                        }
                        if (MapData[px][py] >= 140 && MapData[px][py] < 160)
                        {
                            decoC++;
                        }
                    }
                    if (MapIndex[px][py] == 2)
                    {
                        mapType2Cells++;
                    }
                    else if (MapIndex[px][py] == 3 && KentikuMode[BillKentiku[MapData[px][py]]] == 5)
                    {
                        greenBills++;
                    }
                }
            }
            // The base is greenBills, plus half the MapIndex 2 cells capped at 10, plus slopes,
            // plus one per point 24 neighbour, minus two per point 11 neighbour. Example: 6
            // MapIndex 2 cells add 3, and 30 cells add 10.
            score += greenBills;
            if (mapType2Cells / 2 <= 10)
            {
                score += mapType2Cells / 2;
            }
            else
            {
                score += 10;
            }
            score += slopes;
            score += nearKentiku[24];
            score -= nearKentiku[11] * 2;
            // Same-point clusters score higher: a point 24 bill gets 3 in total for each point 24
            // neighbour, and a point 31 bill gets 4 for each point 31 neighbour. A 45 and 47 pair
            // gives each of them 6.
            if (point == 24)
            {
                score += nearKentiku[24] * 2;
            }
            if (point == 31)
            {
                score += nearKentiku[31] * 4;
            }
            if (point == 45 && nearKentiku[47] > 0)
            {
                score += 6;
            }
            if (point == 47 && nearKentiku[45] > 0)
            {
                score += 6;
            }
            if (nearKentiku[40] > 0)
            {
                score += 5;
            }
            // A point 8 neighbour adds 1, plus 5 more while GameSeason is 0.
            if (nearKentiku[8] > 0)
            {
                if (GameSeason == 0)
                {
                    score += 5;
                }
                score++;
            }
            // The caps are 5 for decoC, 2 for decoA and 3 for decoB, so at most 10 from these
            // tiles.
            if (decoC <= 5)
            {
                score += decoC;
            }
            else
            {
                score += 5;
            }
            if (decoA <= 2)
            {
                score += decoA;
            }
            else
            {
                score += 2;
            }
            if (decoB <= 3)
            {
                score += decoB;
            }
            else
            {
                score += 3;
            }
            if (nearKentiku[32] > 0)
            {
                score += 4;
            }
            if (nearKentiku[75] > 0)
            {
                score += 6;
            }
            if (nearKentiku[76] > 0)
            {
                score += 8;
            }
            if (nearKentiku[77] > 0)
            {
                score += 10;
            }
            if (nearKentiku[74] > 0)
            {
                score += 5;
            }
            // Only mode 7 and mode 10 bills gain from point 81, 83 and 20 neighbours.
            if (mode == 7 || mode == 10)
            {
                if (nearKentiku[81] > 0)
                {
                    score++;
                }
                if (nearKentiku[83] > 0)
                {
                    score += 4;
                }
                if (nearKentiku[20] > 0)
                {
                    score++;
                }
            }
            if (point == 10 && nearKentiku[83] > 0)
            {
                score += 5;
            }
            if (point == 46)
            {
                if (nearKentiku[37] > 0)
                {
                    score += 5;
                }
                if (nearKentiku[50] > 0)
                {
                    score += nearKentiku[50];
                }
                if (nearKentiku[46] > 0)
                {
                    score += nearKentiku[46];
                }
            }
            // These points gain from point 5, 15 and 50 neighbours, at most 13 in total.
            if (point == 17 || point == 42 || point == 44 || point == 49 || point == 29 || point == 31 || point == 23)
            {
                if (nearKentiku[5] > 0)
                {
                    score += 4;
                }
                if (nearKentiku[15] > 0)
                {
                    score += 7;
                }
                if (nearKentiku[50] > 0)
                {
                    score += 2;
                }
            }
            // Many point 11 neighbours can drive the sum negative; the floor still returns 1.
            if (score >= 999)
            {
                score = 999;
            }
            if (score < 1)
            {
                score = 1;
            }
            return score;
        }

        /// <summary>
        /// With TMode 0, TIndex is a bill. Its Kentiku's KentikuFire at the current 1-based level
        /// is added to a neighbourhood bonus capped at 50. Any other TMode treats TIndex as a
        /// Kentiku index and uses the base alone. The result is clamped to 0..50.
        /// </summary>
        public static int CallBillFirePer(int TMode, int TIndex)
        {
            int fire = 0;
            if (TMode == 0)
            {
                int bonus = 0;
                int[] nearKentiku = new int[KentikuEnabled.Length];
                int[] seen = new int[BillMax];
                int greenBills = 0;
                int slopes = 0;
                int mapType2Cells = 0;
                int decoC = 0;
                int decoA = 0;
                int decoB = 0;
                int point = KentikuPoint[BillKentiku[TIndex]];
                fire += KentikuFire[BillKentiku[TIndex]][KentikuLevel[BillKentiku[TIndex]] - 1];
                for (int i = 0; i < 25; i++)
                {
                    int px = BillPointX[TIndex] + AroundX[i];
                    int py = BillPointY[TIndex] + AroundY[i];
                    if (MapIndex[px][py] == 3)
                    {
                        int bill = MapData[px][py];
                        if (seen[bill] == 0 && bill != TIndex)
                        {
                            seen[bill] = 1;
                            nearKentiku[KentikuPoint[BillKentiku[bill]]]++;
                        }
                    }
                    if (px >= 2 && py >= 2 && px < MapMaxX - 2 && py < MapMaxY - 2)
                    {
                        if (MapTakasa[px][py] % 20 != 0)
                        {
                            slopes++;
                        }
                        if (MapIndex[px][py] == 1)
                        {
                            if (MapData[px][py] >= 40 && MapData[px][py] < 60)
                            {
                                decoA++;
                            }
                            if (MapData[px][py] >= 120 && MapData[px][py] < 140)
                            {
                                decoB++;
                            }
                            if (MapData[px][py] >= 140 && MapData[px][py] < 160)
                            {
                                decoC++;
                            }
                        }
                        if (MapIndex[px][py] == 2)
                        {
                            mapType2Cells++;
                        }
                        else if (MapIndex[px][py] == 3 && KentikuMode[BillKentiku[MapData[px][py]]] == 5)
                        {
                            greenBills++;
                        }
                    }
                }
                // The tally mirrors CallBillSeisyun, with larger weights for points 40, 8 in
                // season 0, 32, and 75 to 77. It adds point 5 and doubled point 46 terms and drops
                // the mode 7/10 and point 10 extras.
                bonus += greenBills;
                if (mapType2Cells / 2 <= 10)
                {
                    bonus += mapType2Cells / 2;
                }
                else
                {
                    bonus += 10;
                }
                bonus += slopes;
                bonus += nearKentiku[24];
                bonus -= nearKentiku[11] * 2;
                if (point == 24)
                {
                    bonus += nearKentiku[24] * 2;
                }
                if (point == 31)
                {
                    bonus += nearKentiku[31] * 4;
                }
                if (point == 45 && nearKentiku[47] > 0)
                {
                    bonus += 6;
                }
                if (point == 47 && nearKentiku[45] > 0)
                {
                    bonus += 6;
                }
                if (nearKentiku[40] > 0)
                {
                    bonus += 8;
                }
                if (nearKentiku[8] > 0)
                {
                    if (GameSeason == 0)
                    {
                        bonus += 10;
                    }
                    bonus++;
                }
                if (decoC <= 5)
                {
                    bonus += decoC;
                }
                else
                {
                    bonus += 5;
                }
                if (decoA <= 2)
                {
                    bonus += decoA;
                }
                else
                {
                    bonus += 2;
                }
                if (decoB <= 3)
                {
                    bonus += decoB;
                }
                else
                {
                    bonus += 3;
                }
                if (nearKentiku[32] > 0)
                {
                    bonus += 8;
                }
                if (nearKentiku[75] > 0)
                {
                    bonus += 10;
                }
                if (nearKentiku[76] > 0)
                {
                    bonus += 12;
                }
                if (nearKentiku[77] > 0)
                {
                    bonus += 15;
                }
                if (nearKentiku[74] > 0)
                {
                    bonus += 5;
                }
                // A point 5 bill gains one per point 10 neighbour and 3 for each of points 35 to
                // 39 present; all five give 15.
                if (point == 5)
                {
                    bonus += nearKentiku[10];
                    for (int k = 35; k <= 39; k++)
                    {
                        if (nearKentiku[k] > 0)
                        {
                            bonus += 3;
                        }
                    }
                }
                if (point == 46)
                {
                    if (nearKentiku[37] > 0)
                    {
                        bonus += 5;
                    }
                    if (nearKentiku[50] > 0)
                    {
                        bonus += nearKentiku[50] * 2;
                    }
                    if (nearKentiku[46] > 0)
                    {
                        bonus += nearKentiku[46] * 2;
                    }
                }
                if (point == 17 || point == 42 || point == 44 || point == 49 || point == 29 || point == 31 || point == 23)
                {
                    if (nearKentiku[5] > 0)
                    {
                        bonus += 4;
                    }
                    if (nearKentiku[15] > 0)
                    {
                        bonus += 7;
                    }
                    if (nearKentiku[50] > 0)
                    {
                        bonus += 2;
                    }
                }
                // A negative bonus is not raised here and can lower the base. Example: base 10
                // plus bonus 45 gives 55, which the clamp below cuts to 50.
                if (bonus >= 50)
                {
                    bonus = 50;
                }
                fire += bonus;
            }
            else
            {
                fire += KentikuFire[TIndex][KentikuLevel[TIndex] - 1];
            }
            if (fire > 50)
            {
                fire = 50;
            }
            if (fire < 0)
            {
                fire = 0;
            }
            return fire;
        }

        /// <summary>
        /// Same TMode convention as CallBillFirePer: 0 means TIndex is a bill, otherwise a Kentiku
        /// index. Only an upper cap of 100 is applied.
        /// </summary>
        public int CallKentikuNinki(int TMode, int TIndex)
        {
            int ninki;
            if (TMode == 0)
            {
                ninki = KentikuNinki[BillKentiku[TIndex]][KentikuLevel[BillKentiku[TIndex]] - 1];
            }
            else
            {
                ninki = KentikuNinki[TIndex][KentikuLevel[TIndex] - 1];
            }
            if (ninki > 100)
            {
                ninki = 100;
            }
            return ninki;
        }

        /// <summary>
        /// Maps a signed value to -3..3 with uneven steps: 1 to 3 give 1, 4 to 8 give 2, and 9 or
        /// more give 3; -1 to -3 give -1, -4 to -6 give -2, and -7 or less give -3; 0 gives 0.
        /// </summary>
        internal static int CallSeikakuPower(int TPara)
        {
            int power = 0;
            if (TPara > 0)
            {
                if (TPara <= 3)
                {
                    power = 1;
                }
                else if (TPara <= 8)
                {
                    power = 2;
                }
                else
                {
                    power = 3;
                }
            }
            else if (TPara < 0)
            {
                if (TPara >= -3)
                {
                    power = -1;
                }
                else if (TPara >= -6)
                {
                    power = -2;
                }
                else
                {
                    power = -3;
                }
            }
            return power;
        }

        /// <summary>
        /// Drains a human's aura by TPara. Only when it reaches zero is it held at 0 and
        /// SchoolFireMax lowered, so SchoolFireMax moves with humans gaining and losing aura. The
        /// notice appears only while this human is selected (PointerMode 2).
        /// </summary>
        internal static void CallHumanFireUse(int t, int TPara)
        {
            if (HumanFireNow[t] > 0)
            {
                // TPara is cast to sbyte, so it must fit in -128..127.
                HumanFireNow[t] -= (sbyte)TPara;
                if (HumanFireNow[t] <= 0)
                {
                    HumanFireNow[t] = 0;
                    SchoolFireMax--;
                    if (PointerMode == 2 && PointerHuman == t)
                    {
                        AddTargetBox(MyFormBase.LT("オーラを使い切りました"));
                    }
                }
            }
        }

        /// <summary>
        /// Gives aura TNow only after EventCall[24] is set and only to HumanSyurui 0 humans, and
        /// raises SchoolFireMax to match CallHumanFireUse's decrement.
        /// </summary>
        internal static void CallHumanFireOn(int t, int TNow, int TOption)
        {
            if (EventCall[24] > 0 && HumanSyurui[t] == 0)
            {
                HumanFireNow[t] = (sbyte)TNow;
                SchoolFireMax++;
                // ModeForm 0 puts sound 9 and a balloon on the human's object; other modes play
                // sound 9 directly.
                if (ModeForm == 0)
                {
                    ObjecSound[HumanObjec[t]] = 9;
                    CallFuki(0, 139, 0, 30, HumanObjec[t]);
                }
                else
                {
                    SoundPlay(1, 9);
                }
                // HelpTalk[4] makes help event 4 fire only on the first aura.
                if (HelpTalk[4] == 0)
                {
                    HelpTalk[4] = 1;
                    AddEvent(6, 4, t);
                }
                if (PointerMode == 2 && PointerHuman == t)
                {
                    AddTargetBox(MyFormBase.LT("オーラが発生しました!!"));
                }
            }
        }

        /// <summary>
        /// Adds SenseiUpPoint to the five subject scores of the Zyumin at ZyuminIndex, capping each
        /// at 100. It then opens dialogue with the human at HumanIndex, so both fields must be set
        /// before the call.
        /// </summary>
        internal static void CallEndPointUp()
        {
            for (int i = 0; i < 5; i++)
            {
                ZyuminKamokuNow[ZyuminIndex][i] += (short)SenseiUpPoint[i];
                if (ZyuminKamokuNow[ZyuminIndex][i] > 100)
                {
                    ZyuminKamokuNow[ZyuminIndex][i] = 100;
                }
            }
            AddKaiwa(MyFormBase.LT("ありがとうございました!!|教育に対する情熱がみるみる湧き出てきました。/今後は生徒達を早くこの水準に高められるよう頑張ります!!"), 0, 1, 14, 4, Seibetu(HumanZyumin[HumanIndex], ZyuminName[HumanZyumin[HumanIndex]]), HumanFace[HumanIndex], HumanBody(HumanIndex));
        }

        internal static void CallGoSister()
        {
        }
    }
}
