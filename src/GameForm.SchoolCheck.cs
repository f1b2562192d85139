/*
 * Recomputes per-school lists and counts from the building, human, dream and plant tables, and
 * supplies helpers that score a human's chance on a task or dream, rank test results, split and
 * format strings, and save or restore form positions per mode. All members except GamePlaySave and
 * SerchNewDream are static, and they work directly on shared GameForm arrays. Each rebuilt list
 * (KaishaPList, TClassList, TList, List and others) reflects the tables only as of its last
 * rebuild. SerchNewDream calls CallHuamnDreamPer to drop weak dream candidates before a random
 * pick.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using java.io;
using java.lang;
using java.util;
using kairo.unity.util;


namespace form
	{
	public partial class GameForm : MyFormBase
		{
		/// <summary>
		/// Rebuilds the cached lists in a fixed order: per-group bill lists, group counts, human
		/// and dream tallies, the pass rate, the plant list and the bill list for KentikuMode 6.
		/// Each step resets its counter or array before filling, so repeated calls do not
		/// double-count. KaishaPListNew is the exception: it is never cleared here.
		/// </summary>
		internal static void CheckSchool()
			{
			int i;
			//校舎クラスリスト作成
			for (i = 0; i < KaishaPListMax.Length; i++)
				{
				// Only the counts are cleared; old KaishaPList entries past each new count stay in
				// place and are simply ignored.
				KaishaPListMax[i] = 0;
				}
			for (i = 0; i < BillMax; i++)
				{
				if (BillEnabled[i] == 1)
					{
					// Groups enabled bills by the KentikuPoint of their kentiku. The group's
					// current count is the slot to write, and the count is then advanced. Example:
					// bills 4 and 9 both in group 2 give KaishaPList[2] = {4, 9} and
					// KaishaPListMax[2] = 2.
					KaishaPList[KentikuPoint[BillKentiku[i]]][KaishaPListMax[KentikuPoint[BillKentiku[i]]]] = (short)i;
					KaishaPListMax[KentikuPoint[BillKentiku[i]]]++;
					// Because KaishaPListNew is not reset in this method, each group is flagged
					// once. The first bill with BillKouzi 0 seen for it gets BillMast 3, and later
					// calls set no further BillMast for that group.
					if (BillKouzi[i] == 0 && KaishaPListNew[KentikuPoint[BillKentiku[i]]] == 0)
						{
						KaishaPListNew[KentikuPoint[BillKentiku[i]]] = 1;
						BillMast[i] = 3;
						}
					}
				}
			//建築物マックス計測
			KentikuPointMax = new int[KentikuPointMax.Length];
			// Counts the same enabled bills per group into a freshly zeroed array, so the result
			// matches KaishaPListMax after the first loop.
			for (i = 0; i < BillMax; i++)
				{
				if (BillEnabled[i] == 1)
					{
					KentikuPointMax[KentikuPoint[BillKentiku[i]]]++;
					}
				}
			//生村人数取得、性別リストの作成、植物リストの作成
			SchoolHumanMax = new int[SchoolHumanMax.Length];
			DreamPointMax = new int[DreamPointMax.Length];
			// Rebuilt with the same dimensions rather than cleared in place; the loop below only
			// increments, so it needs all-zero start values.
			SchoolSeibetu = JTool.MakeArray<int[][]>(new int[2] { SchoolSeibetu.Length, SchoolSeibetu[0].Length});
			for (i = 0; i < HumanMax; i++)
				{
				if (HumanEnabled[i] > 0)
					{
					// A negative HumanDream is skipped; otherwise the dream's DreamPointIndex slot
					// is counted.
					if (HumanDream[i] >= 0)
						{
						DreamPointMax[DreamPointIndex[HumanDream[i]]]++;
						}
					// Only HumanSyurui 0 and 1 are tallied, and the value is used directly as the
					// first index of SchoolSeibetu and SchoolHumanMax.
					if (HumanSyurui[i] <= 1)
						{
						SchoolSeibetu[HumanSyurui[i]][ZyuminSeibetu[HumanZyumin[i]]]++;
						SchoolHumanMax[HumanSyurui[i]]++;
						}
					}
				}
			//進路率取得
			int theory = 0;
			int theoryMax = 0;
			// The rate weighs each dream by its DreamOB count and counts DreamPoint 2 or more as a
			// success. Example: DreamOB 3 on a dream with DreamPoint 5 and DreamOB 1 on one with
			// DreamPoint 0 give 3 * 100 / 4 = 75.
			for (i = 0; i < DreamMax; i++)
				{
				if (DreamOB[i] >= 1)
					{
					theoryMax += DreamOB[i];
					if (DreamPoint[i] >= 2)
						{
						theory += DreamOB[i];
						}
					}
				}
			SchoolSingakuPer = 0;
			// Guarded so that with no DreamOB records the rate is 0 instead of a division by zero;
			// theory never exceeds theoryMax, so the percent is at most 100 and fits sbyte.
			if (theoryMax > 0)
				{
				SchoolSingakuPer = (sbyte)(theory * 100 / theoryMax);
				}
			//植物リスト
			PlantOKListMax = 0;
			// Compacts the indices of plants with PlantEnabled 2 to the front of PlantOKList;
			// PlantOKListMax ends as their count.
			for (i = 0; i < PlantMax; i++)
				{
				if (PlantEnabled[i] == 2)
					{
					PlantOKList[PlantOKListMax++] = i;
					}
				}
			//学園公文リスト
			GakuenKoumonMax = 0;
			for (i = 0; i < BillMax; i++)
				{
				// This test uses BillEnabled > 0 rather than == 1 as above, so any positive
				// enabled state is included.
				if ((BillEnabled[i] > 0) && (KentikuMode[BillKentiku[i]] == 6))//学園公文棟
					{
					GakuenKoumonBill[GakuenKoumonMax++] = (short)i;
					}
				}
			}
		/// <summary>
		/// Splits text on every occurrence of sep, trims each piece and keeps only non-empty
		/// pieces, in order. Example: "a, ,b," with sep "," yields {"a", "b"}, and whitespace-only
		/// text yields an empty array. sep must be non-empty, since pt advances by sep.Length.
		/// Pieces are gathered in a java.util.Vector and copied into a String array at the end.
		/// </summary>
		public static String[] Split(String text, String sep)
			{
			Vector vec = new Vector();
			int pt = 0;
			String buf = string.Empty;
			while (true)
				{
				// IndexOf starts at pt, so each search resumes just past the previous separator.
				int no = text.IndexOf(sep, pt);
				if (no == -1)
					{
					buf += StringEx.SubstringJ(text, pt);
					}
				else
					{
					// Takes the text from pt up to the separator at no, then moves pt past the
					// whole separator.
					buf += StringEx.SubstringJ(text, pt, no);
					pt = no + sep.Length;
					}

				buf = buf.Trim();
				if (buf.Length > 0)
					{
                    vec.AddElement(buf);
					}
				buf = string.Empty;
				// The loop ends only after the tail beyond the last separator has been processed,
				// so a trailing piece is kept.
				if (no == -1)
					{
					break;
					}
				}
			String[] ary = new String[vec.Size()];
			for (int i = 0; i < ary.Length; i++)
				{
				ary[i] = (String)vec.ElementAt(i);
				}
			return ary;
			}
		/// <summary>
		/// Stores the current form and status positions and page into the slot for TModeForm, which
		/// LoadForm reads back. The values are cast to sbyte, so they must lie in -128..127 to
		/// round-trip unchanged.
		/// </summary>
		public static void SaveForm(int TModeForm)
			{
			FormBackX[TModeForm] = (sbyte)FormX;
			FormBackY[TModeForm] = (sbyte)FormY;
			StatusBackX[TModeForm] = (sbyte)StatusX;
			StatusBackY[TModeForm] = (sbyte)StatusY;
			FormPageBack[TModeForm] = (sbyte)FormPageNow;
			}
		public static void LoadForm(int TModeForm)
			{
			FormX = FormBackX[TModeForm];
			FormY = FormBackY[TModeForm];
			StatusX = StatusBackX[TModeForm];
			StatusY = StatusBackY[TModeForm];
			FormPageNow = FormPageBack[TModeForm];
			}

		/// <summary>
		/// Builds a localised label around name from one of three LT templates, with name filling
		/// the &lt;0&gt; placeholder. ZyuminSyurui 1 is checked first and wins over ZyuminSeibetu.
		/// Otherwise ZyuminSeibetu 0 picks the second template and any other value picks the third.
		/// </summary>
		internal static String Seibetu(int TZyuminIndex, String name)
			{
			String label = string.Empty;
			if (ZyuminSyurui[TZyuminIndex] == 1)
				{
				label = LT (" 用務員 <0> ", name);
				}
			else if (ZyuminSeibetu[TZyuminIndex] == 0)
				{
				label = LT (" 少女 <0> ", name);
				}
			else
				{
				label = LT (" <0> 君 ", name);
				}
			return label;
			}
		/// <summary>
		/// Returns the KentikuHanbai entry for the building's current level. KentikuLevel is
		/// 1-based, so it must be at least 1 for the index to be valid.
		/// </summary>
		internal static int CallKentikuHanbai(int TKentikuIndex)
			{
			int hanbai = 0;
			hanbai = KentikuHanbai[TKentikuIndex][KentikuLevel[TKentikuIndex] - 1];
			return hanbai;
			}
		/// <summary>
		/// Scores a human's chance, 10 to 100, on the next level of a task (row KadaiLevelNow + 1).
		/// It averages a trait part, ZyuminSeikakuLevel against KadaiUpPara, with a subject part,
		/// CallKamokuNow against KadaiKamoku. Only requirements above zero count toward each part's
		/// average.
		/// </summary>
		internal static int CallHuamnKadaiPer(int THumanIndex, int TKadaiIndex)
			{
			int result = 0;
			int kenkyu = 0;
			int kamoku = 0;
			int n;
			//研究パラメータ
			int countKenkyu = 0;
			for (n = 0; n < 3; n++)
				{
				if (KadaiUpPara[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] > 0)
					{
					countKenkyu++;
					}
				}
			// A task with no trait requirements divides by 1, so kenkyu stays 0 instead of causing
			// a division by zero; the subject count below is guarded the same way.
			if (countKenkyu == 0)
				{
				countKenkyu = 1;
				}
			//科目パラメータ
			int countKamoku = 0;
			for (n = 0; n < 5; n++)
				{
				if (KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] > 0)
					{
					countKamoku++;
					}
				}
			if (countKamoku == 0)
				{
				countKamoku = 1;
				}
			//研究
			for (n = 0; n < 3; n++)
				{
				if (KadaiUpPara[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] == 0)
					{
					continue;
					}
				// Tiers per required trait: a level of at least requirement + 1 scores 10, at
				// least the requirement scores 8, at least requirement - 1 scores 4, and anything
				// lower scores 0.
				if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= KadaiUpPara[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] + 1)
					{
					kenkyu += 10;
					continue;
					}
				if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= KadaiUpPara[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n])
					{
					kenkyu += 8;
					continue;
					}
				if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= KadaiUpPara[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] - 1)
					{
					kenkyu += 4;
					continue;
					}
				}
			// Averaging happens before scaling, so integer division truncates early; 8 points map
			// to 100. Example: two traits scoring 10 and 4 give 14 / 2 = 7, then 7 * 100 / 8 = 87.
			// A perfect 10 gives 125, so this part can exceed 100.
			kenkyu /= countKenkyu;
			kenkyu = kenkyu * 100 / 8;
			//科目
			for (n = 0; n < 5; n++)
				{
				if (KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] == 0)
					{
					continue;
					}
				int skill = CallKamokuNow(HumanZyumin[THumanIndex], n);
				// Subject tiers compare skill with the requirement scaled to 200, 160, 120, 100,
				// 85 and 70 percent, scoring 16, 14, 12, 10, 5 and 1; below 70 percent adds
				// nothing.
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 200 / 100)
					{
					kamoku += 16;
					continue;
					}
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 160 / 100)
					{
					kamoku += 14;
					continue;
					}
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 120 / 100)
					{
					kamoku += 12;
					continue;
					}
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 100 / 100)
					{
					kamoku += 10;
					continue;
					}
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 85 / 100)
					{
					kamoku += 5;
					continue;
					}
				if (skill >= KadaiKamoku[TKadaiIndex][KadaiLevelNow[TKadaiIndex] + 1][n] * 70 / 100)
					{
					kamoku += 1;
					continue;
					}
				}
			kamoku /= countKamoku;
			// 12 points map to 100. Example: one subject needing 50 with skill 65 reaches the 120
			// percent mark of 60, scoring 12 and giving 100.
			kamoku = kamoku * 100 / 12;
			//結果
			result = (kenkyu + kamoku) / 2;
			//火消し確認
			if (HumanFireNow[THumanIndex] > 0)
				{
				// Example: kenkyu 87 and kamoku 100 average to 93; with HumanFireNow above 0 this
				// becomes 108, which is capped to 100 below.
				result += 15;
				}
			// The floor means even a human meeting no requirement shows 10.
			if (result < 10)
				{
				result = 10;
				}
			if (result >= 100)
				{
				result = 100;
				}
			return result;
			}
		/// <summary>
		/// Scores a human's chance, 0 to 100, of reaching dream TIndex. It sums a trait part
		/// (DreamHakkenPara), a test-total part (DreamSiken) and a favourite-subject part
		/// (DreamFavoriteSiken), then divides by count. TMode 0 caps the result at 99, and any
		/// other TMode scales weak results down. Dreams with DreamPoint 1 or below always return
		/// 100.
		/// </summary>
		internal static int CallHuamnDreamPer(int THumanIndex, int TIndex, int TMode)
			{
			int result = 0;

			if (DreamPoint[TIndex] <= 1)
				{
				result = 100;//非進路日です。
				}
			else
				{
				//試験合計点
				int simulSkill = 0;
				// Negative test scores are skipped; when the sum comes to zero, the five current
				// subject values from CallKamokuNow are summed instead.
				for (int n = 0; n < 5; n++)
					{
					if (ZyuminTestTen[HumanZyumin[THumanIndex]][n] >= 0)
						{
						simulSkill += ZyuminTestTen[HumanZyumin[THumanIndex]][n];
						}
					}
				if (simulSkill == 0)
					{
					for (int n = 0; n < 5; n++)
						{
						simulSkill += CallKamokuNow(HumanZyumin[THumanIndex], n);
						}
					}
				//要素総数
				int count = 0;
				// count is the number of parts that apply: each nonzero DreamHakkenPara entry,
				// plus one for a positive DreamSiken and one for a favourite subject. It is the
				// divisor of the final score.
				for (int n = 0; n < 4; n++)
					{
					if (DreamHakkenPara[TIndex][n] > 0)
						{
						count++;
						}
					}
				if (DreamSiken[TIndex] > 0)
					{
					count++;
					}
				if (DreamFavoriteKamoku[TIndex] >= 0)
					{
					count++;
					}
				//研究セイカク
				int kenkyu = 0;
				for (int n = 0; n < 4; n++)
					{
					if (DreamHakkenPara[TIndex][n] == 0)
						{
						continue;
						}
					// Trait tiers at 200, 150, 120, 105, 95, 85, 80 and 70 percent of the
					// requirement score 120 down to 20. Below 70 percent the part loses 10, so
					// kenkyu can go negative.
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 200 / 100)
						{
						kenkyu += 120;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 150 / 100)
						{
						kenkyu += 105;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 120 / 100)
						{
						kenkyu += 95;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 105 / 100)
						{
						kenkyu += 85;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 95 / 100)
						{
						kenkyu += 80;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 85 / 100)
						{
						kenkyu += 70;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 80 / 100)
						{
						kenkyu += 60;
						continue;
						}
					if (ZyuminSeikakuLevel[HumanZyumin[THumanIndex]][n] >= DreamHakkenPara[TIndex][n] * 70 / 100)
						{
						kenkyu += 20;
						continue;
						}
					//70未満
					kenkyu -= 10;
					continue;
					}
				//試験点
				int simul = 0;
				// Tiers at 150, 110, 105, 100, 90 and 80 percent of DreamSiken score 120, 100, 90,
				// 80, 70 and 60.
				if (simulSkill >= DreamSiken[TIndex] * 150 / 100)
					{
					simul += 120;
					}
				else if (simulSkill >= DreamSiken[TIndex] * 110 / 100)
					{
					simul += 100;
					}
				else if (simulSkill >= DreamSiken[TIndex] * 105 / 100)
					{
					simul += 90;
					}
				else if (simulSkill >= DreamSiken[TIndex] * 100 / 100)
					{
					simul += 80;
					}
				else if (simulSkill >= DreamSiken[TIndex] * 90 / 100)
					{
					simul += 70;
					}
				else if (simulSkill >= DreamSiken[TIndex] * 80 / 100)
					{
					simul += 60;
					}
				else
					{
					// Below 80 percent the score falls off linearly from 60. Example: DreamSiken
					// 500 and simulSkill 300 give -20 + 300 * 80 / 400 = 40.
					simul += -20 + ((simulSkill) * 80 / (DreamSiken[TIndex] * 80 / 100));
					}
				//志望
				int kamoku = 0;
				if (DreamFavoriteKamoku[TIndex] >= 0)
					{
					int value = ZyuminTestTen[HumanZyumin[THumanIndex]][DreamFavoriteKamoku[TIndex]];
					// A recorded test score of zero or less is replaced by the current subject
					// value. The tiers below at 120, 100, 95, 90, 85 and 75 percent give 100 down
					// to 50, and lower gives 0.
					if (value <= 0)
						{
						value = CallKamokuNow(HumanZyumin[THumanIndex], DreamFavoriteKamoku[TIndex]);
						}
					if (value >= DreamFavoriteSiken[TIndex] * 120 / 100)
						{
						kamoku = 100;
						}
					else if (value >= DreamFavoriteSiken[TIndex] * 100 / 100)
						{
						kamoku = 90;
						}
					else if (value >= DreamFavoriteSiken[TIndex] * 95 / 100)
						{
						kamoku = 80;
						}
					else if (value >= DreamFavoriteSiken[TIndex] * 90 / 100)
						{
						kamoku = 70;
						}
					else if (value >= DreamFavoriteSiken[TIndex] * 85 / 100)
						{
						kamoku = 60;
						}
					else if (value >= DreamFavoriteSiken[TIndex] * 75 / 100)
						{
						kamoku = 50;
						}
					else
						{
						kamoku = 0;
						}
					}
				// (sum * 100) / (count * 100) equals the plain integer average. Example: kenkyu
				// 95, simul 80 and kamoku 90 with count 3 give 265 / 3 = 88.
				result = (kenkyu + simul + kamoku) * 100 / (count * 100);
				if (TMode == 0)
					{
					if (result >= 99)
						{
						result = 99;//主人公の場合は99%にしる
						}
					}
				else
					{
					//捏造進路対策
					if (result > 5)
						{
						// Results from 6 to 40 are cut to 60 percent and then raised to at least
						// 5. Example: 30 becomes 18, and 6 becomes 3 and then 5. Results of 5 or
						// less are left for the 0 floor below.
						if (result <= 40)
							{
							result = result * 60 / 100;//60%の確率に
							}
						if (result <= 5)
							{
							result = 5;
							}
						}
					}
				if (result < 0)
					{
					result = 0;
					}
				if (result >= 100)
					{
					result = 100;
					}
				}
			return result;
			}
		
		/// <summary>
		/// Formats value as decimal digits, with a leading minus for negatives. When cs is true, a
		/// comma goes in every three digits from the right. Example: -1234567 gives "-1,234,567"
		/// with cs true and "-1234567" with cs false.
		/// </summary>
		public static String Unit(long value, bool cs)
			{
			bool negative = (value < 0);
			String digits;
			String result = JString.ValueOf(JMath.Abs(value));
			if (cs)
				{
				digits = result;
				result = string.Empty;
				int j = 0;
				for (int i = digits.Length - 1; i >= 0; i--)
					{
					// j counts the digits already placed from the right, so a comma goes in before
					// the fourth, seventh and every later third digit.
					if (j > 0 && j % 3 == 0)
						{
						result = ',' + result;
						}
					result = StringEx.CharAt(digits, i) + result;
					j++;
					}
				}
			if (negative)
				{
				result = '-' + result;
				}
			return result;
			}
		/// <summary>
		/// Resets the form and status positions and collects enabled bills whose kentiku has
		/// KentikuMode 1 into TClassList, sorted by BillClass. If there are none, a message is
		/// queued; otherwise ModeForm switches to 44 with StatusY 4.
		/// </summary>
		internal static void CommonClass()
			{
			FormX = 0;
			FormY = 0;
			StatusX = 0;
			StatusY = 0;
			//教室リスト
			TClassListMax = 0;
			for (int i = 0; i < BillMax; i++)
				{
				if (BillEnabled[i] == 1 && KentikuMode[BillKentiku[i]] == 1)
					{
					TClassList[TClassListMax++] = i;
					}
				}
			//教室ソート
			for (int i = 1; i < TClassListMax; i++)
				{
				// Insertion sort in ascending BillClass order; an equal class stops the inner
				// loop, so bills with the same class keep their index order.
				for (int n = i; n > 0; n--)
					{
					if (BillClass[TClassList[n]] < BillClass[TClassList[n - 1]])
						{
						int swap = TClassList[n - 1];
						TClassList[n - 1] = TClassList[n];
						TClassList[n] = swap;
						}
					else
						{
						break;
						}
					}
				}
			//着替え開始
			if (TClassListMax == 0)
				{
				//教室一つもありません。
				AddKaiwa(LT ("なんと学内に教室が存在しないようです…急いで教室を建設しましょう!!"), 0);
				}
			else
				{
				StatusY = 4;
				ModeForm = 44;//着替え場所選択
				}
			}
		/// <summary>
		/// KirokuLoad is set to 1 before HiScoreSave runs, so the flag is already in place during
		/// that call.
		/// </summary>
		public void GamePlaySave()
			{
			KirokuLoad = 1;
			HiScoreSave();
			}
		/// <summary>
		/// Ranks eligible humans (enabled, HumanSyurui 0, HumanStatus 10 or more) six times: column
		/// 0 by test total and columns 1 to 5 by each subject. The 1-based ranks go into
		/// ZyuminZenkaiZyuni. It then reports the school average and national rank, records
		/// SchoolZenkaiRank and keeps the lowest SchoolMaxRank.
		/// </summary>
		internal static void CallSikenNext()
			{
			//合計点計算
			int n;
			int p;
			int swap;
			String message = string.Empty;
			int[] ranks = new int[HumanMax];
			int[][] scores = JTool.MakeArray<int[][]>(new int[2] { HumanMax, 6 });
			for (int t = 0; t < 6; t++)
				{
				ListMax = 0;
				for (n = 0; n < HumanMax; n++)
					{
					if (HumanEnabled[n] > 0 && HumanSyurui[n] == 0 && HumanStatus[n] >= 10)
						{
						// The sums are added again on every pass of t, so after pass t each
						// eligible row holds t + 1 times its totals. Every row grows by the same
						// factor, so the order within a column matches a single sum.
						for (p = 0; p < 5; p++)
							{
							scores[n][0] += ZyuminTestTen[HumanZyumin[n]][p];
							scores[n][p + 1] += ZyuminTestTen[HumanZyumin[n]][p];
							}
						List[ListMax++] = n;
						}
					}
				for (n = 0; n < ListMax; n++)
					{
					// Insertion sort into descending order of column t; an equal score stops the
					// inner loop, so tied humans keep ascending index order.
					for (p = n; p > 0; p--)
						{
						if (scores[List[p]][t] > scores[List[p - 1]][t])
							{
							swap = List[p - 1];
							List[p - 1] = List[p];
							List[p] = swap;
							}
						else
							{
							break;
							}
						}
					}
				for (n = 1; n < ListMax; n++)
					{
					// Tied entries share the rank of the first of them, and the next different
					// score takes its list position. Example: scores 100, 90, 90, 80 give ranks 1,
					// 2, 2, 4 after the + 1. ranks[0] is never written and stays 0, so the top
					// entry is rank 1.
					if (scores[List[n]][t] == scores[List[n - 1]][t])
						{
						ranks[n] = ranks[n - 1];
						}
					else
						{
						ranks[n] = n;
						}
					}
				for (n = 0; n < ListMax; n++)
					{
					ZyuminZenkaiZyuni[HumanZyumin[List[n]]][t] = (sbyte)(ranks[n] + 1);
					}
				}
			//文章言ういろいろ
			if (SchoolSeiseki[0] > 0)
				{
				message = LT(
					("校内の合計平均点は <0>点でした。"), SchoolSeiseki[0]);
				// A SchoolSeiseki[1] of 0 skips the comparison with the earlier result.
				if (SchoolSeiseki[1] == 0)
					{
					message += LT(
						"全国での成績順位は…/");
					}
				else
					{
					if (SchoolSeiseki[0] - SchoolSeiseki[1] == 0)
						{
						message += LT(
							"前回とちょうど同じ点数で、わが校の全国順位は…/");
						}
					else if (SchoolSeiseki[0] - SchoolSeiseki[1] > 0)
						{
						message += LT(
							"前回から <0>点増えて、わが校の全国順位は…/",
                            SchoolSeiseki[0] - SchoolSeiseki[1]);
						}
					else
						{
						message += LT(
							"前回から <0>点減ってしまい、わが校の全国順位は…/",
                            SchoolSeiseki[1] - SchoolSeiseki[0]);
						}
					}
				message += LT(
					"<0>位だったようです!!", SchoolRank[0]);
				StatusX = 0;
				StatusY = 0;
				ModeFormBack = 0;
				// When there is a message, AddKaiwa receives 41 and ModeForm is not set here;
				// otherwise ModeForm goes straight to 41.
				AddKaiwa(message, 41);
				}
			else
				{
				StatusX = 0;
				StatusY = 0;
				ModeFormBack = 0;
				ModeForm = 41;
				}
			SchoolZenkaiRank = SchoolRank[0];
			// A smaller rank number is better, so SchoolMaxRank keeps the minimum seen.
			if (SchoolMaxRank > SchoolRank[0])
				{
				SchoolMaxRank = SchoolRank[0];
				}
			}
		/// <summary>
		/// Takes a human out of its bill's queue. Unless HumanNarabuNon is set or HumanMode is 1,
		/// the bill's waiting and inside counts drop by one, with the inside count floored at 0;
		/// otherwise HumanNarabuNon is cleared. Other enabled, locked humans at the same bill with
		/// a positive HumanNarabuIndex move up one place. HumanZX and HumanZY are zeroed in all
		/// cases.
		/// </summary>
		internal static void CallHumanNarabuUp(int THumanIndex)
			{
			int other;
			int t = THumanIndex;
			if (HumanBill[THumanIndex] >= 0)
				{
				HumanBillWaitCount[THumanIndex] = 0;

				if (HumanNarabuNon[THumanIndex] == 0 && HumanMode[THumanIndex] != 1)
					{
					//待機者数
					BillWaitMax[HumanBill[THumanIndex]]--;
					//調理人数
					BillInNow[HumanBill[THumanIndex]]--;
					if (BillInNow[HumanBill[THumanIndex]] < 0)
						{
						BillInNow[HumanBill[THumanIndex]] = 0;
						}
					}
				else
					{
					//今回の建築物利用をカウントしないよ
					HumanNarabuNon[THumanIndex] = 0;
					}
				}

			if (HumanBill[THumanIndex] >= 0)
				{
				for (other = 0; other < HumanMax; other++)
					{
					if (HumanEnabled[other] == 1 && other != THumanIndex && 
						HumanNarabuLock[other] == 1 && HumanBill[other] == HumanBill[THumanIndex] && HumanNarabuIndex[other] > 0)
						{
						HumanNarabuIndex[other]--;
						}
					}
				}
			HumanZX[t] = 0;
			HumanZY[t] = 0;
			}
		/// <summary>
		/// Sums KadaiUpGessya over levels 1 to KadaiLevelNow of each task with KadaiEnabled 2;
		/// entry 0 is never added. Example: a task at level 3 adds entries 1, 2 and 3, and one at
		/// level 0 adds nothing.
		/// </summary>
		internal static int SchoolGessya()
			{
			int result = 0;
			int n;
			int p;
			for (n = 0; n < KadaiMax; n++)
				{
				if (KadaiEnabled[n] == 2)
					{
					for (p = 1; p < KadaiLevelNow[n] + 1; p++)
						{
						result += KadaiUpGessya[n][p];
						}
					}
				}
			return result;
			}
		/// <summary>
		/// TMode 0 reads TIndex as a bill index and adds SenmonUpKenkyu for each BillSenmon slot
		/// above 0. Any other TMode reads TIndex as a kentiku index and adds no senmon part. The
		/// kentiku's value at its 1-based KentikuLevel is added last, and the total is capped at 15
		/// with no lower bound.
		/// </summary>
		internal static int SubKentikuKenkyu(int TMode, int TIndex, int TKenkyuIndex)
			{
			int n;
			int result = 0;
			int kentiku = 0;
			int billIndex = -1;
			if (TMode == 0)
				{
				kentiku = BillKentiku[TIndex];
				billIndex = TIndex;
				//専門リストのパラメータ
				for (n = 0; n < SenmonMax; n++)
					{
					if (BillSenmon[billIndex][n] > 0)
						{
						result += SenmonUpKenkyu[n][TKenkyuIndex];
						}
					}
				}
			else//TMode==1
				{
				kentiku = TIndex;
				}
			//建築物のパラメータ
			result += KentikuKenkyu[kentiku][TKenkyuIndex][KentikuLevel[kentiku] - 1];
			if (result > 15)
				{
				result = 15;
				}
			return result;
			}
		/// <summary>
		/// Follows the same path as SubKentikuKenkyu but reads SenmonUpSeikaku and KentikuSeikaku,
		/// and the total is not capped.
		/// </summary>
		internal static int SubKentikuSeikaku(int TMode, int TIndex, int TSeikakuIndex)
			{
			int n;
			int result = 0;
			int kentiku = 0;
			int billIndex = -1;
			if (TMode == 0)
				{
				kentiku = BillKentiku[TIndex];
				billIndex = TIndex;
				//専門リストのパラメータ
				for (n = 0; n < SenmonMax; n++)
					{
					if (BillSenmon[billIndex][n] > 0)
						{
						result += SenmonUpSeikaku[n][TSeikakuIndex];
						}
					}
				}
			else//TMode==1
				{
				kentiku = TIndex;
				}
			//建築物のパラメータ
			result += KentikuSeikaku[kentiku][TSeikakuIndex][KentikuLevel[kentiku] - 1];
			return result;
			}
		//進路発見
		public void SerchNewDream(int THumanIndex)
			{
			// Works out which dreams the human's current building makes available and draws a
			// random candidate list TList from them, weighted by how many humans already hold each
			// dream. It may then switch the human to one candidate, marking a newly enabled dream
			// and adding the related messages and event. CallHuamnDreamPer filters candidates
			// before the draw.
			int n;
			int met;
			int bill = -1;
			int billIndex = -1;
			if (THumanIndex >= 0)
				{
				// The human's coordinates divided by 600 index the map. Only a cell with MapIndex
				// 3 yields a bill index (billIndex) and its KentikuPoint group (bill). Otherwise
				// both stay -1, and only dreams without a building condition can become available.
				if (MapIndex[HumanX[THumanIndex] / 600][HumanY[THumanIndex] / 600] == 3)
					{
					billIndex = MapData[HumanX[THumanIndex] / 600][HumanY[THumanIndex] / 600];
					bill = KentikuPoint[BillKentiku[MapData[HumanX[THumanIndex] / 600][HumanY[THumanIndex] / 600]]];
					}
				}
			//建築物を取得
			int[] available = new int[DreamEnabled.Length];
			int[] senmon = new int[SenmonMax];
			int[] kentikuSetti = new int[KentikuEnabled.Length];
			int[] billCount = new int[BillMax];
			int countMin = 0;
			int countPlus = 0;
			int countArea = 0;
			if (billIndex >= 0)
				{
				// Visits the 25 offsets in AroundX and AroundY around the bill's map point. senmon
				// counts BillSenmon slots by SenmonPoint only for neighbours with BillKouzi 0.
				// billCount makes each neighbour bill other than this one count once in
				// kentikuSetti, even when it covers several cells.
				for (int loopCount = 0; loopCount < 25; loopCount++)
					{
					if (MapIndex[BillPointX[billIndex] + AroundX[loopCount]][BillPointY[billIndex] + AroundY[loopCount]] == 3)
						{
						int buffIndex = MapData[BillPointX[billIndex] + AroundX[loopCount]][BillPointY[billIndex] + AroundY[loopCount]];
						if (BillKouzi[buffIndex] == 0)
							{
							for (n = 0; n < SenmonMax; n++)
								{
								if (BillSenmon[buffIndex][n] > 0)
									{
									senmon[SenmonPoint[n]]++;
									}
								}
							}
						if (billCount[buffIndex] == 0 && buffIndex != billIndex)
							{
							billCount[buffIndex] = 1;
							kentikuSetti[KentikuPoint[BillKentiku[buffIndex]]]++;
							}
						}
					int bufX = (BillPointX[billIndex] + AroundX[loopCount]);
					int bufY = (BillPointY[billIndex] + AroundY[loopCount]);
					// Cells within two of the map edge are left out of countMin, countPlus and
					// countArea.
					if (bufX >= 2 && bufY >= 2 && bufX < MapMaxX - 2 && bufY < MapMaxY - 2)
						{
						if (MapTakasa[bufX][bufY] % 20 != 0)
							{
							countMin++;
							}
						if (MapIndex[bufX][bufY] == 2)
							{
							countPlus++;
							}
						else if (MapIndex[bufX][bufY] == 3 && KentikuMode[BillKentiku[MapData[bufX][bufY]]] == 5)
							{
							countArea++;
							}
						}
					}
				}
			for (n = 0; n < DreamMax; n++)
				{
				// Only dreams with DreamSyurui 0 or 1 are checked. Listed DreamPoint values
				// require bill to equal one specific group, and some also need a ZyugyoKaisai
				// entry or a senmon count above 0. Any other DreamPoint is available
				// unconditionally. Results are stored per DreamPoint, so dreams sharing a
				// DreamPoint share availability.
				if (DreamEnabled[n] > 0 && DreamSyurui[n] <= 1)
					{
					met = 0;
					if (DreamPoint[n] == 22)//言語
						{
						if (bill == 53 && ZyugyoKaisai[ZyugyoPointIndex[53]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 13)//農学
						{
						if (bill == 43 && ZyugyoKaisai[ZyugyoPointIndex[46]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 15)//薬学
						{
						if (bill == 21)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 16)//工学
						{
						if (bill == 47)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 18)//医療技術
						{
						if (bill == 47 && senmon[5] > 0 && ZyugyoKaisai[ZyugyoPointIndex[57]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 20)//生物工学
						{
						if (bill == 45 && ZyugyoKaisai[ZyugyoPointIndex[55]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 28)//生物工学専攻科
						{
						if (bill == 45)//国家試験入り
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 21)//経営工学
						{
						if (bill == 33)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 29)//経営工学専攻科
						{
						if (bill == 33)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 24)//経済・社会
						{
						if (bill == 48 && ZyugyoKaisai[ZyugyoPointIndex[53]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 27)//経済・社会専攻科
						{
						if (bill == 48)//国家試験入り
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 36)//医学
						{
						if (bill == 49 && ZyugyoKaisai[ZyugyoPointIndex[42]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 37)//歯学
						{
						if (bill == 29 && ZyugyoKaisai[ZyugyoPointIndex[42]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 42)//司法
						{
						if (bill == 41 && senmon[5] > 0)
							{
							//国家試験
							met++;
							}
						}
					else if (DreamPoint[n] == 45)//福祉
						{
						if (bill == 76 && senmon[9] > 0)
							{
							//国家試験
							met++;
							}
						}
					else if (DreamPoint[n] == 41)//文化
						{
						if (bill == 75)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 46)//こども
						{
						if (bill == 77 && senmon[9] > 0)
							{
							//国家試験
							met++;
							}
						}
					else if (DreamPoint[n] == 17)//栄養学
						{
						if (bill == 20 && ZyugyoKaisai[ZyugyoPointIndex[44]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 14)//社会資源学
						{
						if (bill == 25)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 11)//生命学
						{
						if (bill == 31 && senmon[4] > 0 && ZyugyoKaisai[ZyugyoPointIndex[45]] > 0)
							{
							met++;
							}
						}
					else if (DreamPoint[n] == 49)//国査短2
						{
						if (bill == 21)
							{
							met++;
							}
						}
					else
						{
						met++;
						}
					if (met >= 1)
						{
						available[DreamPoint[n]] = 1;
						}
					}
				}
			//計算
			int[] humanDreamMaxRemake = new int[DreamMax];
			// Counts current holders of each dream among HumanSyurui 0 humans; these counts set
			// the weights below.
			for (n = 0; n < HumanMax; n++)
				{
				if (HumanEnabled[n] > 0 && HumanSyurui[n] == 0)
					{
					humanDreamMaxRemake[HumanDream[n]]++;
					}
				}
			TListMax = 0;
			// The loop starts at 1, so dream 0 is never a candidate, and DreamRank must not exceed
			// SchoolStar.
			for (n = 1; n < DreamMax; n++)
				{
				if (DreamEnabled[n] > 0 && available[DreamPoint[n]] == 1 && DreamRank[n] <= SchoolStar)
					{
					int rndKakuritu = 100;
					// Weights: DreamSyurui 1 drops to 0 once DreamOB is 3 or more or two humans
					// hold it, and to 50 with one holder. Other dreams drop to 80 with any holder,
					// and the default is 100. A CallHuamnDreamPer result of 20 or less in mode 0
					// forces the weight to 0.
					if (DreamSyurui[n] == 1)
						{
						if (DreamOB[n] >= 3 || humanDreamMaxRemake[n] >= 2)
							{
							rndKakuritu = 0;
							}
						else if (humanDreamMaxRemake[n] >= 1)
							{
							rndKakuritu = 50;
							}
						}
					else
						{
						if (humanDreamMaxRemake[n] > 0)
							{
							rndKakuritu = 80;
							}
						}
					if (CallHuamnDreamPer(THumanIndex, n, 0) <= 20)
						{
						rndKakuritu = 0;//進路解消できる確率が低すぎます。
						}
					// A candidate is kept only when its weight exceeds Rndm(100), so a higher
					// weight keeps it more often.
					if (rndKakuritu > Rndm(100))
						{
						TList[TListMax++] = n;
						}
					}
				}
			int retryTarget = -1;
			if (TListMax > 0)
				{
				int canRetry = 0;
				// A switch is possible only when the current dream has DreamPoint 1 or less and
				// HumanZenkaiDreamDay is at least 8, and then only on a Rndm(3) result of 0.
				if (DreamPoint[HumanDream[THumanIndex]] <= 1 && HumanZenkaiDreamDay[THumanIndex] >= 8)
					{
					canRetry = 1;
					}
				if (canRetry == 1 && Rndm(3) == 0)
					{
					retryTarget = TList[Rndm(TListMax)];
					}
				}
			if (retryTarget >= 0)
				{
				// Drawing the dream already held changes nothing.
				if (HumanDream[THumanIndex] != retryTarget)
					{
					EventCall[59] = 0;
					if (DreamPoint[HumanDream[THumanIndex]] > 2)
						{
						AddMessage(0, 0, LT("<0> 進路『<1>』変更", Seibetu(HumanZyumin[THumanIndex], ZyuminName[HumanZyumin[THumanIndex]]) + '\t' + DreamName[retryTarget]));
						}
					// HumanZenkaiDreamDay restarts at 0, so the threshold of 8 must be reached
					// again before another switch.
					HumanDream[THumanIndex] = (sbyte)retryTarget;
					HumanZenkaiDreamDay[THumanIndex] = 0;
					// DreamEnabled moves from 1 to 2 here at most once per dream, adding the
					// message. Dreams with DreamPoint 2 or more also add event 13, and
					// EventCall[22] is raised to DreamNenpo when it is lower.
					if (DreamEnabled[retryTarget] == 1)
						{
						DreamEnabled[retryTarget] = 2;
						AddMessage(0, 0, LT ("新しい進路『<0>』発見!!", DreamName[retryTarget]));
						if (DreamPoint[retryTarget] >= 2)
							{
							AddEvent(13, 1, THumanIndex);
							}
						if (EventCall[22] < DreamNenpo[retryTarget])
							{
							EventCall[22] = DreamNenpo[retryTarget];
							}
						}
					}
				}
			}

		}

	}
