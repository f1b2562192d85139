/*
 * Rebuilds GameForm's whole static game state from an InputStream by reading values with
 * kairo.unity.util.StreamUtil in one fixed order. The stream has no field tags, so its layout is
 * simply this sequence of reads and their widths: string, int, short, byte and long. Some sections
 * loop over the existing array lengths, while others first read a count and then loop that many
 * times. Many records are read only when a flag or kind value read just before them allows it.
 * Arrays and lookup tables that this method reads from but never fills must already be set before
 * it is called.
 */
using java.io;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Static, and it only assigns elements into existing arrays, so each array must already be
		/// allocated and large enough. Any element not read keeps the value it had before the call.
		/// If a read throws partway through, every field read before that point stays overwritten
		/// and the rest keep their old values.
		/// </summary>
		public static void Deserialize(java.io.InputStream var_is)
		{
            // The header is one string followed by seven ints. Their order must match the stream
            // exactly, because one misplaced read shifts every later value.
            SchoolName = kairo.unity.util.StreamUtil.ReadString(var_is);
            TimeDay = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GameClear = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GameSpeed = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SetDrawAlpha = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SetDrawWall = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointingDevicePower = kairo.unity.util.StreamUtil.ReadInt(var_is);
            MapFieldIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // ReportPoint
            for (int i = 0; i < ReportPoint.Length; i++)
            {
                // Each loop pass reads a pair of shorts, first ReportPoint[i] and then
                // ReportMaxPoint[i]. ReportPoint.Length sets the count for both arrays, so
                // ReportMaxPoint must be at least that long.
                ReportPoint[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                ReportMaxPoint[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // Only element [0] of rows 0 and 1 is read. Other elements of SeifukuKigae are not
            // touched.
            SeifukuKigae[0][0] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            SeifukuKigae[1][0] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            // SchoolKamokuTest
            for (int i1 = 0; i1 < SchoolKamokuTest.Length; i1++)
            {
                // The inner bound is row 0's length for every row, so each row must be at least as
                // long as row 0. A longer row keeps its trailing elements unread.
                for (int i2 = 0; i2 < SchoolKamokuTest[0].Length; i2++)
                {
                    SchoolKamokuTest[i1][i2] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                }
            }
            // SchoolSeiseki
            for (int i = 0; i < SchoolSeiseki.Length; i++)
            {
                // Shorts alternate between SchoolSeiseki and SchoolRank, and the count comes from
                // SchoolSeiseki.Length.
                SchoolSeiseki[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                SchoolRank[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            SchoolMaxRank = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SchoolZenkaiRank = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SchoolKenMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SchoolBoy = kairo.unity.util.StreamUtil.ReadInt(var_is);
            SchoolSotugyoMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // SchoolData
            for (int i = 0; i < SchoolData.Length; i++)
            {
                SchoolData[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            // Class
            for (int i = 0; i < SchoolClassMax.Length; i++)
            {
                // SchoolClassMax.Length bounds this loop, yet SchoolSeitoMax is read first in each
                // pair.
                SchoolSeitoMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                SchoolClassMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            SchoolStar = kairo.unity.util.StreamUtil.ReadByte(var_is);
            SchoolKakoNinki = kairo.unity.util.StreamUtil.ReadShort(var_is);
            for (int i = 0; i < SchoolNinki.Length; i++)
            {
                // Each entry is two shorts read into columns 0 and 1. Every SchoolNinki row
                // therefore needs at least two elements.
                SchoolNinki[i][0] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                SchoolNinki[i][1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // SenmonMax is never read here, so it must be set before the call. It also bounds the
            // BillSenmon rows further down.
            for (int i = 0; i < SenmonMax; i++)
            {
                SenmonPointList[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // CalenList
            CalenListMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // CalenListMax is read before CalenIndex and then bounds the loop. A stored count
            // larger than the calendar arrays would raise an IndexOutOfRangeException.
            CalenIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < CalenListMax; i++)
            {
                // Each calendar record is one int followed by three bytes. For example,
                // CalenListMax 2 reads int, byte, byte, byte twice.
                CalenList[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                CalenEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                CalenDay[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                CalenRest[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // GyouziMax is a single stored int and sets no loop length here.
            GyouziMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // ZyugyoList
            ZyugyoMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // ZyugyoMax is read just before these two ints. Each of the ZyugyoMax records that
            // follow is one byte and one int.
            ZyugyoZikkoIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            ZyugyoZikkoHuman = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < ZyugyoMax; i++)
            {
                ZyugyoEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                ZyugyoKaisai[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            // KadaiList
            KadaiMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // KadaiChosenMax sits between KadaiMax and the records, but only KadaiMax sets the
            // loop count.
            KadaiChosenMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < KadaiMax; i++)
            {
                KadaiEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                KadaiLevelNow[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                KadaiLevelMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // Gakuen
            GakuenMode = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GakuenTeacherMode = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < GakuenMonth.Length; i++)
            {
                // GakuenMonth.Length decides how many ints are read, so this array's size is part
                // of the stream layout.
                GakuenMonth[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            GakuenSeason = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GakuenDayTimeNow = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GakuenBillKoumon = kairo.unity.util.StreamUtil.ReadInt(var_is);
            GakuenBillTeacher = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // Kenkyuzitu
            KenkyuMode = kairo.unity.util.StreamUtil.ReadInt(var_is);
            KenkyuIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            KenkyuNow = kairo.unity.util.StreamUtil.ReadInt(var_is);
            KenkyuMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < KenkyuPoint.Length; i++)
            {
                // Two ints per pass, interleaved, with the count from KenkyuPoint.Length.
                // KenkyuZenkaiPoint must be at least that long.
                KenkyuPoint[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                KenkyuZenkaiPoint[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            // HelpTalk
            for (int i = 0; i < HelpTalk.Length; i++)
            {
                // HelpTalk, NewsTalk, EventCall and the three Event*Call arrays are each read in
                // full, with a count equal to their current lengths.
                HelpTalk[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // NewsTalk
            for (int i = 0; i < NewsTalk.Length; i++)
            {
                NewsTalk[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // EventCall
            for (int i = 0; i < EventCall.Length; i++)
            {
                EventCall[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            for (int i = 0; i < EventDayCall.Length; i++)
            {
                EventDayCall[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            for (int i = 0; i < EventMonthCall.Length; i++)
            {
                EventMonthCall[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            for (int i = 0; i < EventYearCall.Length; i++)
            {
                EventYearCall[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // EventMax comes after the EventCall arrays and does not bound the EventMode loop that
            // follows.
            EventMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // EventList
            for (int i = 0; i < EventMode.Length; i++)
            {
                // A zero EventMode is stored as the short alone. Any other value is followed by
                // two ints, so the record size depends on the data. For example, modes {0, 5} read
                // short; short, int, int.
                EventMode[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                if (EventMode[i] != 0)
                {
                    EventTemp[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    EventTemp2[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                }
            }
            // Kessan
            Shikin = kairo.unity.util.StreamUtil.ReadLong(var_is);
            // Shikin and ZenkaiShikin are the only values read as longs.
            ZenkaiShikin = kairo.unity.util.StreamUtil.ReadLong(var_is);
            // SyusiList
            for (int i1 = 0; i1 < 7; i1++)
            {
                // A fixed 7 by 2 by 3 block holds 42 ints in all, with the last index changing
                // fastest. SyusiList must be at least that size in each dimension.
                for (int i2 = 0; i2 < 2; i2++)
                {
                    for (int i3 = 0; i3 < 3; i3++)
                    {
                        SyusiList[i1][i2][i3] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    }
                }
            }
            // Map
            CameraX = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // The camera, point and pointer fields are eleven ints, read in this exact order
            // before the map size.
            CameraY = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointX = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointY = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerMode = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerTime = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerX = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerY = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerZenkaiX = kairo.unity.util.StreamUtil.ReadInt(var_is);
            PointerZenkaiY = kairo.unity.util.StreamUtil.ReadInt(var_is);
            MapMaxX = kairo.unity.util.StreamUtil.ReadInt(var_is);
            MapMaxY = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // MapMaxX and MapMaxY come from the stream just above, and the outer loop runs over X.
            // Each cell is byte, short, byte, so a 2 by 3 map reads 6 such triples with Y changing
            // fastest.
            for (int i = 0; i < MapMaxX; i++)
            {
                for (int i1 = 0; i1 < MapMaxY; i1++)
                {
                    MapIndex[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    MapData[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    MapTakasa[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                }
            }
            // KentikuList
            KentikuMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < KentikuMax; i++)
            {
                // Each Kentiku record is byte, byte, short and three ints, repeated KentikuMax
                // times.
                KentikuEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                KentikuBillMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                KentikuNumber[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                KentikuRieki[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                KentikuSyukaku[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                KentikuUse[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
            }
            // BillList
            BillMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            BillIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // BillMax sets the loop count. A bill whose enabled byte is 0 takes up just that one
            // byte, and its other fields keep their old values.
            for (int i = 0; i < BillMax; i++)
            {
                BillEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                if (BillEnabled[i] > 0)
                {
                    // BillName is the only string in a bill record. The fields after it must be
                    // read in exactly this order and width.
                    BillName[i] = kairo.unity.util.StreamUtil.ReadString(var_is);
                    BillPointX[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillPointY[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillTime[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    BillRieki[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    BillNumber[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillKentiku[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillObjec[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillInNow[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillInMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillKouzi[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillWaitMax[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillRaikyaku[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillKadai[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillMast[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    BillPlusObjecMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    // BillPlusObjecMax[i] was read just above and gives the number of shorts. A
                    // value of 3 reads three shorts into columns 0 to 2.
                    for (int i1 = 0; i1 < BillPlusObjecMax[i]; i1++)
                    {
                        BillPlusObjec[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    }
                    for (int i1 = 0; i1 < SenmonMax; i1++)
                    {
                        BillSenmon[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                    BillGraph[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillSeichoNow[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillSeichoMax[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillDayTeacher[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillClass[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillGoBack[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    BillKaburi[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    // The bill's Kentiku index selects entries in KentikuSeichoMax, KentikuMode
                    // and KentikuPoint. None of these are read by this method, so they must be set
                    // before the call or the optional blocks will be misread.
                    if (KentikuSeichoMax[BillKentiku[i]][0] > 0)
                    {
                        // Row 0's length gives the count for every bill, so each
                        // BillPlantKakoIndex and BillPlantKakoNedan row must be at least that
                        // long. Each pass reads one byte and one int.
                        for (int i1 = 0; i1 < BillPlantKakoIndex[0].Length; i1++)
                        {
                            BillPlantKakoIndex[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                            BillPlantKakoNedan[i][i1] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                        }
                        BillPlantStep[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        BillPlantIndex[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        BillPlantTime[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                        BillPlantNedan[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                        BillPlantMost[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    }
                    // The list of humans is present only when KentikuMode is 1 or KentikuPoint is
                    // 11. BillInMax[i] gives its length, so 4 reads four shorts.
                    if (KentikuMode[BillKentiku[i]] == 1 || KentikuPoint[BillKentiku[i]] == 11)
                    {
                        for (int i1 = 0; i1 < BillInMax[i]; i1++)
                        {
                            BillHuman[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                        }
                    }
                }
            }
            // KentikuEnabled.Length bounds this loop rather than KentikuMax, so the full array
            // length of bytes is read no matter how many Kentiku records came before.
            for (int i = 0; i < KentikuEnabled.Length; i++)
            {
                KaishaPListNew[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // PlantList
            PlantMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < PlantMax; i++)
            {
                PlantEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // DreamList
            DreamMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < DreamMax; i++)
            {
                DreamEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                // A DreamList record is one byte and two shorts.
                DreamOB[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                DreamZyumin[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
            }
            // OfferList
            OfferMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < OfferMax; i++)
            {
                OfferEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // SisterList
            SisterMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // The SisterGo fields are read after SisterMax and before the per-sister loop. Each of
            // the SisterMax records is then two bytes.
            SisterGoDayNow = kairo.unity.util.StreamUtil.ReadByte(var_is);
            SisterGoDayMax = kairo.unity.util.StreamUtil.ReadByte(var_is);
            SisterGoIndex = kairo.unity.util.StreamUtil.ReadByte(var_is);
            SisterGoHuman = kairo.unity.util.StreamUtil.ReadShort(var_is);
            SisterGoRndm100 = kairo.unity.util.StreamUtil.ReadByte(var_is);
            for (int i = 0; i < SisterMax; i++)
            {
                SisterEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                SisterStarNow[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            }
            // ZyuminList
            ZyuminMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // Only slot 0 of ZyuminName, ZyuminFace, ZyuminBody and ZyuminSeibetu is read, once,
            // ahead of the per-Zyumin records.
            ZyuminName[0] = kairo.unity.util.StreamUtil.ReadString(var_is);
            ZyuminFace[0] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            ZyuminBody[0] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            ZyuminSeibetu[0] = kairo.unity.util.StreamUtil.ReadByte(var_is);
            for (int i = 0; i < ZyuminMax; i++)
            {
                ZyuminEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                ZyuminHuman[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                ZyuminZikkaDream[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                ZyuminNextYear[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                // ZyuminSeikakuLevel[i].Length gives the count of byte and short pairs for this
                // entry. The matching ZyuminSeikakuNow row must be at least that long.
                for (int i1 = 0; i1 < ZyuminSeikakuLevel[i].Length; i1++)
                {
                    ZyuminSeikakuLevel[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    ZyuminSeikakuNow[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                }
                ZyuminKyuyo[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                ZyuminSyurui[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                // Only a ZyuminSyurui of 0 carries the ZenkaiZyuni and TestTen bytes. Any other
                // value goes straight to the Kamoku pairs.
                if (ZyuminSyurui[i] == 0)
                {
                    for (int i1 = 0; i1 < ZyuminZenkaiZyuni[i].Length; i1++)
                    {
                        ZyuminZenkaiZyuni[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                    for (int i1 = 0; i1 < ZyuminTestTen[i].Length; i1++)
                    {
                        ZyuminTestTen[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                }
                for (int i1 = 0; i1 < ZyuminKamokuNow[i].Length; i1++)
                {
                    // Row lengths of ZyuminKamokuNow set the count here, so ZyuminKamokuUp rows
                    // must be at least as long.
                    ZyuminKamokuNow[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ZyuminKamokuUp[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                }
            }
            // MeetList
            for (int i = 0; i < MeetEnabled.Length; i++)
            {
                // MeetEnabled.Length bounds this loop, so every slot takes at least one byte. A
                // slot whose byte is 0 reads nothing more.
                MeetEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                if (MeetEnabled[i] > 0)
                {
                    MeetMode[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetTime[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetFirstTime[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetHumanNow[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetHumanMax[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    // MeetHumanMax[i] is read just above and gives the number of short pairs in
                    // this meet's lists.
                    for (int i1 = 0; i1 < MeetHumanMax[i]; i1++)
                    {
                        MeetHumanNowList[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                        MeetHumanMaxList[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    }
                    MeetPointX[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetPointY[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    MeetNextKigae[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                }
            }
            // HumanList
            HumanMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            HumanIndex = kairo.unity.util.StreamUtil.ReadInt(var_is);
            // HumanMax and HumanIndex are ints. Each human slot starts with an enabled byte, and a
            // zero byte ends that slot's record.
            for (int i = 0; i < HumanMax; i++)
            {
                HumanEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                if (HumanEnabled[i] > 0)
                {
                    HumanDegree[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanWalkLong[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanGoalLong[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanTime[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    HumanStop[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanAnime[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanTempAnime[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanFriendMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanGoTime[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanHome[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanBill[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanGoKentiku[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanNextFuki[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanMode[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanBackTime[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanStudyLock[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanFireNow[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanChokin[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    HumanBillWaitCount[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanBillMax[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanZyumin[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanFace[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanKigae[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanSisterDay[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanSisterIndex[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanZatudanMode[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanZatudanTime[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanZatudanHuman[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanObjec[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanTanka[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    // The lengths of the HumanByte, HumanData, HumanDayAction and HumanMonthAction
                    // rows decide how many values follow, so those row sizes are part of the
                    // layout.
                    for (int i1 = 0; i1 < HumanByte[i].Length; i1++)
                    {
                        HumanByte[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                    for (int i1 = 0; i1 < HumanData[i].Length; i1++)
                    {
                        HumanData[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    }
                    for (int i1 = 0; i1 < HumanDayAction[i].Length; i1++)
                    {
                        HumanDayAction[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                    for (int i1 = 0; i1 < HumanMonthAction[i].Length; i1++)
                    {
                        HumanMonthAction[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                    HumanStatus[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanZisyuMode[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanBenkyo[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanUndo[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanMeetHost[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanGoMeet[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanMeetWait[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanSyurui[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanPNow[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanNarabuLock[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanNarabuIndex[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanNarabuDirec[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanNarabuNon[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanLastPX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanLastPY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanPMax[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    // HumanPMax[i] gives the number of (HumanPX, HumanPY) int pairs. For example,
                    // 2 reads four ints.
                    for (int i1 = 0; i1 < HumanPMax[i]; i1++)
                    {
                        HumanPX[i][i1] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                        HumanPY[i][i1] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    }
                    HumanZX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanZY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    HumanClass[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    HumanRoadCancel[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                    HumanNinki[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    // Only a HumanSyurui of 0 adds these five trailing fields. For other kinds,
                    // the record ends after HumanNinki.
                    if (HumanEnabled[i] > 0 && HumanSyurui[i] == 0)
                    {
                        HumanDream[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        HumanZenkaiDreamDay[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        HumanType[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        HumanRndm100[i] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                        HumanGokakuDream[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    }
                }
            }
            // Friend
            for (int i = 0; i < HumanMax; i++)
            {
                // This pass relies on HumanEnabled and HumanSyurui from the loop above, so it must
                // come after it. One byte is read for each ordered pair of different qualifying
                // humans. With HumanMax 3 and only humans 0 and 2 qualifying, it reads [0][2] and
                // then [2][0]. Pairs involving any other slot keep their old values.
                if (HumanEnabled[i] > 0 && HumanSyurui[i] == 0)
                {
                    for (int i1 = 0; i1 < HumanMax; i1++)
                    {
                        if (i != i1 && HumanEnabled[i1] > 0 && HumanSyurui[i1] == 0)
                        {
                            HumanFriend[i][i1] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                        }
                    }
                }
            }
            // ObjecList
            ObjecMax = kairo.unity.util.StreamUtil.ReadInt(var_is);
            for (int i = 0; i < ObjecMax; i++)
            {
                // ObjecMax sets the count. A disabled object takes up only its enabled byte.
                ObjecEnabled[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                if (ObjecEnabled[i] > 0)
                {
                    ObjecHuman[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecSyurui[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    ObjecKentiku[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecBill[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecCX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecCY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecTX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecTY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecWX[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecWY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecSY[i] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                    ObjecVisible[i] = kairo.unity.util.StreamUtil.ReadByte(var_is);
                    // ObjecFukidasiTime[i].Length sets the number of slots. A slot whose time is 0
                    // or less is one short, and any other slot adds a short and an int.
                    for (int i1 = 0; i1 < ObjecFukidasiTime[i].Length; i1++)
                    {
                        ObjecFukidasiTime[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                        if (ObjecFukidasiTime[i][i1] > 0)
                        {
                            ObjecFukidasiIndex[i][i1] = kairo.unity.util.StreamUtil.ReadShort(var_is);
                            ObjecFukidasiPlus[i][i1] = kairo.unity.util.StreamUtil.ReadInt(var_is);
                        }
                    }
                }
            }
            // Logs only after every read has finished and only when Config.PRINT is set, so a
            // partial load never writes this message.
            if (kairo.common.cfg.Config.PRINT)
            {
                kairo.unity.util.Log.Info("ゲームのセーブデータの読み込み完了", null);
            }
        }
	}
}
