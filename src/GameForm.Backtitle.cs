/*
 * Returns the game's static state to its starting values so a new game can begin from the title,
 * and writes the records meant to outlast one game to a stream. Backtitle zeroes the title
 * animation, school, calendar, map, building, resident, person and object tables, and empties
 * their names. It leaves the Kiroku, SeifukuEnabled, SenmonEnabled, KentikuLevel, KentikuRaikyaku,
 * MapFieldMax and MapFieldClear values alone, and Serialize_sys writes exactly those. It also
 * keeps MapVersionMax, raising it by one when the finished game was a clear. A reader must read
 * Serialize_sys's stream back in the same order and with the same value types.
 */
using kairo.unity.util;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Resets the shared static fields in place and does not reallocate any array, so every
        /// array must already exist. Several loops take one array's length as the bound for its
        /// sibling arrays, so each sibling must be at least that long or an
        /// IndexOutOfRangeException stops the reset partway.
        /// </summary>
        public static void Backtitle()
        {
            TitleTime = 0;
            TitleCMTime = 0;
            TitleMenuTime = 0;
            // TitleStringY is the one title value restored to 600 rather than 0.
            TitleStringY = 600;
            // TitleBomb's length bounds the rows of all six TitleBomb tables. Row 0's length
            // bounds the inner loop for every row, so each row must be at least as long as row 0.
            for (int i = 0; i < TitleBomb.Length; i++)
            {
                TitleBomb[i] = 0;
                for (int j = 0; j < TitleBombX[0].Length; j++)
                {
                    TitleBombX[i][j] = 0;
                    TitleBombMoveX[i][j] = 0;
                    TitleBombJumpY[i][j] = 0;
                    TitleBombPowerY[i][j] = 0;
                    TitleBombTime[i][j] = 0;
                    TitleBombPower[i][j] = 0;
                }
            }
            // TitleSakuraX's length bounds all six petal arrays, and TitleHumanTime's length does
            // the same for the nine title figure arrays below.
            for (int i = 0; i < TitleSakuraX.Length; i++)
            {
                TitleSakuraX[i] = 0;
                TitleSakuraY[i] = 0;
                TitleSakuraPowerX[i] = 0;
                TitleSakuraPowerY[i] = 0;
                TitleSakuraTime[i] = 0;
                TitleSakuraOmote[i] = 0;
            }
            for (int i = 0; i < TitleHumanTime.Length; i++)
            {
                TitleHumanTime[i] = 0;
                TitleHumanX[i] = 0;
                TitleHumanY[i] = 0;
                TitleHumanMode[i] = 0;
                TitleHumanAnime[i] = 0;
                TitleHumanFace[i] = 0;
                TitleHumanBody[i] = 0;
                TitleHumanJumpY[i] = 0;
                TitleHumanPower[i] = 0;
            }
            for (int i = 0; i < MenuZenkaiY.Length; i++)
            {
                MenuZenkaiY[i] = 0;
            }
            // The school name becomes empty rather than null, so later code that reads it as a
            // string still gets a valid value.
            SchoolName = string.Empty;
            TimeDay = 0;
            // This check must come before GameClear is reset below, or the clear would never be
            // seen. Each clear unlocks one more map version, up to 5.
            if (GameClear == 1 && MapVersionMax < 5)
            {
                // For example, a clear with MapVersionMax at 4 raises it to 5. Another clear at 5
                // leaves it at 5.
                MapVersionMax++;
            }
            // Cleared only after the unlock check above has read it.
            GameClear = 0;
            GameSpeed = 0;
            SetDrawAlpha = 0;
            SetDrawWall = 0;
            PointingDevicePower = 0;
            MapFieldIndex = 0;
            for (int i = 0; i < ReportPoint.Length; i++)
            {
                ReportPoint[i] = 0;
                ReportMaxPoint[i] = 0;
            }
            // Only element 0 of each of the two SeifukuKigae rows is set, row 0 to 0 and row 1 to
            // 1. Any later elements keep their old values.
            SeifukuKigae[0][0] = 0;
            SeifukuKigae[1][0] = 1;
            // Row 0's length bounds every row of SchoolKamokuTest, as in the title bomb loop.
            for (int i = 0; i < SchoolKamokuTest.Length; i++)
            {
                for (int j = 0; j < SchoolKamokuTest[0].Length; j++)
                {
                    SchoolKamokuTest[i][j] = 0;
                }
            }
            for (int i = 0; i < SchoolSeiseki.Length; i++)
            {
                SchoolSeiseki[i] = 0;
                SchoolRank[i] = 0;
            }
            SchoolMaxRank = 0;
            SchoolZenkaiRank = 0;
            SchoolKenMax = 0;
            SchoolBoy = 0;
            SchoolSotugyoMax = 0;
            for (int i = 0; i < SchoolData.Length; i++)
            {
                SchoolData[i] = 0;
            }
            // SchoolClassMax's length also bounds SchoolSeitoMax.
            for (int i = 0; i < SchoolClassMax.Length; i++)
            {
                SchoolSeitoMax[i] = 0;
                SchoolClassMax[i] = 0;
            }
            SchoolStar = 0;
            SchoolKakoNinki = 0;
            // Only the first two columns of each SchoolNinki row are cleared.
            for (int i = 0; i < SchoolNinki.Length; i++)
            {
                SchoolNinki[i][0] = 0;
                SchoolNinki[i][1] = 0;
            }
            for (int i = 0; i < SenmonPointList.Length; i++)
            {
                SenmonPointList[i] = 0;
            }
            // The calendar count and cursor go to zero here. The list contents are then zeroed as
            // well, so no stale entry stays behind the count.
            CalenListMax = 0;
            CalenIndex = 0;
            for (int i = 0; i < CalenList.Length; i++)
            {
                CalenList[i] = 0;
            }
            for (int i = 0; i < CalenEnabled.Length; i++)
            {
                CalenEnabled[i] = 0;
                CalenDay[i] = 0;
                CalenRest[i] = 0;
            }
            GyouziMax = 0;
            ZyugyoMax = 0;
            ZyugyoZikkoIndex = 0;
            ZyugyoZikkoHuman = 0;
            for (int i = 0; i < ZyugyoEnabled.Length; i++)
            {
                ZyugyoEnabled[i] = 0;
                ZyugyoKaisai[i] = 0;
            }
            KadaiMax = 0;
            KadaiChosenMax = 0;
            for (int i = 0; i < KadaiEnabled.Length; i++)
            {
                KadaiEnabled[i] = 0;
                KadaiLevelNow[i] = 0;
                KadaiLevelMax[i] = 0;
            }
            GakuenMode = 0;
            GakuenTeacherMode = 0;
            for (int i = 0; i < GakuenMonth.Length; i++)
            {
                GakuenMonth[i] = 0;
            }
            GakuenSeason = 0;
            GakuenDayTimeNow = 0;
            GakuenBillKoumon = 0;
            GakuenBillTeacher = 0;
            KenkyuMode = 0;
            KenkyuIndex = 0;
            KenkyuNow = 0;
            KenkyuMax = 0;
            for (int i = 0; i < KenkyuPoint.Length; i++)
            {
                KenkyuPoint[i] = 0;
                KenkyuZenkaiPoint[i] = 0;
            }
            for (int i = 0; i < HelpTalk.Length; i++)
            {
                HelpTalk[i] = 0;
            }
            for (int i = 0; i < NewsTalk.Length; i++)
            {
                NewsTalk[i] = 0;
            }
            for (int i = 0; i < EventCall.Length; i++)
            {
                EventCall[i] = 0;
            }
            for (int i = 0; i < EventDayCall.Length; i++)
            {
                EventDayCall[i] = 0;
            }
            for (int i = 0; i < EventMonthCall.Length; i++)
            {
                EventMonthCall[i] = 0;
            }
            for (int i = 0; i < EventYearCall.Length; i++)
            {
                EventYearCall[i] = 0;
            }
            EventMax = 0;
            for (int i = 0; i < EventMode.Length; i++)
            {
                EventMode[i] = 0;
                EventTemp[i] = 0;
                EventTemp2[i] = 0;
            }
            // Funds are long values and are reset with long literals.
            Shikin = 0L;
            ZenkaiShikin = 0L;
            // The bounds 7, 2 and 3 are fixed here rather than read from Length, so SyusiList must
            // be at least 7 by 2 by 3 in every branch.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        SyusiList[i][j][k] = 0;
                    }
                }
            }
            CameraX = 0;
            CameraY = 0;
            PointX = 0;
            PointY = 0;
            PointerMode = 0;
            PointerIndex = 0;
            PointerTime = 0;
            PointerX = 0;
            PointerY = 0;
            PointerZenkaiX = 0;
            PointerZenkaiY = 0;
            MapMaxX = 0;
            MapMaxY = 0;
            // MapIndex's row count and row 0's length bound MapData and MapTakasa as well, so all
            // three grids must share that shape.
            for (int i = 0; i < MapIndex.Length; i++)
            {
                for (int j = 0; j < MapIndex[0].Length; j++)
                {
                    MapIndex[i][j] = 0;
                    MapData[i][j] = 0;
                    MapTakasa[i][j] = 0;
                }
            }
            // Clearing KentikuMax hides the building types from count-bounded loops, such as the
            // one in Serialize_sys. KentikuLevel and KentikuRaikyaku themselves are kept.
            KentikuMax = 0;
            for (int i = 0; i < KentikuEnabled.Length; i++)
            {
                KentikuEnabled[i] = 0;
                KentikuBillMax[i] = 0;
                KentikuNumber[i] = 0;
                KentikuRieki[i] = 0;
                KentikuSyukaku[i] = 0;
                KentikuUse[i] = 0;
            }
            BillMax = 0;
            BillIndex = 0;
            // BillEnabled's length bounds every per-building array in this loop. The nested tables
            // (PlusObjec, Senmon, PlantKako, Human) use their row 0 length for each row, and
            // BillName entries become empty strings.
            for (int i = 0; i < BillEnabled.Length; i++)
            {
                BillEnabled[i] = 0;
                BillName[i] = string.Empty;
                BillPointX[i] = 0;
                BillPointY[i] = 0;
                BillTime[i] = 0;
                BillRieki[i] = 0;
                BillNumber[i] = 0;
                BillKentiku[i] = 0;
                BillObjec[i] = 0;
                BillInNow[i] = 0;
                BillInMax[i] = 0;
                BillKouzi[i] = 0;
                BillWaitMax[i] = 0;
                BillRaikyaku[i] = 0;
                BillKadai[i] = 0;
                BillMast[i] = 0;
                BillPlusObjecMax[i] = 0;
                for (int j = 0; j < BillPlusObjec[0].Length; j++)
                {
                    BillPlusObjec[i][j] = 0;
                }
                for (int j = 0; j < BillSenmon[0].Length; j++)
                {
                    BillSenmon[i][j] = 0;
                }
                BillGraph[i] = 0;
                BillSeichoNow[i] = 0;
                BillSeichoMax[i] = 0;
                BillDayTeacher[i] = 0;
                BillClass[i] = 0;
                BillGoBack[i] = 0;
                BillKaburi[i] = 0;
                for (int j = 0; j < BillPlantKakoIndex[0].Length; j++)
                {
                    BillPlantKakoIndex[i][j] = 0;
                    BillPlantKakoNedan[i][j] = 0;
                }
                BillPlantStep[i] = 0;
                BillPlantIndex[i] = 0;
                BillPlantTime[i] = 0;
                BillPlantNedan[i] = 0;
                BillPlantMost[i] = 0;
                for (int j = 0; j < BillHuman[0].Length; j++)
                {
                    BillHuman[i][j] = 0;
                }
            }
            // KaishaPListNew is walked with KentikuEnabled's length, so it must be at least that
            // long, and any entries past it are not cleared.
            for (int i = 0; i < KentikuEnabled.Length; i++)
            {
                KaishaPListNew[i] = 0;
            }
            PlantMax = 0;
            for (int i = 0; i < PlantEnabled.Length; i++)
            {
                PlantEnabled[i] = 0;
            }
            DreamMax = 0;
            for (int i = 0; i < DreamEnabled.Length; i++)
            {
                DreamEnabled[i] = 0;
                DreamOB[i] = 0;
                DreamZyumin[i] = 0;
            }
            OfferMax = 0;
            for (int i = 0; i < OfferEnabled.Length; i++)
            {
                OfferEnabled[i] = 0;
            }
            SisterMax = 0;
            SisterGoDayNow = 0;
            SisterGoDayMax = 0;
            SisterGoIndex = 0;
            SisterGoHuman = 0;
            SisterGoRndm100 = 0;
            for (int i = 0; i < SisterEnabled.Length; i++)
            {
                SisterEnabled[i] = 0;
                SisterStarNow[i] = 0;
            }
            // ZyuminMax drops to zero, but only entry 0 of the name, face, body and Seibetu arrays
            // is reset here. Higher entries of those four arrays keep their previous contents.
            ZyuminMax = 0;
            ZyuminName[0] = string.Empty;
            ZyuminFace[0] = 0;
            ZyuminBody[0] = 0;
            ZyuminSeibetu[0] = 0;
            // ZyuminEnabled's length bounds the per-resident arrays. From here on, the inner loops
            // read each row's own length instead of row 0's, so rows may differ in size. Each
            // paired array, such as ZyuminSeikakuNow beside ZyuminSeikakuLevel, must match its
            // partner row by row.
            for (int i = 0; i < ZyuminEnabled.Length; i++)
            {
                ZyuminEnabled[i] = 0;
                ZyuminHuman[i] = 0;
                ZyuminZikkaDream[i] = 0;
                ZyuminNextYear[i] = 0;
                for (int j = 0; j < ZyuminSeikakuLevel[i].Length; j++)
                {
                    ZyuminSeikakuLevel[i][j] = 0;
                    ZyuminSeikakuNow[i][j] = 0;
                }
                ZyuminKyuyo[i] = 0;
                ZyuminSyurui[i] = 0;
                for (int j = 0; j < ZyuminZenkaiZyuni[i].Length; j++)
                {
                    ZyuminZenkaiZyuni[i][j] = 0;
                }
                for (int j = 0; j < ZyuminTestTen[i].Length; j++)
                {
                    ZyuminTestTen[i][j] = 0;
                }
                for (int j = 0; j < ZyuminKamokuNow[i].Length; j++)
                {
                    ZyuminKamokuNow[i][j] = 0;
                    ZyuminKamokuUp[i][j] = 0;
                }
            }
            // MeetEnabled's length bounds all meeting arrays. MeetHumanMaxList is walked with the
            // length of the MeetHumanNowList row.
            for (int i = 0; i < MeetEnabled.Length; i++)
            {
                MeetEnabled[i] = 0;
                MeetMode[i] = 0;
                MeetTime[i] = 0;
                MeetFirstTime[i] = 0;
                MeetHumanNow[i] = 0;
                MeetHumanMax[i] = 0;
                for (int j = 0; j < MeetHumanNowList[i].Length; j++)
                {
                    MeetHumanNowList[i][j] = 0;
                    MeetHumanMaxList[i][j] = 0;
                }
                MeetPointX[i] = 0;
                MeetPointY[i] = 0;
                MeetNextKigae[i] = 0;
            }
            HumanMax = 0;
            HumanIndex = 0;
            // HumanEnabled's length bounds every per-person array in this loop. The per-person
            // sub-arrays (Byte, Data, DayAction, MonthAction, PX and PY) are cleared up to their
            // own row lengths. HumanPY shares HumanPX's length.
            for (int i = 0; i < HumanEnabled.Length; i++)
            {
                HumanEnabled[i] = 0;
                HumanDegree[i] = 0;
                HumanWalkLong[i] = 0;
                HumanGoalLong[i] = 0;
                HumanTime[i] = 0;
                HumanStop[i] = 0;
                HumanAnime[i] = 0;
                HumanTempAnime[i] = 0;
                HumanFriendMax[i] = 0;
                HumanGoTime[i] = 0;
                HumanX[i] = 0;
                HumanY[i] = 0;
                HumanHome[i] = 0;
                HumanBill[i] = 0;
                HumanGoKentiku[i] = 0;
                HumanNextFuki[i] = 0;
                HumanMode[i] = 0;
                HumanBackTime[i] = 0;
                HumanStudyLock[i] = 0;
                HumanFireNow[i] = 0;
                HumanChokin[i] = 0;
                HumanBillWaitCount[i] = 0;
                HumanBillMax[i] = 0;
                HumanZyumin[i] = 0;
                HumanFace[i] = 0;
                HumanKigae[i] = 0;
                HumanSisterDay[i] = 0;
                HumanSisterIndex[i] = 0;
                HumanZatudanMode[i] = 0;
                HumanZatudanTime[i] = 0;
                HumanZatudanHuman[i] = 0;
                HumanObjec[i] = 0;
                HumanTanka[i] = 0;
                for (int j = 0; j < HumanByte[i].Length; j++)
                {
                    HumanByte[i][j] = 0;
                }
                for (int j = 0; j < HumanData[i].Length; j++)
                {
                    HumanData[i][j] = 0;
                }
                for (int j = 0; j < HumanDayAction[i].Length; j++)
                {
                    HumanDayAction[i][j] = 0;
                }
                for (int j = 0; j < HumanMonthAction[i].Length; j++)
                {
                    HumanMonthAction[i][j] = 0;
                }
                HumanStatus[i] = 0;
                HumanZisyuMode[i] = 0;
                HumanBenkyo[i] = 0;
                HumanUndo[i] = 0;
                HumanMeetHost[i] = 0;
                HumanGoMeet[i] = 0;
                HumanMeetWait[i] = 0;
                HumanSyurui[i] = 0;
                HumanPNow[i] = 0;
                HumanNarabuLock[i] = 0;
                HumanNarabuIndex[i] = 0;
                HumanNarabuDirec[i] = 0;
                HumanNarabuNon[i] = 0;
                HumanLastPX[i] = 0;
                HumanLastPY[i] = 0;
                HumanPMax[i] = 0;
                for (int j = 0; j < HumanPX[i].Length; j++)
                {
                    HumanPX[i][j] = 0;
                    HumanPY[i][j] = 0;
                }
                HumanZX[i] = 0;
                HumanZY[i] = 0;
                HumanClass[i] = 0;
                HumanRoadCancel[i] = 0;
                HumanNinki[i] = 0;
                HumanDream[i] = 0;
                HumanZenkaiDreamDay[i] = 0;
                HumanType[i] = 0;
                HumanRndm100[i] = 0;
                HumanGokakuDream[i] = 0;
            }
            // HumanFriend is cleared in its own loop over its rows, using row 0's length for every
            // row. So its row count need not match HumanEnabled's length.
            for (int i = 0; i < HumanFriend.Length; i++)
            {
                for (int j = 0; j < HumanFriend[0].Length; j++)
                {
                    HumanFriend[i][j] = 0;
                }
            }
            ObjecMax = 0;
            // ObjecEnabled's length bounds the object arrays. The three speech-bubble tables use
            // the length of each ObjecFukidasiTime row.
            for (int i = 0; i < ObjecEnabled.Length; i++)
            {
                ObjecEnabled[i] = 0;
                ObjecHuman[i] = 0;
                ObjecSyurui[i] = 0;
                ObjecKentiku[i] = 0;
                ObjecBill[i] = 0;
                ObjecX[i] = 0;
                ObjecY[i] = 0;
                ObjecCX[i] = 0;
                ObjecCY[i] = 0;
                ObjecTX[i] = 0;
                ObjecTY[i] = 0;
                ObjecWX[i] = 0;
                ObjecWY[i] = 0;
                ObjecSY[i] = 0;
                ObjecVisible[i] = 0;
                for (int j = 0; j < ObjecFukidasiTime[i].Length; j++)
                {
                    ObjecFukidasiTime[i][j] = 0;
                    ObjecFukidasiIndex[i][j] = 0;
                    ObjecFukidasiPlus[i][j] = 0;
                }
            }
        }

        /// <summary>
        /// Writes the persistent records to os in a fixed order. The first two sections carry no
        /// count, so a reader must already know the lengths of KirokuTouroku and SeifukuEnabled[0].
        /// The last three sections each begin with an int count followed by that many entries. For
        /// example, SenmonMax = 3 writes the int 3 and then three byte values.
        /// </summary>
        public static void Serialize_sys(java.io.OutputStream os)
        {
            // The two record names go first, as strings.
            StreamUtil.WriteString(os, KirokuName[0]);
            StreamUtil.WriteString(os, KirokuName[1]);
            // KirokuTouroku's length sets the number of pairs, so KirokuSuzi must be at least as
            // long. Each pair is a long followed by a byte.
            for (int i = 0; i < KirokuTouroku.Length; i++)
            {
                StreamUtil.WriteLong(os, KirokuSuzi[i]);
                StreamUtil.WriteByte(os, KirokuTouroku[i]);
            }
            // The two uniform rows are interleaved element by element, row 0 then row 1, so the
            // reader must split them the same way.
            for (int i = 0; i < SeifukuEnabled[0].Length; i++)
            {
                StreamUtil.WriteByte(os, SeifukuEnabled[0][i]);
                StreamUtil.WriteByte(os, SeifukuEnabled[1][i]);
            }
            // Only the first SenmonMax entries are written, after their count.
            StreamUtil.WriteInt(os, SenmonMax);
            for (int i = 0; i < SenmonMax; i++)
            {
                StreamUtil.WriteByte(os, SenmonEnabled[i]);
            }
            // Each building type writes its level as a byte and then its visitor count as an int.
            // Backtitle sets KentikuMax to 0, so a call after Backtitle writes a count of 0 and no
            // building entries.
            StreamUtil.WriteInt(os, KentikuMax);
            for (int i = 0; i < KentikuMax; i++)
            {
                StreamUtil.WriteByte(os, KentikuLevel[i]);
                StreamUtil.WriteInt(os, KentikuRaikyaku[i]);
            }
            // MapFieldMax is not touched by Backtitle, so the clear values for every map field are
            // written whenever this runs.
            StreamUtil.WriteInt(os, MapFieldMax);
            for (int i = 0; i < MapFieldMax; i++)
            {
                StreamUtil.WriteInt(os, MapFieldClear[i]);
            }
        }
    }
}
