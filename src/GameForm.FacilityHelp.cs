/*
 * Builds facility info text, works out a countdown for a person, keeps the best money record and
 * sets where a person stands inside a building. All of it runs on the shared static tables of
 * GameForm: Bill* arrays are indexed by placed building, Human* by person and Kentiku* by building
 * type, and BillKentiku links a building to its type. CallKentikuSetumei turns these tables into
 * one sentence for AddKaiwa; with TMode 1 and a non-harvest type it also rebuilds the shared
 * SenmonList for that building. CallSchoolHumanList returns people ordered by building class and
 * reports the number of valid entries only through CallListMax, so that field must be read after
 * the call. HumanInBillPos rewrites the last path waypoint of one person, mostly from the building
 * in HumanBill, so HumanBill, HumanPMax and the path arrays must already be set.
 */
namespace form {
    using main;
    using kairo.common.cfg;
    using kairo.unity.util;
    
    
    // =================================================================================
    // ゲーム画面.
    // =================================================================================
    public partial class GameForm : MyFormBase {
        
        //----------------------------------------------
        // メンバー.*
        //----------------------------------------------
        internal static void CallKentikuSetumei(int TMode) {
            // Builds the info text for a facility and passes it to AddKaiwa. TMode 1 describes the
            // placed building at BillIndex and first loads its type into KentikuIndex. TMode 0
            // describes the type already in KentikuIndex. The pieces go through LT one by one and
            // are appended to info, so the order of appends is the order of the sentence.
            string info = string.Empty;
            // Only TMode 1 overwrites the shared KentikuIndex, and the field keeps this building's
            // type after the method returns. The name, count and harvest test below read type data
            // in both modes. Only the research, stat, aura and popular-spot lookups read the
            // placed building itself when TMode is 1.
            if ((TMode == 1)) {
                KentikuIndex = BillKentiku[BillIndex];
            }
            int i;
            int kenkyuCount = 0;
            // The opening names the type and gives a count read from KaishaPListMax at the type's
            // KentikuPoint, not at the type index, so types that share a KentikuPoint show the
            // same count. The name and the count go to LT as one argument with a tab between them,
            // matching the two placeholders in the text.
            info = MyFormBase.LT("<0>は校内に <1>個あり、", KentikuName[KentikuIndex] + "\t" + KaishaPListMax[KentikuPoint[KentikuIndex]]);

            // A type whose first KentikuSeichoMax entry is 1 or more gets only the harvest
            // sentence. The research, stat, aura and popular-spot parts all sit in the else branch
            // and are skipped for such a type, so SenmonList is not rebuilt for it either.
            if ((KentikuSeichoMax[KentikuIndex][0] >= 1)) {
                // KentikuPoint 10 picks the plant wording; every other harvest type gets the price
                // wording.
                if ((KentikuPoint[KentikuIndex] == 10)) {
                    info = (info + MyFormBase.LT("周囲の環境によって植物が収穫できるようです。"));
                }
                else {
                    info = (info + MyFormBase.LT("周囲の環境によって収穫される商品の価格が変わるようです。"));
                }
            }
            else {
                // The research part starts with 教員が whether or not any research kind turns out to
                // be found.
                info = (info + MyFormBase.LT("教員が"));
                // Three research kinds, indices 0 to 2, matching KenkyuString. kenkyuCount counts the
                // hits so that と goes only between names.
                for (i = 0; (i <= (3 - 1)); i++) {
                    // The lookup gets the type index with first argument 1 when TMode is 0, and
                    // the building index with first argument 0 for any other TMode. Only a nonzero
                    // result counts as a hit; the sign of the result is not checked.
                    if ((((TMode == 0) ? GameForm.SubKentikuKenkyu(1, KentikuIndex, i) : GameForm.SubKentikuKenkyu(0, BillIndex, i)) != 0)) {
                        if ((kenkyuCount > 0)) {
                            info = (info + MyFormBase.LT("と"));
                        }
                        // Each piece goes through LT on its own, so the sentence is a chain of
                        // separately translated fragments. Example: hits at kinds 0 and 2 append
                        // KenkyuString[0], then と, then KenkyuString[2].
                        info = (info + MyFormBase.LT(GameForm.KenkyuString[i]));
                        kenkyuCount++;
                    }
                }
                // With no hits the none-found text follows 教員が directly. With hits, the research
                // ending follows the last name.
                if ((kenkyuCount == 0)) {
                    info = (info + MyFormBase.LT("発見する研究ﾎﾟｲﾝﾄは無いようです…"));
                }
                else {
                    info = (info + MyFormBase.LT("の研究ﾎﾟｲﾝﾄを発見する場合があります。"));
                }
                info = (info + MyFormBase.LT("/生徒の能力は、|"));
                int riseCount = 0;
                // The first pass lists only stats whose CallSeikakuPower is above zero, joined
                // with と, and counts them in riseCount. The second pass needs that count to decide
                // where the rise ending goes. Example: powers 2, -1, 0, 3 list stats 0 and 3 here.
                for (i = 0; (i <= (4 - 1)); i++) {
                    int power = 0;
                    if ((TMode == 0)) {
                        power = GameForm.CallSeikakuPower(GameForm.SubKentikuSeikaku(1, KentikuIndex, i));
                    }
                    else {
                        power = GameForm.CallSeikakuPower(GameForm.SubKentikuSeikaku(0, BillIndex, i));
                    }
                    if ((power > 0)) {
                        if ((riseCount > 0)) {
                            info = (info + MyFormBase.LT("と"));
                        }
                        info = (info + MyFormBase.LT(SeikakuName[i]));
                        riseCount++;
                    }
                }
                int fallCount = 0;
                // The second pass recomputes the same four powers and lists those below zero; a
                // power of exactly 0 is named in neither pass. Continuing the example, stat 1 is
                // the first fall while riseCount is 2, so the rise ending is written before its
                // name. The text becomes stat 0, と, stat 3, the rise ending, stat 1, and then the
                // fall ending added below.
                for (i = 0; (i <= (4 - 1)); i++) {
                    int power = 0;
                    if ((TMode == 0)) {
                        power = GameForm.CallSeikakuPower(GameForm.SubKentikuSeikaku(1, KentikuIndex, i));
                    }
                    else {
                        power = GameForm.CallSeikakuPower(GameForm.SubKentikuSeikaku(0, BillIndex, i));
                    }
                    if ((power < 0)) {
                        if ((fallCount == 0 && riseCount > 0)) {
                            // The rise ending is written when the first lowered stat appears after
                            // a raised one, so it sits between the two lists. The result reads as
                            // "A and B rise, C and D fall".
                            info = (info + MyFormBase.LT("が高くなる傾向があり、"));
                        }
                        if ((fallCount > 0)) {
                            info = (info + MyFormBase.LT("と"));
                        }
                        info = (info + MyFormBase.LT(SeikakuName[i]));
                        fallCount++;
                    }
                }
                // Exactly one closing text is added for each outcome. It is the fall ending when
                // anything fell, since the rise ending was already placed inside the loop. It is
                // the rise-only ending when only rises were found, and the no-change text when
                // neither pass found anything.
                if ((fallCount > 0)) {
                    info = (info + MyFormBase.LT("が下がってしまう傾向があるようです。"));
                }
                if (((riseCount > 0) 
                            && (fallCount == 0))) {
                    info = (info + MyFormBase.LT("が高くなる傾向があります。"));
                }
                if (((riseCount == 0) 
                            && (fallCount == 0))) {
                    info = (info + MyFormBase.LT("特に変化が無いようです…"));
                }
                // The aura value comes from the placed building when TMode is 1 and from the type
                // otherwise, with the first argument 0 or 1 to match.
                int aura = 0;
                if ((TMode == 1)) {
                    aura = GameForm.CallBillFirePer(0, BillIndex);
                }
                else {
                    aura = GameForm.CallBillFirePer(1, KentikuIndex);
                }
                // The thresholds are tested from the highest down, so at most one aura sentence is
                // added: 45 or more, 25 to 44, or 10 to 24. Below 10 nothing is said. Example: 30
                // fails the first test and takes the second sentence.
                if ((aura >= 45)) {
                    info = (info + MyFormBase.LT("/そしてオーラが非常に発生しやすいようです。"));
                }
                else {
                    if ((aura >= 25)) {
                        info = (info + MyFormBase.LT("/そしてオーラが発生しやすいようです。"));
                    }
                    else {
                        if ((aura >= 10)) {
                            info = (info + MyFormBase.LT("/そしてオーラが発生することもあるようです。"));
                        }
                    }
                }
                // Only a placed building has popular-spot entries. SenmonListMax is reset to 0,
                // and each specialty index whose BillSenmon value for this building is above zero
                // is appended in ascending order. The shared list and its count therefore describe
                // this building after the method returns. SenmonList needs room for up to
                // SenmonMax entries.
                if ((TMode == 1)) {
                    GameForm.SenmonListMax = 0;
                    for (i = 0; (i <= (GameForm.SenmonMax - 1)); i++) {
                        if ((GameForm.BillSenmon[BillIndex][i] > 0)) {
                            GameForm.SenmonList[GameForm.SenmonListMax] = i;
                            GameForm.SenmonListMax++;
                        }
                    }
                    // Print gets the count as text; its result is not used, and info is not passed
                    // to it.
                    Print((GameForm.SenmonListMax + string.Empty));
                    if ((GameForm.SenmonListMax > 0)) {
                        // The spot sentence appears only when at least one entry was found. It
                        // uses the same tab-joined form as the opening to carry the type name and
                        // the count.
                        info = (info + MyFormBase.LT("/またこの<0>は <1>個の人気スポットの指定を受けており他の場所より効果が高くなっています。", KentikuName[KentikuIndex] + "\t" + GameForm.SenmonListMax));
                    }
                }
            }
            // The finished text is handed to AddKaiwa once, at the end, together with the current
            // ModeForm; nothing is passed on while the text is being built.
            MyFormBase.AddKaiwa(info, GameForm.ModeForm);
        }
        
        /// <summary>
        /// Returns 144, minus 48 for each tens step of the class code, minus the position of
        /// TimeDay within a 48-step cycle that starts at 11.
        /// </summary>
        internal static int CallSotugyoTime(int t) {
            int left = 0;
            // Worked example: HumanClass 25 gives 25 / 10 = 2, which subtracts 96. TimeDay 20
            // gives (20 - 11) % 48 = 9, so the result is 144 - 96 - 9 = 39. With a tens digit of 0
            // to 2 and TimeDay of 11 or more, the result stays between 1 and 144. C# keeps the
            // sign of the left side in %, so a TimeDay below 11 gives a negative remainder and
            // raises the result; TimeDay 0 adds 11.
            left = (144 
                        - ((GameForm.HumanClass[t] / 10) * 48) 
                        - ((GameForm.TimeDay - 11) % 48));
            return left;
        }
        
        internal static void CallSaveGamen() {
            // Only three shared fields change: ModeForm becomes 18, and FormPageNow and StatusY go
            // back to 0. Nothing is drawn or saved here.
            GameForm.FormPageNow = 0;
            GameForm.ModeForm = 18;
            GameForm.StatusY = 0;
        }
        
        public static void HiScoreSave() {
            // newRecord records whether slot 1 changed, so system data is saved only on a new record.
            int newRecord = 0;
            // Slot 1 of the Kiroku arrays is replaced only when GameClear is 0 and Shikin is
            // strictly greater than the stored value, and no other slot is touched here. Example:
            // a stored 500 with Shikin 500 keeps the old entry, while Shikin 501 replaces it.
            if (((GameForm.GameClear == 0)
                        && (GameForm.KirokuSuzi[1] < GameForm.Shikin))) {
                GameForm.KirokuName[1] = GameForm.SchoolName;
                GameForm.KirokuSuzi[1] = GameForm.Shikin;
                // KirokuTouroku[1] is reset to 0 along with the new name and value, so the
                // previous holder's value there is not kept.
                GameForm.KirokuTouroku[1] = 0;
                newRecord = 1;
            }
            if ((newRecord == 1)) {
                // A failure inside SaveSystem is caught and logged only when Config.PRINT is set.
                // The method still returns normally, and the new slot 1 values stay in memory even
                // though they were not written.
                try {
                    AppData.GetInstance().SaveSystem();
                }
                catch (System.Exception ex) {
                    if (Config.PRINT) {
                        Log.Info(ex);
                    }
                }
            }
        }
        
        /// <summary>
        /// The returned array is sized to List.Length, and only its first CallListMax entries are
        /// human indices. The rest stay 0, which is also a valid index, so callers must stop at
        /// CallListMax.
        /// </summary>
        internal static int[] CallSchoolHumanList(int TMode) {
            int count = 0;
            // humans and bills are both sized by List.Length, so the qualifying buildings and the listed
            // humans must each fit in it. listed is indexed by human index and marks who is already
            // listed.
            int[] humans = new int[GameForm.List.Length];
            // listed is indexed by the human numbers found in seats, so every such number must be
            // below HumanEnabled.Length.
            int[] listed = new int[GameForm.HumanEnabled.Length];
            int i;
            int j;
            int seat;
            int billCount = 0;
            int[] bills = new int[GameForm.List.Length];

            // bills collects the qualifying building indices once, so the thirty passes below do not
            // recheck BillEnabled and KentikuMode.
            for (i = 0; (i <= (GameForm.BillMax - 1)); i++) {
                // A building qualifies when it is enabled and its type has KentikuMode 1.
                // HumanInBillPos uses the same KentikuMode test to place people by seat.
                if (((GameForm.BillEnabled[i] > 0) 
                            && (GameForm.KentikuMode[GameForm.BillKentiku[i]] == 1))) {
                    bills[billCount] = i;
                    billCount++;
                }
            }
            // The thirty passes visit class codes 20 to 29, then 10 to 19, then 0 to 9. Within a
            // pass, buildings come in index order, so people in higher tens classes come first. A
            // class code that no building has costs one empty pass.
            for (i = 0; (i <= (30 - 1)); i++) {
                for (j = 0; (j <= (billCount - 1)); j++) {
                    // Turns the pass number into a class code with the tens digit reversed. i 0
                    // gives 20, i 9 gives 29, i 10 gives 10 and i 25 gives 5. A building whose
                    // BillClass is outside 0-29 is never matched here.
                    if ((GameForm.BillClass[bills[j]] == (((2 - (i / 10)) * 10) + (i % 10)))) {
                        // Each matching building adds its seats 0 to BillInMax - 1 in seat order;
                        // a building with BillInMax 0 adds nobody.
                        for (seat = 0; (seat <= (GameForm.BillInMax[bills[j]] - 1)); seat++) {
                            // A seat value below 0 is an empty seat and is skipped. This phase
                            // checks neither listed nor HumanSyurui, so any seated person is
                            // included, and an index stored in two seats is added once per seat.
                            if ((GameForm.BillHuman[bills[j]][seat] >= 0)) {
                                humans[count] = GameForm.BillHuman[bills[j]][seat];
                                count++;
                                // listed is set here so that the second phase does not add the
                                // same person again.
                                listed[GameForm.BillHuman[bills[j]][seat]] = 1;
                            }
                        }
                    }
                }
            }
            // Every enabled person with HumanSyurui 0 who was not seated in a qualifying building
            // is then appended in index order. Example: if people 3 and 7 sit in that order in a
            // class 21 building and person 5 is free, the result starts 3, 7, 5.
            for (i = 0; (i <= (GameForm.HumanMax - 1)); i++) {
                if (((GameForm.HumanEnabled[i] > 0) 
                            && ((GameForm.HumanSyurui[i] == 0) 
                            && (listed[i] == 0)))) {
                    humans[count] = i;
                    count++;
                    listed[i] = 1;
                }
            }
            // CallListMax is written just before the return, so it matches the returned array
            // until the next call overwrites it.
            GameForm.CallListMax = count;
            return humans;
        }
        
        //----------------------------------------------
        // メンバー.2
        //----------------------------------------------
        public void HumanInBillPos(int t) {
            int slot;
            // Every branch writes only the last waypoint, at index HumanPMax[t] - 1, so
            // HumanPMax[t] must be at least 1. A person with HumanSyurui 2 gets the current
            // position of EventTargetHuman instead of a building position.
            if ((GameForm.HumanSyurui[t] == 2)) {
                // Only the last waypoint moves to the target's current HumanX and HumanY; earlier
                // waypoints stay as they are.
                GameForm.HumanPX[t][GameForm.HumanPMax[t] - 1] = GameForm.HumanX[GameForm.EventTargetHuman];
                GameForm.HumanPY[t][GameForm.HumanPMax[t] - 1] = GameForm.HumanY[GameForm.EventTargetHuman];
            }
            else {
                // Every other kind is placed by the building in HumanBill[t]. Positions start from
                // BillPointX or BillPointY times 600, plus 300, the middle of the building's
                // 600-unit cell, and add a fixed offset for each case. A building whose type has
                // KentikuMode 1 places people by seat; any other building places them by type and
                // by the number in HumanBillMax[t].
                if ((GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 1)) {
                    if ((GameForm.HumanSyurui[t] == 0)) {
                        // Seat placement happens only when the person is in their own HumanHome
                        // building. Otherwise an error text is printed, and both the waypoint and
                        // the HumanZatudan fields are left unchanged.
                        if ((GameForm.HumanBill[t] == GameForm.HumanHome[t])) {
                            // HumanData[t][0] marks that this person has already arrived once, so
                            // while the mark stays set the counter below grows at most once per
                            // person.
                            if ((GameForm.HumanData[t][0] == 0)) {
                                GameForm.HumanData[t][0] = 1;
                                GameForm.EventMonthCall[1] += 1;
                                // EventMonthCall[1] counts these first arrivals, and CallFuki runs
                                // only for the first two. After the increment, a count of 1 or 2
                                // calls it and 3 or more does not.
                                if ((GameForm.EventMonthCall[1] <= 2)) {
                                    CallFuki(0, 30, 0, 36, GameForm.HumanObjec[t]);
                                }
                            }
                            // The seat is found by scanning BillHuman for t. If t sits in no seat
                            // the waypoint keeps its value, but the HumanZatudan fields below are
                            // still cleared.
                            for (slot = 0; slot <= GameForm.BillInMax[GameForm.HumanBill[t]] - 1; slot++) {
                                if (((GameForm.BillHuman[GameForm.HumanBill[t]][slot] == t))) {
                                    // Seats 0 to 3 take the offsets (-400, -580), (-400, +20),
                                    // (+80, -580) and (+80, +20) from the cell middle; seat 3 and
                                    // every higher seat share the last one. Example: BillPoint (2,
                                    // 3) and seat 1 give X 2*600+300-400 = 1100 and Y 3*600+300+20
                                    // = 2120.
                                    if ((slot == 0)) {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                    }
                                    else if ((slot == 1)) {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                    }
                                    else if ((slot == 2)) {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                    }
                                    else {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                    }
                                    // break stops at the first seat holding t, so if t is stored
                                    // in two seats only the lower seat counts.
                                    break;
                                }
                            }
                            // The three HumanZatudan values are reset to 0 whenever the person is
                            // at home in a seat building, whether or not a seat was found.
                            GameForm.HumanZatudanMode[t] = 0;
                            GameForm.HumanZatudanTime[t] = 0;
                            GameForm.HumanZatudanHuman[t] = 0;
                        }
                        else {
                            // On this path only the message is printed; no position or
                            // HumanZatudan value changes.
                            Print("エラー　おかしい もし生徒が…");
                        }
                    }
                    else {
                        // HumanSyurui 1 gets one fixed offset (-700, -300) in a seat building
                        // whatever the seats hold. A kind other than 0, 1 or 2 gets no change in a
                        // seat building.
                        if ((GameForm.HumanSyurui[t] == 1)) {
                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 700;
                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 300;
                        }
                    }
                }
                else {
                    // From here the KentikuPoint of the building's type picks the layout; the
                    // tests run in order and the first match wins. HumanBillMax[t] acts as a
                    // 1-based slot within the building. Type 10 puts every slot at one point,
                    // offset (0, +200).
                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 10)) {
                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 200;
                    }
                    else {
                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 11)) {
                            // Type 11 slots 1 to 4 take (-560, -380), (-560, +50), (-100, -350)
                            // and (-100, +50).
                            if ((GameForm.HumanBillMax[t] == 1)) {
                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 560;
                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 380;
                            }
                            else {
                                if ((GameForm.HumanBillMax[t] == 2)) {
                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 560;
                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 50;
                                }
                                else {
                                    if ((GameForm.HumanBillMax[t] == 3)) {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 350;
                                    }
                                    else {
                                        if ((GameForm.HumanBillMax[t] == 4)) {
                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 50;
                                        }
                                        else {
                                            // Slots 5 and up stand in a column at X +150, 150
                                            // apart, starting at Y +100. Slot 5 is at +100 and
                                            // slot 6 at -50. The cap makes slot 10 and every slot
                                            // above it share -650. A HumanBillMax below 1 also
                                            // lands here with a negative slot: 0 gives Y +850.
                                            slot = (GameForm.HumanBillMax[t] - 5);
                                            if ((slot > 5)) {
                                                slot = 5;
                                            }
                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 150;
                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + (100 - (slot * 150));
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            // Type 21 uses one point for every slot, offset (-20, +100). Types 32,
                            // 33, 34, 35 to 39, 41, 74 and 75 to 77 further down also ignore the
                            // slot.
                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 21)) {
                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 20;
                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 100;
                            }
                            else {
                                // Types 23 and 31 do not use the building point. They move the
                                // waypoint already stored by 100 according to HumanNarabuDirec: 1
                                // goes toward -Y, 2 toward +X and 3 toward +Y. Type 23 has no case
                                // for 4, so direction 4 or any other value leaves its waypoint as
                                // it was.
                                if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 23)) {
                                    if ((GameForm.HumanNarabuDirec[t] == 1)) {
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] - 100;
                                    }
                                    if ((GameForm.HumanNarabuDirec[t] == 2)) {
                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] + 100;
                                    }
                                    if ((GameForm.HumanNarabuDirec[t] == 3)) {
                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] + 100;
                                    }
                                }
                                else {
                                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 24)) {
                                        // Type 24 sends slot 1 to (-100, -300), and any other
                                        // slot, including 0 or anything above 2, to (-100, +150).
                                        if ((GameForm.HumanBillMax[t] == 1)) {
                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 300;
                                        }
                                        else {
                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 150;
                                        }
                                    }
                                    else {
                                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 29)) {
                                            // Only slots 1 and 2 are placed here; higher slots
                                            // keep the previous waypoint. Types 40, 42, 44, 49 and
                                            // 73 follow the same rule.
                                            if ((GameForm.HumanBillMax[t] == 1)) {
                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 250;
                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                            }
                                            else {
                                                if ((GameForm.HumanBillMax[t] == 2)) {
                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 250;
                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 430;
                                                }
                                            }
                                        }
                                        else {
                                            // Types 30, 43, 45, 47 and 48 repeat the four seat
                                            // offsets used for seat buildings above, mapped to
                                            // slots 1 to 4. Slots outside 1 to 4 keep the previous
                                            // waypoint.
                                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 30)) {
                                                if ((GameForm.HumanBillMax[t] == 1)) {
                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                }
                                                else {
                                                    if ((GameForm.HumanBillMax[t] == 2)) {
                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                    }
                                                    else {
                                                        if ((GameForm.HumanBillMax[t] == 3)) {
                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                        }
                                                        else {
                                                            if ((GameForm.HumanBillMax[t] == 4)) {
                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else {
                                                // Type 31 also handles direction 4, which moves the
                                                // waypoint 100 toward -X; any other value leaves it
                                                // unchanged.
                                                if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 31)) {
                                                    if ((GameForm.HumanNarabuDirec[t] == 1)) {
                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] - 100;
                                                    }
                                                    if ((GameForm.HumanNarabuDirec[t] == 2)) {
                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] + 100;
                                                    }
                                                    if ((GameForm.HumanNarabuDirec[t] == 3)) {
                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] + 100;
                                                    }
                                                    if ((GameForm.HumanNarabuDirec[t] == 4)) {
                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] - 100;
                                                    }
                                                }
                                                else {
                                                    // Types 32, 75, 76 and 77 share one point, 200
                                                    // toward +X from the middle, on the middle row.
                                                    if ((((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 32) 
                                                                || ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 75) 
                                                                || ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 76) 
                                                                || (GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 77)))))) {
                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 200;
                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300;
                                                    }
                                                    else {
                                                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 33)) {
                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 50;
                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 100;
                                                        }
                                                        else {
                                                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 34)) {
                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 150;
                                                            }
                                                            else {
                                                                // Types 35 to 39 use the same offset as type 10, (0,
                                                                // +200), for every slot.
                                                                if ((((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] >= 35) 
                                                                            && (GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] <= 39)))) {
                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 200;
                                                                }
                                                                else {
                                                                    // Type 40 is tested
                                                                    // only after every value above. If it equals one of
                                                                    // them, that earlier branch takes it.
                                                                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 40)) {
                                                                        // Slots 1 and 2 of type 40 share X -50 and sit at Y
                                                                        // -200 and Y +150.
                                                                        if ((GameForm.HumanBillMax[t] == 1)) {
                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 50;
                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 200;
                                                                        }
                                                                        else {
                                                                            if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 50;
                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 150;
                                                                            }
                                                                        }
                                                                    }
                                                                    else {
                                                                        // Type 41 uses the same offset as type 34, (0,
                                                                        // +150), for every slot.
                                                                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 41)) {
                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 150;
                                                                        }
                                                                        else {
                                                                            // Type 42 keeps both slots on the middle row, at X
                                                                            // +100 for slot 1 and X -600, one full cell width,
                                                                            // for slot 2.
                                                                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 42)) {
                                                                                if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 100;
                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300;
                                                                                }
                                                                                else {
                                                                                    if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 600;
                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else {
                                                                                if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 43)) {
                                                                                    if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                    }
                                                                                    else {
                                                                                        if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                        }
                                                                                        else {
                                                                                            if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                            }
                                                                                            else {
                                                                                                if ((GameForm.HumanBillMax[t] == 4)) {
                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    // Type 44 keeps both slots at Y +100 and moves slot
                                                                                    // 2 from X -50 to X -300.
                                                                                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 44)) {
                                                                                        if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 50;
                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 100;
                                                                                        }
                                                                                        else {
                                                                                            if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 300;
                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 100;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 45)) {
                                                                                            if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                            }
                                                                                            else {
                                                                                                if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                }
                                                                                                else {
                                                                                                    if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((GameForm.HumanBillMax[t] == 4)) {
                                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            // Type 46 is the four-slot layout with the points
                                                                                            // pulled in, using X -400 and +30 and Y -550 and
                                                                                            // +50.
                                                                                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 46)) {
                                                                                                if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 550;
                                                                                                }
                                                                                                else {
                                                                                                    if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 50;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 30;
                                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 550;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((GameForm.HumanBillMax[t] == 4)) {
                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 30;
                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 50;
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 47)) {
                                                                                                    if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((GameForm.HumanBillMax[t] == 4)) {
                                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                else {
                                                                                                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 48)) {
                                                                                                        if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 400;
                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 580;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((GameForm.HumanBillMax[t] == 4)) {
                                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 + 80;
                                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                    else {
                                                                                                        // Type 49 puts slot 1 at (-500, -100) and slot 2 at
                                                                                                        // (-100, -500).
                                                                                                        if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 49)) {
                                                                                                            if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 500;
                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 100;
                                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 500;
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                        else {
                                                                                                            // Type 73 puts slot 1 at (-450, +20) and slot 2 at
                                                                                                            // (0, +20).
                                                                                                            if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 73)) {
                                                                                                                if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 450;
                                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 20;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                            else {
                                                                                                                // Type 74 uses one offset, (0, -450), for every
                                                                                                                // slot.
                                                                                                                if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 74)) {
                                                                                                                    GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                    GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 450;
                                                                                                                }
                                                                                                                else {
                                                                                                                    // Every type not matched above falls here. Slot 1
                                                                                                                    // stands at the middle, slot 2 one cell toward -X
                                                                                                                    // and slot 3 one cell toward -Y. Any other slot,
                                                                                                                    // including 0, negatives and 4 or more, goes to
                                                                                                                    // (-600, -600). Example: slot 3 in cell (1, 1) gives
                                                                                                                    // X 900 and Y 900 - 600 = 300.
                                                                                                                    if ((GameForm.HumanBillMax[t] == 1)) {
                                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        if ((GameForm.HumanBillMax[t] == 2)) {
                                                                                                                            GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 600;
                                                                                                                            GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            if ((GameForm.HumanBillMax[t] == 3)) {
                                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300;
                                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 600;
                                                                                                                            }
                                                                                                                            else {
                                                                                                                                GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 600;
                                                                                                                                GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 - 600;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                    // Type 5 is tested after the slot layout, so its
                                                                                                                    // offset (-50, +50) overwrites whatever the slot
                                                                                                                    // chose, and every slot of a type 5 building ends on
                                                                                                                    // the same spot.
                                                                                                                    if ((GameForm.KentikuPoint[GameForm.BillKentiku[GameForm.HumanBill[t]]] == 5)) {
                                                                                                                        GameForm.HumanPX[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointX[GameForm.HumanBill[t]] * 600 + 300 - 50;
                                                                                                                        GameForm.HumanPY[t][(GameForm.HumanPMax[t] - 1)] = GameForm.BillPointY[GameForm.HumanBill[t]] * 600 + 300 + 50;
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
