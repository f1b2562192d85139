/*
 * Advances every enabled human by one tick; most of the work happens only when that human's
 * HumanStop countdown is zero. An idle human first picks a destination: a meeting point shared
 * with a chosen partner, a bill drawn by weighted lottery, the nearest usable gate, home, or a
 * short random walk over MapIndex 1 cells. SerchRoad checks the routes, and the human then
 * switches to walking mode. Walking follows the HumanPX/HumanPY waypoints, queues at a bill's last
 * two waypoints, and on arrival sets mode 2, 4 or 0. Mode 2 calls HumanAction, and for a kind-1
 * human in a mode-1 bill it also runs a timed session that raises other humans' CallKamokuNow
 * values. TList, MeetList and their counters are scratch lists that several steps of one call
 * reuse.
 */
using System;
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Processes humans 0..HumanMax-1 in order within one call, so later humans already see the
        /// earlier ones' updated modes, queue slots and meet lists from the same tick. Entries with
        /// HumanEnabled of 0 or less are skipped entirely and are not counted for SchoolFireMax
        /// either.
        /// </summary>
        public void HumanMove()
        {
            // SchoolFireMax is recounted from zero on every call and ends up as the number of
            // enabled humans whose HumanFireNow is positive. That count includes humans still
            // paused by HumanStop, because the tally sits outside the HumanStop block.
            SchoolFireMax = 0;
            // DebugCode and DebugSubCode are only written in this method, as progress markers. No
            // branch here reads them, so renumbering them changes no behaviour.
            DebugCode = 700;
            for (int index = 0; index < HumanMax; index++)
            {
                DebugCode = 710;
                if (HumanEnabled[index] <= 0)
                {
                    continue;
                }
                DebugCode = 720;
                DebugSubCode = index;
                // walkSpeed is fixed at 2 here, so the animation step further down always uses the
                // four-tick frame wait. walked starts at 0 and becomes 1 only when a movement step
                // is actually taken this tick.
                int walkSpeed = 2;
                int walked = 0;
                // HumanUndoTime is cleared on every tick for every enabled human, before the stop
                // countdown is looked at.
                HumanUndoTime[index] = 0;
                // A negative HumanStop only produces a printed diagnostic; the value is left
                // untouched. A positive value counts down by one per tick, and everything except
                // the fire count waits until it reaches exactly zero.
                if (HumanStop[index] < 0)
                {
                    Print("施設から出る人のカウントがおかしい!!");
                }
                if (HumanStop[index] > 0)
                {
                    HumanStop[index]--;
                }
                if (HumanMeetWait[index] > 0)
                {
                    HumanMeetWait[index]--;
                }
                // A human that is doing something (any mode other than 0) for a bill that has
                // since been disabled drops back to mode 0. The HumanBill >= 0 test guards the
                // BillEnabled index, because -1 means no target bill.
                if (HumanMode[index] != 0 && HumanBill[index] >= 0 && BillEnabled[HumanBill[index]] == 0)
                {
                    HumanMode[index] = 0;
                }
                DebugCode = 721;
                // Every decision, movement, action and placement step below lives inside this
                // test. While HumanStop is positive the human's object keeps its last position and
                // animation frame.
                if (HumanStop[index] == 0)
                {
                    int targetBill = -1;
                    int stayInside = 0;
                    DebugCode = 722;
                    // currentBill is the bill whose cell the human stands on. HumanX/600 and
                    // HumanY/600 convert position units to map cells (for example x 1830 is cell
                    // 3), and only cells whose MapIndex is 3 carry a bill number in MapData;
                    // otherwise currentBill stays -1.
                    int currentBill = -1;
                    if (MapIndex[HumanX[index] / 600][HumanY[index] / 600] == 3)
                    {
                        currentBill = MapData[HumanX[index] / 600][HumanY[index] / 600];
                    }
                    // A new destination is chosen only from mode 0, or from mode 6 once its timer
                    // has passed 20 ticks. A human in mode 6 therefore loiters for at least 21
                    // ticks before it can pick again.
                    if (HumanMode[index] == 0 || (HumanMode[index] == 6 && HumanTime[index] > 20))
                    {
                        // Decisions additionally require a home bill, HumanData[index][1] equal to
                        // 0, no HumanSisterDay, and GakuenSeason below 10. When any of these
                        // fails, an idle human simply stays in its current mode this tick.
                        if (HumanHome[index] >= 0 && HumanData[index][1] == 0 && HumanSisterDay[index] == 0 && GakuenSeason < 10)
                        {
                            DebugCode = 723;
                            // goalX/goalY hold the target map cell, and -1/-1 means none has been
                            // chosen yet. Several later steps test for that pair before they fall
                            // back to staying inside or wandering.
                            int goalX = -1;
                            int goalY = -1;
                            int meetDecided = 0;
                            // Status 0 and status 60 are the two states in which the human's
                            // object is hidden before a decision. It becomes visible again only
                            // when a route is accepted and the human starts walking.
                            if (HumanStatus[index] == 0 || HumanStatus[index] == 60)
                            {
                                ObjecVisible[HumanObjec[index]] = 0;
                            }
                            int wantMeet = 0;
                            // Only kind-0 humans with a HumanZyumin record, no current meet,
                            // GakuenMode 2 and no study lock may want to meet. The roll is checked
                            // in order: the human named by ZyugyoZikkoHuman while ZyugyoZikkoIndex
                            // is set gets the Rndm(1)==0 roll. Then a ZyuminSeikakuLevel[..][2] of
                            // 4 or more gives Rndm(8), no friends gives Rndm(3), exactly one
                            // friend gives Rndm(6), and anyone else gets Rndm(12).
                            if (HumanZyumin[index] >= 0 && HumanGoMeet[index] == -1 && HumanSyurui[index] == 0 && GakuenMode == 2 && HumanStudyLock[index] == 0)
                            {
                                if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == index)
                                {
                                    if (Rndm(1) == 0)
                                    {
                                        wantMeet = 1;
                                    }
                                }
                                else if (ZyuminSeikakuLevel[HumanZyumin[index]][2] >= 4)
                                {
                                    if (Rndm(8) == 0)
                                    {
                                        wantMeet = 1;
                                    }
                                }
                                else if (HumanFriendMax[index] == 0)
                                {
                                    if (Rndm(3) == 0)
                                    {
                                        wantMeet = 1;
                                    }
                                }
                                else if (HumanFriendMax[index] == 1)
                                {
                                    if (Rndm(6) == 0)
                                    {
                                        wantMeet = 1;
                                    }
                                }
                                else if (Rndm(12) == 0)
                                {
                                    wantMeet = 1;
                                }
                            }
                            DebugCode = 724;
                            // Setting up a meet also needs the HumanMeetWait cooldown to be over
                            // and a status in 10..49, so humans still at status 0, leaving (50) or
                            // done (60) never start one.
                            if (wantMeet == 1 && HumanMeetWait[index] == 0 && HumanSyurui[index] == 0 && HumanStatus[index] >= 10 && HumanStatus[index] <= 49)
                            {
                                DebugCode = 725;
                                targetBill = -1;
                                int meetX = 0;
                                int meetY = 0;
                                int searchX = 0;
                                int searchY = 0;
                                // The search for a meeting cell starts from the last path point
                                // when one is recorded, and from the current cell otherwise.
                                // HumanLastPX/PY of 0/0 is used throughout as "no recorded point".
                                if (HumanLastPX[index] == 0 && HumanLastPY[index] == 0)
                                {
                                    searchX = HumanX[index] / 600;
                                    searchY = HumanY[index] / 600;
                                }
                                else
                                {
                                    searchX = HumanLastPX[index] / 600;
                                    searchY = HumanLastPY[index] / 600;
                                }
                                // Each of the 5 rounds may take up to four independent one-cell
                                // steps, and each step succeeds only onto a neighbouring MapIndex
                                // 1 cell. The final cell is used only if it is itself a MapIndex 1
                                // cell; otherwise meetX/meetY stay 0, and the later meetX > 0
                                // check abandons the meet.
                                if (searchX > 0 && searchY > 0)
                                {
                                    for (int i = 0; i < 5; i++)
                                    {
                                        if (Rndm(4) == 0 && MapIndex[searchX + 1][searchY] == 1)
                                        {
                                            searchX++;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[searchX - 1][searchY] == 1)
                                        {
                                            searchX--;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[searchX][searchY + 1] == 1)
                                        {
                                            searchY++;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[searchX][searchY - 1] == 1)
                                        {
                                            searchY--;
                                        }
                                    }
                                    if (MapIndex[searchX][searchY] == 1)
                                    {
                                        meetX = searchX;
                                        meetY = searchY;
                                    }
                                }
                                // MeetIndex is a shared field that holds the slot being built. A
                                // free slot (MeetEnabled 0) is taken only when the meeting cell
                                // differs from the human's own cell. The next loop then clears it
                                // again if any enabled meet already uses the same cell, so two
                                // meets never share a point.
                                MeetIndex = -1;
                                if (HumanX[index] / 600 != meetX || HumanY[index] / 600 != meetY)
                                {
                                    for (int i = 0; i < MeetEnabled.Length; i++)
                                    {
                                        if (MeetEnabled[i] == 0)
                                        {
                                            MeetIndex = i;
                                            break;
                                        }
                                    }
                                }
                                for (int i = 0; i < MeetEnabled.Length; i++)
                                {
                                    if (MeetEnabled[i] == 1 && MeetPointX[i] == meetX && MeetPointY[i] == meetY)
                                    {
                                        MeetIndex = -1;
                                        break;
                                    }
                                }
                                DebugCode = 726;
                                if (MeetIndex >= 0 && meetX > 0 && meetY > 0)
                                {
                                    // Both the route from the human to the meeting cell and the
                                    // route from the meeting cell to the GakuenBillKoumon gate
                                    // must exist, that is, SerchRoad must return 0 or more. If
                                    // either is missing, nothing is reserved and no cooldown is
                                    // set.
                                    int meetToGateRoad = SerchRoad(index, meetX, meetY, BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0);
                                    int toMeetRoad = SerchRoad(index, HumanX[index] / 600, HumanY[index] / 600, meetX, meetY, 0, 0);
                                    int meetSize = 2;
                                    if (toMeetRoad >= 0 && meetToGateRoad >= 0)
                                    {
                                        // The slot's current and planned member lists are wiped
                                        // before filling. The initiator is stored first, so it
                                        // gets host number 1 when the meet is enabled. If the meet
                                        // later fails, these lists stay written but the slot
                                        // remains disabled.
                                        MeetHumanNow[MeetIndex] = 0;
                                        for (int i = 0; i < MeetHumanNowList[MeetIndex].Length; i++)
                                        {
                                            MeetHumanNowList[MeetIndex][i] = 0;
                                        }
                                        MeetHumanMax[MeetIndex] = 0;
                                        for (int i = 0; i < MeetHumanMaxList[MeetIndex].Length; i++)
                                        {
                                            MeetHumanMaxList[MeetIndex][i] = 0;
                                        }
                                        MeetHumanMaxList[MeetIndex][MeetHumanMax[MeetIndex]++] = (short)index;
                                        TListMax = 0;
                                        // goMeetState copies HumanGoMeet so that a partner picked
                                        // in one round is marked taken for later rounds, without
                                        // touching the real field until the meet is confirmed. It
                                        // has 96 entries, so HumanMax is expected to be at most
                                        // 96.
                                        int[] goMeetState = new int[96];
                                        for (int i = 0; i < HumanMax; i++)
                                        {
                                            if (HumanEnabled[i] > 0)
                                            {
                                                goMeetState[i] = HumanGoMeet[i];
                                            }
                                        }
                                        // With meetSize 2 this loop runs once and picks one
                                        // partner. Each round rebuilds MeetList as a weighted
                                        // lottery and draws one entry; if the drawn partner has no
                                        // route, the loop stops.
                                        for (int j = 0; j < meetSize - 1; j++)
                                        {
                                            MeetListMax = 0;
                                            for (int i = 0; i < HumanMax; i++)
                                            {
                                                // A candidate must be enabled, free of meets, at
                                                // status 10..49, kind 0, and own a home. It must
                                                // also be in mode 0, in mode 6 past 20 ticks, or in
                                                // mode 2 at its own home with HumanZisyuMode 0.
                                                // Because && binds tighter than ||, these three mode
                                                // cases form one combined test.
                                                if (HumanEnabled[i] <= 0 || HumanGoMeet[i] != -1 || HumanStatus[i] < 10 || HumanStatus[i] > 49 || HumanMode[i] != 0 && (HumanMode[i] != 6 || HumanTime[i] <= 20) && (HumanMode[i] != 2 || HumanHome[i] != HumanBill[i] || HumanZisyuMode[i] != 0) || HumanSyurui[i] != 0 || HumanHome[i] < 0)
                                                {
                                                    continue;
                                                }
                                                int weight = 0;
                                                // The initiator itself, anyone already taken this
                                                // round, and anyone standing on the meeting cell get
                                                // weight 0. A weight of n appends the candidate n
                                                // times to MeetList, so it is n times as likely to
                                                // be drawn as a weight-1 candidate.
                                                if (i != index && goMeetState[i] == -1 && (HumanX[i] / 600 != meetX || HumanY[i] / 600 != meetY))
                                                {
                                                    // When the two humans' ZyuminSeibetu values match,
                                                    // weight depends on friendship: 7 or more gives 4, 3
                                                    // or more gives 3, 1 or more gives 2, and a stranger
                                                    // still gets 2 on a 3-in-4 style roll. For example,
                                                    // HumanFriend 5 gives weight 3.
                                                    if (ZyuminSeibetu[HumanZyumin[index]] == ZyuminSeibetu[HumanZyumin[i]])
                                                    {
                                                        if (HumanFriend[index][i] >= 10)
                                                        {
                                                            weight = 4;
                                                        }
                                                        else if (HumanFriend[index][i] >= 7)
                                                        {
                                                            weight = 4;
                                                        }
                                                        else if (HumanFriend[index][i] >= 3)
                                                        {
                                                            weight = 3;
                                                        }
                                                        else if (HumanFriend[index][i] >= 1)
                                                        {
                                                            weight = 2;
                                                        }
                                                        else if (3 > Rndm(4))
                                                        {
                                                            weight = 2;
                                                        }
                                                    }
                                                    else if (ZyuminSeikakuLevel[HumanZyumin[index]][2] >= 3 || HumanFriend[index][i] >= 1)
                                                    {
                                                        if (HumanFriend[index][i] >= 10)
                                                        {
                                                            weight = 5;
                                                        }
                                                        else if (HumanFriend[index][i] >= 7)
                                                        {
                                                            weight = 4;
                                                        }
                                                        else if (HumanFriend[index][i] >= 4)
                                                        {
                                                            weight = 3;
                                                        }
                                                        else if (HumanFriend[index][i] >= 1)
                                                        {
                                                            weight = 1;
                                                        }
                                                        else if (2 > Rndm(3))
                                                        {
                                                            weight = 1;
                                                        }
                                                    }
                                                    // When the initiator's HumanClass/10 is lower than
                                                    // the candidate's and their friendship is at most 2,
                                                    // the weight is usually wiped. The Rndm(100) <= 60
                                                    // test applies when ZyuminSeikakuLevel[..][2] is 3
                                                    // or 4, and the <= 90 test applies below 3. A level
                                                    // of 5 or more skips this step.
                                                    if (HumanClass[index] / 10 < HumanClass[i] / 10 && HumanFriend[index][i] <= 2 && ZyuminSeikakuLevel[HumanZyumin[index]][2] < 5)
                                                    {
                                                        if (ZyuminSeikakuLevel[HumanZyumin[index]][2] >= 3)
                                                        {
                                                            if (Rndm(100) <= 60)
                                                            {
                                                                weight = 0;
                                                            }
                                                        }
                                                        else if (Rndm(100) <= 90)
                                                        {
                                                            weight = 0;
                                                        }
                                                    }
                                                    // For the ZyugyoZikkoHuman initiator, every
                                                    // candidate with HumanKigae 0 is forced to weight 1,
                                                    // whatever friendship gave it. Any candidate
                                                    // excluded by the earlier tests still stays at 0,
                                                    // since this step sits inside that same block.
                                                    if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == index && HumanKigae[i] == 0)
                                                    {
                                                        weight = 1;
                                                    }
                                                    for (int k = 0; k < weight; k++)
                                                    {
                                                        MeetList[MeetListMax++] = (short)i;
                                                    }
                                                }
                                            }
                                            if (MeetListMax <= 0)
                                            {
                                                continue;
                                            }
                                            int partner = MeetList[Rndm(MeetListMax)];
                                            // Only the partner's route to the meeting cell differs
                                            // from the initiator's checks; the gate route is
                                            // looked up again from the same meeting cell. On
                                            // success the partner is appended as member 2 and the
                                            // round continues; a failure breaks out, leaving the
                                            // group short.
                                            int partnerGateRoad = SerchRoad(index, meetX, meetY, BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0);
                                            int partnerRoad = SerchRoad(index, HumanX[partner] / 600, HumanY[partner] / 600, meetX, meetY, 0, 0);
                                            if (partnerRoad >= 0 && partnerGateRoad >= 0)
                                            {
                                                goMeetState[partner] = (sbyte)MeetIndex;
                                                MeetHumanMaxList[MeetIndex][MeetHumanMax[MeetIndex]] = (short)partner;
                                                MeetHumanMax[MeetIndex]++;
                                                continue;
                                            }
                                            break;
                                        }
                                        // A full group enables the slot with MeetMode, MeetTime
                                        // and MeetFirstTime all reset, and gives each member
                                        // HumanGoMeet plus host number 1 or 2. The initiator's
                                        // goal becomes the meeting cell at once; the partner picks
                                        // it up on its own next decision. A short group only
                                        // starts a HumanMeetWait cooldown of 10 ticks for the
                                        // ZyugyoZikkoHuman and 150 for anyone else.
                                        if (MeetHumanMax[MeetIndex] == meetSize)
                                        {
                                            MeetEnabled[MeetIndex] = 1;
                                            MeetMode[MeetIndex] = 0;
                                            MeetTime[MeetIndex] = 0;
                                            MeetFirstTime[MeetIndex] = 0;
                                            for (int i = 0; i < MeetHumanMax[MeetIndex]; i++)
                                            {
                                                HumanGoMeet[MeetHumanMaxList[MeetIndex][i]] = (short)MeetIndex;
                                                HumanMeetHost[MeetHumanMaxList[MeetIndex][i]] = (sbyte)(i + 1);
                                            }
                                            MeetPointX[MeetIndex] = meetX;
                                            MeetPointY[MeetIndex] = meetY;
                                            MeetNextKigae[MeetIndex] = 0;
                                            goalX = meetX;
                                            goalY = meetY;
                                            meetDecided = 1;
                                        }
                                        else if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == index)
                                        {
                                            HumanMeetWait[index] = 10;
                                        }
                                        else
                                        {
                                            HumanMeetWait[index] = 150;
                                        }
                                    }
                                }
                            }
                            DebugCode = 727;
                            // The normal destination choice runs only when no meet was just
                            // arranged and the human is not already committed to one. It covers
                            // kinds 0 and 1; kind 2 never gets a bill target here.
                            if (meetDecided == 0 && HumanSyurui[index] <= 1 && HumanGoMeet[index] == -1)
                            {
                                DebugCode = 728;
                                if (HumanSyurui[index] == 0)
                                {
                                    DebugCode = 729;
                                    if (GakuenMode == 1 || GakuenMode == 2)
                                    {
                                        // In GakuenMode 1 or 2, a status-0 human may go home, but
                                        // only if it is not inside a bill or its current bill's
                                        // BillKaburi is 0.
                                        if (HumanStatus[index] == 0 && (currentBill < 0 || (currentBill >= 0 && BillKaburi[currentBill] == 0)))
                                        {
                                            int goHome = 0;
                                            // The random go-home roll is Rndm(40) in GakuenSeason
                                            // below 10 and Rndm(400) otherwise. The time rule
                                            // forces it once GakuenDayTimeNow reaches
                                            // GakuenDayTimeMax*(GakuenTime[1]-2)/240; for example,
                                            // with a max of 2400 and GakuenTime[1] of 10 the
                                            // threshold is 80. The home bill must also have
                                            // BillKouzi 0.
                                            if (GakuenSeason < 10)
                                            {
                                                if (Rndm(40) == 0)
                                                {
                                                    goHome = 1;
                                                }
                                            }
                                            else if (Rndm(400) == 0)
                                            {
                                                goHome = 1;
                                            }
                                            if (GakuenDayTimeNow >= GakuenDayTimeMax * (GakuenTime[1] - 2) / 240 && GakuenSeason < 10)
                                            {
                                                goHome = 1;
                                            }
                                            if (goHome == 1 && BillKouzi[HumanHome[index]] == 0)
                                            {
                                                targetBill = HumanHome[index];
                                            }
                                        }
                                        // Humans already out (status 1..59) decide whether to go
                                        // somewhere. The chance grows with
                                        // HumanDayAction[index][2], which the session end further
                                        // down increments for each released human. A count of 0 or
                                        // 1 goes out always when GakuenMonth[0] is 1 and on
                                        // Rndm(3)==0 otherwise; 2 uses Rndm(100) <= 20, 3 uses <=
                                        // 45, and higher counts use <= 65.
                                        if (HumanStatus[index] > 0 && HumanStatus[index] < 60)
                                        {
                                            DebugCode = 730;
                                            int goOut = 0;
                                            if (HumanDayAction[index][2] <= 1)
                                            {
                                                if (GakuenMonth[0] == 1)
                                                {
                                                    goOut = 1;
                                                }
                                                else if (Rndm(3) == 0)
                                                {
                                                    goOut = 1;
                                                }
                                            }
                                            else if (HumanDayAction[index][2] == 2)
                                            {
                                                if (Rndm(100) <= 20)
                                                {
                                                    goOut = 1;
                                                }
                                            }
                                            else if (HumanDayAction[index][2] == 3)
                                            {
                                                if (Rndm(100) <= 45)
                                                {
                                                    goOut = 1;
                                                }
                                            }
                                            else if (Rndm(100) <= 65)
                                            {
                                                goOut = 1;
                                            }
                                            DebugCode = 731;
                                            if (goOut == 1)
                                            {
                                                DebugCode = 732;
                                                TListMax = 0;
                                                for (int i = 0; i < BillEnabled.Length; i++)
                                                {
                                                    // Candidate bills must be enabled, have BillKouzi 0,
                                                    // and have a Kentiku mode of 1, 2 or 3. They must
                                                    // not be the current bill and must not have
                                                    // KentikuPoint 11. A mode-1 bill qualifies only when
                                                    // it is the human's own home.
                                                    if (BillEnabled[i] != 1 || BillKouzi[i] != 0 || KentikuMode[BillKentiku[i]] != 1 && KentikuMode[BillKentiku[i]] != 2 && KentikuMode[BillKentiku[i]] != 3 || currentBill == i || (KentikuMode[BillKentiku[i]] == 1 && HumanHome[index] != i) || KentikuPoint[BillKentiku[i]] == 11)
                                                    {
                                                        continue;
                                                    }
                                                    // A bill with a positive BillMast wins outright: one
                                                    // unit of BillMast is consumed, the list is reset to
                                                    // just that bill, and the scan stops. Bills later in
                                                    // the array are not considered on this tick.
                                                    if (BillMast[i] > 0)
                                                    {
                                                        BillMast[i]--;
                                                        TListMax = 0;
                                                        TList[TListMax++] = i;
                                                        break;
                                                    }
                                                    // Reach is measured as Distan from the human's home
                                                    // to the candidate, not from where the human stands.
                                                    // ZyuminSeikakuLevel[..][0] sets the limit: 1 allows
                                                    // 12, 2 allows 15, 3 allows 18, 4 allows 25, and 5
                                                    // has no limit. A bill within 20 that failed the
                                                    // limit still passes on a Rndm(100)==0 roll.
                                                    int distance = Distan(BillPointX[HumanHome[index]], BillPointY[HumanHome[index]], BillPointX[i], BillPointY[i]);
                                                    int canGo = 0;
                                                    if (ZyuminSeikakuLevel[HumanZyumin[index]][0] == 1)
                                                    {
                                                        if (distance <= 12)
                                                        {
                                                            canGo = 1;
                                                        }
                                                    }
                                                    else if (ZyuminSeikakuLevel[HumanZyumin[index]][0] == 2)
                                                    {
                                                        if (distance <= 15)
                                                        {
                                                            canGo = 1;
                                                        }
                                                    }
                                                    else if (ZyuminSeikakuLevel[HumanZyumin[index]][0] == 3)
                                                    {
                                                        if (distance <= 18)
                                                        {
                                                            canGo = 1;
                                                        }
                                                    }
                                                    else if (ZyuminSeikakuLevel[HumanZyumin[index]][0] == 4)
                                                    {
                                                        if (distance <= 25)
                                                        {
                                                            canGo = 1;
                                                        }
                                                    }
                                                    else if (ZyuminSeikakuLevel[HumanZyumin[index]][0] == 5)
                                                    {
                                                        canGo = 1;
                                                    }
                                                    if (distance <= 20 && canGo == 0 && Rndm(100) == 0)
                                                    {
                                                        canGo = 1;
                                                    }
                                                    // A positive HumanFireNow ignores the distance
                                                    // limit. HumanDayAction[index][1] of 1 or more
                                                    // excludes bills with KentikuPoint 10 or 35..39, and
                                                    // that exclusion is applied last, so it overrides
                                                    // both the fire rule and the lucky roll.
                                                    if (HumanFireNow[index] > 0)
                                                    {
                                                        canGo = 1;
                                                    }
                                                    if (HumanDayAction[index][1] >= 1 && (KentikuPoint[BillKentiku[i]] == 10 || (KentikuPoint[BillKentiku[i]] >= 35 && KentikuPoint[BillKentiku[i]] <= 39)))
                                                    {
                                                        canGo = 0;
                                                    }
                                                    if (canGo == 1)
                                                    {
                                                        // Each allowed bill gets lottery entries from
                                                        // CallKentikuNinki: 90+ gives 4, 70+ gives 3 or 4,
                                                        // 50+ gives 3, 30+ gives 2 or 3, 10+ gives 2, and
                                                        // anything else gives 1. For example, bills with 4
                                                        // and 1 entries are drawn in about a 4:1 ratio.
                                                        int entries = 1;
                                                        int popularity = CallKentikuNinki(0, i);
                                                        if (popularity >= 90)
                                                        {
                                                            entries = 4;
                                                        }
                                                        else if (popularity >= 70)
                                                        {
                                                            entries = 3 + Rndm(2);
                                                        }
                                                        else if (popularity >= 50)
                                                        {
                                                            entries = 3;
                                                        }
                                                        else if (popularity >= 30)
                                                        {
                                                            entries = 2 + Rndm(2);
                                                        }
                                                        else if (popularity >= 10)
                                                        {
                                                            entries = 2;
                                                        }
                                                        else
                                                        {
                                                            entries = 1;
                                                        }
                                                        for (int j = 0; j < entries; j++)
                                                        {
                                                            TList[TListMax++] = i;
                                                        }
                                                    }
                                                }
                                                // With no candidate at all, the human heads home but
                                                // also gets a 30-tick HumanStop. Because the whole
                                                // update waits on HumanStop, the route attempt
                                                // itself is still made this tick and the pause takes
                                                // effect afterwards.
                                                if (TListMax > 0)
                                                {
                                                    targetBill = TList[Rndm(TListMax)];
                                                }
                                                else
                                                {
                                                    HumanStop[index] = 30;
                                                    targetBill = HumanHome[index];
                                                }
                                                // These overrides run after the draw. The
                                                // ZyugyoZikkoHuman never gets a bill target from
                                                // here. HumanGoTime, the count of consecutive
                                                // departures to bills other than home, forces a
                                                // return home once it reaches 2.
                                                if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == index)
                                                {
                                                    targetBill = -1;
                                                }
                                                else if (HumanGoTime[index] >= 2)
                                                {
                                                    targetBill = HumanHome[index];
                                                }
                                            }
                                            else if (ZyugyoZikkoIndex < 0 || ZyugyoZikkoHuman != index)
                                            {
                                                // A human that decides not to go out, and is
                                                // standing on a MapIndex 1 cell in mode 0, switches
                                                // to mode 6 with its timer at 0. The
                                                // ZyugyoZikkoHuman is excluded from this.
                                                if (HumanMode[index] == 0 && MapIndex[HumanX[index] / 600][HumanY[index] / 600] == 1)
                                                {
                                                    HumanMode[index] = 6;
                                                    HumanTime[index] = 0;
                                                }
                                            }
                                        }
                                    }
                                    else if (GakuenMode == 3 && HumanStatus[index] > 0 && HumanStatus[index] < 60)
                                    {
                                        // GakuenMode 3 puts every out human into status 50 and
                                        // sends it toward a gate. HumanBackTime counts attempts:
                                        // it is reset to 0 when a route is accepted and rises by
                                        // one each time a gate is chosen, so a failed route makes
                                        // the next decision try the next-nearest gate.
                                        HumanStatus[index] = 50;
                                        if (HumanBackTime[index] < GakuenKoumonMax)
                                        {
                                            TListMax = 0;
                                            // The gate list keeps only GakuenKoumonBill entries
                                            // with BillKouzi 0 and is then insertion-sorted by
                                            // Distan from the human's cell, nearest first. For
                                            // example, gates at distances 9, 4 and 7 become the
                                            // order 4, 7, 9, and HumanBackTime 1 picks the
                                            // distance-7 gate.
                                            for (int i = 0; i < GakuenKoumonMax; i++)
                                            {
                                                if (BillKouzi[GakuenKoumonBill[i]] == 0)
                                                {
                                                    TList[TListMax++] = i;
                                                }
                                            }
                                            int swap = 0;
                                            for (int j = 1; j < TListMax; j++)
                                            {
                                                int i;
                                                for (i = j; i > 0; i--)
                                                {
                                                    if (Distan(HumanX[index] / 600, HumanY[index] / 600, BillPointX[GakuenKoumonBill[TList[i]]], BillPointY[GakuenKoumonBill[TList[i]]]) < Distan(HumanX[index] / 600, HumanY[index] / 600, BillPointX[GakuenKoumonBill[TList[i - 1]]], BillPointY[GakuenKoumonBill[TList[i - 1]]]))
                                                    {
                                                        swap = TList[i - 1];
                                                        TList[i - 1] = TList[i];
                                                        TList[i] = (short)swap;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            if (HumanBackTime[index] < TListMax)
                                            {
                                                targetBill = GakuenKoumonBill[TList[HumanBackTime[index]]];
                                                HumanBackTime[index]++;
                                            }
                                        }
                                    }
                                    DebugCode = 733;
                                    // When nothing was chosen and the human stands inside its own
                                    // home bill (not on a MapIndex 1 cell), it switches to mode 2.
                                    // stayInside then blocks the random walk further down.
                                    if (goalX == -1 && goalY == -1 && MapIndex[HumanX[index] / 600][HumanY[index] / 600] != 1)
                                    {
                                        if (currentBill >= 0 && currentBill == HumanHome[index])
                                        {
                                            if (Rndm(10) <= 10)
                                            {
                                                stayInside = 1;
                                                HumanMode[index] = 2;
                                            }
                                        }
                                    }
                                }
                                else if (HumanSyurui[index] == 1)
                                {
                                    // Kind 1 follows GakuenTeacherMode instead of GakuenMode. A
                                    // status-0 human in mode 1 or 2 heads home, under the same
                                    // BillKaburi and BillKouzi conditions as kind 0.
                                    if (GakuenTeacherMode == 1 || GakuenTeacherMode == 2)
                                    {
                                        if (HumanStatus[index] == 0 && (currentBill < 0 || (currentBill >= 0 && BillKaburi[currentBill] == 0)))
                                        {
                                            if (BillKouzi[HumanHome[index]] == 0)
                                            {
                                                targetBill = HumanHome[index];
                                            }
                                        }
                                        else if (GakuenTeacherMode == 2 && HumanStatus[index] > 0 && HumanStatus[index] < 60)
                                        {
                                            // waitingClassCount counts the mode-1 bills that have
                                            // no BillDayTeacher mark yet, are not the current
                                            // bill, and hold someone, meaning at least one
                                            // BillHuman entry within BillInMax is 0 or more. It is
                                            // only counted during GakuenSeason below 10.
                                            int waitingClassCount = 0;
                                            if (GakuenSeason < 10)
                                            {
                                                for (int i = 0; i < BillEnabled.Length; i++)
                                                {
                                                    if (BillEnabled[i] == 1 && BillKouzi[i] == 0 && KentikuMode[BillKentiku[i]] == 1 && BillDayTeacher[i] == 0 && currentBill != i)
                                                    {
                                                        int hasStudent = 0;
                                                        for (int j = 0; j < BillInMax[i]; j++)
                                                        {
                                                            if (BillHuman[i][j] >= 0)
                                                            {
                                                                hasStudent = 1;
                                                                break;
                                                            }
                                                        }
                                                        if (hasStudent == 1)
                                                        {
                                                            waitingClassCount++;
                                                        }
                                                    }
                                                }
                                            }
                                            // A search runs when such a bill is waiting, or on a
                                            // Rndm(15)==0 roll; otherwise the human returns home
                                            // unless it is already there. The waiting-bill scan
                                            // stops at the first bill whose route and cached
                                            // BillGoBack are both valid, so at most one such bill
                                            // enters TList.
                                            if (Rndm(15) == 0 || waitingClassCount > 0)
                                            {
                                                TListMax = 0;
                                                if (GakuenSeason < 10)
                                                {
                                                    for (int i = 0; i < BillEnabled.Length; i++)
                                                    {
                                                        if (BillEnabled[i] != 1 || BillKouzi[i] != 0 || KentikuMode[BillKentiku[i]] != 1 || BillDayTeacher[i] != 0 || currentBill == i)
                                                        {
                                                            continue;
                                                        }
                                                        int hasStudent = 0;
                                                        for (int j = 0; j < BillInMax[i]; j++)
                                                        {
                                                            if (BillHuman[i][j] >= 0)
                                                            {
                                                                hasStudent = 1;
                                                                break;
                                                            }
                                                        }
                                                        if (hasStudent == 1)
                                                        {
                                                            int backRoad = BillGoBack[i];
                                                            int road = SerchRoad(index, HumanX[index] / 600, HumanY[index] / 600, BillPointX[i], BillPointY[i], 0, 0);
                                                            if (road >= 0 && backRoad >= 0)
                                                            {
                                                                TList[TListMax++] = i;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (TListMax == 0)
                                                {
                                                    // When no waiting bill is found and
                                                    // HumanMonthAction[index][0] is set, the human picks
                                                    // no bill and does this instead. On the first
                                                    // GakuenMonth[0]==1 occurrence it raises help event
                                                    // 8 once, moves GakuenMonth[0] on to 2, and shows a
                                                    // bubble when it stands in a KentikuPoint 11 bill
                                                    // with action state 1, advancing that state to 2.
                                                    if (HumanMonthAction[index][0] != 0)
                                                    {
                                                        if (HelpTalk[8] == 0 && GakuenMonth[0] == 1)
                                                        {
                                                            HelpTalk[8] = 1;
                                                            AddEvent(6, 8, 0);
                                                        }
                                                        if (GakuenMonth[0] == 1)
                                                        {
                                                            GakuenMonth[0] = 2;
                                                        }
                                                        if (HumanMonthAction[index][0] == 1 && currentBill >= 0 && KentikuPoint[BillKentiku[currentBill]] == 11)
                                                        {
                                                            CallFuki(0, 50, 0, 36, HumanObjec[index]);
                                                            HumanMonthAction[index][0] = 2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise, bills with Kentiku mode 2 or 4 that are
                                                        // not the current bill form the list. A KentikuPoint
                                                        // 11 bill needs to be the human's home, and the same
                                                        // KentikuPoint 10/35..39 exclusion applies as for
                                                        // kind 0.
                                                        for (int i = 0; i < BillEnabled.Length; i++)
                                                        {
                                                            if (BillEnabled[i] != 1 || BillKouzi[i] != 0 || (KentikuMode[BillKentiku[i]] != 2 && KentikuMode[BillKentiku[i]] != 4) || i < 0 || KentikuMode[BillKentiku[i]] == 6 || currentBill == i || (KentikuPoint[BillKentiku[i]] == 11 && HumanHome[index] != i && KentikuPoint[BillKentiku[i]] == 11))
                                                            {
                                                                continue;
                                                            }
                                                            int allowed = 1;
                                                            if (HumanDayAction[index][1] >= 1 && (KentikuPoint[BillKentiku[i]] == 10 || (KentikuPoint[BillKentiku[i]] >= 35 && KentikuPoint[BillKentiku[i]] <= 39)))
                                                            {
                                                                allowed = 0;
                                                            }
                                                            if (allowed == 1)
                                                            {
                                                                TList[TListMax++] = i;
                                                            }
                                                        }
                                                    }
                                                }
                                                if (TListMax > 0)
                                                {
                                                    // This draw uses Rnd.NextInt rather than Rndm;
                                                    // Math.Abs of the remainder keeps the index in
                                                    // 0..TListMax-1 even if NextInt returns a negative
                                                    // value.
                                                    targetBill = TList[Math.Abs(Rnd.NextInt() % TListMax)];
                                                }
                                                // A mode-1 target is dropped when another enabled
                                                // kind-1 human already has it as HumanBill. A
                                                // diagnostic is printed and the human keeps its
                                                // current mode this tick.
                                                if (targetBill >= 0 && KentikuMode[BillKentiku[targetBill]] == 1)
                                                {
                                                    int teacherThere = 0;
                                                    for (int i = 0; i < HumanMax; i++)
                                                    {
                                                        if (HumanEnabled[i] == 1 && HumanSyurui[i] == 1 && HumanBill[i] == targetBill)
                                                        {
                                                            teacherThere = 1;
                                                            break;
                                                        }
                                                    }
                                                    if (teacherThere == 1)
                                                    {
                                                        Print("きゃせるん");
                                                        targetBill = -1;
                                                    }
                                                }
                                            }
                                            else if (currentBill == -1 || currentBill != HumanHome[index])
                                            {
                                                targetBill = HumanHome[index];
                                            }
                                        }
                                    }
                                    else if (GakuenTeacherMode == 3 && HumanStatus[index] > 0 && HumanStatus[index] < 60)
                                    {
                                        HumanStatus[index] = 50;
                                        if (HumanBackTime[index] < GakuenKoumonMax)
                                        {
                                            TListMax = 0;
                                            for (int i = 0; i < GakuenKoumonMax; i++)
                                            {
                                                if (BillKouzi[GakuenKoumonBill[i]] == 0)
                                                {
                                                    TList[TListMax++] = i;
                                                }
                                            }
                                            int swap = 0;
                                            for (int j = 1; j < TListMax; j++)
                                            {
                                                int i;
                                                for (i = j; i > 0; i--)
                                                {
                                                    if (Distan(HumanX[index] / 600, HumanY[index] / 600, BillPointX[GakuenKoumonBill[TList[i]]], BillPointY[GakuenKoumonBill[TList[i]]]) < Distan(HumanX[index] / 600, HumanY[index] / 600, BillPointX[GakuenKoumonBill[TList[i - 1]]], BillPointY[GakuenKoumonBill[TList[i - 1]]]))
                                                    {
                                                        swap = TList[i - 1];
                                                        TList[i - 1] = TList[i];
                                                        TList[i] = (short)swap;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            if (HumanBackTime[index] < TListMax)
                                            {
                                                targetBill = GakuenKoumonBill[TList[HumanBackTime[index]]];
                                                HumanBackTime[index]++;
                                            }
                                        }
                                    }
                                    // A kind-1 human with no goal standing inside a KentikuPoint
                                    // 11 bill stays put. Unlike the kind-0 case this does not
                                    // change its mode.
                                    if (goalX == -1 && goalY == -1 && MapIndex[HumanX[index] / 600][HumanY[index] / 600] != 1 && currentBill >= 0 && KentikuPoint[BillKentiku[currentBill]] == 11)
                                    {
                                        stayInside = 1;
                                    }
                                }
                            }
                            DebugCode = 734;
                            // A meet member with host number 2 or higher (the partner) has its
                            // goal overridden to the meet point, and any chosen bill is cleared.
                            // The check runs on every decision while HumanGoMeet is set, provided
                            // the human is in mode 0 or inside a bill whose Kentiku mode is not 6.
                            if (HumanGoMeet[index] >= 0 && HumanMeetHost[index] >= 2 && (HumanMode[index] == 0 || (currentBill >= 0 && KentikuMode[BillKentiku[currentBill]] != 6)))
                            {
                                targetBill = -1;
                                goalX = MeetPointX[HumanGoMeet[index]];
                                goalY = MeetPointY[HumanGoMeet[index]];
                            }
                            // HumanTanka is cleared on every decision and set to the target's
                            // CallKentikuHanbai value only when that is positive. The target's
                            // KentikuSeichoMax entry for its current level (level 1 reads index 0)
                            // must also be 0.
                            HumanTanka[index] = 0;
                            if (targetBill >= 0 && CallKentikuHanbai(BillKentiku[targetBill]) > 0 && KentikuSeichoMax[BillKentiku[targetBill]][KentikuLevel[BillKentiku[targetBill]] - 1] == 0)
                            {
                                HumanTanka[index] = CallKentikuHanbai(BillKentiku[targetBill]);
                            }
                            if (targetBill >= 0)
                            {
                                goalX = BillPointX[targetBill];
                                goalY = BillPointY[targetBill];
                            }
                            DebugCode = 735;
                            // The wander fallback runs only for out kind-0/1 humans without a
                            // goal, HumanMonthAction[index][0] of 0 and no stayInside, standing on
                            // a cell that is not MapIndex 1. Because the start cell is never
                            // MapIndex 1, a walk that never moves fails the final cell check and
                            // falls through to the home fallback.
                            if (goalX == -1 && goalY == -1 && MapIndex[HumanX[index] / 600][HumanY[index] / 600] != 1 && HumanStatus[index] > 0 && HumanStatus[index] < 60 && HumanSyurui[index] <= 1 && HumanMonthAction[index][0] == 0)
                            {
                                if (stayInside != 1)
                                {
                                    int wanderX = HumanX[index] / 600;
                                    int wanderY = HumanY[index] / 600;
                                    for (int i = 0; i < 5; i++)
                                    {
                                        if (Rndm(4) == 0 && MapIndex[wanderX + 1][wanderY] == 1)
                                        {
                                            wanderX++;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[wanderX - 1][wanderY] == 1)
                                        {
                                            wanderX--;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[wanderX][wanderY + 1] == 1)
                                        {
                                            wanderY++;
                                        }
                                        if (Rndm(4) == 0 && MapIndex[wanderX][wanderY - 1] == 1)
                                        {
                                            wanderY--;
                                        }
                                    }
                                    if (MapIndex[wanderX][wanderY] == 1)
                                    {
                                        goalX = wanderX;
                                        goalY = wanderY;
                                    }
                                    else if (currentBill != HumanHome[index])
                                    {
                                        targetBill = HumanHome[index];
                                        goalX = BillPointX[HumanHome[index]];
                                        goalY = BillPointY[HumanHome[index]];
                                    }
                                }
                            }
                            DebugCode = 736;
                            if (goalX >= 0 && goalY >= 0)
                            {
                                DebugCode = 737;
                                // The route is searched from HumanLastPX/PY, which is filled in
                                // from the current position when no last point is recorded. That
                                // point is cleared again when the route is accepted, so a refused
                                // route keeps the same starting point for the next attempt.
                                if (HumanLastPX[index] == 0 && HumanLastPY[index] == 0)
                                {
                                    HumanLastPX[index] = HumanX[index];
                                    HumanLastPY[index] = HumanY[index];
                                }
                                DebugCode = 738;
                                int backRoad = 0;
                                // For bill targets, the way back comes from the cached BillGoBack,
                                // and a direct search with flag 1 from the current cell is used
                                // only when the cache holds -1. For a plain cell goal, the way
                                // back is the route from that cell to the GakuenBillKoumon gate.
                                if (targetBill >= 0)
                                {
                                    DebugCode = 738;
                                    backRoad = BillGoBack[targetBill];
                                    DebugCode = 739;
                                    if (backRoad == -1)
                                    {
                                        DebugCode = 740;
                                        backRoad = SerchRoad(index, HumanX[index] / 600, HumanY[index] / 600, goalX, goalY, 1, 0);
                                        DebugCode = 741;
                                    }
                                }
                                else
                                {
                                    DebugCode = 742;
                                    backRoad = SerchRoad(index, goalX, goalY, BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0);
                                    DebugCode = 743;
                                }
                                DebugCode = 744;
                                // goalRoad is the only search made from the last recorded point,
                                // and its result is kept in HumanGoalLong. A missing way back is
                                // tolerated only for mode-1 bill targets.
                                int goalRoad = SerchRoad(index, HumanLastPX[index] / 600, HumanLastPY[index] / 600, goalX, goalY, 1, 0);
                                DebugCode = 745;
                                if (goalRoad >= 0 && (backRoad >= 0 || (targetBill >= 0 && KentikuMode[BillKentiku[targetBill]] == 1)))
                                {
                                    DebugCode = 740;
                                    // Accepting the route resets the walk bookkeeping: road-cancel
                                    // count, HumanBackTime (so the next leaving phase starts again
                                    // from the nearest gate) and walk length. It also shows the
                                    // object and plays any HumanNextFuki bubble left over from the
                                    // session end, then clears it.
                                    CallHumanNarabuUp(index);
                                    HumanRoadCancel[index] = 0;
                                    HumanBackTime[index] = 0;
                                    HumanWalkLong[index] = 0;
                                    HumanGoalLong[index] = (short)goalRoad;
                                    ObjecVisible[HumanObjec[index]] = 1;
                                    if (HumanNextFuki[index] > 0)
                                    {
                                        CallFuki(0, HumanNextFuki[index], 0, 36, HumanObjec[index]);
                                        HumanNextFuki[index] = 0;
                                    }
                                    // Leaving a Kentiku mode-6 bill sets that bill's BillKaburi to
                                    // 6. That blocks the go-home check for other status-0 humans
                                    // standing in it, which requires BillKaburi 0.
                                    if (currentBill >= 0 && KentikuMode[BillKentiku[currentBill]] == 6)
                                    {
                                        if (PointerHuman == index && HumanSyurui[PointerHuman] <= 1)
                                        {
                                            string commuteText = LT("<0>登校中", Seibetu(HumanZyumin[PointerHuman], ZyuminName[HumanZyumin[index]]));
                                            AddTargetBox(commuteText);
                                        }
                                        BillKaburi[currentBill] = 6;
                                    }
                                    // Heading to a mode-6 bill, the selected human gets a
                                    // target-box text. A bubble plays only when the object is
                                    // within the camera view (the top edge is offset by 22),
                                    // GakuenFukiTalk[1] still has charges left and no bubble is
                                    // already running; each bubble uses one charge.
                                    if (targetBill >= 0 && KentikuMode[BillKentiku[targetBill]] == 6 && HumanSyurui[index] == 0)
                                    {
                                        if (PointerMode == 2 && PointerHuman == index)
                                        {
                                            AddTargetBox(LT("<0>が下校します", Seibetu(HumanZyumin[PointerHuman], ZyuminName[HumanZyumin[PointerHuman]])));
                                        }
                                        if (-CameraX + ObjecX[HumanObjec[index]] + ObjecWX[HumanObjec[index]] > 0 && -CameraX + ObjecX[HumanObjec[index]] < DisplayX && -CameraY + ObjecY[HumanObjec[index]] + ObjecWY[HumanObjec[index]] > 22 && -CameraY + ObjecY[HumanObjec[index]] < DisplayY && GakuenFukiTalk[1] > 0 && ObjecFukidasiTime[HumanObjec[index]][0] == 0)
                                        {
                                            GakuenFukiTalk[1]--;
                                            CallFuki(0, 22, 0, 60, HumanObjec[index]);
                                        }
                                    }
                                    // A kind-1 human heading to a mode-1 bill sets that bill's
                                    // BillDayTeacher to 1. The waiting-bill scans then skip the
                                    // bill for other kind-1 humans. This marking happens on
                                    // departure, before arrival.
                                    if (targetBill >= 0 && KentikuMode[BillKentiku[targetBill]] == 1 && HumanSyurui[index] == 1)
                                    {
                                        BillDayTeacher[targetBill] = 1;
                                    }
                                    // HumanNarabuNon makes the human skip the queue at the bill
                                    // entrance. It applies to kind 1 going to a mode-1 bill and to
                                    // every kind-2 human; everyone else queues.
                                    if ((targetBill >= 0 && HumanSyurui[index] == 1 && KentikuMode[BillKentiku[targetBill]] == 1) || HumanSyurui[index] == 2)
                                    {
                                        HumanNarabuNon[index] = 1;
                                    }
                                    else
                                    {
                                        HumanNarabuNon[index] = 0;
                                    }
                                    // HumanGoTime counts consecutive kind-0 departures to bills
                                    // other than home, and a trip home resets it. The decision
                                    // step uses a value of 2 or more to force the next trip home.
                                    if (HumanSyurui[index] == 0 && targetBill >= 0)
                                    {
                                        if (targetBill == HumanHome[index])
                                        {
                                            HumanGoTime[index] = 0;
                                        }
                                        else
                                        {
                                            HumanGoTime[index]++;
                                        }
                                    }
                                    // Status 0 becomes 10 on the first departure. Mode 1 starts
                                    // the walk toward HumanBill, which may be -1 for a plain cell
                                    // goal, with the queue state cleared.
                                    if (HumanStatus[index] == 0)
                                    {
                                        HumanStatus[index] = 10;
                                    }
                                    HumanMode[index] = 1;
                                    HumanLastPX[index] = 0;
                                    HumanLastPY[index] = 0;
                                    HumanBillMax[index] = 0;
                                    HumanBill[index] = (short)targetBill;
                                    HumanNarabuLock[index] = 0;
                                    HumanNarabuIndex[index] = 0;
                                }
                                else
                                {
                                    // A refused route counts one more HumanRoadCancel and pauses
                                    // the human: 150 ticks inside a mode-6 bill and 50 elsewhere.
                                    // During the pause the object is not repositioned.
                                    HumanRoadCancel[index]++;
                                    if (currentBill >= 0 && KentikuMode[BillKentiku[currentBill]] == 6)
                                    {
                                        HumanStop[index] = 150;
                                    }
                                    else
                                    {
                                        HumanStop[index] = 50;
                                    }
                                }
                            }
                        }
                    }
                    DebugCode = 2;
                    if (HumanMode[index] == 1)
                    {
                        DebugCode = 20;
                        // moving is 1 on every path, so the step below runs whenever the position
                        // still differs from the current waypoint.
                        int moving = 1;
                        // Reaching within HumanWidthDistan of waypoint HumanPNow snaps the
                        // position onto it. Leftover distance therefore never builds up across
                        // waypoints.
                        if (Distan(HumanX[index], HumanY[index], HumanPX[index][HumanPNow[index]], HumanPY[index][HumanPNow[index]]) <= HumanWidthDistan)
                        {
                            HumanX[index] = (short)HumanPX[index][HumanPNow[index]];
                            HumanY[index] = (short)HumanPY[index][HumanPNow[index]];
                            HumanTempAnime[index] = 0;
                            int cancelled = 0;
                            // While walking to a bill other than mode 6 and without a meet, a
                            // human whose kind has entered phase 3 abandons the target and returns
                            // to mode 0. Kind 0 follows GakuenMode and kind 1 follows
                            // GakuenTeacherMode. A human already holding a queue place
                            // (HumanNarabuLock not 0) keeps going.
                            if (HumanBill[index] >= 0 && KentikuMode[BillKentiku[HumanBill[index]]] != 6 && HumanGoMeet[index] == -1)
                            {
                                if ((HumanSyurui[index] == 0 && GakuenMode == 3) || (HumanSyurui[index] == 1 && GakuenTeacherMode == 3))
                                {
                                    if (HumanNarabuLock[index] == 0)
                                    {
                                        cancelled = 1;
                                        HumanBill[index] = -1;
                                        HumanMode[index] = 0;
                                    }
                                }
                            }
                            // The second-to-last waypoint is the queue stop. Kind-0 humans bound
                            // for a mode-1 bill at status 20..49 may pop a bubble here, but only
                            // when no bubble is running and Rndm(10) <= 3.
                            if (cancelled == 0 && HumanPNow[index] == HumanPMax[index] - 2)
                            {
                                if (HumanSyurui[index] == 0 && HumanBill[index] >= 0 && KentikuMode[BillKentiku[HumanBill[index]]] == 1 && HumanStatus[index] >= 20 && HumanStatus[index] < 50 && ObjecFukidasiTime[HumanObjec[index]][0] == 0 && Rndm(10) <= 3)
                                {
                                    CallFuki(0, 29, 0, 50, HumanObjec[index]);
                                }
                                // A queuing human takes the next number from the bill's
                                // BillWaitMax counter only once, while still unlocked. It then
                                // holds at this waypoint with lock 1. Humans that skip the queue
                                // or have no bill target go to lock 2, which lets them walk on.
                                if (HumanBill[index] >= 0 && HumanNarabuNon[index] == 0)
                                {
                                    if (HumanNarabuLock[index] == 0)
                                    {
                                        HumanNarabuIndex[index] = BillWaitMax[HumanBill[index]];
                                        BillWaitMax[HumanBill[index]]++;
                                        HumanBillWaitCount[index] = 1;
                                    }
                                    HumanPNow[index] = (sbyte)(HumanPMax[index] - 2);
                                    HumanNarabuLock[index] = 1;
                                }
                                else
                                {
                                    HumanNarabuIndex[index] = 0;
                                    HumanPNow[index] = (sbyte)(HumanPMax[index] - 2);
                                    HumanNarabuLock[index] = 2;
                                }
                            }
                            // The waypoint index advances only while unlocked or released (lock 0
                            // or 2) and not already past the end. Lock 1 keeps the human at the
                            // queue stop.
                            if (cancelled == 0 && (HumanNarabuLock[index] == 0 || HumanNarabuLock[index] == 2) && HumanPNow[index] < HumanPMax[index])
                            {
                                HumanPNow[index]++;
                            }
                        }
                        else
                        {
                            moving = 1;
                        }
                        DebugCode = 22;
                        // A queued human enters once its queue number is below the bill's
                        // BillInMax, or when BillInMax is 0. It moves straight to the last
                        // waypoint with lock 2.
                        if (HumanBill[index] >= 0 && HumanNarabuLock[index] == 1)
                        {
                            int inMax = 1;
                            if (HumanBill[index] >= 0)
                            {
                                inMax = BillInMax[HumanBill[index]];
                            }
                            if (HumanNarabuIndex[index] < inMax || BillInMax[HumanBill[index]] == 0)
                            {
                                HumanNarabuLock[index] = 2;
                                HumanPNow[index] = (sbyte)(HumanPMax[index] - 1);
                            }
                            else
                            {
                                // Otherwise the queue number minus BillInMax picks an offset from
                                // the two tables, which is turned to match HumanNarabuDirec and
                                // scaled by 20 from the final waypoint. For example, BillInMax 2
                                // and number 3 give entry 1 (9, 21); direction 1 makes it (9,
                                // -21), so the human stands 180 and -420 units from the end point.
                                sbyte[] lineOffsetX = new sbyte[8] { 0, 9, 9, 0, -9, -9, 0, 9 };
                                sbyte[] lineOffsetY = new sbyte[8] { 21, 21, 27, 27, 27, 33, 33, 33 };
                                sbyte offsetX = 0;
                                sbyte offsetY = 0;
                                if (HumanNarabuIndex[index] > lineOffsetX.Length)
                                {
                                    offsetX = lineOffsetX[lineOffsetX.Length - 1];
                                    offsetY = lineOffsetY[lineOffsetY.Length - 1];
                                }
                                else
                                {
                                    offsetX = lineOffsetX[HumanNarabuIndex[index] - inMax];
                                    offsetY = lineOffsetY[HumanNarabuIndex[index] - inMax];
                                }
                                sbyte rotatedX = 0;
                                sbyte rotatedY = 0;
                                if (HumanNarabuDirec[index] == 1)
                                {
                                    rotatedX = offsetX;
                                    rotatedY = (sbyte)(-offsetY);
                                }
                                if (HumanNarabuDirec[index] == 2)
                                {
                                    rotatedX = offsetY;
                                    rotatedY = (sbyte)(-offsetX);
                                }
                                if (HumanNarabuDirec[index] == 3)
                                {
                                    rotatedX = offsetX;
                                    rotatedY = offsetY;
                                }
                                if (HumanNarabuDirec[index] == 4)
                                {
                                    rotatedX = (sbyte)(-offsetY);
                                    rotatedY = (sbyte)(-offsetX);
                                }
                                offsetX = rotatedX;
                                offsetY = rotatedY;
                                HumanPX[index][HumanPNow[index]] = (short)(HumanPX[index][HumanPMax[index] - 1] + offsetX * 20);
                                HumanPY[index][HumanPNow[index]] = (short)(HumanPY[index][HumanPMax[index] - 1] + offsetY * 20);
                                // If nobody in the same bill holds the number just ahead, the
                                // human steps up one place. Each tick can therefore close one gap
                                // in the line until the number falls below BillInMax.
                                int hasFront = 0;
                                for (int l = 0; l < HumanMax; l++)
                                {
                                    if (HumanBill[l] == HumanBill[index] && HumanNarabuIndex[index] - 1 == HumanNarabuIndex[l] && index != l && HumanEnabled[l] == 1)
                                    {
                                        hasFront = 1;
                                    }
                                }
                                if (hasFront == 0)
                                {
                                    HumanNarabuIndex[index]--;
                                    Print("前に人がいなかったので削除 " + HumanNarabuIndex[index]);
                                }
                            }
                        }
                        DebugCode = 23;
                        if (HumanNarabuLock[index] == 2)
                        {
                            DebugCode = 230;
                            // Entry bookkeeping runs once, when the human is released and no last
                            // point is recorded yet. The final waypoint is then stored as
                            // HumanLastPX/PY, which both marks the human as inside and becomes the
                            // start of its next route search.
                            if (HumanPMax[index] > 0 && HumanLastPX[index] == 0 && HumanLastPY[index] == 0)
                            {
                                HumanLastPX[index] = (short)HumanPX[index][HumanPMax[index] - 1];
                                HumanLastPY[index] = (short)HumanPY[index][HumanPMax[index] - 1];
                                // For bills other than mode 6, BillInNow counts queued entrants
                                // but not queue skippers. HumanBillMax receives the lowest free
                                // position number among humans already inside the same bill, with
                                // 0 always reserved.
                                if (HumanBill[index] >= 0 && HumanBill[index] >= 0 && KentikuMode[BillKentiku[HumanBill[index]]] != 6)
                                {
                                    if (HumanNarabuNon[index] == 0)
                                    {
                                        BillInNow[HumanBill[index]]++;
                                    }
                                    // TList doubles as a 32-entry occupancy table here. For
                                    // example, if others inside use positions 1 and 2, position 3
                                    // is assigned. HumanInBillPos then places the human using that
                                    // number.
                                    for (int i = 0; i < 32; i++)
                                    {
                                        TList[i] = 0;
                                    }
                                    TList[0] = 1;
                                    for (int i = 0; i < HumanMax; i++)
                                    {
                                        if (HumanEnabled[i] > 0 && HumanBill[index] == HumanBill[i] && index != i && (HumanLastPX[i] != 0 || HumanLastPY[i] != 0))
                                        {
                                            TList[HumanBillMax[i]] = 1;
                                        }
                                    }
                                    for (int i = 0; i < TList.Length; i++)
                                    {
                                        if (TList[i] == 0)
                                        {
                                            HumanBillMax[index] = (short)i;
                                            break;
                                        }
                                    }
                                    HumanInBillPos(index);
                                }
                                else if (HumanMeetHost[index] >= 1)
                                {
                                    if (HumanMeetHost[index] == 1)
                                    {
                                        HumanPX[index][HumanPMax[index] - 1] = HumanPX[index][HumanPMax[index] - 1] - 120;
                                        HumanPY[index][HumanPMax[index] - 1] = HumanPY[index][HumanPMax[index] - 1] - 110;
                                    }
                                    else
                                    {
                                        HumanPX[index][HumanPMax[index] - 1] = HumanPX[index][HumanPMax[index] - 1] + 170;
                                        HumanPY[index][HumanPMax[index] - 1] = HumanPY[index][HumanPMax[index] - 1] - 110;
                                    }
                                }
                            }
                            DebugCode = 234;
                            // Arrival is when the waypoint index reaches HumanPMax. The position
                            // snaps to the last waypoint, and the arrival effects below follow.
                            if (HumanPNow[index] >= HumanPMax[index])
                            {
                                HumanTempAnime[index] = 0;
                                if (HumanPMax[index] > 0)
                                {
                                    HumanX[index] = (short)HumanPX[index][HumanPMax[index] - 1];
                                    HumanY[index] = (short)HumanPY[index][HumanPMax[index] - 1];
                                }
                                DebugCode = 235;
                                // Each arriving meet member adds itself to MeetHumanNowList. When
                                // the count equals the planned MeetHumanMax, MeetTime becomes 1,
                                // which stops the mode-4 cancel timer and sets the greeting pose.
                                if (HumanGoMeet[index] >= 0)
                                {
                                    if (MeetFirstTime[HumanGoMeet[index]] == 0)
                                    {
                                        MeetFirstTime[HumanGoMeet[index]] = 1;
                                    }
                                    MeetHumanNowList[HumanGoMeet[index]][MeetHumanNow[HumanGoMeet[index]]++] = (short)index;
                                    if (MeetHumanNow[HumanGoMeet[index]] == MeetHumanMax[HumanGoMeet[index]])
                                    {
                                        MeetTime[HumanGoMeet[index]] = 1;
                                        int fukiIndex = 0;
                                        int friendLevel = 0;
                                        // Friendship rises by one in both directions for every
                                        // other enabled member, capped at 30. A value that has
                                        // just become 1 counts as a new friend and raises
                                        // HumanFriendMax. Messages are sent for the first friend
                                        // and for every fifth one, so counts 1, 5, 10 and so on
                                        // are announced.
                                        for (int i = 0; i < MeetHumanMax[HumanGoMeet[index]]; i++)
                                        {
                                            if (HumanEnabled[MeetHumanMaxList[HumanGoMeet[index]][i]] <= 0 || index == MeetHumanMaxList[HumanGoMeet[index]][i])
                                            {
                                                continue;
                                            }
                                            if (HumanFriend[index][MeetHumanMaxList[HumanGoMeet[index]][i]] < 30)
                                            {
                                                HumanFriend[index][MeetHumanMaxList[HumanGoMeet[index]][i]]++;
                                            }
                                            if (HumanFriend[MeetHumanMaxList[HumanGoMeet[index]][i]][index] < 30)
                                            {
                                                HumanFriend[MeetHumanMaxList[HumanGoMeet[index]][i]][index]++;
                                            }
                                            friendLevel = HumanFriend[index][MeetHumanMaxList[HumanGoMeet[index]][i]];
                                            if (HumanFriend[index][MeetHumanMaxList[HumanGoMeet[index]][i]] == 1)
                                            {
                                                HumanFriendMax[index]++;
                                                if (HumanFriendMax[index] == 1)
                                                {
                                                    AddMessage(0, 0, LT("<0>に友達誕生", Seibetu(HumanZyumin[index], ZyuminName[HumanZyumin[index]])));
                                                }
                                                else if (HumanFriendMax[index] % 5 == 0)
                                                {
                                                    AddMessage(0, 0, LT("<0>の友達が <1>人に増加", Seibetu(HumanZyumin[index], ZyuminName[HumanZyumin[index]]) + "\t" + HumanFriendMax[index]));
                                                }
                                            }
                                            if (HumanFriend[MeetHumanMaxList[HumanGoMeet[index]][i]][index] == 1)
                                            {
                                                HumanFriendMax[MeetHumanMaxList[HumanGoMeet[index]][i]]++;
                                                if (HumanFriendMax[MeetHumanMaxList[HumanGoMeet[index]][i]] == 1)
                                                {
                                                    AddMessage(0, 0, LT("<0>に友達誕生", Seibetu(HumanZyumin[MeetHumanMaxList[HumanGoMeet[index]][i]], ZyuminName[HumanZyumin[MeetHumanMaxList[HumanGoMeet[index]][i]]])));
                                                }
                                                else if (HumanFriendMax[MeetHumanMaxList[HumanGoMeet[index]][i]] % 5 == 0)
                                                {
                                                    AddMessage(0, 0, LT("<0>の友達が <1>人に増加", Seibetu(HumanZyumin[MeetHumanMaxList[HumanGoMeet[index]][i]], ZyuminName[HumanZyumin[MeetHumanMaxList[HumanGoMeet[index]][i]]]) + "\t" + HumanFriendMax[MeetHumanMaxList[HumanGoMeet[index]][i]]));
                                                }
                                            }
                                        }
                                        int pointerInMeet = 0;
                                        for (int i = 0; i < MeetHumanMax[HumanGoMeet[index]]; i++)
                                        {
                                            if (HumanEnabled[MeetHumanMaxList[HumanGoMeet[index]][i]] > 0 && MeetHumanMaxList[HumanGoMeet[index]][i] == PointerHuman && HumanSyurui[PointerHuman] <= 1)
                                            {
                                                pointerInMeet = 1;
                                            }
                                        }
                                        // The bubble depends on friendLevel, which is the
                                        // initiator's friendship with the last member processed: 1
                                        // or less gives 30, 5+ gives 60, 3+ gives 61, and
                                        // otherwise 23. A MeetFirstTime value of 125 or more can
                                        // replace the last three with 20 on a roll.
                                        if (friendLevel <= 1)
                                        {
                                            fukiIndex = 30;
                                        }
                                        else if (MeetFirstTime[HumanGoMeet[index]] >= 125 && Rndm(3) <= 1)
                                        {
                                            fukiIndex = 20;
                                        }
                                        else if (friendLevel >= 5)
                                        {
                                            fukiIndex = 60;
                                        }
                                        else if (friendLevel >= 3)
                                        {
                                            fukiIndex = 61;
                                        }
                                        else
                                        {
                                            fukiIndex = 23;
                                        }
                                        CallFuki(0, fukiIndex, 0, 50, HumanObjec[index]);
                                        // When the selected human is in the group, the target-box
                                        // text names the last member other than that human. Groups
                                        // of two use the first text form, and larger groups use
                                        // the second.
                                        if (pointerInMeet == 1)
                                        {
                                            string meetText = string.Empty;
                                            int otherHuman = 0;
                                            for (int i = 0; i < MeetHumanMax[HumanGoMeet[index]]; i++)
                                            {
                                                if (MeetHumanMaxList[HumanGoMeet[index]][i] != PointerHuman)
                                                {
                                                    otherHuman = MeetHumanMaxList[HumanGoMeet[index]][i];
                                                }
                                            }
                                            meetText = ((MeetHumanMax[HumanGoMeet[index]] <= 2) ? LT("<0>と合流", Seibetu(HumanZyumin[otherHuman], ZyuminName[HumanZyumin[otherHuman]])) : LT("<0>らと合流", Seibetu(HumanZyumin[otherHuman], ZyuminName[HumanZyumin[otherHuman]])));
                                            AddTargetBox(meetText);
                                        }
                                    }
                                }
                                // Writing the current position into the current waypoint makes the
                                // movement step below see no distance left, so no extra step is
                                // taken after arrival.
                                HumanPX[index][HumanPNow[index]] = HumanX[index];
                                HumanPY[index][HumanPNow[index]] = HumanY[index];
                                DebugCode = 236;
                                // Arriving in a mode-6 bill while out ends the day: the human goes
                                // to mode 0 and status 60. Other arrivals then update counts and
                                // modes.
                                if (currentBill >= 0 && KentikuMode[BillKentiku[currentBill]] == 6 && HumanStatus[index] > 0 && HumanStatus[index] < 60)
                                {
                                    HumanMode[index] = 0;
                                    HumanStatus[index] = 60;
                                }
                                else
                                {
                                    if (HumanBill[index] >= 0)
                                    {
                                        // Each arrival counts one visit for the bill and its
                                        // Kentiku. Event 18 is raised when Kentiku level is 4 or
                                        // less and the visit count reaches the threshold for the
                                        // current level; level 2, for example, compares
                                        // KentikuLvUpRaikyaku[..][1]. The count keeps rising, so
                                        // the event fires again on later arrivals until the level
                                        // changes.
                                        BillRaikyaku[HumanBill[index]]++;
                                        KentikuRaikyaku[BillKentiku[HumanBill[index]]]++;
                                        KentikuUse[BillKentiku[HumanBill[index]]]++;
                                        if (KentikuLvUpRaikyaku[BillKentiku[HumanBill[index]]][0] > 0 && KentikuLevel[BillKentiku[HumanBill[index]]] <= 4 && KentikuLvUpRaikyaku[BillKentiku[HumanBill[index]]][KentikuLevel[BillKentiku[HumanBill[index]]] - 1] <= KentikuRaikyaku[BillKentiku[HumanBill[index]]])
                                        {
                                            AddEvent(18, BillKentiku[HumanBill[index]], 0);
                                        }
                                        // A first arrival home (status 10..19) sets status 20. A
                                        // kind-0 human arriving in a mode-1 home bill with
                                        // BillDayTeacher 2 or less, during GakuenSeason below 10,
                                        // gets HumanStudyLock. That keeps it in mode 2 until a
                                        // session end releases it or the bill's mode changes.
                                        if (HumanStatus[index] >= 10 && HumanStatus[index] <= 19 && HumanBill[index] == HumanHome[index])
                                        {
                                            HumanStatus[index] = 20;
                                            if (HumanSyurui[index] == 0 && KentikuMode[BillKentiku[HumanBill[index]]] == 1 && BillDayTeacher[HumanBill[index]] <= 2 && GakuenSeason < 10)
                                            {
                                                HumanStudyLock[index] = 1;
                                                // TimeDay % 4 + 1 == 1 holds when TimeDay is a
                                                // multiple of 4. On those days the bubble plays for
                                                // entrants arriving after a session has already
                                                // begun (BillDayTeacher 2).
                                                if (BillDayTeacher[HumanBill[index]] == 2 && TimeDay % 4 + 1 == 1)
                                                {
                                                    CallFuki(0, 52, 0, 36, HumanObjec[index]);
                                                }
                                            }
                                        }
                                        // Bill arrivals enter mode 2, and meet arrivals enter mode
                                        // 4 to wait. A plain cell goal ends in mode 0 with a
                                        // 25-tick pause. All three reset HumanTime and release the
                                        // queue lock.
                                        HumanMode[index] = 2;
                                    }
                                    else if (HumanMeetHost[index] >= 1)
                                    {
                                        HumanMode[index] = 4;
                                    }
                                    else
                                    {
                                        HumanStop[index] = 25;
                                        HumanMode[index] = 0;
                                    }
                                    HumanTime[index] = 0;
                                    HumanNarabuLock[index] = 0;
                                }
                                // Every kind-2 arrival raises event 8, whatever the destination.
                                if (HumanSyurui[index] == 2)
                                {
                                    AddEvent(8, 0, 1);
                                }
                                DebugCode = 237;
                                // The selected human's arrival text reports the day ending for
                                // mode-6 bills and names the Kentiku otherwise. KentikuPoint 16
                                // and 21 leave the text empty, and the empty string is still
                                // passed to AddTargetBox.
                                if (PointerHuman == index && HumanSyurui[PointerHuman] <= 1 && HumanBill[index] >= 0)
                                {
                                    string arriveText = string.Empty;
                                    if (HumanBill[index] >= 0 && KentikuMode[BillKentiku[HumanBill[index]]] == 6)
                                    {
                                        arriveText = LT("<0>が下校しました", Seibetu(HumanZyumin[index], ZyuminName[HumanZyumin[index]]));
                                    }
                                    else
                                    {
                                        if (KentikuPoint[BillKentiku[HumanBill[index]]] != 16 && KentikuPoint[BillKentiku[HumanBill[index]]] != 21)
                                        {
                                            arriveText = LT("<0>に到着", KentikuName[BillKentiku[HumanBill[index]]]);
                                        }
                                    }
                                    AddTargetBox(arriveText);
                                }
                            }
                        }
                        DebugCode = 24;
                        // One step is taken toward the current waypoint. Turn smoothing is
                        // computed, but the heading finally stored is the raw Atan2 angle, so the
                        // step points straight at the waypoint.
                        if (moving == 1 && (HumanX[index] != HumanPX[index][HumanPNow[index]] || HumanY[index] != HumanPY[index][HumanPNow[index]]))
                        {
                            int degree = Atan2(HumanX[index], HumanY[index], HumanPX[index][HumanPNow[index]], HumanPY[index][HumanPNow[index]]);
                            HumanWalkLong[index]++;
                            if (HumanWalkLong[index] == 1)
                            {
                                HumanDegree[index] = (short)degree;
                            }
                            int currentDegree = (HumanDegree[index] + 360) % 360;
                            int targetDegree = (degree + 360) % 360;
                            int diff = 0;
                            if (currentDegree < targetDegree)
                            {
                                currentDegree += 360;
                                diff = currentDegree - targetDegree;
                            }
                            if (currentDegree > targetDegree)
                            {
                                targetDegree += 360;
                                diff = targetDegree - currentDegree;
                            }
                            int turn = 0;
                            int newDegree = HumanDegree[index];
                            int turnBack = 0;
                            if (diff < 180)
                            {
                                turn = diff / 3;
                                if (turn >= HumanRange)
                                {
                                    turn = HumanRange;
                                }
                                newDegree += turn;
                            }
                            else
                            {
                                turn = (360 - diff) / 3;
                                if (turn >= HumanRange)
                                {
                                    turn = HumanRange;
                                }
                                turnBack = -turn;
                            }
                            newDegree += turnBack;
                            if (newDegree < -90)
                            {
                                newDegree += 360;
                            }
                            else if (newDegree >= 270)
                            {
                                newDegree -= 360;
                            }
                            HumanDegree[index] = (short)newDegree;
                            HumanDegree[index] = (short)(HumanDegree[index] % 360);
                            HumanDegree[index] = (short)degree;
                            // The angle is shifted by 90 and 360 and scaled by 2/3 into the
                            // 240-entry tables, 1.5 degrees per entry. For example, 0 degrees
                            // gives 450*2/3 = 300, and 300 % 240 = 60. Each axis step is 15
                            // percent of the table value.
                            int moveX = sintbl[(HumanDegree[index] + 90 + 360) * 2 / 3 % 240] * 15 / 100;
                            int moveY = costbl[(HumanDegree[index] + 90 + 360) * 2 / 3 % 240] * 15 / 100;

                            // When an axis step comes out at 38 either way, the position is first
                            // snapped down to a multiple of 40 on both axes and the step becomes
                            // 40. Straight walks then stay aligned to a 40-unit grid.
                            if (moveX == 38)
                            {
                                HumanX[index] = (short)(HumanX[index] / 40 * 40);
                                HumanY[index] = (short)(HumanY[index] / 40 * 40);
                                moveX = 40;
                            }
                            if (moveX == -38)
                            {
                                HumanX[index] = (short)(HumanX[index] / 40 * 40);
                                HumanY[index] = (short)(HumanY[index] / 40 * 40);
                                moveX = -40;
                            }
                            if (moveY == 38)
                            {
                                HumanX[index] = (short)(HumanX[index] / 40 * 40);
                                HumanY[index] = (short)(HumanY[index] / 40 * 40);
                                moveY = 40;
                            }
                            if (moveY == -38)
                            {
                                HumanX[index] = (short)(HumanX[index] / 40 * 40);
                                HumanY[index] = (short)(HumanY[index] / 40 * 40);
                                moveY = -40;
                            }
                            HumanX[index] = (short)(HumanX[index] + moveX);
                            HumanY[index] = (short)(HumanY[index] + moveY);
                            walked = 1;
                        }
                        if (walked == 1)
                        {

                            // HumanTempAnime cycles 0..15 with a 4-tick frame wait, so each of the
                            // four WalkAnime frames lasts four ticks. The facing adds 0, 3, 6 or 9
                            // from (360 - degree + 135) % 360 / 90. For example, degree 0 gives
                            // 135 / 90 = 1, which adds 3.
                            int frameWait = 4;
                            if (walkSpeed >= 4)
                            {
                                frameWait = 2;
                            }
                            HumanTempAnime[index]++;
                            if (HumanTempAnime[index] >= frameWait * 4)
                            {
                                HumanTempAnime[index] = 0;
                            }
                            if (HumanTempAnime[index] / frameWait <= 3)
                            {
                                HumanAnime[index] = (sbyte)(WalkAnime[HumanTempAnime[index] / frameWait] + (360 - HumanDegree[index] + 90 + 45) % 360 / 90 * 3);
                            }
                        }
                        else
                        {
                            // A human that did not step this tick shows the standing frame for its
                            // current facing.
                            HumanAnime[index] = (sbyte)((360 - HumanDegree[index] + 90 + 45) % 360 / 90 * 3);
                        }
                    }
                    DebugCode = 3;
                    // Mode 2 without a bill is invalid for the action code, so it resets to mode 0
                    // with its timer cleared.
                    if (HumanMode[index] == 2 && HumanBill[index] < 0)
                    {
                        HumanMode[index] = 0;
                        HumanTime[index] = 0;
                    }
                    if (HumanMode[index] == 2)
                    {
                        DebugCode = 30;
                        // HumanAction runs every tick in mode 2, before the timer advances. A
                        // study-locked human only checks whether its bill is still mode 1; the
                        // lock is released otherwise, and the release takes effect on the next
                        // tick.
                        HumanAction(index);
                        HumanTime[index]++;
                        if (HumanStudyLock[index] == 1)
                        {
                            DebugCode = 301;
                            if (KentikuMode[BillKentiku[HumanBill[index]]] != 1)
                            {
                                HumanStudyLock[index] = 0;
                            }
                        }
                        else
                        {
                            DebugCode = 302;
                            // Kind 0, and kind 1 outside mode-1 bills, stay until HumanTime
                            // reaches the Kentiku's KentikuActionMax. Three cases jump the timer
                            // straight to that limit: kind 1 in a KentikuPoint 11 bill after 10
                            // ticks in teacher mode 3, kind 0 at home in GakuenMode 3, and kind 0
                            // with a pending meet and HumanZisyuMode 0.
                            if (HumanSyurui[index] == 0 || (HumanSyurui[index] == 1 && KentikuMode[BillKentiku[HumanBill[index]]] != 1))
                            {
                                DebugCode = 3020;
                                if (HumanSyurui[index] == 1 && KentikuPoint[BillKentiku[HumanBill[index]]] == 11 && HumanTime[index] >= 10 && GakuenTeacherMode == 3)
                                {
                                    HumanTime[index] = KentikuActionMax[BillKentiku[HumanBill[index]]];
                                }
                                if (HumanSyurui[index] == 0 && HumanBill[index] == HumanHome[index] && GakuenMode == 3)
                                {
                                    HumanTime[index] = KentikuActionMax[BillKentiku[HumanBill[index]]];
                                }
                                if (HumanSyurui[index] == 0 && HumanZisyuMode[index] == 0 && HumanGoMeet[index] >= 0)
                                {
                                    HumanTime[index] = KentikuActionMax[BillKentiku[HumanBill[index]]];
                                }
                                DebugCode = 3024;
                                // Leaving a mode-1 bill gives kind 0 a pause of 10 ticks per
                                // BillInNow. For example, with 3 counted inside, the human waits
                                // 30 ticks before deciding again.
                                if (HumanTime[index] >= KentikuActionMax[BillKentiku[HumanBill[index]]])
                                {
                                    HumanTime[index] = 0;
                                    HumanMode[index] = 0;
                                    HumanZX[index] = 0;
                                    HumanZY[index] = 0;
                                    if (HumanSyurui[index] == 0 && KentikuMode[BillKentiku[HumanBill[index]]] == 1)
                                    {
                                        HumanStop[index] = (short)(10 * BillInNow[HumanBill[index]]);
                                    }
                                }
                                DebugCode = 3025;
                            }
                            else if (HumanSyurui[index] == 1 && KentikuMode[BillKentiku[HumanBill[index]]] == 1)
                            {
                                DebugCode = 3026;
                                if (HumanTime[index] == 10)
                                {
                                    BillDayTeacher[HumanBill[index]] = 2;
                                    if (BillInNow[HumanBill[index]] > 0)
                                    {
                                        if (GakuenMonth[0] == 0)
                                        {
                                            CallFuki(0, 34, 0, 36, HumanObjec[index]);
                                        }
                                        else
                                        {
                                            CallFuki(0, 39, 0, 36, HumanObjec[index]);
                                            HumanMonthAction[index][0] = 1;
                                        }
                                    }
                                    else
                                    {
                                        CallFuki(0, 35, 0, 36, HumanObjec[index]);
                                    }
                                }
                                DebugCode = 3027;
                                // In GakuenMonth[0] 0, between ticks 30 and 150, each kind-0 human
                                // in the same bill in mode 2 may gain in one of five CallKamokuNow
                                // subjects. Several random checks gate it, and the human must have
                                // no bubble running in ObjecFukidasiTime slot 5.
                                if (GakuenMonth[0] == 0 && HumanTime[index] >= 30 && HumanTime[index] <= 150)
                                {
                                    for (int i = 0; i < HumanMax; i++)
                                    {
                                        if (HumanEnabled[i] == 1 && ObjecFukidasiTime[HumanObjec[i]][5] == 0 && Rndm(65) == 1 && HumanMode[i] == 2 && HumanSyurui[i] == 0 && HumanBill[i] == HumanBill[index] && Rndm(10) <= 7)
                                        {
                                            int[] beforeKamoku = new int[5];
                                            for (int j = 0; j < 5; j++)
                                            {
                                                beforeKamoku[j] = CallKamokuNow(HumanZyumin[i], j);
                                            }
                                            // The gain is based on the kind-1 human's own value in
                                            // the chosen subject. 100+ gives 5..7, 90+ gives 5..7,
                                            // and 80+ gives 5..6, plus up to 7 more on a roll.
                                            // Lower bands add less; below 20 the gain stays at 1 +
                                            // Rndm(2).
                                            int kamoku = Rndm(5);
                                            int gain = 1 + global::form.MyFormBase.Rndm(2);
                                            if (CallKamokuNow(HumanZyumin[index], kamoku) >= 100)
                                            {
                                                gain += 5;
                                                gain = 5 + global::form.MyFormBase.Rndm(3);

                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 90)
                                            {
                                                gain += 3;
                                                gain = 5 + global::form.MyFormBase.Rndm(3);
                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 80)
                                            {
                                                gain += 4;
                                                if (Rndm(3) <= 1)
                                                {
                                                    gain += 4 + global::form.MyFormBase.Rndm(4);

                                                }
                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 65)
                                            {
                                                gain += 2;
                                                if (Rndm(3) <= 1)
                                                {
                                                    gain += 4 + global::form.MyFormBase.Rndm(3);
                                                }
                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 50)
                                            {
                                                gain += 3;
                                                if (Rndm(4) <= 2)
                                                {
                                                    gain += 1 + global::form.MyFormBase.Rndm(3);
                                                }
                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 30)
                                            {
                                                gain += 2;
                                                if (Rndm(4) <= 2)
                                                {
                                                    gain += global::form.MyFormBase.Rndm(3);
                                                }
                                            }
                                            else if (CallKamokuNow(HumanZyumin[index], kamoku) >= 20)
                                            {
                                                if (Rndm(6) <= 3)
                                                {
                                                    gain = 2;
                                                }
                                            }
                                            // A student already above the kind-1 human's value
                                            // gets the gain halved, with a minimum of 1. The total
                                            // is then capped at 100; for example, a student at 98
                                            // with a gain of 4 gets 2, and one already at 100 gets
                                            // 0.
                                            if (CallKamokuNow(HumanZyumin[index], kamoku) < ZyuminKamokuNow[HumanZyumin[i]][kamoku])
                                            {
                                                gain /= 2;
                                                if (gain < 1)
                                                {
                                                    gain = 1;
                                                }
                                            }
                                            if (ZyuminKamokuNow[HumanZyumin[i]][kamoku] + gain > 100)
                                            {
                                                gain = 100 - ZyuminKamokuNow[HumanZyumin[i]][kamoku];
                                            }
                                            ZyuminKamokuNow[HumanZyumin[i]][kamoku] += (short)gain;
                                            if (gain > 0)
                                            {
                                                DebugPrint("授業中 " + LT(KamokuName[kamoku]) + " " + gain + " " + ZyuminName[HumanZyumin[i]]);
                                            }
                                            // The bubble shows only when CallKamokuNow reports a
                                            // rise, comparing it with the values read before the
                                            // write. A raw increase that leaves CallKamokuNow
                                            // unchanged stays silent.
                                            if (beforeKamoku[kamoku] < CallKamokuNow(HumanZyumin[i], kamoku))
                                            {
                                                CallFuki(5, kamoku, gain, 30, HumanObjec[i]);
                                            }
                                        }
                                    }
                                }
                                DebugCode = 3028;
                                // In GakuenMonth[0] 1, ticks 75 and 145 each pick one random
                                // kind-0 human in the bill and a random subject. That human's
                                // bubble depends on its score band (85+, 70+, 53+, 38+, lower) and
                                // a 0..99 roll; the 38+ band splits the roll three ways.
                                if (GakuenMonth[0] == 1)
                                {
                                    if (HumanTime[index] == 75 || HumanTime[index] == 145)
                                    {
                                        TListMax = 0;
                                        for (int i = 0; i < HumanMax; i++)
                                        {
                                            if (HumanEnabled[i] == 1 && HumanMode[i] == 2 && HumanSyurui[i] == 0 && HumanBill[i] == HumanBill[index])
                                            {
                                                TList[TListMax++] = i;
                                            }
                                        }
                                        if (TListMax > 0)
                                        {
                                            int target = TList[Rndm(TListMax)];
                                            int kamoku = Rndm(5);
                                            int score = CallKamokuNow(HumanZyumin[target], kamoku);
                                            int roll = Rndm(100);
                                            if (score >= 85)
                                            {
                                                if (roll < 50)
                                                {
                                                    CallFuki(0, 49, 0, 36, HumanObjec[target]);
                                                }
                                                else
                                                {
                                                    CallFuki(0, 68, 0, 36, HumanObjec[target]);
                                                }
                                            }
                                            else if (score >= 70)
                                            {
                                                if (roll < 50)
                                                {
                                                    CallFuki(0, 108, 0, 36, HumanObjec[target]);
                                                }
                                                else
                                                {
                                                    CallFuki(0, 97, 0, 36, HumanObjec[target]);
                                                }
                                            }
                                            else if (score >= 53)
                                            {
                                                if (roll < 33)
                                                {
                                                    CallFuki(0, 38, 0, 36, HumanObjec[target]);
                                                }
                                                else
                                                {
                                                    CallFuki(0, 48, 0, 36, HumanObjec[target]);
                                                }
                                            }
                                            else if (score >= 38)
                                            {
                                                if (roll < 33)
                                                {
                                                    CallFuki(0, 47, 0, 36, HumanObjec[target]);
                                                }
                                                else if (roll < 66)
                                                {
                                                    CallFuki(0, 48, 0, 36, HumanObjec[target]);
                                                }
                                                else
                                                {
                                                    CallFuki(0, 104, 0, 36, HumanObjec[target]);
                                                }
                                            }
                                            else if (roll < 50)
                                            {
                                                CallFuki(0, 106, 0, 36, HumanObjec[target]);
                                            }
                                            else
                                            {
                                                CallFuki(0, 107, 0, 36, HumanObjec[target]);
                                            }
                                        }
                                    }
                                    if (HumanTime[index] == 210)
                                    {
                                        CallFuki(0, 44, 0, 36, HumanObjec[index]);
                                    }
                                }
                                DebugCode = 3029;
                                // The session ends at tick 190 in month 0 and at 245 otherwise.
                                // The bill's BillDayTeacher becomes 3 unless it is already higher,
                                // which keeps it out of later waiting-bill scans.
                                if ((GakuenMonth[0] == 0 && HumanTime[index] >= 190) || (GakuenMonth[0] >= 1 && HumanTime[index] >= 245))
                                {
                                    HumanTime[index] = 0;
                                    HumanMode[index] = 0;
                                    HumanZX[index] = 0;
                                    HumanZY[index] = 0;
                                    if (BillDayTeacher[HumanBill[index]] <= 2)
                                    {
                                        BillDayTeacher[HumanBill[index]] = 3;
                                    }
                                    int leaveCount = 0;
                                    TListMax = 0;
                                    // Every study-locked human in the bill is released with a
                                    // staggered pause of 30, 38, 46 and so on, so they leave one
                                    // after another. Each release raises HumanDayAction[i][2],
                                    // which makes going out more likely in later decisions.
                                    for (int i = 0; i < HumanMax; i++)
                                    {
                                        if (HumanEnabled[i] == 1 && HumanMode[i] == 2 && HumanSyurui[i] == 0 && HumanBill[i] == HumanBill[index] && HumanStudyLock[i] == 1)
                                        {
                                            HumanDayAction[i][2]++;
                                            HumanMode[i] = 0;
                                            HumanTime[i] = 0;
                                            HumanStop[i] = (short)(30 + leaveCount * 8);
                                            leaveCount++;
                                            HumanStudyLock[i] = 0;
                                            if (GakuenMonth[0] == 1)
                                            {
                                                TList[TListMax++] = i;
                                            }
                                        }
                                    }
                                    // In month 1, one released human is chosen to get a
                                    // HumanNextFuki bubble, shown when it next starts walking. A
                                    // roll of 66 or more gives 41. Otherwise the sum of the five
                                    // subjects chooses it: 400+ gives 49, 200+ gives 42, 100+
                                    // gives 43, and anything lower gives 46. For example, a total
                                    // of 250 with roll 30 gives 42.
                                    if (TListMax > 0)
                                    {
                                        int target = TList[Rndm(TListMax)];
                                        int total = 0;
                                        total += CallKamokuNow(HumanZyumin[target], 0);
                                        total += CallKamokuNow(HumanZyumin[target], 1);
                                        total += CallKamokuNow(HumanZyumin[target], 2);
                                        total += CallKamokuNow(HumanZyumin[target], 3);
                                        total += CallKamokuNow(HumanZyumin[target], 4);
                                        int roll = Rndm(100);
                                        if (roll >= 66)
                                        {
                                            HumanNextFuki[target] = 41;
                                        }
                                        else if (total >= 400)
                                        {
                                            HumanNextFuki[target] = 49;
                                        }
                                        else if (total >= 200)
                                        {
                                            HumanNextFuki[target] = 42;
                                        }
                                        else if (total >= 100)
                                        {
                                            HumanNextFuki[target] = 43;
                                        }
                                        else
                                        {
                                            HumanNextFuki[target] = 46;
                                        }
                                    }
                                }
                                DebugCode = 3030;
                            }
                        }
                    }
                    DebugCode = 5;
                    // Mode 4 waits at the meet point. Once MeetTime is set, host 1 and the partner
                    // show frames 3 and 9. Before that the pose cycles every 130 ticks: frame 24
                    // for 86..99, 6 for 100..114, 25 for 115..129, and 6 for the rest.
                    if (HumanMode[index] == 4)
                    {
                        HumanTime[index]++;
                        if (MeetTime[HumanGoMeet[index]] > 0)
                        {
                            if (HumanMeetHost[index] == 1)
                            {
                                HumanAnime[index] = 3;
                            }
                            else
                            {
                                HumanAnime[index] = 9;
                            }
                        }
                        else if (HumanTime[index] % 130 > 85)
                        {
                            if (HumanTime[index] % 130 < 85)
                            {
                                HumanAnime[index] = 6;
                            }
                            else if (HumanTime[index] % 130 < 100)
                            {
                                HumanAnime[index] = 24;
                            }
                            else if (HumanTime[index] % 130 < 115)
                            {
                                HumanAnime[index] = 6;
                            }
                            else if (HumanTime[index] % 130 < 130)
                            {
                                HumanAnime[index] = 25;
                            }
                        }
                        else
                        {
                            HumanAnime[index] = 6;
                        }
                        // An unstarted meet is abandoned by setting MeetTime to 999 after 50 ticks
                        // once the day passes the GakuenTime[2]+10 point. Before that point it is
                        // abandoned after 140 + SchoolStar*15 ticks; for example, SchoolStar 2
                        // waits past 170.
                        if (MeetTime[HumanGoMeet[index]] == 0 && HumanTime[index] > 50 && ((GakuenDayTimeNow >= GakuenDayTimeMax * (GakuenTime[2] + 10) / 240 && HumanTime[index] > 50) || (GakuenDayTimeNow <= GakuenDayTimeMax * (GakuenTime[2] + 10) / 240 && HumanTime[index] > 140 + SchoolStar * 15)))
                        {
                            MeetTime[HumanGoMeet[index]] = 999;
                            Print("集合キャンセル");
                        }
                    }
                    // Mode 6 loiters in place. At tick 20 a Rndm(3)==0 roll may show a bubble, and
                    // the pose alternates through frames 3, 22, 3 and 23 every 15 ticks. The
                    // decision step lets the human choose again from tick 21.
                    if (HumanMode[index] == 6)
                    {
                        HumanTime[index]++;
                        if (HumanTime[index] == 20 && Rndm(3) == 0)
                        {
                            if (Rndm(3) == 0)
                            {
                                CallFuki(0, 18, 0, 40, HumanObjec[index]);
                            }
                            else
                            {
                                CallFuki(0, 31, 0, 40, HumanObjec[index]);
                            }
                        }
                        if (HumanTime[index] % 60 < 15)
                        {
                            HumanAnime[index] = 3;
                        }
                        else if (HumanTime[index] % 60 < 30)
                        {
                            HumanAnime[index] = 22;
                        }
                        else if (HumanTime[index] % 60 < 45)
                        {
                            HumanAnime[index] = 3;
                        }
                        else if (HumanTime[index] % 60 < 60)
                        {
                            HumanAnime[index] = 23;
                        }
                    }
                    // Kind 2 uses a smaller object box than the other kinds. These sizes feed
                    // straight into the screen position calculation below.
                    if (HumanSyurui[index] == 2)
                    {
                        ObjecWX[HumanObjec[index]] = 17;
                        ObjecWY[HumanObjec[index]] = 15;
                        ObjecSY[HumanObjec[index]] = 15;
                    }
                    else
                    {
                        ObjecWX[HumanObjec[index]] = 16;
                        ObjecWY[HumanObjec[index]] = 29;
                        ObjecSY[HumanObjec[index]] = 30;
                    }
                    // A short history of screen positions is kept; the oldest entry is dropped and
                    // the newest is computed with an isometric projection. For example, x 1200 and
                    // y 600 give 60 - 30 = 30, plus ObjecWX + 6, for screen x, and (1200 + 600) *
                    // 30 / 1200 = 45, minus ObjecWY, plus 1 and TakasaY, for screen y.
                    for (int i = 0; i < HumanAverageX[0].Length - 1; i++)
                    {
                        HumanAverageX[index][i] = HumanAverageX[index][i + 1];
                        HumanAverageY[index][i] = HumanAverageY[index][i + 1];
                    }
                    HumanAverageX[index][HumanAverageX[0].Length - 1] = (short)(HumanX[index] * 60 / 12 / 100 - HumanY[index] * 60 / 12 / 100 + ObjecWX[HumanObjec[index]] + 6);
                    HumanAverageY[index][HumanAverageX[0].Length - 1] = (short)(HumanX[index] * 30 / 12 / 100 + HumanY[index] * 30 / 12 / 100 - ObjecWY[HumanObjec[index]] + 1 + TakasaY(index));
                    // A jump of more than 50 pixels on either axis fills the whole history with
                    // the new point. Teleports and snaps then show at once instead of sliding
                    // across the average.
                    if (HumanAverageX[index][HumanAverageX[0].Length - 1] - 50 > HumanAverageX[index][HumanAverageX[0].Length - 2] || HumanAverageX[index][HumanAverageX[0].Length - 1] + 50 < HumanAverageX[index][HumanAverageX[0].Length - 2] || HumanAverageY[index][HumanAverageX[0].Length - 1] - 50 > HumanAverageY[index][HumanAverageX[0].Length - 2] || HumanAverageY[index][HumanAverageX[0].Length - 1] + 50 < HumanAverageY[index][HumanAverageX[0].Length - 2])
                    {
                        for (int i = 0; i < HumanAverageX[0].Length - 1; i++)
                        {
                            HumanAverageX[index][i] = HumanAverageX[index][HumanAverageX[0].Length - 1];
                            HumanAverageY[index][i] = HumanAverageY[index][HumanAverageX[0].Length - 1];
                        }
                    }
                    // The object is drawn at the integer average of the history, which smooths
                    // single-tick jitter. A nonzero HumanZX or HumanZY overrides it with a fixed
                    // position; finishing an action clears both.
                    int averageX = 0;
                    int averageY = 0;
                    for (int i = 0; i < HumanAverageX[0].Length; i++)
                    {
                        averageX += HumanAverageX[index][i];
                        averageY += HumanAverageY[index][i];
                    }
                    averageX /= HumanAverageX[0].Length;
                    averageY /= HumanAverageY[0].Length;
                    if (HumanZX[index] == 0 && HumanZY[index] == 0)
                    {
                        ObjecX[HumanObjec[index]] = (short)averageX;
                        ObjecY[HumanObjec[index]] = (short)averageY;
                    }
                    else
                    {
                        ObjecX[HumanObjec[index]] = HumanZX[index];
                        ObjecY[HumanObjec[index]] = HumanZY[index];
                    }
                }
                // The fire tally is outside the HumanStop block, so paused humans still count
                // toward SchoolFireMax.
                if (HumanFireNow[index] > 0)
                {
                    SchoolFireMax++;
                }
            }
        }
    }
}
