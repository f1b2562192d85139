






/*
 * Manages a pool of characters kept in parallel static arrays indexed by slot, together with
 * integer geometry helpers and small queues for sound, event images, events, messages and banners.
 * AddHuman claims the first free character slot and the first free display-object slot, resets the
 * character's fields, places it at the gate building's tile and seats it in a building. BackToHome
 * returns a character to the gate and clears its movement and queue state. DelHuman calls
 * BackToHome first, then frees the seat, object, friendships and resident link, so a later
 * AddHuman can reuse the slot. HumanMax and ObjecMax are high-water marks that only grow.
 */
using java.lang;



namespace form

{

    // ゲーム画面

    public partial class GameForm : MyFormBase

    {



        /// <summary>
        /// Returns the direction from point 1 to point 2 in whole degrees through a lookup table
        /// instead of floating-point math. The y difference is negated, so a target with a smaller
        /// y counts as a positive ty. Both components are scaled so the larger magnitude becomes
        /// 15. That keeps each table index in 0..15, so the table needs at least 16 rows and 16
        /// columns. Table entries are converted to degrees with *360/4096.
        /// </summary>
        static internal int Atan2(int tx1, int ty1, int tx2, int ty2) {

            int tx;

            int angle = 0;



            tx = (-tx1 + (tx2));

            int ty = (-((-ty1 + (ty2))));





            // Identical points have no direction, and this early return also keeps the divisions
            // below from dividing by zero.
            if (tx == 0 && ty == 0) {



                return 0;

            }

            int absX = tx;



            int absY = ty;

            if (absX < 0) {

                absX = (-absX);

            }

            if (absY < 0) {

                absY = (-absY);

            }



            // Example: dx=30 and dy=-7 give tx=30*15/30=15 and ty=-105/30=-3, because C# integer
            // division truncates toward zero. tx*15 overflows int once a component exceeds
            // int.MaxValue/15.
            if (absX >= absY) {

                tx = tx * 15 / absX;

                ty = ty * 15 / absX;

            } else {

                tx = tx * 15 / absY;

                ty = ty * 15 / absY;

            }

            // The table covers only the first quadrant, indexed [ty][tx]. Each of the other
            // quadrants mirrors the entry through 180 or 360 degrees, using the absolute values as
            // indices.
            if (tx >= 0 && ty >= 0) {

                angle = atantbl[ty][tx] * 360 / 4096;

            } else {





                if (tx < 0 && ty >= 0) {

                    angle = -atantbl[ty][-tx] * 360 / 4096 + 180;

                } else {





                    if (tx < 0 && ty < 0) {

                        angle = atantbl[-ty][-tx] * 360 / 4096 + 180;

                    } else {





                        if (tx >= 0 && ty < 0) {

                            angle = -atantbl[-ty][tx] * 360 / 4096 + 360;

                        }

                    }

                }

            }



            // Folds a fourth-quadrant result of exactly 360 back to 0.
            angle %= 360;



            return angle;

        }



        /// <summary>
        /// Picks the background track number from SchoolStar. A value of 2 or less gives 8, and
        /// anything higher gives 0. SoundPlay compares this with SoundBGM to decide whether the
        /// track must change.
        /// </summary>
        static internal int SoundMainBGM()

        {

            int ExBGM = 0;

            if (SchoolStar <= 2)

            {

                ExBGM = 8;

            }

            else {

                ExBGM = 0;

            }

            return ExBGM;

        }

        /// <summary>
        /// Integer square root rounded down, with 0 returned for zero and negative input. The first
        /// loop doubles a and halves b until they meet, which gives a starting guess. The do-loop
        /// then runs Newton steps a=(x/a+a)/2 until a stops shrinking, and b holds the last value
        /// that did not shrink. Example with x=10: the first loop ends at a=4. The steps give a=3
        /// and then a=3 again, so the result is 3.
        /// </summary>
        internal int MyISqrt(int x) {

            if (x <= 0) {

                return 0;

            }

            int a = 1;

            int b = x;



            while (a < b) {

                a = a << 1;

                b = b >> 1;

            }



            do {

                b = a;

                a = (x / a + a) >> 1;

            }

            while (a < b);

            return b;

        }





        /// <summary>
        /// Euclidean distance divided by 80, with a floor of 20. Example: points 3200 apart give
        /// 3200/80=40, while points 800 apart give 10, which is raised to 20. The squared
        /// differences overflow int once a coordinate difference passes about 46340.
        /// </summary>
        public int BalloonDistan(int tx1, int ty1, int tx2, int ty2) {

            int ret = this.MyISqrt((((tx1 - tx2)) * ((tx1 - tx2)) + ((ty1 - ty2)) * ((ty1 - ty2))));

            ret = ret / 80;



            if (ret <= 20) {

                ret = 20;

            }

            return ret;

        }



        /// <summary>
        /// Weighted Manhattan distance where the vertical part counts 150 percent. Example: dx=100
        /// and dy=-40 give 100+40*150/100=160.
        /// </summary>
        static internal int Distan(int tx1, int ty1, int tx2, int ty2) {

            int wari = 150;

            int ret = 0;



            int tx, ty;





            tx = (-tx1 + (tx2));

            ty = (-((-ty1 + (ty2))));



            if (tx == 0 && ty == 0) {



                return 0;

            }

            int absX = tx;



            int absY = ty;

            if (absX < 0) {

                absX = (-absX);

            }

            if (absY < 0) {

                absY = (-absY);

            }



            ret = absX + absY * wari / 100;



            return ret;



        }




        /// <summary>
        /// Removes a character and releases every slot it holds. BackToHome runs first and resets
        /// the character's building, mode, position and queue fields, so the later steps work on an
        /// already-reset character.
        /// </summary>
        static internal void DelHuman(int THumanIndex) {

            BackToHome(THumanIndex);

            if (HumanBill[THumanIndex] >= 0) {

                if (HumanLastPX[THumanIndex] != 0 || HumanLastPY[THumanIndex] != 0) {

                    for (int i = 0; i < HumanMax; i++) {

                        if (HumanEnabled[i] == 1 && i != THumanIndex && HumanNarabuLock[i] == 1 && HumanBill[i] == HumanBill[THumanIndex] && HumanNarabuIndex[i] >= BillInMax[HumanBill[i]]) {

                            HumanNarabuIndex[i]--;

                        }

                    }

                }

            }

            int i2;

            if (HumanMode[THumanIndex] == 2 && HumanBill[THumanIndex] >= 0 && BillEnabled[HumanBill[THumanIndex]] > 0) {

                BillInNow[HumanBill[THumanIndex]]--;

                if (BillInNow[HumanBill[THumanIndex]] < 0) {

                    BillInNow[HumanBill[THumanIndex]] = 0;

                    kairo.unity.ui.Dialog dialog = new kairo.unity.ui.Dialog(1, LT("ｴﾗｰ"));

                    dialog.SetText(LT("DelHumanｴﾗｰ <0>", ZyuminName[HumanZyumin[THumanIndex]]));

                    dialog.Show();

                    Print(LT("DelHumanｴﾗｰ <0>", ZyuminName[HumanZyumin[THumanIndex]]));

                }

            }

            if (HumanBillWaitCount[THumanIndex] == 1) {

                HumanBillWaitCount[THumanIndex] = 0;

                BillWaitMax[HumanBill[THumanIndex]]--;

            }



            // Frees every seat in the home building that still names this character, checking only
            // seats below BillInMax.
            if (HumanHome[THumanIndex] >= 0) {

                for (i2 = 0; i2 < BillInMax[HumanHome[THumanIndex]]; i2++) {

                    if (BillHuman[HumanHome[THumanIndex]][i2] == THumanIndex) {

                        BillHuman[HumanHome[THumanIndex]][i2] = -1;

                    }

                }

            }

            if (HumanSisterDay[THumanIndex] > 0) {

                HumanSisterDay[THumanIndex] = 0;

                HumanSisterIndex[THumanIndex] = 0;

            }



            // A pending study-abroad trip that belongs to this character cannot continue without
            // it, so the trip counters are zeroed and a message is printed.
            if (SisterGoDayNow > 0 && SisterGoHuman == THumanIndex)

            {

                Print(LT("ｴﾗｰ 留学がキャンセルされました"));

                SisterGoDayNow = 0;

                SisterGoDayMax = 0;

                SisterGoIndex = 0;

                SisterGoHuman = 0;

                  

            }





            // Pointer mode 2 follows PointerHuman, so the pointer is dropped when that character
            // goes away.
            if (PointerMode == 2 && THumanIndex == PointerHuman) {

                PointerMode = 0;

            }



            // The display object is disabled and unlinked, and its speech-bubble slots are zeroed,
            // so AddHuman's first-free scan can hand the object out again without leftover
            // bubbles.
            ObjecEnabled[HumanObjec[THumanIndex]] = 0;

            ObjecHuman[HumanObjec[THumanIndex]] = -1;

            for (i2 = 0; i2 < ObjecFukidasiTime[HumanObjec[THumanIndex]].Length; i2++) {

                ObjecFukidasiTime[HumanObjec[THumanIndex]][i2] = 0;

                ObjecFukidasiIndex[HumanObjec[THumanIndex]][i2] = 0;

                ObjecFukidasiPlus[HumanObjec[THumanIndex]][i2] = 0;

            }



            // Friendship is stored in both directions, so both the row and the column for this
            // slot are cleared.
            for (i2 = 0; i2 < HumanMax; i2++) {

                HumanFriend[THumanIndex][i2] = 0;

            }

            for (i2 = 0; i2 < HumanMax; i2++) {

                HumanFriend[i2][THumanIndex] = 0;

            }

            // Recounts HumanFriendMax for every slot from the matrix. Only enabled pairs count,
            // and this character's row and column are already zero, so it adds nothing to any
            // count.
            for (i2 = 0; i2 < HumanMax; i2++) {

                HumanFriendMax[i2] = 0;

                int j;

                for (j = 0; j < HumanMax; j++) {

                    if (HumanEnabled[i2] > 0 && HumanEnabled[j] > 0 && i2 != j && HumanFriend[i2][j] > 0) {

                        HumanFriendMax[i2] = (sbyte)(HumanFriendMax[i2] + 1);

                    }

                }

            }



            //住民を外した場合

            ZyuminHuman[HumanZyumin[THumanIndex]] = -1;

            // Type-0 characters leave their resident in state 4 with NextYear 6. Other characters
            // leave it in state 2, the only resident state AddHuman accepts, so that resident can
            // be added again right away.
            if (HumanSyurui[THumanIndex] == 0) {

                ZyuminEnabled[HumanZyumin[THumanIndex]] = 4;

                ZyuminNextYear[HumanZyumin[THumanIndex]] = 6;

            }
            else
            {

                ZyuminEnabled[HumanZyumin[THumanIndex]] = 2;

                ZyuminNextYear[HumanZyumin[THumanIndex]] = 0;

            }

            // Clearing HumanEnabled frees the slot for AddHuman's scan. HumanMax is not lowered.
            HumanEnabled[THumanIndex] = 0;

            HumanMode[THumanIndex] = 0;

            HumanStop[THumanIndex] = 0;

            ObjecRefresh = 1;



        }

        /// <summary>
        /// Sends character t back to the gate and clears its building, queue, meeting and movement
        /// state. It is called directly and also as the first step of DelHuman.
        /// </summary>
        static internal void BackToHome(int t) {



            if (HumanZyumin[t] >= 0) {

                Print(LT("<0> 強制送還", ZyuminName[HumanZyumin[t]]));

            }

            // For type-1 characters that were in mode 2 at a building with a recorded last
            // position, the building's teacher state 2 advances to 3. The second check only resets
            // state 1 to 0. A state just raised to 3 is therefore left as it is.
            if (HumanSyurui[t] == 1 && HumanBill[t] >= 0 && HumanMode[t] == 2) {

                if (HumanLastPX[t] != 0 || HumanLastPY[t] != 0) {

                    if (BillDayTeacher[HumanBill[t]] == 2) {

                        BillDayTeacher[HumanBill[t]] = 3;

                    }

                }

            }

            if (HumanSyurui[t] == 1 && HumanBill[t] >= 0 && HumanMode[t] >= 1 && HumanMode[t] <= 2) {

                if (BillDayTeacher[HumanBill[t]] == 1) {

                    BillDayTeacher[HumanBill[t]] = 0;

                }

            }



            // CallHumanNarabuUp runs while HumanBill and the queue fields still hold their old
            // values, before they are cleared below.
            CallHumanNarabuUp(t);

            HumanBill[t] = -1;

            HumanMode[t] = 0;

            HumanTime[t] = 0;

            // Coordinates are tile*600+300, which puts the character half a tile's 600 units into
            // the gate tile. Example: tile 5 gives 3300. The short cast wraps once the tile index
            // passes 54, because 55*600+300 is greater than 32767.
            HumanX[t] = (short)(BillPointX[GakuenBillKoumon] * 60 * 10 + 300);

            HumanY[t] = (short)(BillPointY[GakuenBillKoumon] * 60 * 10 + 300);



            HumanLastPX[t] = 0;

            HumanLastPY[t] = 0;

            HumanZX[t] = 0;

            HumanZY[t] = 0;



            HumanStop[t] = 0;



            HumanGoMeet[t] = -1;

            HumanMeetHost[t] = 0;

            HumanMeetWait[t] = 0;

            HumanBackTime[t] = 0;



            HumanStudyLock[t] = 0;

            HumanBillMax[t] = 0;

            HumanWalkLong[t] = 0;

            HumanNarabuIndex[t] = 0;

            HumanBillWaitCount[t] = 0;

            HumanNarabuNon[t] = 0;

            HumanNextFuki[t] = 0;

            HumanRoadCancel[t] = 0;

            HumanStatus[t] = 0;



            // The object is only hidden, not disabled, so the character keeps its display slot.
            ObjecVisible[HumanObjec[t]] = 0;

        }





        /// <summary>
        /// Writes S to the log only when debug switch DM_On[2] is 1 and Config.PRINT is set.
        /// </summary>
        public void DebugPrint(string S) {

            if (DM_On[2] == 1 && kairo.common.cfg.Config.PRINT) {

                kairo.unity.util.Log.Info(S, null);

            }



        }



        /// <summary>
        /// Assigns a character to the first enabled building with KentikuMode 1 and class TClass
        /// that still has a seat holding -1. It records the class, the seat and the home building.
        /// If no seat is found, it only prints a failure, so the caller's earlier HumanHome value
        /// stays.
        /// </summary>
        static internal void SyozokuHuman(int THumanIndex, int TClass) {

            int i;

            int j;



            int TBill = -1;

            int TLine = -1;





            for (i = 0; i < BillEnabled.Length; i++) {

                if (BillEnabled[i] == 1 && KentikuMode[BillKentiku[i]] == 1 && BillClass[i] == TClass) {

                    for (j = 0; j < BillInMax[i]; j++) {

                        if (BillHuman[i][j] == -1) {

                            TClass = BillClass[i];

                            TBill = i;

                            TLine = j;

                            // Setting i past the end and then breaking exits both loops at the
                            // first free seat.
                            i = BillEnabled.Length;

                            break;

                        }

                    }

                }

            }

            if (TBill >= 0 && TLine >= 0) {

                HumanClass[THumanIndex] = (sbyte)(TClass);

                BillHuman[TBill][TLine] = (short)(THumanIndex);

                HumanHome[THumanIndex] = (short)(TBill);

            }
            else
            {

                Print(LT("<0> 所属失敗", ZyuminName[HumanZyumin[THumanIndex]]));

            }



        }





        /// <summary>
        /// Creates a character and returns its slot, or -1 when no slot or resident is available.
        /// TZyuminPoint is mapped through ZyuminPointIndex, and -1 means no resident.
        /// </summary>
        static internal int AddHuman(int TZyuminPoint, int TSyurui, int THome, int TClass) {

            int ret = -1;

            int j, k, seat = -1;



            int TZyuminIndex = -1;

            if (TZyuminPoint >= 0) {

                TZyuminIndex = ZyuminPointIndex[TZyuminPoint];

            }



            ObjecIndex = -1;



            ObjecGenkai = 0;



            // Takes the first free object slot. ObjecGenkai is set to 1 when none is left.
            for (j = 0; j < ObjecEnabled.Length; j++) {

                if (ObjecEnabled[j] == 0) {

                    ObjecIndex = j;

                    break;

                }

            }



            HumanIndex = -1;

            // The scan is bounded by HumanTime.Length but tests HumanEnabled, so both arrays must
            // have the same length.
            for (j = 0; j < HumanTime.Length; j++) {

                if (HumanEnabled[j] == 0) {

                    HumanIndex = j;

                    break;

                }

            }



            if (ObjecIndex == -1) {

                ObjecGenkai = 1;

            }



            // && binds tighter than ||. A character is created either for a resident in state 2 or
            // with no resident at all. The resident then moves to state 3 and is linked both ways.
            if (TZyuminIndex >= 0 && ZyuminEnabled[TZyuminIndex] == 2 || TZyuminIndex == -1) {

                if (ObjecIndex >= 0 && HumanIndex >= 0) {

                    if (TZyuminIndex >= 0) {

                        ZyuminEnabled[TZyuminIndex] = 3;

                        HumanZyumin[HumanIndex] = (sbyte)(TZyuminIndex);

                        ZyuminHuman[TZyuminIndex] = (sbyte)(HumanIndex);

                    }



                    HumanEnabled[HumanIndex] = 1;



                    HumanChokin[HumanIndex] = 3000;

                    HumanSyurui[HumanIndex] = (sbyte)(TSyurui);

                    HumanStop[HumanIndex] = 0;



                    HumanGoMeet[HumanIndex] = -1;

                    HumanMeetHost[HumanIndex] = 0;

                    HumanMeetWait[HumanIndex] = 0;

                    HumanGoKentiku[HumanIndex] = -1;

                    HumanNextFuki[HumanIndex] = 0;

                    HumanStatus[HumanIndex] = 0;

                    HumanStudyLock[HumanIndex] = 0;

                    HumanBillMax[HumanIndex] = 1;

                    HumanBill[HumanIndex] = -1;

                    HumanTempAnime[HumanIndex] = 0;

                    HumanFriendMax[HumanIndex] = 0;

                    HumanGoTime[HumanIndex] = 0;

                    HumanZisyuMode[HumanIndex] = 0;



                    HumanBenkyo[HumanIndex] = 0;

                    HumanUndo[HumanIndex] = 0;

                    HumanFriendMax[HumanIndex] = 0;

                    HumanTime[HumanIndex] = 0;

                    HumanGoalLong[HumanIndex] = 0;

                    HumanRndm100[HumanIndex] = 0;

                    HumanFireNow[HumanIndex] = 0;

                    HumanZX[HumanIndex] = 0;

                    HumanZY[HumanIndex] = 0;

                    HumanDegree[HumanIndex] = 0;

                    HumanWalkLong[HumanIndex] = 0;

                    HumanNarabuIndex[HumanIndex] = 0;

                    HumanZatudanMode[HumanIndex] = 0;

                    HumanZatudanTime[HumanIndex] = 0;

                    HumanZatudanHuman[HumanIndex] = 0;

                    HumanTanka[HumanIndex] = 0;



                    HumanBillWaitCount[HumanIndex] = 0;

                    HumanNarabuNon[HumanIndex] = 0;

                    HumanRoadCancel[HumanIndex] = 0;

                    HumanNinki[HumanIndex] = 0;



                    HumanDream[HumanIndex] = 0;

                    HumanZenkaiDreamDay[HumanIndex] = 0;

                    HumanType[HumanIndex] = 0;

                    HumanClass[HumanIndex] = 0;





                    HumanGokakuDream[HumanIndex] = 0;

                    HumanPNow[HumanIndex] = 0;

                    HumanNarabuLock[HumanIndex] = 0;

                    HumanNarabuIndex[HumanIndex] = 0;

                    HumanNarabuDirec[HumanIndex] = 0;

                    HumanNarabuNon[HumanIndex] = 0;



                    HumanLastPX[HumanIndex] = 0;

                    HumanLastPY[HumanIndex] = 0;



                    for (k = 0; k < HumanMax; k++) {

                        HumanFriend[HumanIndex][k] = 0;

                    }

                    for (k = 0; k < HumanMax; k++) {

                        HumanFriend[k][HumanIndex] = 0;

                    }



                    //face

                    HumanFace[HumanIndex] = ZyuminFace[HumanZyumin[HumanIndex]];

                    HumanKigae[HumanIndex] = 0;

                    HumanSisterDay[HumanIndex] = 0;

                    HumanSisterIndex[HumanIndex] = 0;





                    HumanHome[HumanIndex] = (short)(THome);

                    HumanObjec[HumanIndex] = (short)(ObjecIndex);

                    ObjecHuman[ObjecIndex] = (short)(HumanIndex);



                    for (j = 0; j < HumanByte[0].Length; j++) {

                        HumanByte[HumanIndex][j] = 0;

                    }



                    // HumanData is zeroed before entry 3 is set to -1. If the order were swapped,
                    // the loop would overwrite the -1. Row 0's length is used for every row.
                    for (j = 0; j < HumanData[0].Length; j++) {

                        HumanData[HumanIndex][j] = 0;

                    }

                    HumanData[HumanIndex][3] = -1;

                    for (j = 0; j < HumanDayAction[0].Length; j++) {

                        HumanDayAction[HumanIndex][j] = 0;

                    }



                    for (j = 0; j < HumanMonthAction[0].Length; j++) {

                        HumanMonthAction[HumanIndex][j] = 0;

                    }







                    HumanX[HumanIndex] = (short)(BillPointX[GakuenBillKoumon] * 60 * 10 + 300);

                    HumanY[HumanIndex] = (short)(BillPointY[GakuenBillKoumon] * 60 * 10 + 300);



                    // Clears the resident's previous ranks to 0 and its test scores to -1.
                    for (j = 0; j < ZyuminZenkaiZyuni[HumanZyumin[HumanIndex]].Length; j++) {

                        ZyuminZenkaiZyuni[HumanZyumin[HumanIndex]][j] = 0;

                    }

                    for (j = 0; j < ZyuminTestTen[HumanZyumin[HumanIndex]].Length; j++) {

                        ZyuminTestTen[HumanZyumin[HumanIndex]][j] = -1;

                    }



                    // Characters created with a class start hidden.
                    if (TClass >= 0) {

                        ObjecVisible[HumanObjec[HumanIndex]] = 0;

                    }





                    // Type-0 characters with a class are placed by SyozokuHuman, which may replace
                    // the THome stored above, and event slot 29 is pointed at the new character.
                    // Type-1 characters take the first free seat of THome. If THome has no free
                    // seat, a dialog is shown, but the character stays enabled without a seat.
                    if (TClass >= 0 && (HumanSyurui[HumanIndex] == 0)) {

                        SyozokuHuman(HumanIndex, TClass);

                        EventCall[29] = HumanIndex;

                    }
                    else if (HumanSyurui[HumanIndex] == 1) {

                        int freeSeat = -1;

                        for (seat = 0; seat < BillInMax[THome]; seat++) {

                            if (BillHuman[THome][seat] == -1) {

                                freeSeat = seat;

                                break;

                            }

                        }

                        if (freeSeat >= 0) {

                            BillHuman[THome][freeSeat] = (short)(HumanIndex);

                            HumanHome[HumanIndex] = (short)(THome);

                        } else {

                            kairo.unity.ui.Dialog dialog = new kairo.unity.ui.Dialog(0, LT("エラー"));

                            dialog.SetText(LT("教員追加失敗"));

                            dialog.Show();

                        }





                    }



                    ObjecEnabled[ObjecIndex] = 1;

                    ObjecSY[ObjecIndex] = 28;

                    ObjecSyurui[ObjecIndex] = 0;



                    // Loops elsewhere run only up to ObjecMax and HumanMax, so both marks are
                    // raised to cover the new slots.
                    if (ObjecIndex + 1 > ObjecMax) {

                        ObjecMax = ObjecIndex + 1;

                    }



                    ObjecRefresh = 1;

                    ret = HumanIndex;



                    if (HumanIndex + 1 > HumanMax) {

                        HumanMax = HumanIndex + 1;

                    }

                }

            }

            if (ret == -1) {

                Print(LT("<0> 追加失敗", TZyuminIndex >= 0 ? ZyuminName[TZyuminIndex] : ""));

            }

            return ret;

        }



        /// <summary>
        /// Starts speech bubble TMode on an object with content TIndex and extra value TPlus. The
        /// request is dropped during the first day while GakuenDayTimeNow is within 100 of the
        /// day's start.
        /// </summary>
        static internal void CallFuki(int TMode, int TIndex, int TPlus, int TTime, int TObjecIndex) {

            if (TimeDay == TimeFirstDay && GakuenDayTimeNow <= GakuenDayTimeFirst + 100) {

            } else {

                ObjecFukidasiIndex[TObjecIndex][TMode] = (short)(TIndex);

                ObjecFukidasiTime[TObjecIndex][TMode] = 1;

                ObjecFukidasiPlus[TObjecIndex][TMode] = TPlus;

            }

        }



        public static void SoundPlay(int TIndex, int TSound) {

            SoundPlay(TIndex, TSound, 0);

        }

        /// <summary>
        /// TIndex 0 is music and TIndex 1 is a sound effect. TIndex 0 with TSound -1 switches to
        /// SoundMainBGM and returns early if that track is already current. Music always plays
        /// SoundBGM, not TSound. Example: SchoolStar 2 selects track 8.
        /// </summary>
        public static void SoundPlay(int TIndex, int TSound, int TMode) {

            //0=bgm init

            if (TIndex == 0 && TSound == -1) {

                if (SoundBGM == SoundMainBGM()) {

                    return;

                }

                SoundBGM = SoundMainBGM();

                TSound = SoundBGM;

            }
            if (TIndex == 0) {

                apdat_.PlayBgm(SoundBGM);

            }

            // Effect resources start at 11. TMode 1, or sounds 1, 2, 6, 7 and 15, go to
            // PlayJingle, and any other sound goes to PlaySe. Example: TSound 3 plays PlaySe(14).
            if (TIndex == 1) {

                //se

                if (TMode == 1 || TSound == 1 || TSound == 2 || TSound == 6 || TSound == 7 || TSound == 15) {

                    apdat_.PlayJingle(11 + TSound);

                } else {

                    apdat_.PlaySe(11 + TSound);

                }

            }



        }



        /// <summary>
        /// Resets the event picture's text, jump and timing state. The four animation counters
        /// start staggered by 2 at 0, -2, -4 and -6.
        /// </summary>
        static internal void Event_init(int T_1) {

            EventGraphic = T_1;

            EventTextTime = 0;

            EventJumpY = 0;

            EventJumpPower = 0;

            EventTime = 0;

            EventGraphAnime[0] = 0;

            EventGraphAnime[1] = -2;

            EventGraphAnime[2] = -4;

            EventGraphAnime[3] = -6;

        }



        /// <summary>
        /// Loads the image T_1 into the slot chosen by T_Mode, but only when it differs from the
        /// index already loaded. Modes 0, 2, 5 and 6 load nothing. Mode 4 also repeats Event_init's
        /// reset. Any exception is caught and printed with the mode, and logged when PRINT is set.
        /// </summary>
        public static void EventGChange(int T_Mode, int T_1) {

            try {

                int UP = 0;

                if (T_Mode == 0) {

                    if (IndexImgFloorMain != T_1) {

                        UP = 1;

                    }

                } else if (T_Mode == 1) {

                    if (IndexImgEvent[1] != T_1) {

                        UP = 1;

                    }

                } else if (T_Mode == 3) {

                    if (IndexImgSeason != T_1) {

                        UP = 1;

                    }



                } else if (T_Mode == 4) {





                    EventGraphic = T_1;

                    EventTextTime = 0;

                    EventJumpY = 0;

                    EventJumpPower = 0;

                    EventTime = 0;

                    EventGraphAnime[0] = 0;

                    EventGraphAnime[1] = -2;

                    EventGraphAnime[2] = -4;

                    EventGraphAnime[3] = -6;

                    if (IndexImgEvent[0] != T_1) {

                        UP = 1;

                    }



                } else if (T_Mode == 5) {

                    if (IndexImgEvent[0] != T_1) {

                        UP = 1;

                    }



                } else if (T_Mode == 6) {

                    if (IndexImgEvent[1] != T_1) {

                        UP = 1;

                    }



                } else if (T_Mode == 7) {

                    if (IndexImgGrass != T_1) {

                        UP = 1;

                    }

                } else if (T_Mode == 8) {

                    if (IndexImgRoad1 != T_1) {

                        UP = 1;

                    }

                } else if (T_Mode == 9) {

                    if (IndexImgRoad2 != T_1) {

                        UP = 1;

                    }

                } else if (T_Mode == 10) {

                    if (IndexImgRoad3 != T_1) {

                        UP = 1;

                    }



                }

                if (UP == 1) {



                    if (T_Mode == 0) {

                    } else if (T_Mode == 1) {

                        IndexImgEvent[1] = T_1;

                        imgEvent[1] = apdat_.resHome_.img[T_1];

                    } else if (T_Mode == 2) {

                    } else if (T_Mode == 3) {

                        IndexImgSeason = T_1;

                        imgSeason = apdat_.resSeason_.img[T_1];

                    } else if (T_Mode == 4) {

                        IndexImgEvent[0] = T_1;

                        imgEvent[0] = apdat_.resEvent_.img[T_1];

                    } else if (T_Mode == 5) {

                    } else if (T_Mode == 6) {



                    } else if (T_Mode == 7) {

                        // The grass image and its stored index are offset by one in resMap_.
                        IndexImgGrass = 1 + T_1;

                        imgGrass = apdat_.resMap_.img[1 + T_1];

                    } else if (T_Mode == 8) {

                        IndexImgRoad1 = T_1;

                        imgRoad[1] = apdat_.resMap_.img[T_1];

                    } else if (T_Mode == 9) {

                        IndexImgRoad2 = T_1;

                        imgRoad[2] = apdat_.resMap_.img[T_1];

                    } else if (T_Mode == 10) {

                        IndexImgRoad3 = T_1;

                        imgRoad[3] = apdat_.resMap_.img[T_1];

                    }

                }

                java.lang.JSystem.Gc();

            } catch (System.Exception e) {

                Print("GChange T_Mode" + T_Mode);

                if (kairo.common.cfg.Config.PRINT) {

                    kairo.unity.util.Log.Info(e);

                }

            }

        }





        /// <summary>
        /// Queues an event in the first slot whose EventMode is 0. When every slot is busy, the
        /// request is dropped without notice.
        /// </summary>
        static internal void AddEvent(int T_Mode, int T_Temp = 0, int T_Temp2 = 0) {

            //空きを探す

            for (int i = 0; i < EventMode.Length; i++) {

                if (EventMode[i] == 0) {

                    EventMode[i] = (short)(T_Mode);

                    EventTemp[i] = T_Temp;

                    EventTemp2[i] = T_Temp2;

                    break;

                }

            }



        }



        /// <summary>
        /// A single slot, so each call replaces the previous time-bar text and duration.
        /// </summary>
        static internal void AddTimeBar(int TTime, string TText) {

            TimeBarTime = TTime;

            TimeBarString = TText;

        }

        /// <summary>
        /// Defaults are sound on (TNoSound 0) and a duration of 60.
        /// </summary>
        static internal void AddMessage(int TColor, int TIcon, string TText) {

            AddMessage(TColor, TIcon, TText, 0);

        }

        static internal void AddMessage(int TColor, int TIcon, string TText, int TNoSound) {

            AddMessage(TColor, TIcon, TText, TNoSound, 60);

        }

        static internal void AddMessage(int TColor, int TIcon, string TText, int TNoSound, int TTime) {

            int tagIndex = 0;

            // tagIndex stops at the first free slot. When none is free it ends on the last slot,
            // which is then overwritten. Example: with 4 busy slots, slot 3 is replaced.
            for (int j = 0; j < MessageTime.Length; j++) {

                tagIndex = j;

                if (MessageTime[j] == 0) {

                    break;

                }

            }

            // The animation restarts only for a free slot. An overwritten busy slot keeps its
            // current animation.
            if (MessageTime[tagIndex] == 0) {

                MessageAnime[tagIndex] = 0;

            }

            MessageTime[tagIndex] = TTime;

            MessageMode[tagIndex] = 0;

            MessageColor[tagIndex] = TColor;

            MessageIcon[tagIndex] = TIcon;

            MessageText[tagIndex] = TText;

            MessageNoSound[tagIndex] = TNoSound;

        }



        /// <summary>
        /// Defaults are a duration of 60, colour 0 and icon 0. The box has a single slot, so each
        /// call replaces the last one.
        /// </summary>
        static internal void AddTargetBox(string TText) {

            AddTargetBox(TText, 60, 0, 0);

        }



        static internal void AddTargetBox(string TText, int TTime, int TColor, int TIcon) {

            TargetBoxTime = TTime;

            TargetBoxColor = TColor;

            TargetBoxIcon = TIcon;

            TargetBoxText = TText;

        }

    }

}
