/*
 * Writes the school simulation's whole play state, held in static fields of GameForm, to an output
 * stream in one fixed order, and reads a separate system block of record names, unlock flags,
 * building levels and map-field clear states back into static fields. Serialize writes scalars
 * first, then fixed arrays, calendar, lessons, tasks, events and money, then map cells, building
 * types, bills, residents, meetings, humans, friendships and objects. Any reader must consume the
 * same widths (byte, short, int, long, string) in the same order and apply the same conditions.
 * Serialize uses SenmonMax as a count for professional-point and per-bill lists, and KentikuMax
 * for building types. Deserialize_sys assigns both, so it affects how many of those values a later
 * Serialize writes.
 */
using System;
using UnityEngine;
using kairo.common.cfg;
using kairo.unity.util;

namespace form
{
	public partial class GameForm : MyFormBase
	{
        // セーブデータの作成
        public static void Serialize(java.io.OutputStream os)
        {
            // 学校名
            StreamUtil.WriteString(os, SchoolName);
            // 経過日数(４年)
            StreamUtil.WriteInt(os, TimeDay);
            // クリアフラグ
            StreamUtil.WriteInt(os, GameClear);
            // スピード(0=速い　1=普通　2=遅い)
            StreamUtil.WriteInt(os, GameSpeed);
            // 設定の透明度になるか
            StreamUtil.WriteInt(os, SetDrawAlpha);
            // 設定の壁を表示するかどうか
            StreamUtil.WriteInt(os, SetDrawWall);
            // 設定のポインティングデバイスを表示するかどうか
            StreamUtil.WriteInt(os, PointingDevicePower);
            // フィールドのインデックス
            StreamUtil.WriteInt(os, MapFieldIndex);
            // 評価
            for (int i = 0; i < ReportPoint.Length; i++)
            {
                // 見た目の
                StreamUtil.WriteShort(os, ReportPoint[i]);
                // 見た目のマックス
                StreamUtil.WriteShort(os, ReportMaxPoint[i]);
            }
            // 制服の変更
            // 男性
            StreamUtil.WriteByte(os, SeifukuKigae[0][0]);
            // 女性
            StreamUtil.WriteByte(os, SeifukuKigae[1][0]);
            // テスト科目選択
            for (int i = 0; i < SchoolKamokuTest.Length; i++)
            {
                // Every row writes SchoolKamokuTest[0].Length short values, so the block holds row
                // count times that length, with row i finished before row i+1.
                for (int f = 0; f < SchoolKamokuTest[0].Length; f++)
                {
                    StreamUtil.WriteShort(os, SchoolKamokuTest[i][f]);
                }
            }
            // 成績について
            for (int i = 0; i < SchoolSeiseki.Length; i++)
            {
                // 成績
                StreamUtil.WriteShort(os, SchoolSeiseki[i]);
                // 順位
                StreamUtil.WriteShort(os, SchoolRank[i]);
            }
            // 最大学年
            StreamUtil.WriteInt(os, SchoolMaxRank);
            // 前回までの学年
            StreamUtil.WriteInt(os, SchoolZenkaiRank);
            // 県応募可能状態
            StreamUtil.WriteInt(os, SchoolKenMax);
            // 男子生徒の数
            StreamUtil.WriteInt(os, SchoolBoy);
            // 今年の卒業者数
            StreamUtil.WriteInt(os, SchoolSotugyoMax);
            // 各学校の獲得結果
            for (int i = 0; i < SchoolData.Length; i++)
            {
                // No count precedes SchoolData, so a reader must already hold an array of the same
                // length to know where this block ends.
                StreamUtil.WriteInt(os, SchoolData[i]);
            }
            // 生徒数と1クラスの人数
            for (int i = 0; i < SchoolClassMax.Length; i++)
            {
                // SchoolSeitoMax and SchoolClassMax are interleaved per index, one byte each. The
                // bound comes from SchoolClassMax.Length, so SchoolSeitoMax must be at least that
                // long.
                StreamUtil.WriteByte(os, SchoolSeitoMax[i]);
                StreamUtil.WriteByte(os, SchoolClassMax[i]);
            }
            // 学校選択星
            StreamUtil.WriteByte(os, SchoolStar);
            // 去年の人気
            StreamUtil.WriteShort(os, SchoolKakoNinki);
            // 人気度
            for (int i = 0; i < SchoolNinki.Length; i++)
            {
                // Only columns 0 and 1 of each SchoolNinki row are saved, as two shorts per row.
                StreamUtil.WriteShort(os, SchoolNinki[i][0]);
                StreamUtil.WriteShort(os, SchoolNinki[i][1]);
            }
            // 専門性点数リスト
            for (int i = 0; i < SenmonMax; i++)
            {
                // SenmonMax is not written anywhere in this stream. The number of points saved
                // here is whatever SenmonMax holds at save time, the same value Deserialize_sys
                // loads.
                StreamUtil.WriteShort(os, SenmonPointList[i]);
            }
            // カレンダー
            StreamUtil.WriteInt(os, CalenListMax);
            // 現在の表示インデックス
            StreamUtil.WriteInt(os, CalenIndex);
            // CalenListMax, written two values earlier, is the count for this loop. Each entry is
            // one int followed by three bytes: enabled, day and rest.
            for (int i = 0; i < CalenListMax; i++)
            {
                StreamUtil.WriteInt(os, CalenList[i]);
                StreamUtil.WriteByte(os, CalenEnabled[i]);
                StreamUtil.WriteByte(os, CalenDay[i]);
                StreamUtil.WriteByte(os, CalenRest[i]);
            }
            // 業前マックス
            StreamUtil.WriteInt(os, GyouziMax);
            // 授業マックス
            StreamUtil.WriteInt(os, ZyugyoMax);
            // 授業を行う予定
            StreamUtil.WriteInt(os, ZyugyoZikkoIndex);
            // 授業を行う教頭先生
            StreamUtil.WriteInt(os, ZyugyoZikkoHuman);
            // ZyugyoMax was written just above, ahead of the index and teacher values, so a reader
            // learns the count before it reaches these pairs of enabled byte and held int.
            for (int i = 0; i < ZyugyoMax; i++)
            {
                StreamUtil.WriteByte(os, ZyugyoEnabled[i]);
                StreamUtil.WriteInt(os, ZyugyoKaisai[i]);
            }
            // 課題マックス
            StreamUtil.WriteInt(os, KadaiMax);
            // 課題を与えたマックス
            StreamUtil.WriteInt(os, KadaiChosenMax);
            // KadaiMax is the loop count. KadaiChosenMax is saved only as a plain value and does
            // not decide how many entries follow.
            for (int i = 0; i < KadaiMax; i++)
            {
                StreamUtil.WriteByte(os, KadaiEnabled[i]);
                StreamUtil.WriteByte(os, KadaiLevelNow[i]);
                StreamUtil.WriteByte(os, KadaiLevelMax[i]);
            }
            // 学園祭モード
            StreamUtil.WriteInt(os, GakuenMode);
            // 授業後に先生が行うモード
            StreamUtil.WriteInt(os, GakuenTeacherMode);
            // 学園祭月
            for (int i = 0; i < GakuenMonth.Length; i++)
            {
                // GakuenMonth is saved by its full array length with no count in front.
                StreamUtil.WriteInt(os, GakuenMonth[i]);
            }
            // 学園祭の季節
            StreamUtil.WriteInt(os, GakuenSeason);
            // 学園祭時順
            StreamUtil.WriteInt(os, GakuenDayTimeNow);
            // 学園祭立て看板
            StreamUtil.WriteInt(os, GakuenBillKoumon);
            // The sign-board values are two separate ints, gate first and teacher second, and
            // their order must match on read.
            StreamUtil.WriteInt(os, GakuenBillTeacher);
            // 研究発表会モード（九月）
            StreamUtil.WriteInt(os, KenkyuMode);
            // 研究発表会のインデックス
            StreamUtil.WriteInt(os, KenkyuIndex);
            // 研究発表会テープ
            StreamUtil.WriteInt(os, KenkyuNow);
            // KenkyuNow and KenkyuMax are plain values here and do not control any loop.
            StreamUtil.WriteInt(os, KenkyuMax);
            // 研究発表会点数
            for (int i = 0; i < KenkyuPoint.Length; i++)
            {
                // The current and previous presentation points are interleaved per index as int
                // pairs, rather than written as two separate arrays.
                StreamUtil.WriteInt(os, KenkyuPoint[i]);
                // 前回の点数
                StreamUtil.WriteInt(os, KenkyuZenkaiPoint[i]);
            }
            // おてつだいモードになった情報
            for (int i = 0; i < HelpTalk.Length; i++)
            {
                // HelpTalk shorts are written by array length, with the NewsTalk block following
                // directly afterwards.
                StreamUtil.WriteShort(os, HelpTalk[i]);
            }
            // ニュースモードになった情報
            for (int i = 0; i < NewsTalk.Length; i++)
            {
                StreamUtil.WriteShort(os, NewsTalk[i]);
            }
            // EventCall
            for (int i = 0; i < EventCall.Length; i++)
            {
                // EventCall
                StreamUtil.WriteInt(os, EventCall[i]);
            }
            // The event call arrays are written one after another, each complete before the next:
            // all EventCall ints, then all day, month and year bytes.
            for (int i = 0; i < EventDayCall.Length; i++)
            {
                // EventDayCall
                StreamUtil.WriteByte(os, EventDayCall[i]);
            }
            for (int i = 0; i < EventMonthCall.Length; i++)
            {
                // EventMonthCall
                StreamUtil.WriteByte(os, EventMonthCall[i]);
            }
            for (int i = 0; i < EventYearCall.Length; i++)
            {
                // EventYearCall
                StreamUtil.WriteByte(os, EventYearCall[i]);
            }
            // EventMax
            StreamUtil.WriteInt(os, EventMax);
            // EventMode
            for (int i = 0; i < EventMode.Length; i++)
            {
                // The loop runs over EventMode.Length, not EventMax. Each mode is a short, and
                // only a nonzero mode adds two ints from EventTemp and EventTemp2. For example,
                // modes {0, 3} produce short, short, int, int.
                StreamUtil.WriteShort(os, EventMode[i]);
                if (EventMode[i] != 0)
                {
                    StreamUtil.WriteInt(os, EventTemp[i]);
                    StreamUtil.WriteInt(os, EventTemp2[i]);
                }
            }
            // 資金
            StreamUtil.WriteLong(os, Shikin);
            // Current and previous funds are both written as longs.
            StreamUtil.WriteLong(os, ZenkaiShikin);
            // 週間リスト
            for (int f = 0; f < 7; f++)
            {
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        // SyusiList always contributes 7 × 2 × 3 = 42 ints, with f outermost and j
                        // innermost. For example, SyusiList[0][1][2] is the sixth int of the
                        // block.
                        StreamUtil.WriteInt(os, SyusiList[f][i][j]);
                    }
                }
            }
            // カメラの位置
            StreamUtil.WriteInt(os, CameraX);
            // Camera and point coordinates follow in X, Y, X, Y order.
            StreamUtil.WriteInt(os, CameraY);
            StreamUtil.WriteInt(os, PointX);
            StreamUtil.WriteInt(os, PointY);
            // ポインター
            StreamUtil.WriteInt(os, PointerMode);
            // The pointer block is seven ints: mode, index, time, current X/Y, then previous X/Y.
            StreamUtil.WriteInt(os, PointerIndex);
            StreamUtil.WriteInt(os, PointerTime);
            StreamUtil.WriteInt(os, PointerX);
            StreamUtil.WriteInt(os, PointerY);
            StreamUtil.WriteInt(os, PointerZenkaiX);
            StreamUtil.WriteInt(os, PointerZenkaiY);
            // マップインデックス
            StreamUtil.WriteInt(os, MapMaxX);
            StreamUtil.WriteInt(os, MapMaxY);
            // Both map sizes are written before the cells. The cells are walked with X outer and Y
            // inner, each as byte index, short data and byte height. For MapMaxX = 2 and MapMaxY =
            // 3, six cells follow, all three of column 0 first.
            for (int i = 0; i < MapMaxX; i++)
            {
                for (int f = 0; f < MapMaxY; f++)
                {
                    StreamUtil.WriteByte(os, MapIndex[i][f]);
                    StreamUtil.WriteShort(os, MapData[i][f]);
                    StreamUtil.WriteByte(os, MapTakasa[i][f]);
                }
            }
            StreamUtil.WriteInt(os, KentikuMax);
            // Each building type writes six values: two bytes, one short and three ints, for
            // KentikuMax entries.
            for (int i = 0; i < KentikuMax; i++)
            {
                StreamUtil.WriteByte(os, KentikuEnabled[i]);
                StreamUtil.WriteByte(os, KentikuBillMax[i]);
                StreamUtil.WriteShort(os, KentikuNumber[i]);
                StreamUtil.WriteInt(os, KentikuRieki[i]);
                StreamUtil.WriteInt(os, KentikuSyukaku[i]);
                StreamUtil.WriteInt(os, KentikuUse[i]);
            }
            StreamUtil.WriteInt(os, BillMax);
            StreamUtil.WriteInt(os, BillIndex);
            // BillMax is the count. BillIndex is saved alongside it but does not bound the loop.
            for (int i = 0; i < BillMax; i++)
            {
                StreamUtil.WriteByte(os, BillEnabled[i]);
                // A bill whose enabled byte is zero or negative is saved as that single byte. Its
                // other fields are skipped entirely, and a reader must test the same byte before
                // reading more.
                if (BillEnabled[i] > 0)
                {
                    StreamUtil.WriteString(os, BillName[i]);
                    // Bill positions are stored as bytes, while several counters below use short
                    // or int.
                    StreamUtil.WriteByte(os, BillPointX[i]);
                    StreamUtil.WriteByte(os, BillPointY[i]);
                    StreamUtil.WriteInt(os, BillTime[i]);
                    StreamUtil.WriteInt(os, BillRieki[i]);
                    StreamUtil.WriteShort(os, BillNumber[i]);
                    StreamUtil.WriteShort(os, BillKentiku[i]);
                    StreamUtil.WriteShort(os, BillObjec[i]);
                    StreamUtil.WriteByte(os, BillInNow[i]);
                    StreamUtil.WriteByte(os, BillInMax[i]);
                    StreamUtil.WriteByte(os, BillKouzi[i]);
                    StreamUtil.WriteShort(os, BillWaitMax[i]);
                    StreamUtil.WriteShort(os, BillRaikyaku[i]);
                    StreamUtil.WriteByte(os, BillKadai[i]);
                    StreamUtil.WriteByte(os, BillMast[i]);
                    StreamUtil.WriteByte(os, BillPlusObjecMax[i]);
                    // BillPlusObjecMax[i] was written just before this loop, so it tells the
                    // reader how many shorts follow for this bill.
                    for (int j = 0; j < BillPlusObjecMax[i]; j++)
                    {
                        StreamUtil.WriteShort(os, BillPlusObjec[i][j]);
                    }
                    // Every enabled bill carries exactly SenmonMax professional bytes, taken from
                    // the current global count.
                    for (int j = 0; j < SenmonMax; j++)
                    {
                        StreamUtil.WriteByte(os, BillSenmon[i][j]);
                    }
                    // These six shorts and the following overlap byte are written for every
                    // enabled bill, before any of the building-type dependent blocks.
                    StreamUtil.WriteShort(os, BillGraph[i]);
                    StreamUtil.WriteShort(os, BillSeichoNow[i]);
                    StreamUtil.WriteShort(os, BillSeichoMax[i]);
                    StreamUtil.WriteShort(os, BillDayTeacher[i]);
                    StreamUtil.WriteShort(os, BillClass[i]);
                    StreamUtil.WriteShort(os, BillGoBack[i]);
                    StreamUtil.WriteByte(os, BillKaburi[i]);
                    // 栽培
                    if (KentikuSeichoMax[BillKentiku[i]][0] > 0)
                    {
                        // 栽培種類
                        for (int j = 0; j < BillPlantKakoIndex[0].Length; j++)
                        {
                            // This block appears only when KentikuSeichoMax for the bill's
                            // building type has a positive first entry. That table is not in the
                            // stream, so the reader needs the same table to know whether these
                            // plant fields follow. Each bill writes BillPlantKakoIndex[0].Length
                            // pairs of byte index and int price.
                            StreamUtil.WriteByte(os, BillPlantKakoIndex[i][j]);
                            StreamUtil.WriteInt(os, BillPlantKakoNedan[i][j]);
                        }
                        // After the past-plant pairs come step, index, time, price and best price,
                        // in byte, byte, short, int, int widths.
                        StreamUtil.WriteByte(os, BillPlantStep[i]);
                        StreamUtil.WriteByte(os, BillPlantIndex[i]);
                        StreamUtil.WriteShort(os, BillPlantTime[i]);
                        StreamUtil.WriteInt(os, BillPlantNedan[i]);
                        StreamUtil.WriteInt(os, BillPlantMost[i]);
                    }
                    // Occupant humans are saved only for building types whose mode is 1 or whose
                    // point value is 11. The count is BillInMax[i], already written above as a
                    // byte.
                    if (KentikuMode[BillKentiku[i]] == 1 || KentikuPoint[BillKentiku[i]] == 11)
                    {
                        for (int j = 0; j < BillInMax[i]; j++)
                        {
                            StreamUtil.WriteShort(os, BillHuman[i][j]);
                        }
                    }
                }
            }
            // The loop bound is KentikuEnabled.Length rather than KentikuMax, so every slot of
            // that array length is written regardless of the saved building count.
            for (int i = 0; i < KentikuEnabled.Length; i++)
            {
                StreamUtil.WriteByte(os, KaishaPListNew[i]);
            }
            // PlantMax, DreamMax and OfferMax are each written right before the entries they
            // count.
            StreamUtil.WriteInt(os, PlantMax);
            for (int i = 0; i < PlantMax; i++)
            {
                StreamUtil.WriteByte(os, PlantEnabled[i]);
            }
            StreamUtil.WriteInt(os, DreamMax);
            for (int i = 0; i < DreamMax; i++)
            {
                StreamUtil.WriteByte(os, DreamEnabled[i]);
                StreamUtil.WriteShort(os, DreamOB[i]);
                StreamUtil.WriteShort(os, DreamZyumin[i]);
            }
            StreamUtil.WriteInt(os, OfferMax);
            for (int i = 0; i < OfferMax; i++)
            {
                StreamUtil.WriteByte(os, OfferEnabled[i]);
            }
            // 妹モード
            StreamUtil.WriteInt(os, SisterMax);
            // The five sister-visit scalars come after SisterMax and before the per-sister pairs,
            // so SisterMax is known before the loop that uses it.
            StreamUtil.WriteByte(os, SisterGoDayNow);
            StreamUtil.WriteByte(os, SisterGoDayMax);
            StreamUtil.WriteByte(os, SisterGoIndex);
            StreamUtil.WriteShort(os, SisterGoHuman);
            StreamUtil.WriteByte(os, SisterGoRndm100);
            for (int i = 0; i < SisterMax; i++)
            {
                StreamUtil.WriteByte(os, SisterEnabled[i]);
                StreamUtil.WriteByte(os, SisterStarNow[i]);
            }
            // 住民の画像の生成
            StreamUtil.WriteInt(os, ZyuminMax);
            // Only entry 0 of name, face, body and sex is saved, once and before the loop, not per
            // resident.
            StreamUtil.WriteString(os, ZyuminName[0]);
            StreamUtil.WriteByte(os, ZyuminFace[0]);
            StreamUtil.WriteByte(os, ZyuminBody[0]);
            StreamUtil.WriteByte(os, ZyuminSeibetu[0]);
            for (int i = 0; i < ZyuminMax; i++)
            {
                StreamUtil.WriteByte(os, ZyuminEnabled[i]);
                StreamUtil.WriteByte(os, ZyuminHuman[i]);
                StreamUtil.WriteByte(os, ZyuminZikkaDream[i]);
                StreamUtil.WriteByte(os, ZyuminNextYear[i]);
                // Personality level bytes and current shorts are paired per column, using each
                // resident's own row length.
                for (int j = 0; j < ZyuminSeikakuLevel[i].Length; j++)
                {
                    StreamUtil.WriteByte(os, ZyuminSeikakuLevel[i][j]);
                    StreamUtil.WriteShort(os, ZyuminSeikakuNow[i][j]);
                }
                StreamUtil.WriteInt(os, ZyuminKyuyo[i]);
                StreamUtil.WriteByte(os, ZyuminSyurui[i]);
                // Only residents whose ZyuminSyurui byte is 0 carry previous-rank and test-score
                // bytes. The byte written just before tells the reader whether to expect them.
                if (ZyuminSyurui[i] == 0)
                {
                    for (int j = 0; j < ZyuminZenkaiZyuni[i].Length; j++)
                    {
                        StreamUtil.WriteByte(os, ZyuminZenkaiZyuni[i][j]);
                    }
                    for (int j = 0; j < ZyuminTestTen[i].Length; j++)
                    {
                        StreamUtil.WriteByte(os, ZyuminTestTen[i][j]);
                    }
                }
                // Subject current and gain values are saved as short pairs for every resident,
                // whatever their type.
                for (int j = 0; j < ZyuminKamokuNow[i].Length; j++)
                {
                    StreamUtil.WriteShort(os, ZyuminKamokuNow[i][j]);
                    StreamUtil.WriteShort(os, ZyuminKamokuUp[i][j]);
                }
            }
            // 会合の情報
            for (int i = 0; i < MeetEnabled.Length; i++)
            {
                StreamUtil.WriteByte(os, MeetEnabled[i]);
                // A meeting with enabled byte at or below zero is saved as that byte only.
                if (MeetEnabled[i] > 0)
                {
                    StreamUtil.WriteInt(os, MeetMode[i]);
                    StreamUtil.WriteInt(os, MeetTime[i]);
                    StreamUtil.WriteInt(os, MeetFirstTime[i]);
                    StreamUtil.WriteInt(os, MeetHumanNow[i]);
                    StreamUtil.WriteInt(os, MeetHumanMax[i]);
                    // MeetHumanMax[i] is written just before this loop and gives the number of
                    // short pairs that follow.
                    for (int j = 0; j < MeetHumanMax[i]; j++)
                    {
                        StreamUtil.WriteShort(os, MeetHumanNowList[i][j]);
                        StreamUtil.WriteShort(os, MeetHumanMaxList[i][j]);
                    }
                    StreamUtil.WriteInt(os, MeetPointX[i]);
                    StreamUtil.WriteInt(os, MeetPointY[i]);
                    StreamUtil.WriteInt(os, MeetNextKigae[i]);
                }
            }
            // 人間の情報
            StreamUtil.WriteInt(os, HumanMax);
            // HumanMax bounds the human loop. HumanIndex is saved as a plain value.
            StreamUtil.WriteInt(os, HumanIndex);
            for (int i = 0; i < HumanMax; i++)
            {
                StreamUtil.WriteByte(os, HumanEnabled[i]);
                // Disabled humans are one byte. Enabled humans write a long fixed run of fields in
                // this exact sequence.
                if (HumanEnabled[i] > 0)
                {
                    StreamUtil.WriteShort(os, HumanDegree[i]);
                    StreamUtil.WriteShort(os, HumanWalkLong[i]);
                    StreamUtil.WriteShort(os, HumanGoalLong[i]);
                    StreamUtil.WriteInt(os, HumanTime[i]);
                    StreamUtil.WriteShort(os, HumanStop[i]);
                    StreamUtil.WriteByte(os, HumanAnime[i]);
                    StreamUtil.WriteByte(os, HumanTempAnime[i]);
                    StreamUtil.WriteByte(os, HumanFriendMax[i]);
                    StreamUtil.WriteByte(os, HumanGoTime[i]);
                    StreamUtil.WriteShort(os, HumanX[i]);
                    StreamUtil.WriteShort(os, HumanY[i]);
                    StreamUtil.WriteShort(os, HumanHome[i]);
                    StreamUtil.WriteShort(os, HumanBill[i]);
                    StreamUtil.WriteShort(os, HumanGoKentiku[i]);
                    StreamUtil.WriteShort(os, HumanNextFuki[i]);
                    StreamUtil.WriteByte(os, HumanMode[i]);
                    StreamUtil.WriteShort(os, HumanBackTime[i]);
                    StreamUtil.WriteByte(os, HumanStudyLock[i]);
                    StreamUtil.WriteByte(os, HumanFireNow[i]);
                    StreamUtil.WriteInt(os, HumanChokin[i]);
                    StreamUtil.WriteByte(os, HumanBillWaitCount[i]);
                    StreamUtil.WriteShort(os, HumanBillMax[i]);
                    StreamUtil.WriteShort(os, HumanZyumin[i]);
                    StreamUtil.WriteByte(os, HumanFace[i]);
                    StreamUtil.WriteByte(os, HumanKigae[i]);
                    StreamUtil.WriteByte(os, HumanSisterDay[i]);
                    StreamUtil.WriteByte(os, HumanSisterIndex[i]);
                    StreamUtil.WriteByte(os, HumanZatudanMode[i]);
                    StreamUtil.WriteShort(os, HumanZatudanTime[i]);
                    StreamUtil.WriteShort(os, HumanZatudanHuman[i]);
                    StreamUtil.WriteShort(os, HumanObjec[i]);
                    StreamUtil.WriteInt(os, HumanTanka[i]);
                    // These four per-human arrays have no count in the stream. Their lengths come
                    // from each human's arrays at save time, and the byte, short, byte, byte
                    // widths must be mirrored on read.
                    for (int j = 0; j < HumanByte[i].Length; j++)
                    {
                        StreamUtil.WriteByte(os, HumanByte[i][j]);
                    }
                    for (int j = 0; j < HumanData[i].Length; j++)
                    {
                        StreamUtil.WriteShort(os, HumanData[i][j]);
                    }
                    for (int j = 0; j < HumanDayAction[i].Length; j++)
                    {
                        StreamUtil.WriteByte(os, HumanDayAction[i][j]);
                    }
                    for (int j = 0; j < HumanMonthAction[i].Length; j++)
                    {
                        StreamUtil.WriteByte(os, HumanMonthAction[i][j]);
                    }
                    StreamUtil.WriteByte(os, HumanStatus[i]);
                    StreamUtil.WriteByte(os, HumanZisyuMode[i]);
                    StreamUtil.WriteShort(os, HumanBenkyo[i]);
                    StreamUtil.WriteShort(os, HumanUndo[i]);
                    // 会合
                    StreamUtil.WriteByte(os, HumanMeetHost[i]);
                    StreamUtil.WriteShort(os, HumanGoMeet[i]);
                    StreamUtil.WriteShort(os, HumanMeetWait[i]);
                    // 仕事
                    StreamUtil.WriteByte(os, HumanSyurui[i]);
                    // 人間のパネルの位置
                    StreamUtil.WriteByte(os, HumanPNow[i]);
                    // 並ぶロック
                    StreamUtil.WriteByte(os, HumanNarabuLock[i]);
                    // どの人間の後ろに並んだのかのインデックス
                    StreamUtil.WriteShort(os, HumanNarabuIndex[i]);
                    // どの方向に並んでいるのかのインデックス
                    StreamUtil.WriteByte(os, HumanNarabuDirec[i]);
                    // 近くに人がいないときの待機
                    StreamUtil.WriteByte(os, HumanNarabuNon[i]);
                    // パネルのリセットの為の場所の保存
                    StreamUtil.WriteShort(os, HumanLastPX[i]);
                    StreamUtil.WriteShort(os, HumanLastPY[i]);
                    // パネルのインデックスの最大値
                    StreamUtil.WriteByte(os, HumanPMax[i]);
                    // HumanPMax[i], written just above as a byte, is the number of int X/Y pairs
                    // that follow.
                    for (int j = 0; j < HumanPMax[i]; j++)
                    {
                        // 位置情報
                        StreamUtil.WriteInt(os, HumanPX[i][j]);
                        StreamUtil.WriteInt(os, HumanPY[i][j]);
                    }
                    StreamUtil.WriteShort(os, HumanZX[i]);
                    StreamUtil.WriteShort(os, HumanZY[i]);
                    // 教室
                    StreamUtil.WriteByte(os, HumanClass[i]);
                    // After the road-cancel int and popularity byte, humans whose HumanSyurui is 0
                    // add five more fields: dream, last dream day, type, random int and
                    // dream-achieved flag.
                    StreamUtil.WriteInt(os, HumanRoadCancel[i]);
                    // 人間の人気
                    StreamUtil.WriteByte(os, HumanNinki[i]);
                    // 住民のみ
                    if (HumanEnabled[i] > 0 && HumanSyurui[i] == 0)
                    {
                        // 輝く夢のこと
                        StreamUtil.WriteByte(os, HumanDream[i]);
                        // 輝く夢の前回の生成時点
                        StreamUtil.WriteByte(os, HumanZenkaiDreamDay[i]);
                        // 住民の種類
                        StreamUtil.WriteByte(os, HumanType[i]);
                        // 住民毎の固有の乱数
                        StreamUtil.WriteInt(os, HumanRndm100[i]);
                        // 憧れの職業にかなったかどうか
                        StreamUtil.WriteByte(os, HumanGokakuDream[i]);
                    }
                }
            }
            // 人間の関係
            for (int i = 0; i < HumanMax; i++)
            {
                // 住民のみ
                if (HumanEnabled[i] > 0 && HumanSyurui[i] == 0)
                {
                    // Friendship bytes are written only between distinct enabled humans whose
                    // HumanSyurui is 0. With N such humans, N × (N − 1) bytes follow; for example,
                    // 3 residents give 6. The reader can rebuild the pairs only from the enabled
                    // and type values already read.
                    for (int j = 0; j < HumanMax; j++)
                    {
                        // 自分を除く人間で　住民のみ
                        if (i != j && HumanEnabled[j] > 0 && HumanSyurui[j] == 0)
                        {
                            StreamUtil.WriteByte(os, HumanFriend[i][j]);
                        }
                    }
                }
            }
            // ObjecMax counts object slots. A disabled slot is one byte, and an enabled one writes
            // thirteen shorts, one short for the type-like byte field, and a visibility byte.
            StreamUtil.WriteInt(os, ObjecMax);
            for (int i = 0; i < ObjecMax; i++)
            {
                StreamUtil.WriteByte(os, ObjecEnabled[i]);
                if (ObjecEnabled[i] > 0)
                {
                    StreamUtil.WriteShort(os, ObjecHuman[i]);
                    StreamUtil.WriteByte(os, ObjecSyurui[i]);
                    StreamUtil.WriteShort(os, ObjecKentiku[i]);
                    StreamUtil.WriteShort(os, ObjecBill[i]);
                    StreamUtil.WriteShort(os, ObjecX[i]);
                    StreamUtil.WriteShort(os, ObjecY[i]);
                    StreamUtil.WriteShort(os, ObjecCX[i]);
                    StreamUtil.WriteShort(os, ObjecCY[i]);
                    StreamUtil.WriteShort(os, ObjecTX[i]);
                    StreamUtil.WriteShort(os, ObjecTY[i]);
                    StreamUtil.WriteShort(os, ObjecWX[i]);
                    StreamUtil.WriteShort(os, ObjecWY[i]);
                    StreamUtil.WriteShort(os, ObjecSY[i]);
                    StreamUtil.WriteByte(os, ObjecVisible[i]);
                    for (int j = 0; j < ObjecFukidasiTime[i].Length; j++)
                    {
                        StreamUtil.WriteShort(os, ObjecFukidasiTime[i][j]);
                        // A speech-bubble slot whose time is zero or below is saved as the time
                        // only. A positive time adds its index short and plus int.
                        if (ObjecFukidasiTime[i][j] > 0)
                        {
                            StreamUtil.WriteShort(os, ObjecFukidasiIndex[i][j]);
                            StreamUtil.WriteInt(os, ObjecFukidasiPlus[i][j]);
                        }
                    }
                }
            }
            // Logging happens only after every field has been written and only when Config.PRINT
            // is set.
            if (Config.PRINT)
            {
                Log.Info("ゲームのセーブデータの準備完了", null);
            }
        }
        /// <summary>
        /// Reads the system block in a fixed order: two record names, long/byte record pairs,
        /// uniform flags per gender, professional flags, building levels with visitor totals, and
        /// map-field clear states. SenmonMax, KentikuMax and MapFieldMax are each read before their
        /// loop and serve as its count. Any exception is caught, so earlier fields keep their new
        /// values while later ones stay as they were.
        /// </summary>
        public static void Deserialize_sys(java.io.InputStream var_is)
        { 
            // errorFunc_ marks progress for the error log. It is set to 20000, 20010 and 20020
            // only, so a failure anywhere after the first name read reports 20020.
            errorFunc_ = 20000;
            try
            {
                errorFunc_ = 20010;
            // キロク名
            KirokuName[0] = StreamUtil.ReadString(var_is);
                errorFunc_ = 20020;
                KirokuName[1] = StreamUtil.ReadString(var_is);
            // 情報
            for (int i = 0; i < KirokuTouroku.Length; i++)
            {
                // The loop is bounded by KirokuTouroku.Length, and each step reads one long into
                // KirokuSuzi and then one byte into KirokuTouroku.
                KirokuSuzi[i] = StreamUtil.ReadLong(var_is);
                KirokuTouroku[i] = StreamUtil.ReadByte(var_is);
            }
            // 最大使用するもの選択
            for (int i = 0; i < SeifukuEnabled[0].Length; i++)
            {
                // Male and female enabled flags alternate per index. The count comes from the male
                // array's length, so the female array must be at least as long.
                SeifukuEnabled[0][i] = StreamUtil.ReadByte(var_is);
                SeifukuEnabled[1][i] = StreamUtil.ReadByte(var_is);
            }
            // 専門性MAX
            SenmonMax = StreamUtil.ReadInt(var_is);
            // SenmonMax is overwritten by the value just read and then bounds this loop. Serialize
            // later uses the same value for its professional-point and per-bill lists.
            for (int i = 0; i < SenmonMax; i++)
            {
                SenmonEnabled[i] = StreamUtil.ReadByte(var_is);
            }
            // 機材開放状態
            KentikuMax = StreamUtil.ReadInt(var_is);
            // KentikuMax read here also bounds Serialize's building-type loop. Each entry is one
            // level byte followed by one cumulative visitor int.
            for (int i = 0; i < KentikuMax; i++)
            {
                // 建築物レベル
                KentikuLevel[i] = StreamUtil.ReadByte(var_is);
                // 累計人数
                KentikuRaikyaku[i] = StreamUtil.ReadInt(var_is);
            }
            // 前回フィールドマックス
            MapFieldMax = StreamUtil.ReadInt(var_is);
            // MapFieldMax, read just above, gives the number of int clear states that follow.
            for (int i = 0; i < MapFieldMax; i++)
            {
                // マップフィールドクリア状態
                MapFieldClear[i] = StreamUtil.ReadInt(var_is);
            }
            }
            catch (Exception e)
            {
                // Errors are swallowed either way. Only with Config.PRINT is the progress code and
                // exception text logged, and the method otherwise returns normally.
                if (Config.PRINT)
                {
                    Log.Info("エラー:GameForm_deseroalize_sys \n" + (errorFunc_) + " " + e.ToString(), null);
                }
            }
        }
    }
}
