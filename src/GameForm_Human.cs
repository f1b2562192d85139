/*
 * Runs one game tick for human t while it stays in a building, with HumanTime[t] counting the
 * ticks of that stay. A long if-else chain picks exactly one branch: first a HumanSyurui 0 human
 * in its own home (class, chat and self-study), then HumanSyurui 1 in a KentikuMode 1 building,
 * then one branch per building kind read from KentikuPoint. Each branch sets the animation frame,
 * speech bubbles and any growth or sale for that kind, and may raise the local flags uryuEvent,
 * brosEvent and fireEvent. A shared tail after the chain acts on those flags: it pays HumanTanka,
 * may fire the human up, and grants research points or a personality change. It ends by choosing
 * the next building. HumanByte[t] holds per-stay flags, cleared at tick 1, that keep each tail
 * effect to once per stay; all state lives in parallel arrays indexed by human, bill, building
 * kind or resident.
 */
using UnityEngine;

//ゲームの画面
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Apart from the DebugSubCode step, every path indexes bill arrays through HumanBill[t],
		/// so t must be inside a bill when this runs. Counters here rely on being called once per
		/// tick: many effects fire on exact HumanTime values such as 20, 50 or ActionMax minus 1,
		/// so a skipped tick skips that effect.
		/// </summary>
		public void HumanAction( int t )
		{
			// DebugCode is overwritten at each checkpoint, so its last value shows how far this
			// method got. Values starting 301 belong to the home branch and 302 to the study
			// payout; 305 to 309 and their longer forms mark the shared tail.
			DebugCode = 300;

			// DebugSubCode keeps the building kind of the current bill, or -1 when t is in no
			// bill.
			DebugSubCode = -1;
			if ( HumanBill[t] >= 0 )
			{
				DebugSubCode = KentikuPoint[BillKentiku[HumanBill[t]]];
			}
			
			// i and n are scratch values shared by several branches; n holds random rolls and, in
			// the chat search, the neighbour seat.
			int i, n;
			// These three flags carry requests from the kind branch to the shared tail. uryuEvent
			// pays HumanTanka. brosEvent grants research points for HumanSyurui 1 or a personality
			// change for HumanSyurui 0. fireEvent may fire the human up. All three start at 0 on
			// every call.
			int brosEvent = 0;
			int uryuEvent = 0;
			int fireEvent = 0;
			// Branches are tested in order and the first match wins. A HumanSyurui 0 human at home
			// always takes this branch, whatever kind its home is. A HumanSyurui 1 human in a
			// KentikuMode 1 building only gets the animation of the next branch, never the
			// kind-based growth or events.
			if ( HumanSyurui[t] == 0 && HumanBill[t] == HumanHome[t] )
			{
				DebugCode = 301000;

				// Inside the home the human always faces 180.
				HumanDegree[t] = 180;
				// With HumanStudyLock at 1 the human is held in class: the teacher state in
				// BillDayTeacher sets the pose, and chats between seat neighbours can start.
				// Otherwise the else path below handles optional self-study.
				if ( HumanStudyLock[t] == 1 )
				{
					DebugCode = 301010;

					// Poses are set only while not chatting (mode 0) or after a chat ended (mode
					// 3), so the chat frames 42 and 43 are not overwritten mid-chat. Teacher state
					// 3 clears the lock, which sends this human to the self-study path from the
					// next tick on.
					if ( HumanZatudanMode[t] == 0 || HumanZatudanMode[t] == 3 )
					{
						if ( BillDayTeacher[HumanBill[t]] == 3 )
						{
							HumanStudyLock[t] = 0;
						}
						else if ( BillDayTeacher[HumanBill[t]] == 2 )
						{
							// Frames 34 and 35 alternate every 5 ticks: HumanTime 0 to 4 gives 34,
							// 5 to 9 gives 35, 10 gives 34 again.
							HumanAnime[t] = (sbyte)( 34 + HumanTime[t] / 5 % 2 );
						}
						else
						{
							HumanAnime[t] = 32;
						}
					}
					
					DebugCode = 301020;
					// A chat attempt happens every 25 ticks (25, 50, 75 and so on). It needs a
					// human that is not chatting, and a teacher state below 2.
					if ( HumanTime[t] >= 25 && HumanTime[t] % 25 == 0 && HumanZatudanMode[t] == 0 && BillDayTeacher[HumanBill[t]] < 2 )
					{
						int seat = 0;
						// If t is not found in the seat list, seat stays 0 and seat 1 is used as the
						// partner.
						for ( i = 0; i < BillInMax[HumanBill[t]]; i++ )
						{
							if ( BillHuman[HumanBill[t]][i] == t )
							{
								seat = i;
								break;
							}
						}

						int partner = -1;
						// Seats pair up as 0 with 1 and 2 with 3. A seat of 4 or more leaves n at
						// 0, so seat 0 becomes the candidate.
						n = 0;
						if ( seat == 0 )
						{
							n = 1;
						}
						else if ( seat == 1 )
						{
							n = 0;
						}
						else if (seat == 2)
						{
							n = 3;
						}
						else if ( seat == 3 )
						{
							n = 2;
						}
						// The neighbour must exist (index 0 or more), be enabled, be in HumanMode
						// 2 and be in the same bill. If any test fails, partner stays -1 and no
						// chat starts.
						if ( BillHuman[HumanBill[t]][n] >= 0 && HumanEnabled[BillHuman[HumanBill[t]][n]] > 0 && HumanMode[BillHuman[HumanBill[t]][n]] == 2 && HumanBill[BillHuman[HumanBill[t]][n]] == HumanBill[t] )
						{
							partner = BillHuman[HumanBill[t]][n];
						}
						if ( partner >= 0 )
						{
							// Friendship 0 never starts a chat. Friendship 1 needs Rndm(5) to
							// return 0 or less; higher friendship needs Rndm(6) of 3 or less. Only
							// t's clock is reset, because t leads (mode 1) and drives all timing
							// while the partner only follows (mode 2).
							if ( ( HumanFriend[t][partner] == 1 && Rndm( 5 ) <= 0 ) || ( HumanFriend[t][partner] > 1 && Rndm( 6 ) <= 3 ) )
							{
								HumanZatudanMode[t] = 1;
								HumanZatudanMode[partner] = 2;
								HumanZatudanHuman[t] = (short)partner;
								HumanZatudanHuman[partner] = (short)t;
								HumanZatudanTime[t] = 0;

								Print( ZyuminName[HumanZyumin[t]] + "から" + ZyuminName[HumanZyumin[partner]] + " 雑談開始" );
							}
						}
					}
					DebugCode = 301030;
					// Only the leader runs the chat below, and it pauses while the teacher state
					// is 2. HumanZatudanTime counts ticks since the chat began, so tick 1 opens
					// it, tick 16 turns the partner and every 35th tick checks for the end.
					if ( HumanZatudanMode[t] == 1 && BillDayTeacher[HumanBill[t]] != 2 )
					{
						HumanZatudanTime[t] ++;
						if ( HumanZatudanTime[t] == 1 )
						{
							// With GakuenMonth[0] at 0 the opening line is one of two fixed
							// bubbles. Otherwise the leader's personality level 3 picks the pool:
							// level 1 or less and level 4 or more each split two lines at roll 50,
							// and the middle levels split three lines at rolls 33 and 66.
							if ( GakuenMonth[0] == 0 )
							{
								n = Rndm( 100 );
								if ( n < 50 )
								{
									CallFuki( 0, 67, 0, 30, HumanObjec[t] );
								}
								else
								{
									CallFuki( 0, 130, 0, 30, HumanObjec[t] );
								}
							}
							else
							{
								n = Rndm( 100 );
								int seikakuLevel = ZyuminSeikakuLevel[HumanZyumin[t]][3];
								if ( seikakuLevel <= 1 )
								{
									if ( n < 50 )
									{
										CallFuki( 0, 114, 0, 30, HumanObjec[t] );
									}
									else
									{
										CallFuki( 0, 111, 0, 30, HumanObjec[t] );
									}
								}
								else if ( seikakuLevel >= 4 )
								{
									if ( n < 50 )
									{
										CallFuki( 0, 112, 0, 30, HumanObjec[t] );
									}
									else
									{
										CallFuki( 0, 113, 0, 30, HumanObjec[t] );
									}
								}
								else
								{
									if ( n < 33 )
									{
										CallFuki( 0, 112, 0, 30, HumanObjec[t] );
									}
									else if ( n < 66 )
									{
										CallFuki( 0, 111, 0, 30, HumanObjec[t] );
									}
									else
									{
										CallFuki( 0, 113, 0, 30, HumanObjec[t] );
									}
								}
							}
							
							//石としゃべる時だけは、目が明後日の方向を向いてしまうバグの対処
							if ( Atan2( HumanX[t], HumanY[t], HumanX[HumanZatudanHuman[t]], HumanY[HumanZatudanHuman[t]] ) >= 180 )
							{
								// Frame 42 is used when the angle from t to its partner is 180 or
								// more, 43 otherwise. At tick 16 the partner is turned the same
								// way, with the angle taken from its own side.
								HumanAnime[t] = 42;
							}
							else
							{
								HumanAnime[t] = 43;
							}
						}
						if ( HumanZatudanTime[t] == 16 )
						{
							//石としゃべる時だけは、目が明後日の方向を向いてしまうバグの対処
							if ( Atan2( HumanX[HumanZatudanHuman[t]], HumanY[HumanZatudanHuman[t]], HumanX[t], HumanY[t] ) >= 180 )
							{
								HumanAnime[HumanZatudanHuman[t]] = 42;
							}
							else
							{
								HumanAnime[HumanZatudanHuman[t]] = 43;
							}
						}
						// timeDashi counts completed 35-tick periods. The check runs at ticks 35,
						// 70, 105 and so on, giving timeDashi 1, 2 and 3; tick 140 or later gives
						// 4 or more, which always ends the chat.
						int period = 35;
						int timeDashi = HumanZatudanTime[t] / period;
						if ( HumanZatudanTime[t] >= period && HumanZatudanTime[t] % period == 0 )
						{
							// With GakuenMonth[0] at 0, each check gives 1 research point in a
							// random field to one of the pair, and endChat is preset so the chat always
							// ends.
							if ( GakuenMonth[0] == 0 )
							{
								int speaker = HumanZatudanHuman[t];
								if ( Rndm( 2 ) == 0 )
								{
									speaker = t;
								}
								int field = Rndm( 3 );
								int up = 1;
								KenkyuPoint[field] += up;
								CallFuki( 2, field, up, 40, HumanObjec[speaker] );
								DebugPrint( "教室雑談 " + KenkyuString[field] + " " + up );
							}
							// At each check low friendship ends the chat more easily. At the first
							// check, friendship of 3 or less ends it on Rndm(3) of 1 or less, and
							// any friendship ends it on Rndm(9) of 0. The friendship bounds rise
							// to 5 and 8, and the fallback rolls shrink to Rndm(7) and Rndm(5), at
							// the second and third checks. For example, at tick 70 a pair with
							// friendship 4 ends on Rndm(3) of 1 or less.
							int endChat = 0;
							if ( GakuenMonth[0] == 0 )
							{
								endChat = 1;
							}

							//十分長い間遊んでいた場合は、数値に関わらず帰る
							if ( timeDashi == 1 )
							{
								if ( ( HumanFriend[t][HumanZatudanHuman[t]] <= 3 && Rndm( 3 ) <= 1 ) || Rndm( 9 ) == 0 )
								{
									endChat = 1;
								}
							}
							else if ( timeDashi == 2 )
							{
								if ( ( HumanFriend[t][HumanZatudanHuman[t]] <= 5 && Rndm( 3 ) <= 1 ) || Rndm( 7 ) == 0 )
								{
									endChat = 1;
								}
							}
							else if ( timeDashi == 3 )
							{
								if ( ( HumanFriend[t][HumanZatudanHuman[t]] <= 8 && Rndm( 3 ) <= 1 ) || Rndm( 5 ) == 0 )
								{
									endChat = 1;
								}
							}
							else
							{
								endChat = 1;
							}

							if ( endChat == 1 )
							{
								// Both sides end together: each gets HumanStop 33, mode 3 and a
								// reset clock. Neither can start a new chat from this method while
								// in mode 3, because a new chat needs mode 0.
								HumanStop[t] = 33;
								HumanZatudanMode[t] = 3;
								HumanZatudanTime[t] = 0;
								HumanStop[HumanZatudanHuman[t]] = 33;
								HumanZatudanMode[HumanZatudanHuman[t]] = 3;
								HumanZatudanTime[HumanZatudanHuman[t]] = 0;
							}
						}
					}
					DebugCode = 301040;
					// This check runs for leaders and followers alike. If class pauses (teacher
					// state 2), or the other side is disabled, idle or has ended, an open chat on
					// this side ends on a Rndm(3) of 0 each tick. A follower therefore drops out
					// some ticks after its leader.
					if ( BillDayTeacher[HumanBill[t]] == 2 || HumanEnabled[HumanZatudanHuman[t]] == 0 || HumanZatudanMode[HumanZatudanHuman[t]] == 0 || HumanZatudanMode[HumanZatudanHuman[t]] == 3 )
					{
						if ( HumanZatudanMode[t] > 0 && Rndm( 3 ) == 0 )
						{
							HumanZatudanMode[t] = 3;
							HumanZatudanTime[t] = 0;
						}
					}
				}
				else
				{
					DebugCode = 301050;
					// The self-study choice is made once per stay, at tick 1. When this human is
					// running the current lesson, HumanTime jumps to 10 before the end. That also
					// passes the study payout at ActionMax minus 40, so no study is paid.
					if ( HumanTime[t] == 1 )
					{
						HumanZisyuMode[t] = 0;
						if ( ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == t )
						{
							//実行中の授業は無視する
							HumanTime[t] = (short)( KentikuActionMax[BillKentiku[HumanBill[t]]] - 10 );
						}
						else if ( Rndm( 10 ) < 5 )
						{
							HumanZisyuMode[t] = 1;
							// The target box message shows only when PointerMode is 2 and the
							// pointed human is t. HumanDayAction[t][2] + 1 is today's count,
							// including this session.
							if ( PointerMode == 2 && PointerHuman == t )
							{
								AddTargetBox( MyFormBase.LT("お勉強開始 本日<0>回目", HumanDayAction[t][2] + 1) );
							}
						}
						else
						{
							HumanZisyuMode[t] = 0;
						}
					}
					DebugCode = 301060;
					if ( HumanZisyuMode[t] == 1 )
					{
						// Frame 32 holds for the first 12 ticks, then frames 34 and 35 alternate
						// every 5 ticks.
						if ( HumanTime[t] >= 12 )
						{
							HumanAnime[t] = (sbyte)( 34 + HumanTime[t] / 5 % 2 );
						}
						else
						{
							HumanAnime[t] = 32;
						}
						if ( HumanTime[t] == 40 && Rndm(10) < 2 )
						{
							CallFuki( 0, 133, 0, 30, HumanObjec[t] );
						}
						// Study is paid once, at ActionMax minus 40. The daily
						// count rises even when the Rndm(10) roll gives no gain.
						if ( HumanTime[t] == KentikuActionMax[BillKentiku[HumanBill[t]]] - 40 )
						{
							DebugCode = 302000;
							// A Rndm(10) of 7 or less gives a gain; higher rolls give nothing, but
							// the session still counts towards the daily total below.
							if ( Rndm( 10 ) <= 7 )
							{
								//各科目のいまの成績を記録しておく
								int[] kamokuNowBackup = new int[ 5 ];
								for ( i = 0; i < 5; i++ )
								{
									kamokuNowBackup[i] = CallKamokuNow( HumanZyumin[t], i );
								}

								//自習
								int kamoku = Rndm( 5 );
								// Lower grades gain more (extra at 20 or less and at 45 or less),
								// with a chance of +3. The gain is cut so the grade stops at 100.
								// Grade 98 with gain 4 gives gain 2.
								int gain = Rndm( 3 ) + 1;
								// Example: at grade 15, Rndm(3) returning 1 gives 2, and a Rndm(2)
								// of 1 makes 3. With no +3 the grade becomes 18.
								if ( ZyuminKamokuNow[HumanZyumin[t]][kamoku] <= 20 )
								{
									gain += Rndm( 2 );
								}
								else if ( ZyuminKamokuNow[HumanZyumin[t]][kamoku] <= 45 )
								{
									gain += 1 + Rndm( 2 );
								}
								if ( Rndm( 5 ) == 0 )
								{
									gain += 3;
								}
								if ( ZyuminKamokuNow[HumanZyumin[t]][kamoku] + gain > 100 )
								{
									gain = 100 - ZyuminKamokuNow[HumanZyumin[t]][kamoku];
								}
								ZyuminKamokuNow[HumanZyumin[t]][kamoku] += (short)gain;

								if ( PointerMode == 2 && PointerHuman == t )
								{
									AddTargetBox( MyFormBase.LT("<0> の学力ｱｯﾌﾟ!!",MyFormBase.LT(KamokuName[kamoku])) );
								}

								DebugPrint( "自習中 " + MyFormBase.LT(KamokuName[kamoku]) + " " + gain + " " + ZyuminName[HumanZyumin[t]] );

								//学力ｱｯﾌﾟ吹き出し
								if ( kamokuNowBackup[kamoku] < CallKamokuNow( HumanZyumin[t], kamoku ) )
								{
									// The bubble depends on CallKamokuNow rising against the
									// backup taken before the gain, not on the raw gain. At grade
									// 100 the gain is cut to 0, so that case adds nothing to the
									// stored value.
									CallFuki( 5, kamoku, gain, 30, HumanObjec[t] );
								}
							}
							// The daily study count rises once per session at this tick, whether
							// or not the gain roll succeeded.
							HumanDayAction[t][2]++;
						}
					}
					else
					{
						// A human that chose not to study idles on frame 32. At tick 40, a roll
						// under 20 shows bubble 18 and a roll of 20 or 21 shows bubble 72.
						if ( HumanTime[t] == 40 )
						{
							n = Rndm( 100 );
							if ( n < 20 )
							{
								CallFuki( 0, 18, 0, 30, HumanObjec[t] );
							}
							else if ( n < 22 )
							{
								CallFuki( 0, 72, 0, 30, HumanObjec[t] );
							}
						}
						HumanAnime[t] = 32;
					}
				}
			}
			else if ( HumanSyurui[t] == 1 && KentikuMode[BillKentiku[HumanBill[t]]] == 1 )
			{
				// HumanSyurui 1 in a KentikuMode 1 building: frame 3 by default, 23 for ticks 50
				// to 69 and 22 for ticks 90 to 109. Negative ticks fall to the last case.
				if ( HumanTime[t] >= 0 && HumanTime[t] < 50 )
				{
					HumanAnime[t] = 3;
				}
				else if ( HumanTime[t] >= 50 && HumanTime[t] < 70 )
				{
					HumanAnime[t] = 23;
				}
				else if ( HumanTime[t] >= 70 && HumanTime[t] < 90 )
				{
					HumanAnime[t] = 3;
				}
				else if ( HumanTime[t] >= 90 && HumanTime[t] < 110 )
				{
					HumanAnime[t] = 22;
				}
				else
				{
					HumanAnime[t] = 3;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 3 )
			{
				// Kind 3 hides the human for the whole stay. At tick 1 HumanKigae flips between 0
				// and 1, with any other value becoming 0. On a Rndm(2) of 0, bubble 53 is queued
				// in HumanNextFuki.
				ObjecVisible[HumanObjec[t]] = 0;
				if ( HumanTime[t] == 1 )
				{
					if ( HumanKigae[t] == 0 )
					{
						HumanKigae[t] = 1;
					}
					else
					{
						HumanKigae[t] = 0;
					}
					if ( Rndm( 2 ) == 0 )
					{
						HumanNextFuki[t] = 53;
					}
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 5 )
			{       //解体屋
				// Kind 5: at tick 20 a roll under 30 shows bubble 80. Frame 19 plays for ticks 15
				// to 39, and brosEvent is raised at tick 51.
				if ( HumanTime[t] == 20 )
				{
					n = Rndm( 100 );
					if ( n < 30 )
					{
						CallFuki( 0, 80, 0, 30, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] < 15 )
				{
					HumanAnime[t] = 9;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 19;
				}
				else
				{
					HumanAnime[t] = 9;
				}
				if ( HumanTime[t] == 51 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 10 )
			{       //農園
				// bx and by are the bill's map cell. They are used to place the plant sprite each
				// time its stage changes.
				int bx = BillPointX[HumanBill[t]];
				int by = BillPointY[HumanBill[t]];
				// Frame 0 plays before tick 12 and frame 12 from 12 to 64. Ticks from 65 on are
				// framed by the later block.
				if ( HumanTime[t] < 12 )
				{
					HumanAnime[t] = 0;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 12;
				}
				else if ( HumanTime[t] < 65 )
				{
					HumanAnime[t] = 12;
				}
				// Growth runs once per tick from tick 12 to 64. Each tick adds 3, or 7 when fired
				// up, plus 2 more for HumanSyurui 1, and the total is clamped at BillSeichoMax.
				// Over those 53 ticks a HumanSyurui 0 human adds at most 159, or 371 fired up.
				if ( HumanTime[t] >= 12 && HumanTime[t] < 65 )
				{
					if ( HumanFireNow[t] > 0 )
					{
						BillSeichoNow[HumanBill[t]] += 7;
					}
					else
					{
						BillSeichoNow[HumanBill[t]] += 3;
					}
					if ( HumanSyurui[t] == 1 )
					{
						BillSeichoNow[HumanBill[t]] += 2;
					}
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						BillSeichoNow[HumanBill[t]] = BillSeichoMax[HumanBill[t]];
					}
					// Stages change at 10%, 40% and 60% of the maximum, using
					// integer math. With a maximum of 500, stage 1 starts at 50 and stage 3 at
					// 300.
					if ( BillPlantStep[HumanBill[t]] == 0 && BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] * 10 / 100 )
					{
						BillPlantStep[HumanBill[t]] = 1;

						// Each stage keeps a 60 by 37 frame and steps ObjecCX through 60, 120 and
						// 180. ObjecY is rebuilt from the cell as bx*15 + by*15 - (37 - 29) -
						// MapTakasa/20*15. For cell (3,4) at height 40 that is 45 + 60 - 8 - 30 =
						// 67.
						ObjecWX[BillObjec[HumanBill[t]]] = 60;
						ObjecWY[BillObjec[HumanBill[t]]] = 37;
						ObjecCX[BillObjec[HumanBill[t]]] = 60;
						ObjecSY[BillObjec[HumanBill[t]]] = (short)( ObjecWY[BillObjec[HumanBill[t]]] - 20 );

						ObjecY[BillObjec[HumanBill[t]]] = (short)( bx * 15 + by * 15 - ( ObjecWY[BillObjec[HumanBill[t]]] - 29 ) - MapTakasa[bx][by] / 20 * 15 );
					}
					// The stage tests run one after another in the same tick, so a large jump can
					// pass several stages at once. With maximum 20 and growth moving from 6 to 13,
					// the bill passes 2, 8 and 12 and goes from stage 0 to 3 in one call.
					if ( BillPlantStep[HumanBill[t]] == 1 && BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] * 40 / 100 )
					{
						BillPlantStep[HumanBill[t]] = 2;

						ObjecWX[BillObjec[HumanBill[t]]] = 60;
						ObjecWY[BillObjec[HumanBill[t]]] = 37;
						ObjecCX[BillObjec[HumanBill[t]]] = 120;
						ObjecSY[BillObjec[HumanBill[t]]] = (short)( ObjecWY[BillObjec[HumanBill[t]]] - 20 );

						ObjecY[BillObjec[HumanBill[t]]] = (short)( bx * 15 + by * 15 - ( ObjecWY[BillObjec[HumanBill[t]]] - 29 ) - MapTakasa[bx][by] / 20 * 15 );
					}
					if ( BillPlantStep[HumanBill[t]] == 2 && BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] * 60 / 100 )
					{
						BillPlantStep[HumanBill[t]] = 3;

						// Reaching the last stage sets ObjecSound 14; the harvest below sets 13.
						ObjecSound[BillObjec[HumanBill[t]]] = 14;
						ObjecWX[BillObjec[HumanBill[t]]] = 60;
						ObjecWY[BillObjec[HumanBill[t]]] = 37;
						ObjecCX[BillObjec[HumanBill[t]]] = 180;
						ObjecSY[BillObjec[HumanBill[t]]] = (short)( ObjecWY[BillObjec[HumanBill[t]]] - 20 );

						ObjecY[BillObjec[HumanBill[t]]] = (short)( bx * 15 + by * 15 - ( ObjecWY[BillObjec[HumanBill[t]]] - 29 ) - MapTakasa[bx][by] / 20 * 15 );
					}
				}
				else if ( HumanTime[t] >= 12 )
				{
					// After the growth window, a fully grown plot plays frame 13 for ticks 85 to
					// 104 before the harvest at 105. An unfinished plot jumps from tick 65 to 95,
					// shortening the wait for the harvest tick.
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						if ( HumanTime[t] < 85 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 105 )
						{
							HumanAnime[t] = 13;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
					else
					{
						HumanAnime[t] = 0;
						if ( HumanTime[t] == 65 )
						{
							HumanTime[t] = 95;
						}
					}
				}
				// Tick 105 ends the farm work. The day count and CallHumanFireUse(t, 3) apply even
				// when the plot is not full; the sale, reset and counters need full growth.
				if ( HumanTime[t] == 105 )
				{
					HumanDayAction[t][1]++;
					CallHumanFireUse( t, 3 );
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						BillSeichoNow[HumanBill[t]] = 0;
						ObjecSound[BillObjec[HumanBill[t]]] = 13;
						// The price is that of the plant that was growing, read before
						// BillPlantIndex is replaced below. Calcu takes it with code 1, and the
						// money bubble is shown over the bill's object rather than the human.
						int sagaku = PlantNedan[BillPlantIndex[HumanBill[t]]];
						Calcu( sagaku, 1 );

						CallFuki( 4, 0, sagaku, 40, BillObjec[HumanBill[t]] );
						
						BillPlantNedan[HumanBill[t]] += sagaku;
						BillPlantTime[HumanBill[t]] ++;

						//沸き上がる値段帯バッファ初期化
						for ( i = 0; i < BillPlantKakoIndex[0].Length - 1; i++ )
						{
							// The history arrays shift one place toward the end, dropping the
							// oldest entry, and the new harvest goes into slot 0. The loop copies
							// from the end so no value is overwritten before it is read. The
							// length of row 0 is used for every bill's row.
							BillPlantKakoIndex[HumanBill[t]][BillPlantKakoIndex[0].Length - i - 1] = BillPlantKakoIndex[HumanBill[t]][BillPlantKakoIndex[0].Length - i - 2];
							BillPlantKakoNedan[HumanBill[t]][BillPlantKakoNedan[0].Length - i - 1] = BillPlantKakoNedan[HumanBill[t]][BillPlantKakoNedan[0].Length - i - 2];
						}
						BillPlantKakoIndex[HumanBill[t]][0] = BillPlantIndex[HumanBill[t]];
						BillPlantKakoNedan[HumanBill[t]][0] = sagaku;

						BillPlantStep[HumanBill[t]] = 0;
						// The next plant is drawn at random from all plants whose PlantEnabled is
						// 2 or more. They are collected into TList, a scratch list shared with the
						// research step below.
						TListMax = 0;
						for ( i = 0; i < PlantMax; i++ )
						{
							if ( PlantEnabled[i] >= 2 )
							{
								TList[TListMax++] = i;
							}
						}
						{
							BillPlantIndex[HumanBill[t]] = (sbyte)TList[Rndm( TListMax )];
						}
						// Only HumanSyurui 0 harvests add to KentikuSyukaku, and so only they can
						// raise the building kind's maximum count.
						if ( HumanSyurui[t] == 0 )
						{
							KentikuSyukaku[BillKentiku[HumanBill[t]]] += 1;
						}

						int kentikuFuyasuMaeBillMax = KentikuBillMax[BillKentiku[HumanBill[t]]];
						int syukakuBillFuyasu = 0;

						// The maximum rises by 2 at harvest counts 6, 16, 32 and 60, then at
						// multiples of 50 from 150 to 950, then at multiples of 150 from 1050 on,
						// and never above 99. At 98 a rise gives 99. At 99 the value stays the
						// same, so no message is shown, since the before and after values match.
						if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] == 6 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 16 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 32 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 60 )
						{
							syukakuBillFuyasu = 1;
						}
						else if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] >= 120 && KentikuSyukaku[BillKentiku[HumanBill[t]]] < 1000 )
						{
							if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] % 50 == 0 )
							{
								syukakuBillFuyasu = 1;
							}
						}
						else if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] >= 1000 )
						{
							if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] % 150 == 0 )
							{
								syukakuBillFuyasu = 1;
							}
						}
						if ( syukakuBillFuyasu == 1 )
						{
							KentikuBillMax[BillKentiku[HumanBill[t]]] += 2;
							if ( KentikuBillMax[BillKentiku[HumanBill[t]]] > 99 )
							{
								KentikuBillMax[BillKentiku[HumanBill[t]]] = 99;
							}
						}

						if ( kentikuFuyasuMaeBillMax != KentikuBillMax[BillKentiku[HumanBill[t]]] )
						{
							//最大数が増えた時メッセージ
							if ( NewsTalk[4] == 0 )
							{
								// NewsTalk[4] lets the news event fire only the first time any
								// maximum rises. The maximum-up message itself appears every time.
								NewsTalk[4] = 1;
								AddEvent( 7, 4, t );
							}
							AddMessage( 0, 0, MyFormBase.LT("<0> の最大数UP",KentikuName[BillKentiku[HumanBill[t]]]) );
						}

						DebugPrint( KentikuName[BillKentiku[HumanBill[t]]] + "収穫 " + KentikuSyukaku[BillKentiku[HumanBill[t]]] + "回目" );

						//収穫した敷地の植えた植物リセット
						ObjecWX[BillObjec[HumanBill[t]]] = 60;
						// The reset uses the kind's own frame height (KentikuHY), KentikuSY and
						// ObjecCX 0. ObjecY uses the same cell formula as the growth stages.
						ObjecWY[BillObjec[HumanBill[t]]] = (short)KentikuHY[BillKentiku[HumanBill[t]]];
						ObjecCX[BillObjec[HumanBill[t]]] = 0;
						ObjecSY[BillObjec[HumanBill[t]]] = (short)KentikuSY[BillKentiku[HumanBill[t]]];
						
						ObjecY[BillObjec[HumanBill[t]]] = (short)( bx * 15 + by * 15 - ( ObjecWY[BillObjec[HumanBill[t]]] - 29 ) - MapTakasa[bx][by] / 20 * 15 );
					}
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 11 )
			{       //水族館使用中
				// Kind 11: HumanBillMax 1 or 2 gives frame 14 facing 360. Any other value gives
				// frame 18 facing 180.
				if ( HumanBillMax[t] == 1 || HumanBillMax[t] == 2 )
				{
					HumanAnime[t] = 14;
					HumanDegree[t] = 360;
				}
				else
				{
					HumanAnime[t] = 18;
					HumanDegree[t] = 180;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 15 )
			{       //古本
				// Kind 15: frame 13 for ticks 15 to 39. The sale is raised at tick 20 and
				// brosEvent at tick 60.
				if ( HumanTime[t] < 15 )
				{
					HumanAnime[t] = 0;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 13;
				}
				else
				{
					HumanAnime[t] = 0;
				}
				if ( HumanTime[t] == 20 )
				{
					uryuEvent = 1;
				}
				if ( HumanTime[t] == 60 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 17 )
			{       //タランの巣
				// The frame depends on HumanBillMax 1 or 2; other values set no frame here.
				// HumanSyurui 0 loops frames 6, 30, 6, 31 for value 1, each step lasting 3 ticks
				// when fired up and 5 otherwise, and holds frame 6 for the last 15 ticks. Example
				// at tick 17: 17/5%4 = 3 gives 31, while fired up 17/3%4 = 1 gives 30.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else if ( HumanFireNow[t] > 0 )
						{
							if ( HumanTime[t] / 3 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 3 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 3 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 3 % 4 == 3 )
							{
								frame = 31;
							}
						}
						else if ( HumanTime[t] / 5 % 4 == 0 )
						{
							frame = 6;
						}
						else if ( HumanTime[t] / 5 % 4 == 1 )
						{
							frame = 30;
						}
						else if ( HumanTime[t] / 5 % 4 == 2 )
						{
							frame = 6;
						}
						else if ( HumanTime[t] / 5 % 4 == 3 )
						{
							frame = 31;
						}
						HumanAnime[t] = (sbyte)frame;
						if ( HumanTime[t] == 30 )
						{
							// At tick 30 a roll of 0 to 20 shows bubble 103, 21 to 40 shows bubble
							// 104, and higher rolls show nothing.
							int roll = Rndm( 100 );
							if ( roll <= 20 )
							{
								CallFuki( 0, 103, 0, 36, HumanObjec[t] );
							}
							else if ( roll <= 40 )
							{
								CallFuki( 0, 104, 0, 36, HumanObjec[t] );
							}
						}
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						// HumanBillMax 2 uses the same loop and timing with frames 3, 28, 3, 29,
						// holding frame 3 at the end.
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else if ( HumanFireNow[t] > 0 )
						{
							if ( HumanTime[t] / 3 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 3 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 3 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 3 % 4 == 3 )
							{
								frame = 29;
							}
						}
						else if ( HumanTime[t] / 5 % 4 == 0 )
						{
							frame = 3;
						}
						else if ( HumanTime[t] / 5 % 4 == 1 )
						{
							frame = 28;
						}
						else if ( HumanTime[t] / 5 % 4 == 2 )
						{
							frame = 3;
						}
						else if ( HumanTime[t] / 5 % 4 == 3 )
						{
							frame = 29;
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				// brosEvent at tick 74 applies to both HumanBillMax values and both human types.
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 20 )
			{       //チーの密林
				// Kind 20 plays frame 16 throughout, with bubble 19 at tick 10.
				HumanAnime[t] = 16;
				if ( HumanTime[t] == 10 )
				{
					CallFuki( 0, 19, 0, 36, HumanObjec[t] );
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 21 )
			{	//研究所
				// Kind 21: frame 6 for the first 5 ticks, then 16. At tick 25 a roll under 20
				// shows bubble 80 and a roll of 20 to 39 shows bubble 19; brosEvent comes at tick
				// 65.
				if ( HumanTime[t] < 5 )
				{
					HumanAnime[t] = 6;
				}
				else
				{
					HumanAnime[t] = 16;
				}
				if ( HumanTime[t] == 25 )
				{
					n = Rndm( 100 );
					if ( n < 20 )
					{
						CallFuki( 0, 80, 0, 36, HumanObjec[t] );
					}
					else if ( n < 40 )
					{
						CallFuki( 0, 19, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 65 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 23 )
			{	//教室
				if ( HumanSyurui[t] == 0 )
				{
					// The bob offset follows 0, 1, 2, 2, 1, 0 in 5-tick steps, a 30-tick cycle,
					// and is added to the screen y below.
					int bob = 0;
					//浮かび跳ねるアニメ
					if ( HumanTime[t] / 5 % 6 == 0 )
					{
						bob = 0;
					}
					else if ( HumanTime[t] / 5 % 6 == 1 )
					{
						bob = 1;
					}
					else if ( HumanTime[t] / 5 % 6 == 2 )
					{
						bob = 2;
					}
					else if ( HumanTime[t] / 5 % 6 == 3 )
					{
						bob = 2;
					}
					else if ( HumanTime[t] / 5 % 6 == 4 )
					{
						bob = 1;
					}
					else if ( HumanTime[t] / 5 % 6 == 5 )
					{
						bob = 0;
					}
					//サイズ大きい石は少し横側へ移動
					if ( HumanBillMax[t] == 1 )
					{
						// The human is placed by isometric math from the bill cell: x = px*30 -
						// py*30 + 16 and y = px*15 + py*15 - 20 + bob + TakasaY(t). Other
						// HumanBillMax values move 20 more in x and 10 less in y. For cell (2,1)
						// with bob 1 and TakasaY 0 this gives x 46 and y 26.
						HumanZX[t] = (short)( BillPointX[HumanBill[t]] * 30 - BillPointY[HumanBill[t]] * 30 + 24 - 8 );
						HumanZY[t] = (short)( BillPointX[HumanBill[t]] * 15 + BillPointY[HumanBill[t]] * 15 - 20 + bob + TakasaY( t ) );
					}
					else
					{
						HumanZX[t] = (short)( BillPointX[HumanBill[t]] * 30 - BillPointY[HumanBill[t]] * 30 + 24 - 8 + 20 );
						HumanZY[t] = (short)( BillPointX[HumanBill[t]] * 15 + BillPointY[HumanBill[t]] * 15 - 20 + bob - 10 + TakasaY( t ) );
					}
					//不可視
					if ( HumanTime[t] <= 10 || HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 10 )
					{
						// The human is hidden for ticks up to 10 and for the last 10 ticks, and
						// shown in between.
						ObjecVisible[HumanObjec[t]] = 0;
					}
					else
					{
						ObjecVisible[HumanObjec[t]] = 1;
					}
					//笑顔と無表情を繰り返す
					if ( HumanTime[t] / 60 % 2 == 0 )
					{
						// Frames 44 and 45 swap every 60 ticks.
						HumanAnime[t] = 44;
					}
					else
					{
						HumanAnime[t] = 45;
					}
				}
				if ( HumanTime[t] == 40 )
				{
					// In SeasonGraph 2 a roll of 0 to 75 picks one of bubbles 123 to 125 in even
					// bands. Otherwise rolls up to 70 pick 121 or 122, only 71 to 73 give 125, and
					// higher rolls show nothing.
					if ( SeasonGraph == 2 )
					{
						n = Rndm( 100 );
						if ( n <= 25 )
						{
							CallFuki( 0, 123, 0, 30, HumanObjec[t] );
						}
						else if ( n <= 50 )
						{
							CallFuki( 0, 124, 0, 30, HumanObjec[t] );
						}
						else if ( n <= 75 )
						{
							CallFuki( 0, 125, 0, 30, HumanObjec[t] );
						}
					}
					else
					{
						n = Rndm( 100 );
						if ( n <= 35 )
						{
							CallFuki( 0, 121, 0, 30, HumanObjec[t] );
						}
						else if ( n <= 70 )
						{
							CallFuki( 0, 122, 0, 30, HumanObjec[t] );
						}
						else if ( n <= 73 )
						{
							CallFuki( 0, 125, 0, 30, HumanObjec[t] );
						}
					}
				}
				if ( HumanTime[t] == 80 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 24 )
			{       //植木店
				// Kind 24: frame 19 plays for ticks 10 to 29, and brosEvent comes at tick 80.
				if ( HumanTime[t] < 10 )
				{
					HumanAnime[t] = 9;
				}
				else if ( HumanTime[t] < 30 )
				{
					HumanAnime[t] = 19;
				}
				else
				{
					HumanAnime[t] = 9;
				}
				if ( HumanTime[t] == 40 )
				{
					n = Rndm( 100 );
					if ( n < 30 )
					{
						// At tick 40, rolls 30 to 49 show bubble 24, or 25 on a further Rndm(32)
						// of 0, and rolls 50 to 79 show bubble 102.
						CallFuki( 0, 33, 0, 28, HumanObjec[t] );
					}
					else if ( n < 50 )
					{
						if ( Rndm( 32 ) == 0 )
						{
							CallFuki( 0, 25, 0, 28, HumanObjec[t] );
						}
						else
						{
							CallFuki( 0, 24, 0, 28, HumanObjec[t] );
						}
					}
					else if ( n < 80 )
					{
						CallFuki( 0, 102, 0, 28, HumanObjec[t] );
					}
					else if ( n < 83 )
					{
						// A roll of 80 to 82 also sets HumanByte[t][0] to 2. In the personality
						// step below that limits the choice to raising changes, and it stays set
						// until that step or the next stay's tick 1.
						CallFuki( 0, 68, 0, 28, HumanObjec[t] );
						HumanByte[t][0] = 2;
					}
				}
				if ( HumanTime[t] == 80 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 25 )
			{       //ジム
				// Kind 25 uses the kind 17 loops without the faster fired-up timing. HumanUndoTime
				// follows HumanTime until the last 15 ticks begin, so it ends holding ActionMax
				// minus 16.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 31;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 29;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 29 )
			{       //道場
				// Kind 29 repeats the kind 25 pattern, with brosEvent at tick 74.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 31;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 29;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 30 )
			{       //牧場
				// Kind 30 alternates frames 32 and 33 every 5 ticks from tick 12 until 20 ticks
				// before the end. Bubble 95 or 102 shows at tick 50 and brosEvent comes at tick
				// 90.
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 20 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 5 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 50 )
				{
					n = Rndm( 100 );
					if ( n < 50 )
					{
						CallFuki( 0, 95, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 102, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if( KentikuPoint[BillKentiku[HumanBill[t]]] == 31)
			{
				// Kind 31 only hides the human; it sets no frame and raises no event.
				ObjecVisible[HumanObjec[t]] = 0;
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 32 || KentikuPoint[BillKentiku[HumanBill[t]]] == 75 || KentikuPoint[BillKentiku[HumanBill[t]]] == 76 || KentikuPoint[BillKentiku[HumanBill[t]]] == 77 )
			{
				// Kinds 32, 75, 76 and 77 share frames 9 and 19. At tick 25 kinds 32 and 75 show
				// bubble 27 while 76 and 77 show 81. Tick 70 raises both brosEvent and fireEvent,
				// so their fire check comes earlier than the usual ActionMax minus 10.
				if ( HumanTime[t] < 15 )
				{
					HumanAnime[t] = 9;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 19;
				}
				else
				{
					HumanAnime[t] = 9;
				}
				if ( HumanTime[t] == 25 )
				{
					if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 32 || KentikuPoint[BillKentiku[HumanBill[t]]] == 75 )
					{
						CallFuki( 0, 27, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 81, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 70 )
				{
					brosEvent = 1;
					fireEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 33 )
			{
				// Kind 33 alternates frames 32 and 33 every 10 ticks. At tick 20 one of bubbles
				// 54, 55 or 56 shows, picked by Rndm(3), and brosEvent comes at tick 62.
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 20 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 10 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 20 )
				{
					n = Rndm( 3 );
					if ( n == 0 )
					{
						CallFuki( 0, 54, 0, 36, HumanObjec[t] );
					}
					else if ( n == 1 )
					{
						CallFuki( 0, 55, 0, 36, HumanObjec[t] );
					}
					else if ( n == 2 )
					{
						CallFuki( 0, 56, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 62 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]]== 34 )
			{       //パレットショップ
				// Kind 34 follows the kind 15 timing: sale at tick 20, brosEvent at tick 60.
				if ( HumanTime[t] < 15 )
				{
					HumanAnime[t] = 0;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 13;
				}
				else
				{
					HumanAnime[t] = 0;
				}
				if ( HumanTime[t] == 20 )
				{
					uryuEvent = 1;
				}
				if ( HumanTime[t] == 60 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] >= 35 && KentikuPoint[BillKentiku[HumanBill[t]]] <= 39 )
			{       //博物館系
				// Kinds 35 to 39 grow like the farm, but only from tick 12 to 46: 35 ticks give at
				// most 105 plain or 245 fired up for HumanSyurui 0. The payout comes at tick 67.
				if ( HumanTime[t] < 12 )
				{
					HumanAnime[t] = 0;
				}
				else if ( HumanTime[t] < 47 )
				{
					if ( HumanFireNow[t] > 0 )
					{
						BillSeichoNow[HumanBill[t]] += 7;
					}
					else
					{
						BillSeichoNow[HumanBill[t]] += 3;
					}
					if ( HumanSyurui[t] == 1 )
					{
						BillSeichoNow[HumanBill[t]] += 2;
					}
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						BillSeichoNow[HumanBill[t]] = BillSeichoMax[HumanBill[t]];
					}
					HumanAnime[t] = 12;
				}
				else
				{
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						if ( HumanTime[t] < 67 )
						{
							HumanAnime[t] = 13;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
					else
					{
						HumanAnime[t] = 0;
					}
				}
				// This runs on every tick of the stay. At 70 percent growth, in integer math, the
				// step flag goes from 0 to 1 once and sound 14 is set: 70 of 100 triggers it and
				// 69 does not. A zero BillSeichoMax would divide by zero here.
				if ( BillSeichoNow[HumanBill[t]] * 100 / BillSeichoMax[HumanBill[t]] >= 70 && BillPlantStep[HumanBill[t]] == 0 )
				{
					BillPlantStep[HumanBill[t]] = 1;
					ObjecSound[BillObjec[HumanBill[t]]] = 14;
				}
				// Tick 67 closes the cycle: the day count and CallHumanFireUse(t, 2) always apply,
				// and the sale only at full growth.
				if ( HumanTime[t] == 67 )
				{
					HumanDayAction[t][1]++;
					CallHumanFireUse( t, 2 );
					if ( BillSeichoNow[HumanBill[t]] >= BillSeichoMax[HumanBill[t]] )
					{
						ObjecSound[BillObjec[HumanBill[t]]] = 13;
						BillPlantStep[HumanBill[t]] = 0;
						BillSeichoNow[HumanBill[t]] = 0;

						// The bonus adds weighted counts of finished buildings (BillKouzi 0) on
						// the 25 surrounding cells, and subtracts 5000 for each kind 50.
						int bonus = 0;
						int[] shumiNum = new int[ SenmonMax ];	//各趣味の敷地数を数える用
						int[] kentikuKindNum = new int[ KentikuEnabled.Length ];
						// The 25 offsets in AroundX and AroundY are added to the bill's cell. Only
						// cells whose MapIndex is 3 are read, and MapData there gives the bill
						// index j.
						for ( int cell = 0; cell < 25; cell++ )
						{
							if ( MapIndex[BillPointX[HumanBill[t]] + AroundX[cell]][BillPointY[HumanBill[t]] + AroundY[cell]] == 3 )
							{
								int j = MapData[BillPointX[HumanBill[t]] + AroundX[cell]][BillPointY[HumanBill[t]] + AroundY[cell]];
								if ( BillKouzi[j] == 0 )
								{
									for ( i = 0; i < SenmonMax; i++ )
									{
										if ( BillSenmon[j][i] > 0 )
										{
											//趣味の数を周辺数える
											shumiNum[SenmonPoint[i]]++;
										}
									}
									kentikuKindNum[KentikuPoint[BillKentiku[j]]]++;
								}
							}
						}
						bonus += kentikuKindNum[22] * 2000;
						bonus += kentikuKindNum[8] * 12000;
						bonus += kentikuKindNum[6] * 2000;
						bonus += kentikuKindNum[7] * 4000;
						bonus += kentikuKindNum[9] * 6000;
						bonus += kentikuKindNum[43] * 8000;
						bonus += kentikuKindNum[30] * 4000;
						bonus += kentikuKindNum[32] * 12000;
						bonus += kentikuKindNum[75] * 30000;
						bonus += kentikuKindNum[76] * 40000;
						bonus += kentikuKindNum[77] * 60000;
						bonus -= kentikuKindNum[50] * 5000;

						// The bonus is capped at ten times the sale price. Two kind 8 and one kind 50 give
						// 24000 - 5000 = 19000, and a price of 1500 caps that at 15000.
						if ( bonus > CallKentikuHanbai( BillKentiku[HumanBill[t]] ) * 10 )
						{
							bonus = CallKentikuHanbai( BillKentiku[HumanBill[t]] ) * 10;
						}

						// Example: with price 1500 and bonus 15000, if Rndm(15000) returns 7340
						// the extra is 7000 and the sale is 8500.
						int sagaku = CallKentikuHanbai( BillKentiku[HumanBill[t]] );
						if ( bonus > 0 )
						{
							// The random bonus is rounded down to whole thousands. A zero or
							// negative bonus adds nothing.
							sagaku = sagaku + Rndm( bonus ) / 1000 * 1000;
						}
						DebugPrint( KentikuName[BillKentiku[HumanBill[t]]] + "飼育 " + KentikuSyukaku[BillKentiku[HumanBill[t]]] + "回目 金額" + sagaku );
						Calcu( sagaku, 1 );

						CallFuki( 4, 0, sagaku, 40, BillObjec[HumanBill[t]] );
						
						BillPlantNedan[HumanBill[t]] += sagaku;
						BillPlantTime[HumanBill[t]] ++;

						//沸き上がる値段帯バッファ初期化
						for ( i = 0; i < BillPlantKakoIndex[0].Length - 1; i++ )
						{
							BillPlantKakoIndex[HumanBill[t]][BillPlantKakoIndex[0].Length - i - 1] = BillPlantKakoIndex[HumanBill[t]][BillPlantKakoIndex[0].Length - i - 2];
							BillPlantKakoNedan[HumanBill[t]][BillPlantKakoNedan[0].Length - i - 1] = BillPlantKakoNedan[HumanBill[t]][BillPlantKakoNedan[0].Length - i - 2];
						}
						BillPlantKakoIndex[HumanBill[t]][0] = 1;
						BillPlantKakoNedan[HumanBill[t]][0] = sagaku;

						// The first sale records the best price silently, while BillPlantMost is
						// 0. Each later record announces the new highest amount.
						if ( BillPlantMost[HumanBill[t]] < sagaku )
						{
							if ( BillPlantMost[HumanBill[t]] != 0 )
							{
								AddMessage( 0, 0, MyFormBase.LT("<0> 最高額 <1>", BillName[HumanBill[t]] + "\t" + MyFormBase.YEN(sagaku) ) );
							}
							BillPlantMost[HumanBill[t]] = sagaku;
						}
						if ( HumanSyurui[t] == 0 )
						{
							KentikuSyukaku[BillKentiku[HumanBill[t]]] += 1;
						}

						// Same maximum-rise schedule and cap of 99 as the farm, but with no
						// one-time news event.
						int kentikuFuyasuMaeBillMax = KentikuBillMax[BillKentiku[HumanBill[t]]];
						int syukakuBillFuyasu = 0;

						if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] == 6 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 16 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 32 || KentikuSyukaku[BillKentiku[HumanBill[t]]] == 60 )
						{
							syukakuBillFuyasu = 1;
						}
						else if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] >= 120 && KentikuSyukaku[BillKentiku[HumanBill[t]]] < 1000 )
						{
							if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] % 50 == 0 )
							{
								syukakuBillFuyasu = 1;
							}
						}
						else if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] >= 1000 )
						{
							if ( KentikuSyukaku[BillKentiku[HumanBill[t]]] % 150 == 0 )
							{
								syukakuBillFuyasu = 1;
							}
						}
						if ( syukakuBillFuyasu == 1 )
						{
							KentikuBillMax[BillKentiku[HumanBill[t]]] += 2;
							if ( KentikuBillMax[BillKentiku[HumanBill[t]]] > 99 )
							{
								KentikuBillMax[BillKentiku[HumanBill[t]]] = 99;
							}
						}

						if ( kentikuFuyasuMaeBillMax != KentikuBillMax[BillKentiku[HumanBill[t]]] )
						{
							AddMessage( 0, 0, MyFormBase.LT("<0> の最大数UP",KentikuName[BillKentiku[HumanBill[t]]]) );
						}
					}
				}
				// At tick 23, a roll of 0 gives a special line only at 70 percent growth: 65 for
				// kinds 35 and 37, 84 for kind 38. Rolls 1 to 5 give bubble 64, 6 to 25 give 63,
				// 26 to 50 give 38, 51 to 70 give 33 and 71 to 80 give 23; higher rolls give none.
				if ( HumanTime[t] == 23 )
				{
					n = Rndm( 100 );
					if ( n <= 0 )
					{
						if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 35 || KentikuPoint[BillKentiku[HumanBill[t]]] == 37 )
						{
							if ( BillSeichoNow[HumanBill[t]] * 100 / BillSeichoMax[HumanBill[t]] >= 70 )
							{
								CallFuki( 0, 65, 0, 30, HumanObjec[t] );
							}
						}
						else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 38 )
						{
							if ( BillSeichoNow[HumanBill[t]] * 100 / BillSeichoMax[HumanBill[t]] >= 70 )
							{
								CallFuki( 0, 84, 0, 30, HumanObjec[t] );
							}
						}
						else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 38 && BillSeichoNow[HumanBill[t]] * 100 / BillSeichoMax[HumanBill[t]] >= 70 )
						{
							CallFuki( 0, 68, 0, 30, HumanObjec[t] );
						}
					}
					else if ( n <= 5 )
					{
						CallFuki( 0, 64, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 25 )
					{
						CallFuki( 0, 63, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 50 )
					{
						CallFuki( 0, 38, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 70 )
					{
						CallFuki( 0, 33, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 80 )
					{
						CallFuki( 0, 23, 0, 30, HumanObjec[t] );
					}
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 40 )
			{       //マンション
				// Kind 40: HumanBillMax 1 faces 270 with frame 16, and 2 faces 90 with frame 12.
				// Tick 80 raises both fireEvent and brosEvent.
				if ( HumanBillMax[t] == 1 )
				{
					HumanAnime[t] = 16;
					HumanDegree[t] = 270;
				}
				else if ( HumanBillMax[t] == 2 )
				{
					HumanAnime[t] = 12;
					HumanDegree[t] = 90;
				}
				if ( HumanTime[t] == 60 )
				{
					n = Rndm( 100 );
					if ( n <= 15 )
					{
						CallFuki( 0, 102, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 30 )
					{
						CallFuki( 0, 96, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 35 )
					{
						CallFuki( 0, 81, 0, 30, HumanObjec[t] );
					}
					else if ( n <= 50 )
					{
						CallFuki( 0, 40, 0, 30, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 80 )
				{
					fireEvent = 1;
					brosEvent = 1;
				}
			}
			else if( KentikuPoint[BillKentiku[HumanBill[t]]] == 41 )
			{       //武器屋
				// Kind 41: frame 18 before tick 20, 19 until tick 40, then 9. brosEvent comes at
				// tick 50.
				if( HumanTime[t] < 20)
				{
					HumanAnime[t] = 18;
				}
				else if( HumanTime[t] < 40)
				{
					HumanAnime[t] = 19;
				}
				else
				{
					HumanAnime[t] = 9;
				}
				if( HumanTime[t] == 50)
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 42 )
			{       //学校
				// Kind 42 repeats the kind 25 pattern, including the HumanUndoTime tracking, with
				// brosEvent at tick 74.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 31;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 29;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 44 )
			{       //園芸店
				// Kind 44 repeats the kind 25 pattern, with brosEvent at tick 74.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 31;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 29;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]]== 43 )
			{       //アクセサリショップ
				// Kind 43 alternates frames 32 and 33 every 6 ticks from tick 12 until 18 ticks
				// before the end. The same timing is used by kinds 45, 47 and 48.
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 18 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 6 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 50 )
				{
					n = Rndm( 100 );
					if ( n < 50 )
					{
						CallFuki( 0, 92, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 68, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 45 )
			{       //アンティークス
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 18 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 6 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 50 )
				{
					n = Rndm( 100 );
					if ( n < 50 )
					{
						CallFuki( 0, 82, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 83, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]]== 46 )
			{       //果運店
				// Kind 46 pays its sale at tick 5, and HumanUndoTime follows HumanTime only up to
				// tick 5. Bubble 93 shows at tick 50 and brosEvent comes at tick 90.
				if ( HumanTime[t] == 5 )
				{
					uryuEvent = 1;
				}
				if ( HumanTime[t] <= 5 )
				{
					HumanUndoTime[t] = HumanTime[t];
				}
				if ( HumanBillMax[t] == 1 || HumanBillMax[t] == 2 )
				{
					HumanAnime[t] = 14;
				}
				else
				{
					HumanAnime[t] = 18;
				}
				if ( HumanTime[t] == 50 )
				{
					CallFuki( 0, 93, 0, 36, HumanObjec[t] );
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 47 )
			{       //雑貨屋
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 18 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 6 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 50 )
				{
					n = Rndm( 100 );
					if ( n < 50 )
					{
						CallFuki( 0, 92, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 83, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 48 )
			{       //洋服屋
				if ( HumanTime[t] >= 12 && HumanTime[t] < KentikuActionMax[BillKentiku[HumanBill[t]]] - 18 )
				{
					HumanAnime[t] = (sbyte)( 32 + HumanTime[t] / 6 % 2 );
				}
				else
				{
					HumanAnime[t] = 32;
				}
				if ( HumanTime[t] == 50 )
				{
					n = Rndm( 100 );
					if ( n < 50 )
					{
						CallFuki( 0, 81, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 83, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 90 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 49 )
			{       //おもちゃ専
				// Kind 49 repeats the kind 25 pattern, with brosEvent at tick 74.
				if ( HumanBillMax[t] == 1 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 6;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 30;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 6;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 31;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 6;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 16;
						}
						else
						{
							HumanAnime[t] = 6;
						}
					}
				}
				else if ( HumanBillMax[t] == 2 )
				{
					if ( HumanSyurui[t] == 0 )
					{
						int frame = 0;
						if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 15 )
						{
							frame = 3;
						}
						else
						{
							HumanUndoTime[t] = HumanTime[t];
							if ( HumanTime[t] / 5 % 4 == 0 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 1 )
							{
								frame = 28;
							}
							else if ( HumanTime[t] / 5 % 4 == 2 )
							{
								frame = 3;
							}
							else if ( HumanTime[t] / 5 % 4 == 3 )
							{
								frame = 29;
							}
						}
						HumanAnime[t] = (sbyte)frame;
					}
					else
					{
						if ( HumanTime[t] < 15 )
						{
							HumanAnime[t] = 0;
						}
						else if ( HumanTime[t] < 40 )
						{
							HumanAnime[t] = 12;
						}
						else
						{
							HumanAnime[t] = 0;
						}
					}
				}
				if ( HumanTime[t] == 74 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 50 )
			{       //ゴミ捨場
				// Kind 50 hides the human. From one tick before the end, each tick shows a bubble
				// on a Rndm(5) of 0: bubble 28, or 62 on a further Rndm(64) of 0.
				ObjecVisible[HumanObjec[t]] = 0;
				if ( HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]] - 1 && Rndm( 5 ) == 0 )
				{
					if ( Rndm( 64 ) == 0 )
					{
						CallFuki( 0, 62, 0, 36, HumanObjec[t] );
					}
					else
					{
						CallFuki( 0, 28, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 50 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 73 )
			{       //パートナー作成機
				// Kind 73 keeps frame 18. At tick 30, Rndm(12) of 0 or 1 shows bubble 68, 2 or 3
				// shows 57, 4 or 5 shows 58, and higher rolls none.
				HumanAnime[t] = 18;
				if ( HumanTime[t] == 30 )
				{
					n = Rndm( 12 );
					if ( n <= 1 )
					{
						CallFuki( 0, 68, 0, 36, HumanObjec[t] );
					}
					else if ( n <= 3 )
					{
						CallFuki( 0, 57, 0, 36, HumanObjec[t] );
					}
					else if ( n <= 5 )
					{
						CallFuki( 0, 58, 0, 36, HumanObjec[t] );
					}
				}
				if ( HumanTime[t] == 80 )
				{
					brosEvent = 1;
				}
			}
			else if ( KentikuPoint[BillKentiku[HumanBill[t]]] == 74 )
			{       //翻書
				// Kind 74 follows the kind 15 timing: sale at tick 20, brosEvent at tick 60.
				if ( HumanTime[t] < 15 )
				{
					HumanAnime[t] = 0;
				}
				else if ( HumanTime[t] < 40 )
				{
					HumanAnime[t] = 13;
				}
				else
				{
					HumanAnime[t] = 0;
				}
				if ( HumanTime[t] == 20 )
				{
					uryuEvent = 1;
				}
				if ( HumanTime[t] == 60 )
				{
					brosEvent = 1;
				}
			}
			else
			{
				// Any other kind alternates frames 14 and 16 every 20 ticks; tick 25 gives 16.
				HumanAnime[t] = (sbyte)( 14 + 2 * ( HumanTime[t] / 20 % 2 ) );
			}

			DebugCode = 3050;

			// The per-stay flags are cleared at tick 1, after the branch has already run for that
			// tick. Slot 0 marks the brosEvent step as done (1) or requests raising-only
			// personality (2). Slot 2 marks the sale as paid, and slot 3 marks the fire check as
			// done (1) or forces a fire-up (2).
			if ( HumanTime[t] == 1 )
			{
				HumanByte[t][0] = 0;
				HumanByte[t][1] = 0;
				HumanByte[t][2] = 0;
				HumanByte[t][3] = 0;
			}

			// KentikuMode 2 and 3 buildings pay at the last tick, ActionMax minus 1, unless a sale
			// already happened this stay.
			if ( HumanByte[t][2] == 0 && HumanTime[t] == KentikuActionMax[BillKentiku[HumanBill[t]]] - 1 )
			{
				if ( KentikuMode[BillKentiku[HumanBill[t]]] == 2 || KentikuMode[BillKentiku[HumanBill[t]]] == 3 )
				{
					uryuEvent = 1;
				}
			}
			DebugCode = 3051;
			if ( uryuEvent == 1 )
			{
				// A zero HumanTanka pays nothing, yet the sale is still marked as done.
				if ( HumanTanka[t] != 0 )
				{
					Calcu( HumanTanka[t], 3 );
					CallFuki( 4, 0, HumanTanka[t], 30, HumanObjec[t] );
				}
				HumanByte[t][2] = 1;
			}

			// KentikuMode 2 and 3 buildings also get their brosEvent at the last tick if the
			// branch never raised it this stay.
			if ( HumanByte[t][0] != 1 && HumanTime[t] == KentikuActionMax[BillKentiku[HumanBill[t]]] - 1 )
			{
				if ( KentikuMode[BillKentiku[HumanBill[t]]] == 2 || KentikuMode[BillKentiku[HumanBill[t]]] == 3 )
				{
					brosEvent = 1;
				}
			}
			DebugCode = 3052;
			// The fire check runs 10 ticks before the end unless it already ran. In KentikuMode 1
			// buildings only a branch that raises fireEvent can start it.
			if ( HumanByte[t][3] != 1 && HumanTime[t] == KentikuActionMax[BillKentiku[HumanBill[t]]] - 10 && KentikuMode[BillKentiku[HumanBill[t]]] != 1 )
			{
				fireEvent = 1;
			}
			DebugCode = 3053;
			if ( fireEvent >= 1 )
			{
				DebugCode = 3054;
				// A human already fired up is not fired again. The check needs a positive rate
				// from CallBillFirePer, or HumanByte[t][3] at 2.
				if ( CallBillFirePer( 0, HumanBill[t] ) > 0 || HumanByte[t][3] == 2 )
				{
					if ( HumanFireNow[t] == 0 )
					{
						int y = 0;
						// EventCall[24] forces one fire-up the first time this point is reached
						// with TimeDay 18 or more. It then stays 1, so it never forces again.
						if ( EventCall[24] == 0 && TimeDay >= 18 )
						{
							EventCall[24] = 1;
							y = 1;
						}
						if (HumanByte[t][3] == 2)
						{
							y = 1;
						}
						DebugCode = 3055;
						// Otherwise the chance is 80 percent of the rate on a Rndm(100) roll: a
						// rate of 50 fires on rolls under 40.
						if ( Rndm( 100 ) < CallBillFirePer( 0, HumanBill[t] ) * 80 / 100 || y == 1 )
						{
							int loopEndType = 0;
							// If the integer average of personality levels 1 and 3 is 4 or more,
							// the rate is at least 50 and Rndm(10) is 3 or less, the human gets
							// strength 8. Otherwise the strength is 2 + level1*150/100, so level 3
							// gives 2 + 4 = 6 and level 5 gives 2 + 7 = 9.
							if ( ( ZyuminSeikakuLevel[HumanZyumin[t]][1] + ZyuminSeikakuLevel[HumanZyumin[t]][3] ) / 2 >= 4 && CallBillFirePer( 0, HumanBill[t] ) >= 50 && Rndm( 10 ) <= 3 )
							{
								CallHumanFireOn( t, 8, 0 );
								loopEndType = 1;
							}
							if ( loopEndType == 0 )
							{
								CallHumanFireOn( t, 2 + ZyuminSeikakuLevel[HumanZyumin[t]][1] * 150 / 100, 0 );
								loopEndType = 1;
							}
						}
					}
				}
				// The check is marked done whether or not a fire-up happened, so the ActionMax
				// minus 10 check does not repeat it.
				HumanByte[t][3] = 1;
			}

			DebugCode = 306;
			if ( brosEvent == 1 && HumanSyurui[t] == 1 )
			{
				DebugCode = 307;
				int loopEndType = 0;
				n = 0;

				for ( i = 0; i < 3; i++ )
				{
					if ( SubKentikuKenkyu( 0, HumanBill[t], i ) > 0 )
					{
						n += SubKentikuKenkyu( 0, HumanBill[t], i );
					}
				}
				if ( n > 8 )
				{
					n = 8;
				}
				loopEndType = 1;

				if ( HumanFireNow[t] > 0 )
				{
					loopEndType = 1;
				}
				if ( HumanByte[t][0] == 2 )
				{
					loopEndType = 1;
				}
				DebugCode = 3070;
				if ( loopEndType == 1 )
				{
					DebugCode = 3071;
					// TList collects the fields that gained, and tika holds each field's gain for
					// the bubble.
					TListMax = 0;
					int[] tika = new int[4];
					int gained = 0;
					for ( i = 0; i < 3; i++ )
					{
						if ( SubKentikuKenkyu( 0, HumanBill[t], i ) > 0 )
						{
							// The gain is forced to the field value when it exceeds it or when
							// Rndm(4) returns 0.
							int gain = Rndm(SubKentikuKenkyu(0, HumanBill[t], i) + 1) + 1;

							int hit = 0;

							if ( gain > SubKentikuKenkyu( 0, HumanBill[t], i ) || Rndm( 4 ) == 0 )
							{
								gain = SubKentikuKenkyu( 0, HumanBill[t], i );
							}
							// A hit is certain when fired up. Otherwise the chance falls as the
							// field's global KenkyuPoint rises: rolls under 100, 80, 65, 35, 20
							// and 15 for points below 50, 110, 200, 300 and 500, and above.
							if ( HumanFireNow[t] > 0 )
							{
								hit = 1;
							}
							else if ( KenkyuPoint[i] < 50 )
							{
								if ( Rndm( 100 ) < 100 )
								{
									hit = 1;
								}
							}
							else if ( KenkyuPoint[i] < 110 )
							{
								if ( Rndm( 100 ) < 80 )
								{
									hit = 1;
								}
							}
							else if ( KenkyuPoint[i] < 200 )
							{
								if ( Rndm( 100 ) < 65 )
								{
									hit = 1;
								}
							}
							else if ( KenkyuPoint[i] < 300 )
							{
								if ( Rndm( 100 ) < 35 )
								{
									hit = 1;
								}
							}
							else if ( KenkyuPoint[i] < 500 )
							{
								if ( Rndm( 100 ) < 20 )
								{
									hit = 1;
								}
							}
							else if ( Rndm( 100 ) < 15 )
							{
								hit = 1;
							}
							if ( hit == 1 && gain > 0 )
							{
								if ( HumanFireNow[t] > 0 )
								{
									// A fired-up hit doubles its gain, with a minimum of 5. A
									// field value of 2 that yields gain 2 becomes 4 and then 5.
									gain = gain * 200 / 100;
									if ( gain < 5 )
									{
										gain = 5;
									}
								}
								DebugPrint( KentikuName[BillKentiku[HumanBill[t]]] + " " + KenkyuString[i] + " " + gain + " " + ZyuminName[HumanZyumin[t]] );
								TList[TListMax++] = i;
								tika[i] = (sbyte)gain;
								KenkyuPoint[i] += gain;
								// KenkyuPoint is capped at 999 per field.
								if ( KenkyuPoint[i] > 999 )
								{
									KenkyuPoint[i] = 999;
								}

								gained = 1;
							}
						}
					}
					DebugCode = 3072;
					if ( gained > 0 )
					{
						// TListMax is at least 1 here, because gained is set only after an entry is
						// added.
						i = TList[ java.lang.JMath.Abs( Rnd.NextInt() % TListMax ) ];
						// One gaining field is picked at random for the bubble. Fire use is
						// charged once, and only if something was gained.
						CallFuki( 2, i, tika[i], 36, HumanObjec[t] );

						CallHumanFireUse( t, 2 );
					}
				}
				// Marked done even when no field gained, so the end-of-stay trigger does not run
				// the step again.
				HumanByte[t][0] = 1;
			}
			if ( brosEvent == 1 && HumanSyurui[t] == 0 )
			{
				DebugCode = 3073;

				// Personality changes apply only in KentikuMode 2 and 3 buildings, and only if at
				// least one of the four fields has a nonzero effect.
				if ( KentikuMode[BillKentiku[HumanBill[t]]] == 2 || KentikuMode[BillKentiku[HumanBill[t]]] == 3 )
				{
					DebugCode = 3074;
					if ( SubKentikuSeikaku( 0, HumanBill[t], 0 ) != 0 || SubKentikuSeikaku( 0, HumanBill[t], 1 ) != 0 || SubKentikuSeikaku( 0, HumanBill[t], 2 ) != 0 || SubKentikuSeikaku( 0, HumanBill[t], 3 ) != 0 )
					{
						DebugCode = 3075;
						TListMax = 0;
						// Fields with any nonzero effect are candidates. When HumanByte[t][0] is
						// 2, only raising fields count, and if none raise, seikaku stays -1 and
						// nothing changes.
						for ( i = 0; i < 4; i++ )
						{
							if ( HumanByte[t][0] == 2 )
							{
								if ( SubKentikuSeikaku( 0, HumanBill[t], i ) > 0 )
								{
									TList[TListMax++] = i;
								}
							}
							else if ( SubKentikuSeikaku( 0, HumanBill[t], i ) != 0 )
							{
								TList[TListMax++] = i;
							}
						}
						DebugCode = 3076;
						int seikaku = -1;
						if ( TListMax > 0 )
						{
							seikaku = TList[Rndm( TListMax )];
						}
						DebugCode = 3077;
						if ( seikaku >= 0 )
						{
							DebugCode = 3078;
							int gain = SubKentikuSeikaku(0, HumanBill[t], seikaku);
							if ( gain >= 0 )
							{
                                // Only a raising change is doubled when fired up, and only then is
                                // fire use charged.
                                if ( HumanFireNow[t] > 0 )
                                {
                                    gain *= 2;
                                    CallHumanFireUse( t, 3 );
                                }
								// Lower personality levels scale the gain up. With gain 5 fired up,
								// level 1 gives 10*180/100 = 18.
								if ( ZyuminSeikakuLevel[HumanZyumin[t]][seikaku] == 1 )
								{
									gain = gain * 180 / 100;
								}
								else if ( ZyuminSeikakuLevel[HumanZyumin[t]][seikaku] == 2 )
								{
									gain = gain * 135 / 100;
								}
								else if ( ZyuminSeikakuLevel[HumanZyumin[t]][seikaku] == 3 )
								{
									gain = gain * 100 / 100;
								}
								else if ( ZyuminSeikakuLevel[HumanZyumin[t]][seikaku] == 4 )
								{
									gain = gain * 90 / 100;
								}
								else if ( ZyuminSeikakuLevel[HumanZyumin[t]][seikaku] == 5 )
								{
									gain = gain * 80 / 100;
								}

								// The gain is cut at CallSeikakuMax, so a value already at the
								// maximum yields gain 0.
								if ( ZyuminSeikakuNow[HumanZyumin[t]][seikaku] + gain > CallSeikakuMax( HumanZyumin[t], seikaku ) )
								{
									gain = CallSeikakuMax( HumanZyumin[t], seikaku ) - ZyuminSeikakuNow[HumanZyumin[t]][seikaku];
								}
								ZyuminSeikakuNow[HumanZyumin[t]][seikaku] += (short)gain;
							}
							else
							{
								// A lowering change is neither scaled nor doubled, and it stops at
								// 1: a value of 3 with change -5 gets change -2 and ends at 1.
								if ( ZyuminSeikakuNow[HumanZyumin[t]][seikaku] + gain < 1 )
								{
									gain = 1 - ZyuminSeikakuNow[HumanZyumin[t]][seikaku];
								}
								ZyuminSeikakuNow[HumanZyumin[t]][seikaku] += (short)gain;
							}
							DebugCode = 3079;
							// The bubble shows the applied change after clamping; a change clamped
							// to 0 shows none.
							if ( gain != 0 )
							{
								DebugPrint( ZyuminName[HumanZyumin[t]] + " " + SeikakuName[seikaku] + " +" + gain );
								CallFuki( 1, seikaku, gain, 40, HumanObjec[t] );
							}
							DebugCode = 3080;
						}
					}
				}
				// Marked done even when no field was chosen.
				HumanByte[t][0] = 1;
			}
			
			DebugCode = 309;
			// The next destination is searched once at tick 50 for stays of 50 ticks or more.
			// Shorter stays search on every tick from ActionMax on.
			if (( KentikuActionMax[BillKentiku[HumanBill[t]]] >= 50 && HumanTime[t] == 50 ) ||
                (KentikuActionMax[BillKentiku[HumanBill[t]]] < 50 && HumanTime[t] >= KentikuActionMax[BillKentiku[HumanBill[t]]]))
			{
				if ( HumanSyurui[t] == 0 && KentikuMode[BillKentiku[HumanBill[t]]] != 1 )
				{
					DebugCode = 3090;
					// && binds tighter than ||, so this excludes kind 10 and kinds 35 to 39, whose
					// payouts come at ticks 105 and 67.
					if ( !( KentikuPoint[BillKentiku[HumanBill[t]]] == 10 || KentikuPoint[BillKentiku[HumanBill[t]]] >= 35 && KentikuPoint[BillKentiku[HumanBill[t]]] <= 39 ) )
					{
                        DebugCode = 3091;
						// Only HumanSyurui 0 outside KentikuMode 1 buildings searches.
						// SerchNewDream also needs HumanGokakuDream at 0 and EventCall[59] of 6 or
						// more.
						SerchNewKentiku( t );
						DebugCode = 3092;
						if( HumanGokakuDream[t] == 0 && EventCall[59] >= 6 )
						{
							DebugCode = 3093;
							SerchNewDream( t );
						}
						DebugCode = 3094;
					}
				}
			}
		}
	}
}
