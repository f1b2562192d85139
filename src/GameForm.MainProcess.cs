/*
 * Advances the school simulation by one frame, working on the partial class's shared arrays of
 * humans, objects, buildings and events. It first ticks the interface timers and speech bubbles,
 * turns the pointer position into a map tile and picks the human or building under it. Then, only
 * while no mode, menu, panel or pending event blocks it, it moves the in-day clock through the
 * GakuenMode states, runs once-per-day, once-per-month and once-per-year checks, rolls the
 * calendar at day end, and processes meetings and building construction. DoEvent and the cap on
 * KenkyuPoint run at the end of every call, whether or not those gates were open. Time-of-day
 * checks compare GakuenDayTimeNow with GakuenDayTimeMax scaled in 240ths. The EventDayCall,
 * EventMonthCall and EventYearCall flags keep each check from firing twice until the day, month or
 * year reset clears them.
 */
namespace form
{

public partial class GameForm : MyFormBase
{
	/// <summary>
	/// Per-frame entry point. frameCount is read only to decide whether RunKey runs, which happens
	/// when it is 0. Every other step runs on each call, and the order of the sections matters
	/// because later sections read state written by earlier ones in the same frame.
	/// </summary>
	public void MainProcess(int frameCount)
	{
		//１秒間に３０回呼ばれる
		GameStart = 1;
		GameInstall = 1;

		// Both flags are set to 1 just above these tests, so the body runs on every call.
		if (GameStart == 1)
		{
			if (GameInstall == 1)
			{
				// DebugCode and errorFunc_ are only written in this method, each time with a new
				// constant, so their last value marks the last section the frame reached.
				DebugCode = 100;
				// The wrap value 100000 is a multiple of 10, so the later KeyAnimeT % 10 == 0
				// building check keeps its every-tenth-call rhythm across the wrap.
				KeyAnimeT++;if(KeyAnimeT>=100000)KeyAnimeT%=100000;

				FormTime++;
				// PointerTime counts down to 0. While it is above 0, the hover picking in the
				// PointerMode 0 branch below runs.
				if (PointerTime > 0)
				{
					PointerTime--;
				}

				// Message display timers are frozen while a form or menu is open, so messages do
				// not expire unseen.
				if (ModeForm == 0 && ModeMenu == 0)
				{
					for (int a = 0; a < MessageTime.Length; a++)
					{
						if (MessageTime[a] > 0)
						{
							MessageTime[a]--;
						}
					}
				}

				// ReportTime is a two-phase display timer that runs only when it was started (set
				// to 1 by the report section later in this method). Phase ReportMode 0 runs until
				// ReportTime reaches 100, then phase 1 restarts at 1 and runs until 175, after
				// which both go back to 0. It pauses while a form, a menu or a pointer mode is
				// active.
				if (ReportTime > 0 && ModeForm == 0 && ModeMenu == 0 && PointerMode == 0)
				{
					ReportTime++;
					if (ReportMode == 0)
					{
						if (ReportTime >= 100)
						{
							ReportMode = 1;
							ReportTime = 1;
						}
					}
					else
					{
						if (ReportTime >= 175)
						{
							ReportMode = 0;
							ReportTime = 0;
						}
					}
				}

				// The target box timer stops while a menu is open but still runs while a form is
				// shown.
				if (TargetBoxTime > 0 && ModeMenu == 0)
				{
					TargetBoxTime--;
				}
				DebugCode = 10001;

				// Speech bubble and idle talk processing only runs on the main screen with no form
				// or menu, so bubbles do not age behind dialogs.
				if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
				{
					DebugCode = 1000100;
					for (int a = 0;a<ObjecMax;a++)
					{
						if (ObjecEnabled[a] == 1)
						{
							DebugCode = 1000101;
							//吹き出し処理
							for (int b = 0; b < ObjecFukidasiTime[a].Length; b++)
							{
								DebugCode = 1000102;
								// A bubble slot is active while its timer is above 0. It counts up
								// each frame and is cleared when it reaches 40, so a bubble
								// started at 1 lives 39 frames. The expiry frame is when the study
								// effect below is applied.
								if (ObjecFukidasiTime[a][b] > 0)
								{
									DebugCode = 1000103;
									ObjecFukidasiTime[a][b]++;if (ObjecFukidasiTime[a][b] >= 40)
									{
										DebugCode = 1000104;
										// Only slot 1 of a human-type object (ObjecSyurui 0)
										// carries the study effect.
										if (ObjecSyurui[a] == 0 && b == 1)
										{
											//勉強による性格アップ
											DebugCode = 1000105;
											// The bubble index modulo 10 selects which
											// ZyuminSeikaku trait is trained. A level of 4 or less
											// can still grow, so levels stop rising once they
											// reach 5.
											if (ZyuminSeikakuLevel[HumanZyumin[ObjecHuman[a]]][ObjecFukidasiIndex[a][b] % 10] <= 4)
											{
												DebugCode = 1000106;
												// When the accumulated value has reached
												// CallSeikakuMax for that trait, it is spent and the
												// level goes up by one. For example, at level 3 with
												// Now 12 and a max of 12, Now becomes 0 and the
												// level becomes 4.
												if (ZyuminSeikakuNow[HumanZyumin[ObjecHuman[a]]][ObjecFukidasiIndex[a][b] % 10] >= CallSeikakuMax(HumanZyumin[ObjecHuman[a]], ObjecFukidasiIndex[a][b] % 10))
												{
													DebugCode = 1000107;
													ZyuminSeikakuNow[HumanZyumin[ObjecHuman[a]]][ObjecFukidasiIndex[a][b] % 10] = 0;
													DebugCode = 1000108;
													ZyuminSeikakuLevel[HumanZyumin[ObjecHuman[a]]][ObjecFukidasiIndex[a][b] % 10]++;
												}
											}
										}
										// The slot is freed whether or not a level was gained.
										ObjecFukidasiTime[a][b] = 0;
									}
								}
							}

							if (ObjecSyurui[a] == 0)
							{
								DebugCode = 1000109;
								// Screen-overlap test in camera space: the object's box must
								// intersect the display. The top edge uses 22 instead of 0, so
								// objects hidden under the top 22 pixels do not talk.
								if (-CameraX + ObjecX[a] + ObjecWX[a] > 0 && -CameraX + ObjecX[a] < DisplayX && -CameraY + ObjecY[a] + ObjecWY[a] > 22 && -CameraY + ObjecY[a] < DisplayY)
								{
									DebugCode = 1000110;
									//学園基本発言
									if (GakuenFukiTalk[0] > 0)
									{
										DebugCode = 1000111;
										if (HumanSyurui[ObjecHuman[a]] == 0 && HumanStatus[ObjecHuman[a]] == 10)
										{
											DebugCode = 1000112;
											// GakuenFukiTalk[0] is a talk budget; it is set to 2
											// at the start of the commute and to 0 when class
											// starts. Each successful random draw spends one. Only
											// humans with HumanSyurui 0 and HumanStatus 10 are
											// candidates.
											if (Rndm(150) == 0)
											{
												GakuenFukiTalk[0]--;
												// GakuenMonth[0] is 0 outside exam periods. Any
												// other value there selects the single bubble 32
												// instead of the season-dependent choice.
												if (GakuenMonth[0] == 0)
												{
													DebugCode = 1000113;
													if (GameSeason == 3 && Rndm(100) <= 33)
													{
														//店舗がオープンしましたよ！
														CallFuki(0, 137, 0, 50, a);
													}
													else if (GameSeason == 1 && Rndm(100) <= 33)
													{
														//小テストです　がんばって！
														CallFuki(0, 138, 0, 50, a);
													}
													else
													{
														//がんばっていこー
														CallFuki(0, 10, 0, 50, a);
													}
												}
												else
												{
													DebugCode = 1000114;
													//もうすぐ試験ですね
													CallFuki(0, 32, 0, 50, a);
												}
											}
										}
									}
								}
							}
						}
					}
				}

				DebugCode = 1000120;
				// The time bar only counts down on the main screen, and only with pointer mode 0
				// or 2, so it stays visible while the player is busy elsewhere.
				if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0)
				{
					if (PointerMode == 0 || PointerMode == 2)
					{
						//タイムバー
						if (TimeBarTime != 0 && TimeBarTime > 0)
						{
							TimeBarTime--;
						}
					}
				}
				DebugCode = 10002;

				// Key handling runs only on calls where frameCount is 0.
				if (frameCount == 0)
				{
					RunKey();
				}

				errorFunc_ = 21000;

				// HosokuTime drives a pointer glide from (HosokuSX, HosokuSY) to (HosokuGX,
				// HosokuGY) over ten frames, with CameraControl called each frame so the view
				// follows.
				if (HosokuTime >= 1)
				{
					// In follow mode the goal is re-aimed at the centre of the followed human's
					// object every frame, so the glide ends on a moving target.
					if (PointerMode == 2)
					{
						HosokuGX = ObjecX[HumanObjec[PointerHuman]] / 1 * 1 + ObjecWX[HumanObjec[PointerHuman]] / 2;
						HosokuGY = ObjecY[HumanObjec[PointerHuman]] / 1 * 1 + ObjecWY[HumanObjec[PointerHuman]] / 2;
					}

					// Position = goal + (goal − start) × (t − 10) / 10. With start 0, goal 100: t
					// = 1 gives 100 − 90 = 10, t = 5 gives 50, t = 10 gives 100, the exact goal.
					PointerX = HosokuGX + (HosokuGX - HosokuSX) * (HosokuTime - 10) / 10;
					PointerY = HosokuGY + (HosokuGY - HosokuSY) * (HosokuTime - 10) / 10;

					HosokuTime++;

					// After the frame with t = 10 the counter reaches 11 and is reset to 0, which
					// ends the glide. Other sections test HosokuTime == 0 to know that no glide is
					// running.
					if (HosokuTime > 10)
					{
						HosokuTime = 0;
					}

					CameraControl();
				}
				DebugCode = 10004;

				errorFunc_ = 21100;
				// The tile under the pointer is only recomputed when no form or menu is open.
				// PointX and PointY keep their last values otherwise.
				if (ModeForm == 0 && ModeMenu == 0)
				{
					//カーソル位置計算
					PointX = (MapMaxX * 15 + (PointerY + PointerX / 2) - 15) / 30 - MapMaxX / 2;
					PointY = (MapMaxY * 15 + (PointerY - PointerX / 2) + 15) / 30 - MapMaxY / 2;

					// The height correction reads MapTakasa at the first guess, so that guess must
					// lie at least 2 tiles inside the map. The same 2-tile margin is used by every
					// tile lookup in this section.
					if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
					{
						// Raised ground is drawn 15 pixels higher per 20 units of MapTakasa
						// (integer division), so the pointer Y is shifted down by that amount and
						// the tile is recomputed. A height of 45 shifts it by 2 × 15 = 30 pixels.
						PointX = (MapMaxX * 15 + (PointerY + MapTakasa[PointX][PointY] / 20 * 15 + PointerX / 2) - 15) / 30 - MapMaxX / 2;
						PointY = (MapMaxY * 15 + (PointerY + MapTakasa[PointX][PointY] / 20 * 15 - PointerX / 2) + 15) / 30 - MapMaxY / 2;
					}

					// Mode 0 is free pointing: humans under the pointer take priority over
					// buildings, and selections only change while PointerTime is running.
					if (PointerMode == 0)
					{
						if (PointerTime > 0)
						{
							int senshiHantei = 0;
							int senshiBill = -1;
							// senshiBill records a building (MapIndex 3) under the pointer. It
							// only shortens the grace period below; the actual building pick
							// happens after.
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && MapIndex[PointX][PointY] == 3)
							{
								senshiBill = MapData[PointX][PointY];
							}
							int hitHuman = 0;
							// Hit box is 16 × 29 pixels from the object's origin. The loop does
							// not stop at the first hit, so when humans overlap the one with the
							// highest index is picked.
							for (int a = 0;a<HumanMax;a++)
							{
								if (HumanEnabled[a] > 0 && ObjecVisible[HumanObjec[a]] == 1 && PointerX >= ObjecX[HumanObjec[a]] && PointerX <= ObjecX[HumanObjec[a]] + 16 && PointerY >= ObjecY[HumanObjec[a]] && PointerY <= ObjecY[HumanObjec[a]] + 29)
								{
									hitHuman = a;
									senshiHantei = 1;
								}
							}
							// A hit only changes the selection while no glide is running, and it
							// also restarts the grace counter.
							if (senshiHantei == 1 && HosokuTime == 0)
							{
								PointerTimeHuman = 0;
								PointerHuman = hitHuman;
								PointerBill = -1;
							}
							else
							{
								// PointerTimeHuman counts frames without a hit. The selected human
								// is kept until the pointer has moved and either 8 such frames
								// have passed or a building lies under the pointer.
								PointerTimeHuman++;
								if (PointerZenkaiX != PointerX || PointerZenkaiY != PointerY)
								{
									if (PointerTimeHuman >= 8 || senshiBill >= 0)
									{
										PointerHuman = -1;
									}
								}
							}

							// With no human selected the building pick is redone every frame, and
							// it is cleared to −1 first, so leaving a building drops its selection
							// at once.
							if (PointerHuman == -1)
							{
								PointerBill = -1;
								if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && HosokuTime == 0 && MapIndex[PointX][PointY] == 3)
								{
									PointerBill = MapData[PointX][PointY];
								}
							}
						}

						// A selected human that has been disabled is dropped even when PointerTime
						// has run out.
						if (PointerHuman >= 0 && HumanEnabled[PointerHuman] == 0)
						{
							PointerHuman = -1;
						}
					}
					else if (PointerMode == 2)
					{
						// Follow mode keeps the pointer on the selected human's centre and
						// recentres the camera, but only once any glide has finished, so the glide
						// is not cut short.
						if (PointerHuman >= 0)
						{
							if (HosokuTime == 0)
							{
								if (HumanEnabled[PointerHuman] == 0)
								{
									PointerHuman = -1;
								}
								else
								{
									PointerX = ObjecX[HumanObjec[PointerHuman]] + ObjecWX[HumanObjec[PointerHuman]] / 2;
									PointerY = ObjecY[HumanObjec[PointerHuman]] + ObjecWY[HumanObjec[PointerHuman]] / 2;
									CameraControl();
								}
							}
						}
						else
						{
							// Follow mode with nothing to follow reverts to free pointing.
							PointerMode = 0;
						}
					}
					// The previous pointer position is kept for the next frame's movement test in
					// the grace logic above.
					PointerZenkaiX = PointerX;
					PointerZenkaiY = PointerY;
				}
				DebugCode = 10006;

				errorFunc_ = 21300;
				// Everything from here up to DoEvent is the simulation proper. It runs only on the
				// main screen, with no form, menu or panel open, in pointer mode 0 or 2.
				if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0 && PanelMode == 0)
				{
					if (PointerMode == 0 || PointerMode == 2)
					{
						// The simulation also pauses while EventMax is not 0. The AddEvent calls
						// below therefore stop the clock until DoEvent has dealt with them.
						if (EventMax == 0)
						{
							DebugCode = 1002;
							errorFunc_ = 21400;
							// One-time start-up: EventCall[12] marks that it ran. Setting
							// EventYearCall[13] stops the calendar check further down from queuing
							// the same AddEvent(10, 0, 0) again in the same year.
							if (EventCall[12] == 0)
							{
								EventCall[12] = 1;
								EventYearCall[13] = 1;
								SoundPlay(0, -1);
								AddEvent(10, 0, 0);
							}

							errorFunc_ = 21410;
							// A running research job counts up once per simulated frame. When it
							// reaches KenkyuMax it stops and queues event 5.
							if (KenkyuNow > 0)
							{
								KenkyuNow++;
								if (KenkyuNow >= KenkyuMax)
								{
									KenkyuNow = 0;
									//研究完成
									AddEvent(5);
								}
							}

							// setWaitTime is how much GakuenDayTimeNow advances this frame, so
							// each state below sets the speed of the in-day clock. setTimePoint
							// flags a month start, and gakuenMonthNow is reused as a scratch
							// threshold in 240ths.
							int setTimePoint = 0;
							int setWaitTime = 0;
							int gakuenMonthNow = 0;
							if (GakuenMode == 0 && GakuenSeason < 10)
							{
								//通学時刻へ

								if (GakuenDayTimeNow <= GakuenDayTimeMax * 50 / 240)
								{
									// Before school the clock runs fast early and slows toward the
									// commute. If GakuenDayTimeMax were 2400, it would add 240 per
									// frame up to 500, 100 up to 600, 80 up to 700 and 40 after
									// that.
									setWaitTime = 240;
								}
								else if (GakuenDayTimeNow <= GakuenDayTimeMax * 60 / 240)
								{
									setWaitTime = 100;
								}
								else if (GakuenDayTimeNow <= GakuenDayTimeMax * 70 / 240)
								{
									setWaitTime = 80;
								}
								else
								{
									setWaitTime = 40;
								}

								// From the teachers' start time, each teacher (HumanSyurui 1)
								// still without a home is given the first free slot in the first
								// enabled building whose KentikuPoint is 11. This block runs again
								// every frame while the condition holds, so a teacher left
								// unplaced when all slots are full keeps being retried.
								if (GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTeacherTime[0] / 240)
								{
									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 1 && HumanHome[a] == -1)
										{
											int homeBill2 = -1;
											int homeNum2 = -1;
											for (int b = 0; b < BillMax; b++)
											{
												if (BillEnabled[b] > 0 && KentikuPoint[BillKentiku[b]] == 11)
												{
													for (int c = 0; c < BillInMax[b]; c++)
													{
														if (BillHuman[b][c] == -1)
														{
															homeBill2 = b;
															homeNum2 = c;
															break;
														}
													}
												}

												// Stops the building scan as soon as a slot is
												// found, because the inner break only leaves the
												// slot loop.
												if (homeBill2 >= 0 && homeNum2 >= 0)
												{
													break;
												}
											}
											if (homeBill2 >= 0 && homeNum2 >= 0)
											{
												// HumanHome and BillHuman are kept as a two-way
												// link: the human points at the building and the
												// building's slot points back at the human.
												HumanHome[a] = (short)homeBill2;
												BillHuman[homeBill2][homeNum2] = (short)a;
											}
										}
									}
									SoundPlay(0, -1);
									if (GakuenSeason < 10)
									{
										GakuenTeacherMode = 1;
									}
									else
									{
										//s1移動
										GakuenTeacherMode = 2;
									}
								}

								// At the first school time the commute starts: the report display
								// is cancelled, a 60-frame time bar is shown, two idle talks are
								// allowed and the state moves to 1.
								if (GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240)
								{
									ReportTime = 0;
									//登校開始
									TimeBarTime = 60;
									TimeBarString = LT("登校開始");
									GakuenFukiTalk[0] = 2;
									GakuenMode = 1;
								}
							}

							if (GakuenMode == 1)
							{
								// During the commute the clock crawls at 3 per frame.
								setWaitTime = 3;
								// At the second school time, the missing-room checks run once,
								// because GakuenMode leaves 1 at the end of this block.
								if (GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[1] / 240)
								{
									TimeBarTime = 60;

									//教室が足りません ★
									int ii = 0;
									// Each list has room for every human index. ii and ij are the
									// fill counts of kyositu and ck.
									int[] kyositu = new int[HumanMax];
									int ij = 0;
									int[] ck = new int[HumanMax];

									for (int a = 0; a < HumanMax; a++)
									{
										// Candidates are students present today: enabled,
										// HumanSyurui 0, with HumanSisterDay, HumanData[a][1] and
										// HumanStatus all 0.
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanSisterDay[a] == 0 && HumanData[a][1] == 0 && HumanStatus[a] == 0)
										{
											int chk = 0;
											// chk becomes 1 when an enabled building carries the
											// student's class. Students whose class has no
											// building go to kyositu, the others to ck.
											for (int b = 0; b < BillMax; b++)
											{
												if (HumanClass[a] == BillClass[b] && BillEnabled[b] > 0)
												{
													chk = 1;
													break;
												}
											}

											if (GakuenSeason < 10)
											{
												if (chk == 0)
												{
													kyositu[ii++] = a;
												}
												else
												{
													ck[ij++] = a;
												}
											}
										}
									}
									// EventYearCall[18] counts how often this shortage occurs in a
									// year. Only the first and second occurrences queue an event,
									// but the message is added every time.
									if (ii > 0)
									{
										EventYearCall[18]++;
										if (EventYearCall[18] == 1)
										{
											AddEvent(13, 0, kyositu[Rndm(ii)]);
										}
										else if (EventYearCall[18] == 2)
										{
											AddEvent(7, 1, 0);
										}

										AddMessage(1, 0, LT("教室が不足しています"));
									}

									if (ij > 0)
									{
										// One random student from the classes that do have a
										// building is picked for event 13, subtype 2. This happens
										// on every class start where such students exist.
										int no = ck[Rndm(ij)];
										AddEvent(13, 2, no);
										AddMessage(1, 0, LT("<0>に通えない生徒がいます", JClass(HumanClass[no])));
									}

									//職員室が足りません ★
									ii = 0;
									// The same two lists are rebuilt for teachers: a teacher
									// without a home goes to kyositu, a teacher with one goes to
									// ck.
									kyositu = new int[HumanMax];
									ij = 0;
									ck = new int[HumanMax];

									for (int a = 0; a < HumanMax; a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 1 && HumanStatus[a] == 0)
										{
											int chk = 0;
											if (HumanHome[a] >= 0)
											{
												chk = 1;
											}

											if (GakuenSeason < 10)
											{
												if (chk == 0)
												{
													kyositu[ii++] = a;
												}
												else
												{
													ck[ij++] = a;
												}
											}
										}
									}
									// Missing teacher rooms queue event 13, subtype 3 only once a
									// year (EventYearCall[20]). The else branch means the subtype
									// 4 event fires only when every present teacher has a home.
									if (ii > 0)
									{
										if (EventYearCall[20] == 0)
										{
											EventYearCall[20] = 1;
											AddEvent(13, 3, kyositu[Rndm(ii)]);
										}
										AddMessage(1, 0, LT("職員室が不足しています"));
									}
									else if (ij > 0)
									{
										int no = ck[Rndm(ij)];
										AddEvent(13, 4, no);
										AddMessage(1, 0, LT("<0>に行けない教員がいます", KentikuName[BillKentiku[HumanHome[no]]]));
									}

									if (GakuenSeason < 10)
									{
										SoundPlay(1, 7, 1);
									}

									//授業開始
									if (GakuenMonth[0] == 1)
									{
										// GakuenMonth[0] equal to 1 marks an exam day (set by the
										// calendar section below), so the bar text changes. In
										// holiday seasons no text is set.
										TimeBarString = LT("試験開始");
									}
									else if (GakuenSeason < 10)
									{
										TimeBarString = LT("授業開始");
									}
									else
									{
										//部活開始
									}
									// Idle talk stops for the lesson, and both GakuenTeacherMode
									// and GakuenMode move to 2.
									GakuenFukiTalk[0] = 0;
									GakuenTeacherMode = 2;
									GakuenMode = 2;
								}
							}
							if (GakuenMode == 2)
							{
								// During lessons the clock adds 18 per frame.
								setWaitTime = 18;
								if (GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[2] / 240)
								{
									//下校時刻確認
									if (TimeDay % 4 + 1 >= 4 ||
                                        ( TimeDay / 4 % 12 + 1 == 7 && TimeDay % 4 + 1 >= 3 ) ||
                                        ( TimeDay / 4 % 12 + 1 == 12 && TimeDay % 4 + 1 >= 3 ) ||
                                        ( TimeDay / 4 % 12 + 1 == 3 && TimeDay % 4 + 1 >= 3 ))
								    {
										// Reached on the fourth week of any month, or from the
										// third week on in months 7, 12 and 3. For example,
										// TimeDay 26 gives week 26 % 4 + 1 = 3 and month 26 / 4 %
										// 12 + 1 = 7, so it qualifies. TList gathers every human
										// housed in enabled, finished mode-1 buildings whose
										// BillDayTeacher is at most 1.
										TListMax = 0;
										for (int a = 0;a<BillMax;a++)
										{
											if (BillEnabled[a] > 0 && BillDayTeacher[a] <= 1 && BillKouzi[a] == 0 && KentikuMode[BillKentiku[a]] == 1)
											{
												for (int b = 0; b < BillInMax[a]; b++)
												{
													if (BillHuman[a][b] >= 0)
													{
														TList[TListMax++] = BillHuman[a][b];
													}
												}
											}
										}

										// One random human from that list becomes the subject of
										// event 13, subtype 5.
										if (TListMax > 0)
										{
											AddEvent(13, 5, TList[Rndm(TListMax)]);
										}

										//下校開始
										if (GakuenSeason < 10)
										{
											// Leaving-time music and sound only play in term
											// seasons (GakuenSeason below 10).
											SoundBGM = 6;
											SoundPlay(0, SoundBGM);
											SoundPlay(1, 7, 1);
										}
										TimeBarTime = 60;
										TimeBarString = LT("下校時刻です");
										// GakuenFukiTalk[1] is set for the leaving phase. Slot 0
										// stays 0.
										GakuenFukiTalk[1] = 1;
										GakuenMode = 3;
										GakuenTeacherMode = 3;

										// Help topic 1 is shown once: HelpTalk marks it as seen
										// before the event is queued.
										int hintPointIndex = 1;
										if (HelpTalk[hintPointIndex] == 0)
										{
											HelpTalk[hintPointIndex] = 1;
											AddEvent(6, hintPointIndex);
										}

										// Students still locked into studying (mode 2) are
										// released. Those queued in mode 1 at position 2 or later
										// lose their building target and go back to mode 0.
										for (int a = 0;a<HumanMax;a++)
										{
											if (HumanEnabled[a] > 0)
											{
												if (HumanMode[a] == 2 && HumanStudyLock[a] == 1)
												{
													HumanStudyLock[a] = 0;
												}
												else if (HumanMode[a] == 1 && HumanNarabuLock[a] == 1 && HumanNarabuIndex[a] >= 2)
												{
													HumanBill[a] = -1;
													HumanMode[a] = 0;
												}
											}
										}
										// homenb5stop 0 lets the day continue into the leaving
										// phase. On other days the else branch sets it to 1, which
										// ends the day at this point through the day-end block
										// below.
										homenb5stop = 0;
									}
									else
									{
										homenb5stop = 1;
									}

									// Exam results are announced once GakuenMonth[0] reaches 2, or
									// on a leaving day for any exam state except 3. Setting it to
									// 3 stops a second announcement, and HumanMonthAction[a][0] is
									// cleared for all enabled humans.
									if (GakuenMonth[0] == 2 || (GakuenMonth[0] > 0 && GakuenMonth[0] != 3 && homenb5stop == 0))
									{
										GakuenMonth[0] = 3;
										//試験結果発表
										AddEvent(2, GakuenSeason);
										for (int a = 0;a<HumanMax;a++)
										{
											if (HumanEnabled[a] > 0)
											{
												HumanMonthAction[a][0] = 0;
											}
										}
									}
								}
							}

							if (GakuenMode == 3)
							{
								// Humans with a HumanStatus from 1 to 59 are counted as still
								// leaving. This is recounted every frame.
								int leavingCount = 0;
								for (int a = 0;a<HumanMax;a++)
								{
									if (HumanEnabled[a] > 0 && HumanStatus[a] > 0 && HumanStatus[a] < 60)
									{
										leavingCount++;
									}
								}

								// From 210/240 of the day the time bar shows how many are still
								// leaving.
								if (GakuenDayTimeNow >= GakuenDayTimeMax * 210 / 240)
								{
									TimeBarTime = 80;
									TimeBarString = LT("がっこうを出る<0>人", leavingCount);
								}

								// When nobody is left the bar is cleared and both modes move to 4.
								// Later in the same frame, the 235/240 check and the pace setting
								// still run with this frame's count.
								if (leavingCount == 0)
								{
									TimeBarTime = 0;
									GakuenTeacherMode = 4;
									GakuenMode = 4;
								}

								// Near day end (235/240), stuck humans are forced home. A
								// cancelled route sends a human home at once. Otherwise a human
								// who has not moved since the last frame gains a HumanAyasiTime
								// tick, and reaching 100 sends them home.
								if (GakuenDayTimeNow >= GakuenDayTimeMax * 235 / 240)
								{
									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanStatus[a] > 0 && HumanStatus[a] < 60)
										{
											if (HumanRoadCancel[a] > 0)
											{
												BackToHome(a);
											}
											else
											{
												// HumanAyasiTime is not cleared here when the human
												// moves, so the 100 ticks can build up over separate
												// stalls.
												if (HumanZenkaiX[a] == HumanX[a] && HumanZenkaiY[a] == HumanY[a])
												{
													HumanAyasiTime[a]++;
													if (HumanAyasiTime[a] >= 100)
													{
														BackToHome(a);
													}
												}
												HumanZenkaiX[a] = HumanX[a];
												HumanZenkaiY[a] = HumanY[a];
											}
										}
									}
								}
								else
								{
									// Before that late point, the clock adds 12 per frame while
									// humans are still leaving and 20 once all have left.
									if (leavingCount == 0)
									{
										setWaitTime = 20;
									}
									else
									{
										setWaitTime = 12;
									}
								}
							}
							if (GakuenMode == 4)
							{
								//放課後になった
								if (GakuenDayTimeNow <= GakuenDayTimeMax * 210 / 240)
								{
									// After school the clock speeds up: 60 per frame up to
									// 210/240, 90 up to 220/240, and 120 after that.
									setWaitTime = 60;
								}
								else if (GakuenDayTimeNow <= GakuenDayTimeMax * 220 / 240)
								{
									setWaitTime = 90;
								}
								else
								{
									//勉強時刻
									setWaitTime = 120;
								}
							}

							// Reaching the day length always ends the day, in any mode or season.
							if (GakuenDayTimeNow >= GakuenDayTimeMax)
							{
								homenb5stop = 1;
							}

							// Day-end block, also entered early when the leaving check above set
							// homenb5stop. The flag is cleared first, so the block runs once per
							// day end.
							if (homenb5stop == 1)
							{
								homenb5stop = 0;
								// autoSave_ is only raised here. The save itself is left to code
								// that reads the flag.
								java.lang.JSystem.Gc();
								autoSave_ = true;
								// EventCall 52, 53, 58 and 59 count days. The news section tests
								// 52 for multiples of 20, 53 for multiples of 23 and 58 for
								// reaching 40.
								TimeDay++;EventCall[52]++;EventCall[53]++;EventCall[58]++;EventCall[59]++;

								// The season for the new day is chosen by the first TimeNittei
								// range that matches, in this order: 11, 12, 10, 0, 1. Any day
								// outside all of them is season 2, and the holiday ranges win over
								// the term ranges.
								if (TimeNittei(TimeDay, GyouziDay[GyouziPointIndex[2]], GyouziDay[GyouziPointIndex[5]]) == 1)
								{
									GakuenSeason = 11;
								}
								else if (TimeNittei(TimeDay, GyouziDay[GyouziPointIndex[3]], GyouziDay[GyouziPointIndex[6]]) == 1)
								{
									GakuenSeason = 12;
								}
								else if (TimeNittei(TimeDay, GyouziDay[GyouziPointIndex[1]], GyouziDay[GyouziPointIndex[4]]) == 1)
								{
									GakuenSeason = 10;
								}
								else if (TimeNittei(TimeDay, 12, GyouziDay[GyouziPointIndex[5]]) == 1)
								{
									GakuenSeason = 0;
								}
								else if (TimeNittei(TimeDay, GyouziDay[GyouziPointIndex[5]], GyouziDay[GyouziPointIndex[6]]) == 1)
								{
									GakuenSeason = 1;
								}
								else
								{
									GakuenSeason = 2;
								}
								// The first week of a month starts the clock at 0. Other days
								// start at 70/240 of the day. With GakuenDayTimeMax = 2400 that is
								// 700, which skips the early part of the morning.
								if (TimeDay % 4 + 1 == 1)
								{
									GakuenDayTimeNow = 0;
								}
								else
								{
									GakuenDayTimeNow = (int)((double)GakuenDayTimeMax * 70 / 240);
								}
								// All once-per-day flags are cleared, so each daily check can fire
								// again tomorrow.
								for (int a = 0;a<EventDayCall.Length;a++)
								{
									EventDayCall[a] = 0;
								}

								for (int a = 0;a<SyusiList.Length;a++)
								{
									// SyusiList index 2 is cleared daily. Index 1 is cleared at
									// month start and index 0 at year start, further down.
									SyusiList[a][0][2] = 0;
									SyusiList[a][1][2] = 0;
								}

								for (int a = 0;a<HumanMax;a++)
								{
									if (HumanEnabled[a] > 0)
									{
										if (HumanSyurui[a] == 0)
										{
											//夢発生率
											HumanZenkaiDreamDay[a]++;
											// HumanZenkaiDreamDay counts days for students and is
											// capped at 100.
											if (HumanZenkaiDreamDay[a] >= 100)
											{
												HumanZenkaiDreamDay[a] = 100;
											}
										}
										//学園内生徒日行動統計
										for (int b = 0; b < HumanDayAction[a].Length; b++)
										{
											HumanDayAction[a][b] = 0;
										}
									}
								}

								//日付変更後、道の経路探索をする
								for (int a = 0; a < BillMax; a++)
								{
									// Enabled mode-1 buildings with no route yet (BillGoBack −1)
									// get a fresh road search to the building at GakuenBillKoumon.
									if (BillEnabled[a] == 1 && KentikuMode[BillKentiku[a]] == 1 && BillGoBack[a] == -1)
									{
										BillGoBack[a] = (short)(SerchRoad(0, BillPointX[a], BillPointY[a], BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0));
									}
								}

								// The first week of a month triggers the month-start block below.
								if (TimeDay % 4 + 1 == 1)
								{
//月初め
									setTimePoint = 1;
								}
							}

							// Month-start block. It runs once on the first day of each month,
							// right after the day-end block in the same frame.
							if (setTimePoint == 1)
							{
								//月初め

								SeadonChange();

								for (int a = 0;a<SyusiList.Length;a++)
								{
									SyusiList[a][0][1] = 0;
									SyusiList[a][1][1] = 0;
								}


								for (int a = 0;a<BillMax;a++)
								{
									if (BillEnabled[a] == 1)
									{
										// BillRaikyaku is cleared for every enabled building.
										BillRaikyaku[a] = 0;
									}
								}

								//学園内生徒月行動統計
								for (int a = 0;a<GakuenMonth.Length;a++)
								{
									// Clearing GakuenMonth also ends any exam state (index 0) left
									// from the previous month.
									GakuenMonth[a] = 0;
								}

								for (int a = 0;a<EventMonthCall.Length;a++)
								{
									EventMonthCall[a] = 0;
								}
								for (int a = 0;a<BillMax;a++)
								{
									if (BillEnabled[a] == 1)
									{
										BillDayTeacher[a] = 0;
									}
								}
								for (int a = 0;a<HumanMax;a++)
								{
									if (HumanEnabled[a] > 0)
									{
										// HumanStatus goes back to 0 for every enabled human each
										// month.
										HumanStatus[a] = 0;

										if (HumanSyurui[a] == 0)
										{
											// Students lose a random small amount of each of the
											// first four ZyuminSeikakuNow values, floored at 0.
											for (int seikaku = 0; seikaku < 4; seikaku++)
											{
												ZyuminSeikakuNow[HumanZyumin[a]][seikaku] -= (short)Rndm(3);
												if (ZyuminSeikakuNow[HumanZyumin[a]][seikaku] < 0)
												{
													ZyuminSeikakuNow[HumanZyumin[a]][seikaku] = 0;
												}
											}
											for (int seikaku = 0; seikaku < 5; seikaku++)
											{
												// Each of five ZyuminKamokuNow values may drop on a
												// chance draw. The floor of 5 applies every month,
												// so a value below 5 is raised to 5 even without a
												// drop.
												if (Rndm(6) == 0)
												{
													ZyuminKamokuNow[HumanZyumin[a]][seikaku] -= (short)Rndm(2);
												}
												if (ZyuminKamokuNow[HumanZyumin[a]][seikaku] < 5)
												{
													ZyuminKamokuNow[HumanZyumin[a]][seikaku] = 5;
												}
											}
										}
									}
								}

								// GakuenMode and GakuenTeacherMode are set back to 0 only here, at
								// month start.
								GakuenMode = 0;
								GakuenTeacherMode = 0;

								//100ランダム値
								if (TimeDay / 4 % 12 + 1 == 1 && TimeDay % 4 + 1 == 1)
								{
									// In month 1, week 1, every enabled human draws a new
									// HumanRndm100.
									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0)
										{
											HumanRndm100[a] = Rndm(100);
										}
									}
								}

								if (TimeDay / 48 + 1 >= 4 && TimeDay / 4 % 12 + 1 == 2)
								{
									// From year 4, a notice is added at the start of month 2.
									AddMessage(0, 0, LT("来月は就職進学試験です"));
								}

								// Year-start block: month 4, week 1 (for example, TimeDay 12: 12 /
								// 4 % 12 + 1 = 4 and 12 % 4 + 1 = 1).
								if (TimeDay / 4 % 12 + 1 == 4 && TimeDay % 4 + 1 == 1)
								{
									//過去人気計算
									SchoolKakoNinki = 0;
									// The eight entries are read as SchoolNinki[b % 4][b / 4]: the
									// four first-index rows of column 0, then of column 1.
									for (int b = 0; b < 8; b++)
									{
										SchoolKakoNinki += SchoolNinki[b % 4][b / 4];
									}

									//年度ごとのお知らせフラグ
									for (int a = 0;a<EventYearCall.Length;a++)
									{
										// Clears the yearly flags, including the ones set on the
										// first run and by the yearly calendar events, so those
										// can fire again.
										EventYearCall[a] = 0;
									}

									for (int a = 0;a<ZyuminMax;a++)
									{
										// Residents with ZyuminEnabled 4 count down ZyuminNextYear
										// once a year. At 0 they become 2 again.
										if (ZyuminEnabled[a] == 4 && ZyuminNextYear[a] > 0)
										{
											ZyuminNextYear[a]--;
											if (ZyuminNextYear[a] == 0)
											{
												//再登場
												ZyuminEnabled[a] = 2;
											}
										}
									}

									for (int a = 0;a<SyusiList.Length;a++)
									{
										SyusiList[a][0][0] = 0;
										SyusiList[a][1][0] = 0;
									}

									Print("進級処理開始");

									// The snapshot is taken before graduates are removed, so the
									// promotion loops below only handle students who were enabled
									// when the year turned.
									int[] kakuKyoinOn = new int[HumanMax];
									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0)
										{
											kakuKyoinOn[a] = 1;
										}
									}

									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && kakuKyoinOn[a] == 1)
										{
											// HumanClass / 10 is the grade (0, 1 or 2), so
											// third-grade students are deleted here before anyone
											// is promoted.
											if (HumanClass[a] / 10 == 2)
											{
												//卒業処理
												Print(ZyuminName[HumanZyumin[a]] + "さん卒業");
//生徒を消す
												DelHuman(a);
											}
										}
									}

									for (int a = 0;a<HumanMax;a++)
									{
										// Every remaining student is detached from the building
										// slot and the home it pointed to, so the new class
										// assignment starts from a clean state.
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanClass[a] / 10 < 2)
										{
											//組み外れ
											if (HumanHome[a] >= 0)
											{
												for (int b = 0; b < BillInMax[HumanHome[a]]; b++)
												{
													if (BillHuman[HumanHome[a]][b] == a)
													{
														BillHuman[HumanHome[a]][b] = -1;
													}
												}
											}
											HumanHome[a] = -1;
										}
									}

									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanClass[a] / 10 < 2)
										{
											if (kakuKyoinOn[a] == 1)
											{
												//進級
												Print(ZyuminName[HumanZyumin[a]] + "さん進級 " + JClass(HumanClass[a]) + "から");
												// Adds one grade while keeping the class number:
												// class 3 in grade 0 becomes 13. SyozokuHuman is
												// then asked to place the student in the new class.
												HumanClass[a] += 10;
												SyozokuHuman(a, HumanClass[a]);
												Print(ZyuminName[HumanZyumin[a]] + "さん進級 " + JClass(HumanClass[a]) + "へ");
											}
											else
											{
												//留年処理
												HumanClass[a] = (sbyte)(HumanClass[a] / 10 * 10);
											}
										}
									}

									// Students still without a home after promotion are offered an
									// unassigned class in their grade (class number 0, for example
									// 10). Anyone still homeless after that is sent home.
									for (int a = 0;a<HumanMax;a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && kakuKyoinOn[a] == 1)
										{
											if (HumanHome[a] == -1)
											{
												//再所属
												Print(ZyuminName[HumanZyumin[a]] + "さん再所属");
												SyozokuHuman(a, HumanClass[a] / 10 * 10);
											}

											if (HumanHome[a] == -1)
											{
												BackToHome(a);
											}
										}
									}

									// Record keeping runs oldest first: index 2 takes index 1 if
									// that is larger, then index 1 takes index 0. This order keeps
									// index 1's old value from being overwritten before it is
									// compared.
									if (SchoolSeitoMax[2] < SchoolSeitoMax[1])
									{
										//昨年を越えて
										SchoolSeitoMax[2] = SchoolSeitoMax[1];
									}

									if (SchoolSeitoMax[1] < SchoolSeitoMax[0])
									{
										SchoolSeitoMax[1] = SchoolSeitoMax[0];
									}
									// Each year, plant price and time are reset, and every
									// building except mode-5 kinds and the one at GakuenBillKoumon
									// gets a new road search, even if it already had a route.
									for (int a = 0;a<BillMax;a++)
									{
										if (BillEnabled[a] == 1)
										{
											BillPlantNedan[a] = 0;
											BillPlantTime[a] = 0;

											if (KentikuMode[BillKentiku[a]] != 5)
											{
												if (GakuenBillKoumon != a)
												{
													BillGoBack[a] = (short)(SerchRoad(0, BillPointX[a], BillPointY[a], BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0));
												}
											}
										}
									}

									// In the final year event 12, subtype 6 is queued once. From
									// the year after that, event 15 is queued and GameClear is
									// set, which also stops it repeating.
									if (TimeDay / 48 + 1 == GameEndYear)
									{
										if (EventCall[63] == 0)
										{
											EventCall[63] = 1;
											AddEvent(12, 6);
										}
									}

									if (TimeDay / 48 + 1 >= GameEndYear + 1 && GameClear == 0)
									{
										AddEvent(15);
										GameClear = 1;
									}
								}

								// Month start also clears the BillInNow counters and, except for
								// mode-6 kinds, BillWaitMax.
								for (int a = 0;a<BillMax;a++)
								{
									if (BillEnabled[a] == 1)
									{
										BillInNow[a] = 0;
										if (KentikuMode[BillKentiku[a]] != 6)
										{
											BillWaitMax[a] = 0;
										}
									}
								}
								for (int a = 0;a<HumanMax;a++)
								{
									if (HumanEnabled[a] > 0)
									{
										// Only the first four HumanByte entries are cleared; the
										// rest keep their values.
										for (int b = 0; b < 4; b++)
										{
											HumanByte[a][b] = 0;
										}

										//生徒月行動統計
										for (int b = 0; b < HumanMonthAction[a].Length; b++)
										{
											HumanMonthAction[a][b] = 0;
										}
									}
								}
							}
							DebugCode = 101;

							if (GameClear == 1)
							{
								// Once the game is cleared, the flag is copied into slot 11 of the
								// system save data every simulated frame.
								apdat_.sysSave_.ints[11] = 1;
							}

							// Holiday seasons 10 to 15 override the pace chosen above and hide the
							// time bar. With GakuenDayTimeMax = 4800, season 11 adds 200 per frame
							// (a day of 24 frames from 0) and the others add 100.
							if (GakuenSeason == 11)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 24);
								TimeBarTime = 0;
							}
							else if (GakuenSeason == 12)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 48);
								TimeBarTime = 0;
							}
							else if (GakuenSeason == 10)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 48);
								TimeBarTime = 0;
							}
							else if (GakuenSeason == 13)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 48);
								TimeBarTime = 0;
							}
							else if (GakuenSeason == 14)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 48);
								TimeBarTime = 0;
							}
							else if (GakuenSeason == 15)
							{
								//休み
								setWaitTime = (int)(GakuenDayTimeMax * (double)1 / 48);
								TimeBarTime = 0;
							}


							// The clock advances here, after all state checks, so a threshold
							// crossed now is seen by the checks below in the same frame.
							GakuenDayTimeNow += setWaitTime;

							gakuenMonthNow = GakuenTime[0];
							// Transfer-student check, once a day at the first school time.
							// EventCall[1] counts these days since the last invitation.
							if (GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventDayCall[1] == 0)
							{
								EventDayCall[1] = 1;
								EventCall[1]++;
								// The check proceeds from 8 days on with a coin flip, always from
								// 11 days, or whenever EventCall[8] is still 0.
								if ((EventCall[1] >= 8 && Rndm(2) == 0 || EventCall[1] >= 11 || EventCall[8] == 0))
								{
									// It also needs a term season and either a month other than 3
									// and 4, or EventCall[8] at 0 with TimeDay at least 15.
									if ((GakuenSeason < 10 && (TimeDay / 4 % 12 + 1 <= 2 || TimeDay / 4 % 12 + 1 >= 5)) ||
                                        (EventCall[8] == 0 && GakuenSeason < 10 && TimeDay >= 15))
								    {
										int point = 0;
										int kadaiNowMax = 0;
										int ninkiMax = 0;
										int MyUniSenmonMax = 0;

										// The demand score uses four counts: subjects with points,
										// total levels of active tasks (KadaiEnabled 2 or more),
										// the sum of the eight SchoolNinki entries, and enabled
										// mode-2/3 kinds whose KaishaPListMax is positive.
										for (int a = 0; a < SenmonMax; a++)
										{
											if (SenmonPointList[a] > 0)
											{
												MyUniSenmonMax++;
											}
										}
										for (int a = 0; a < KadaiMax; a++)
										{
											if (KadaiEnabled[a] >= 2)
											{
												kadaiNowMax += KadaiLevelNow[a];
											}
										}
										for (int a = 0; a < 8; a++)
										{
											ninkiMax += SchoolNinki[a % 4][a / 4];
										}
										int dekitateKanori = 0;
										for (int a = 0; a < KentikuMax; a++)
										{
											if (KentikuEnabled[a] > 0)
											{
												if (KentikuMode[a] == 2 || KentikuMode[a] == 3)
												{
													if (KaishaPListMax[KentikuPoint[a]] > 0)
													{
														dekitateKanori++;
													}
												}
											}
										}
										//まず、招待希望者数を求める
										point = 2;
										// The base is 2 plus SchoolSeitoMax[0]. Popularity adds up
										// to 5, subjects up to 4, task levels up to 2, and day
										// counts 61 and 109 add 3 each.
										point += SchoolSeitoMax[0];

										if (ninkiMax >= 200)
										{
											point += 1;
										}
										if (ninkiMax >= 400)
										{
											point += 1;
										}
										if (ninkiMax >= 800)
										{
											point += 1;
										}
										if (ninkiMax >= 1000)
										{
											point += 1;
										}
										if (ninkiMax >= 1500)
										{
											point += 1;
										}
										if (MyUniSenmonMax >= 1)
										{
											point += 1;
										}
										if (MyUniSenmonMax >= 2)
										{
											point += 1;
										}
										if (MyUniSenmonMax >= 4)
										{
											point += 1;
										}
										if (MyUniSenmonMax >= 6)
										{
											point += 1;
										}
										if (kadaiNowMax >= 20)
										{
											point += 1;
										}
										if (kadaiNowMax >= 40)
										{
											point += 1;
										}
										if (TimeDay >= 61)
										{
											point += 3;
										}
										if (TimeDay >= 109)
										{
											point += 3;
										}

										// Few buildings cap the score: at most 5 with 5 or fewer,
										// and at most 10 with 6 to 10. For example,
										// SchoolSeitoMax[0] = 3, popularity 450, two subjects,
										// task levels 25 and TimeDay 70 give 2 + 3 + 2 + 2 + 1 + 3
										// = 13, which drops to 5 with four buildings.
										if (dekitateKanori <= 5)
										{
											if (point >= 5)
											{
												point = 5;
											}
										}
										else if (dekitateKanori <= 10)
										{
											if (point >= 10)
											{
												point = 10;
											}
										}

										// SchoolHumanMax[1] caps the score further: 0 for none, 5
										// for one, and 7 for two (or for three at star 3 and
										// above). EventCall[61] records that the cap of 7 cut the
										// score, which the news section later reads.
										EventCall[61] = 0;
										if (SchoolHumanMax[1] <= 0)
										{
											point = 0;
										}
										else if (SchoolHumanMax[1] <= 1)
										{
											if (point > 5)
											{
												point = 5;
											}
										}
										else if (SchoolHumanMax[1] <= 2)
										{
											if (point > 7)
											{
												point = 7;
												EventCall[61] = 1;
											}
										}
										else if (SchoolStar >= 3 && SchoolHumanMax[1] <= 3 && point > 7)
										{
											point = 7;
											EventCall[61] = 1;
										}

										Print("転校生ﾁｪｯｸ 希望者" + point + "人/" + SchoolHumanMax[0] + "人");

										//生徒を招待します★
										if (point > SchoolHumanMax[0])
										{
											// When demand exceeds SchoolHumanMax[0], the lowest
											// grade whose student count is below both its
											// SchoolSeitoMax and SchoolGakunenMax × 4 gets
											// invited. The day counter restarts only when an
											// invitation is queued.
											for (int a = 0; a < 3; a++)
											{
												TListMax = 0;
												for (int b = 0; b < HumanMax; b++)
												{
													if (HumanEnabled[b] > 0 && HumanSyurui[b] == 0 && HumanClass[b] / 10 == a)
													{
														TListMax++;
													}
												}
												if (TListMax < SchoolSeitoMax[a] && TListMax < SchoolGakunenMax * 4)
												{
													EventCall[1] = 0;
													AddEvent(3, a);
													break;
												}
											}
										}
									}
								}

								// Daily at the same time, students without a class number (ones
								// digit 0) are offered a class. The message is added only when the
								// assignment gave them both a class number and a home.
								for (int a = 0; a < HumanMax; a++)
								{
									if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanClass[a] % 10 == 0)
									{
										SyozokuHuman(a, HumanClass[a]);
										if (HumanClass[a] % 10 != 0 && HumanHome[a] >= 0)
										{
											AddMessage(0, 0, LT("<0>が<1>に所属", Seibetu(HumanZyumin[a], ZyuminName[HumanZyumin[a]]) + "\t" + JClass(HumanClass[a])));
										}
									}
								}
							}

							gakuenMonthNow = 128;
							// Offer check at 128/240 once a day. EventCall[57] counts these days.
							if (GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventDayCall[6] == 0)
							{
								EventDayCall[6] = 1;
								EventCall[57]++;
								// The wait is 14 days when Shikin is at least 200000 and 10 days
								// otherwise. Resetting to a negative random value adds a few extra
								// days before the next try.
								if ((Shikin >= 200000 && EventCall[57] >= 14 || Shikin < 200000 && EventCall[57] >= 10))
								{
									EventCall[57] = -Rndm(6);
									int plusCs = -1;
									int plusDb = -1;

									TListMax = 0;
									for (int a = 0; a < OfferMax; a++)
									{
										if (OfferEnabled[a] >= 2)
										{
											// An offer qualifies when it is active and either
											// needs no building kind or has enough of that kind
											// (KaishaPListMax at least OfferKentikuUse).
											if (OfferKentikuPoint[a] == 0 || (OfferKentikuPoint[a] > 0 && KaishaPListMax[OfferKentikuPoint[a]] >= OfferKentikuUse[a]))
											{
												TList[TListMax++] = a;
											}
										}
									}
									if (TListMax > 0)
									{
										plusCs = TList[Rndm(TListMax)];
									}

									TListMax = 0;
									for (int a = 0; a < HumanMax; a++)
									{
										// A student qualifies once CallSotugyoTime returns at
										// least 12. The event is queued only when both an offer
										// and a student were found.
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && CallSotugyoTime(a) >= 12)
										{
											TList[TListMax++] = a;
										}
									}
									if (TListMax > 0)
									{
										plusDb = TList[Rndm(TListMax)];
									}

									Print(plusCs + " " + plusDb);

									if (plusCs >= 0 && plusDb >= 0)
									{
										AddEvent(20, plusCs, plusDb);
									}
								}

								//生徒復帰イベント
								for (int a = 0; a < HumanMax; a++)
								{
									// HumanData[a][1] counts absent days for students. When it
									// reaches 0 the student's return is announced.
									if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanData[a][1] > 0)
									{
										HumanData[a][1]--;
										if (HumanData[a][1] == 0)
										{
											AddEvent(16);
											AddMessage(0, 0, LT("<0>が復帰しました", Seibetu(HumanZyumin[a], ZyuminName[HumanZyumin[a]])));
										}
									}
								}
							}
							DebugCode = 102;

							gakuenMonthNow = 156;
							// Upkeep is charged once a month, in week 4 at 156/240. Each
							// building's cost is passed to Calcu with category 4 and summed for
							// the message.
							if (TimeDay % 4 + 1 == 4 && GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[3] == 0)
							{
								EventMonthCall[3] = 1;

								int pet = 0;
								for (int a = 0; a < BillMax; a++)
								{
									if (BillEnabled[a] == 1)
									{
										pet += KentikuIzihi[BillKentiku[a]];
										Calcu(-KentikuIzihi[BillKentiku[a]], 4);
									}
								}

								int sout3 = 0;
								if (GakuenSeason >= 10)
								{
									sout3 = 1;
								}
								// sout3 is 1 in holiday seasons and is passed to AddMessage as its
								// last argument.
								AddMessage(0, 0, LT("施設の維持費 -<0>", YEN(pet)), sout3);
							}

							gakuenMonthNow = 90;
							if (TimeDay % 4 + 1 == 1 && GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[6] == 0)
							{
								EventMonthCall[6] = 1;
								for (int a = 0; a < CalenListMax; a++)
								{
									// In week 1 at 90/240, calendar entries with point 15 that
									// fall on today's TimeDay % 48 queue event 19, subtype 0, at
									// most once a year for season 0 and once for season 1.
									if (CalenGyouziPoint[CalenList[a]] == 15 && CalenDay[CalenList[a]] == TimeDay % 48)
									{
										if (GakuenSeason == 0 && EventYearCall[6] == 0)
										{
											EventYearCall[6] = 1;
											AddEvent(19, 0);
										}
										if (GakuenSeason == 1 && EventYearCall[7] == 0)
										{
											EventYearCall[7] = 1;
											AddEvent(19, 0);
										}
									}
								}
							}

							gakuenMonthNow = 154;
							// In week 4 at 154/240, event 19, subtype 1 is queued if a lesson
							// index is set.
							if (TimeDay % 4 + 1 == 4 && GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[5] == 0)
							{
								EventMonthCall[5] = 1;
								if (ZyugyoZikkoIndex >= 0)
								{
									AddEvent(19, 1);
								}
							}

							errorFunc_ = 22000;
							gakuenMonthNow = 168;
							// Salaries for each teacher are charged in week 4 at 168/240 under
							// Calcu category 5.
							if (TimeDay % 4 + 1 == 4 && GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[4] == 0)
							{
								EventMonthCall[4] = 1;

								int pet = 0;
								for (int a = 0; a < HumanMax; a++)
								{
									if (HumanEnabled[a] > 0 && HumanSyurui[a] == 1)
									{
										pet += ZyuminKyuyo[HumanZyumin[a]];
										Calcu(-ZyuminKyuyo[HumanZyumin[a]], 5);
									}
								}

								int sout3 = 0;
								if (GakuenSeason >= 10)
								{
									sout3 = 1;
								}
								AddMessage(0, 0, LT("教員のお給料 -<0>", YEN(pet)), sout3);
							}

							gakuenMonthNow = 180;
							// Tuition is credited in week 4 at 180/240: SchoolGessya per student
							// under category 0, with the student count shown. SchoolGessya is
							// called twice per student, once to credit and once to sum.
							if (TimeDay % 4 + 1 == 4 && GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[2] == 0)
							{
								EventMonthCall[2] = 1;

//授業料入金
								int pet = 0;
								int pet2 = 0;
								for (int a = 0; a < HumanMax; a++)
								{
									if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0)
									{
										Calcu(SchoolGessya(), 0);
										pet += SchoolGessya();
										pet2++;
									}
								}

								int sout3 = 0;
								if (GakuenSeason >= 10)
								{
									sout3 = 1;
								}
								AddMessage(0, 0, LT("授業料入金 <0>人 +<1>", pet2 + "\t" + YEN(pet)), sout3);
							}
							// The research report is prepared once a month, once leaving has
							// started (mode 3 or 4) and the clock passes 190/240, and only in term
							// seasons.
							if (GakuenMode >= 3)
							{
								gakuenMonthNow = 190;
								if (GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventMonthCall[0] == 0)
								{
									EventMonthCall[0] = 1;
									if (GakuenSeason < 10)
									{
										// The report shows changes since the last report. Each
										// Zenkai value is updated right after its difference is
										// taken, so the next report starts from here.
										ReportShikin = (int)(Shikin - ZenkaiShikin);
										ZenkaiShikin = Shikin;
										//前回の研究発表時の差分表示
										for (int a = 0; a < 3; a++)
										{
											ReportPoint[a] = (short)(KenkyuPoint[a] - KenkyuZenkaiPoint[a]);
											KenkyuZenkaiPoint[a] = (short)KenkyuPoint[a];
											ReportMaxOn[a] = 0;
											// A new record for a research type is stored whenever
											// it is beaten. ReportMaxOn is raised only if the new
											// value is at least 8 and a record already existed:
											// going from 0 to 9 sets no flag, going from 6 to 9
											// does.
											if (ReportMaxPoint[a] < ReportPoint[a])
											{
												if (ReportPoint[a] >= 8 && ReportMaxPoint[a] > 0)
												{
													ReportMaxOn[a] = 1;
												}
												ReportMaxPoint[a] = ReportPoint[a];
											}
										}
										// Starts the two-phase report display driven at the top of
										// the frame.
										ReportTime = 1;
										ReportMode = 0;
										ReportDay = TimeDay;
									}
								}
							}
							DebugCode = 103;

							//メインイベント開始
							if (EventDayCall[4] == 0 && GakuenDayTimeNow >= GakuenDayTimeMax * 115 / 240)
							{
								// The main daily event check runs once a day at 115/240. It
								// gathers statistics, raises candidate newspaper flags, and queues
								// at most one article.
								EventDayCall[4] = 1;

								int ataryoNum = 0;
								int kokVal = 0;
								int kokHuman = 0;
								int kadaiNowMax = 0;
								int kadaiMax = 0;
								int point = 0;

								int jizoku3 = -1;
								int jizoku4 = -1;
								int siravoVal = -1;

								int dekitateKanori = 0;
								for (int a = 0; a < KentikuMax; a++)
								{
									if (KentikuEnabled[a] > 0)
									{
										if (KentikuMode[a] == 2 || KentikuMode[a] == 3)
										{
											if (KaishaPListMax[KentikuPoint[a]] > 0)
											{
												dekitateKanori++;
											}
										}
									}
								}

								for (int a = 0; a < KadaiMax; a++)
								{
									if (KadaiEnabled[a] == 2)
									{
										kadaiMax += KadaiLevelMax[a] - KadaiLevelNow[a];
										kadaiNowMax += KadaiLevelNow[a];
									}
								}
								for (int a = 0; a < SenmonMax; a++)
								{
									if (SenmonPointList[a] > 0)
									{
										ataryoNum++;
									}
								}

								//最強を記録
								for (int a = 0; a < HumanMax; a++)
								{
									// kokVal is the best five-subject test total among students.
									// Ties keep the lower index, and kokHuman stays 0 when no
									// student scores above 0.
									if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0)
									{
										int testTotal = 0;
										for (int b = 0; b < 5; b++)
										{
											testTotal += ZyuminTestTen[HumanZyumin[a]][b];
										}

										if (kokVal < testTotal)
										{
											kokVal = testTotal;
											kokHuman = a;
										}
									}
								}

								// After 40 counted days, a random teacher with
								// ZyuminSeikakuLevel[..][0] at most 3 may be picked, but only when
								// all three KenkyuPoint values are at least 30.
								if (EventCall[58] >= 40)
								{
									//幻の逸材
									TListMax = 0;
									for (int a = 0; a < HumanMax; a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 1 && ZyuminSeikakuLevel[HumanZyumin[a]][0] <= 3 && KenkyuPoint[0] >= 30 && KenkyuPoint[1] >= 30 && KenkyuPoint[2] >= 30)
										{
											TList[TListMax++] = a;
										}
									}
									if (TListMax > 0)
									{
										siravoVal = TList[Rndm(TListMax)];
									}
								}

								//高度発明、大発見チェック
								for (int a = 0; a < DreamMax; a++)
								{
									// jizoku3 and jizoku4 end up as the last enabled dream with an
									// owner whose DreamNenpo reaches 1000 and 2000.
									if (DreamEnabled[a] > 0 && DreamOB[a] > 0)
									{
										if (DreamNenpo[a] >= 1000)
										{
											jizoku3 = a;
										}
										if (DreamNenpo[a] >= 2000)
										{
											jizoku4 = a;
										}
									}
								}

								//立方学園新聞
								int mushiro = 0;
								int talked = 0;

								// One flag and one subject index per article slot. Only the first
								// raised, not-yet-told slot is used below, so lower indexes win.
								int[] shinbunOn = new int[NewsTalk.Length];
								int[] memoPoint = new int[NewsTalk.Length];

//特別イベント
								if (TimeDay / 48 + 1 == 1 && TimeDay / 4 % 12 + 1 == 4 && TimeDay % 4 + 1 == 4 && TenkoList[3] == 0)
								{
									//中学１年生４月　
									TenkoList[3] = 1;
									// Each TenkoList entry fires once, on one set date in the
									// first three years, and raises SchoolSeitoMax[0] by 1.
									SchoolSeitoMax[0] += 1;
								}
								if (TimeDay / 48 + 1 == 1 && TimeDay / 4 % 12 + 1 == 7 && TimeDay % 4 + 1 == 2 && TenkoList[4] == 0)
								{
									//小教え隊（立方学園生徒招き入れ）
									TenkoList[4] = 1;
									SchoolSeitoMax[0] += 1;
								}
								if (TimeDay / 48 + 1 == 1 && TimeDay / 4 % 12 + 1 == 10 && TimeDay % 4 + 1 == 4 && TenkoList[5] == 0)
								{
									//ｒｕｓ編入テスト（立方学園生徒招き入れ）
									TenkoList[5] = 1;
									SchoolSeitoMax[0] += 1;
								}
								if (TimeDay / 48 + 1 == 2 && TimeDay / 4 % 12 + 1 == 2 && TimeDay % 4 + 1 == 1 && TenkoList[6] == 0)
								{
									//立方学園生徒の入学相談
									//中学３年生２月　
									TenkoList[6] = 1;
									SchoolSeitoMax[0] += 1;
								}
								if (TimeDay / 48 + 1 == 3 && TimeDay / 4 % 12 + 1 == 1 && TimeDay % 4 + 1 == 1 && TenkoList[7] == 0)
								{
									//中学１年生１月
									TenkoList[7] = 1;
									SchoolSeitoMax[0] += 1;
								}

//進めていくための通常イベント
								if (NewsTalk[0] == 0 && TimeDay / 4 % 12 + 1 == 4 && TimeDay % 4 + 1 == 3)
								{
									//予備校講師採用
									shinbunOn[0] = 1;
								}
								// EventCall[9] holds a human index. The article is only raised
								// while that human is still enabled.
								if (NewsTalk[2] == 0 && EventCall[8] == 1 && HumanEnabled[EventCall[9]] > 0)
								{
									//幻の人材
									shinbunOn[2] = 1;
									memoPoint[2] = EventCall[9];
								}
								if (NewsTalk[3] == 0 && TimeDay / 4 % 12 + 1 == 6 && TimeDay % 4 + 1 == 3)
								{
									//外国人教師採用
									shinbunOn[3] = 1;
								}
								if (NewsTalk[5] == 0 && KaishaPListMax[40] >= 1)
								{
									//化学災害
									shinbunOn[5] = 1;
								}
								if (NewsTalk[7] == 0)
								{
									// Raised when either building kind has more buildings than its
									// allowed count.
									if (KentikuBillMax[KentikuPointIndex[18]] > KaishaPListMax[18] ||
                                        KentikuBillMax[KentikuPointIndex[19]] > KaishaPListMax[19])
								    {
										//特許中
										shinbunOn[7] = 1;
									}
								}
								//学園祭東京進出
								if (NewsTalk[8] == 0 && EventCall[20] == 1)
								{
									// EventCall[20] moves from 1 to 2, so this trigger is used
									// once.
									EventCall[20] = 2;
									shinbunOn[8] = 1;
								}
								if (NewsTalk[9] == 0)
								{
									// mushiro is the total of three KaishaPListMax entries. The
									// article is raised when it exceeds SchoolHumanMax[1] by 2 or
									// more.
									mushiro = KaishaPListMax[70] + KaishaPListMax[71] + KaishaPListMax[72];
									if (mushiro - 2 >= SchoolHumanMax[1])
									{
										//特別学園
										shinbunOn[9] = 1;
									}
								}
								if (NewsTalk[59] == 0)
								{
									//朗報転校生ゲット
									if (NewsTalk[9] == 1 && EventCall[61] == 1)
									{
										shinbunOn[59] = 1;
									}
								}
								mushiro = KaishaPListMax[70] + KaishaPListMax[71] + KaishaPListMax[72];
								if (NewsTalk[10] == 0)
								{
									if (mushiro - 2 >= SchoolHumanMax[1])
									{
										//招き入れ
										shinbunOn[9] = 1;
									}
								}

								EventCall[26]++;
								// These thresholds stack. A best total of 420 raises slots 10, 11
								// and 12, and since slots are told in order, 10 is told first and
								// the others on later days.
								if (kokVal >= 200)
								{
									//受験大戦もはや遠からじ
									shinbunOn[10] = 1;
									memoPoint[10] = kokHuman;
								}
								if (kokVal >= 300)
								{
									//伝説になりそうです
									shinbunOn[11] = 1;
									memoPoint[11] = kokHuman;
								}
								if (kokVal >= 400)
								{
									//伝説通り越えました
									shinbunOn[12] = 1;
									memoPoint[12] = kokHuman;
								}
								if (kokVal >= 450)
								{
									//試験が下品になりすぎます
									shinbunOn[13] = 1;
									memoPoint[13] = kokHuman;
								}
								if (kokVal >= 500)
								{
									//伝説超越してしまった！
									shinbunOn[14] = 1;
									memoPoint[14] = kokHuman;
								}
								if (TimeDay % 4 + 1 >= 5)
								{
									//小説書いた
									shinbunOn[15] = 1;
								}
								if (TimeDay % 4 + 1 >= 8)
								{
									//DeepBlog書いた
									shinbunOn[16] = 1;
								}
								if (TimeDay % 4 + 1 >= 15)
								{
									//裏ジャー記者登場
									shinbunOn[17] = 1;
								}
								if (TimeDay % 4 + 1 >= 30)
								{
									//裏ｔｖ移植計画
									shinbunOn[18] = 1;
								}
								if (TimeDay % 4 + 1 >= 50)
								{
									//宇宙化企画進行中
									shinbunOn[19] = 1;
								}
								// say becomes 1 when any subject with points still has its article
								// untold. That holds back the visitor checks below until those
								// articles have been told.
								int say = 0;
								for (int a = 0; a < SenmonMax; a++)
								{
									if (SenmonPointList[a] > 0)
									{
										//先物企画
										shinbunOn[20 + a] = 1;
										if (NewsTalk[20 + a] == 0)
										{
											say = 1;
										}

									}
								}
								// EventCall[29] holds a human index, which must still be an
								// enabled student.
								if (SchoolHumanMax[0] >= 10 && HumanEnabled[EventCall[29]] > 0 && HumanSyurui[EventCall[29]] == 0)
								{
									//入部
									shinbunOn[40] = 1;
									memoPoint[40] = EventCall[29];
								}
								if (SchoolHumanMax[0] >= 20 && HumanEnabled[EventCall[29]] > 0 && HumanSyurui[EventCall[29]] == 0)
								{
									//入部
									shinbunOn[41] = 1;
									memoPoint[41] = EventCall[29];
								}
								if (EventCall[50] >= 0)
								{
									if (ZyugyoSyurui[EventCall[50]] == 1 || ZyugyoSyurui[EventCall[50]] == 2)
									{
										//授業開始
										shinbunOn[42] = 1;
									}
								}
								// Each visitor is found by ZyuminPointIndex and queued as event
								// 13, subtype 6 while their ZyuminEnabled is 1. The later visitors
								// also need an earlier one to have reached ZyuminEnabled 2 or
								// more.
								if (say == 0)
								{
//AIソフトウェア生成
									point = 150;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[3] > 0)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//エリートトイレ生成
									point = 151;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[7] > 0 && SchoolStar >= 4)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//ｚｅｎｋ体験談
									point = 152;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[8] > 0 && SchoolStar >= 3)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//補講プログラム
									point = 153;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[4] > 0)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//受験ドリンク
									point = 154;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[6] > 0 && SchoolStar >= 4)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//録音の波動空間
									point = 155;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[5] > 0 && SchoolStar >= 4 && KaishaPListMax[6] >= 20)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//科学汚染管理センター
									point = 156;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[0] > 0 && SenmonPointList[1] > 0 && SenmonPointList[2] > 0 && SenmonPointList[3] > 0 && SchoolStar >= 4 && ZyuminEnabled[ZyuminPointIndex[155]] >= 2)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}

//立方学園ﾚｲﾝﾎﾞｰ
									point = 157;
									if (ZyuminEnabled[ZyuminPointIndex[point]] == 1 && SenmonPointList[5] > 0 && SenmonPointList[6] > 0 && SenmonPointList[7] > 0 && SenmonPointList[8] > 0 && SchoolStar >= 5 && ZyuminEnabled[ZyuminPointIndex[156]] >= 2)
									{
										AddEvent(13, 6, ZyuminPointIndex[point]);
//訪問者
									}
								}

								if (EventCall[51] >= 1)
								{
									//星３到達★
									shinbunOn[43] = 1;
								}

								if (TimeDay >= 65)
								{
									//胸教私大付属撤退
									shinbunOn[44] = 1;
								}

								if (TimeDay >= 113 && kadaiMax > 0)
								{
									// Repeats every 20 counted days from day 20 on, once TimeDay
									// is at least 113 and open task levels remain.
									if (EventCall[52] >= 20 && EventCall[52] % 20 == 0)
									{
										//海底都市開発
										shinbunOn[45] = 1;
									}
								}

								if (TimeDay >= 168)
								{
									// Same pattern with a period of 23 days from TimeDay 168.
									if (EventCall[53] >= 23 && EventCall[53] % 23 == 0)
									{
										//月面都市開発
										shinbunOn[46] = 1;
									}
								}

								if (TimeDay >= 148)
								{
									//統一共産追加記事
									shinbunOn[47] = 1;
								}

								if (TimeDay >= 38)
								{
									//民主裏TV
									shinbunOn[53] = 1;
								}

								if (jizoku3 >= 0)
								{
									//世界記憶遺産
									shinbunOn[49] = 1;
									memoPoint[49] = jizoku3;
								}

								if (jizoku4 >= 0)
								{
									//世界文化
									shinbunOn[50] = 1;
									memoPoint[50] = jizoku4;
								}

								if (SchoolStar >= 3)
								{
									//授業記事
									shinbunOn[51] = 1;
								}

								if (siravoVal >= 0)
								{
									//俺の知り合い
									AddEvent(13, 7, siravoVal);
								}

								if (SchoolStar <= 2 && TimeDay >= 82)
								{
									//数值４０超える
									shinbunOn[52] = 1;
								}

								if (TimeDay >= 35)
								{
									//更新ｒｕｓ
									shinbunOn[58] = 1;
								}

								// Only one of slots 54 to 57 can be raised per day, chosen by the
								// star count and a building-count ceiling.
								if (SchoolStar == 2 && dekitateKanori <= 3)
								{
									shinbunOn[54] = 1;
								}
								else if (SchoolStar == 3 && dekitateKanori <= 6)
								{
									shinbunOn[55] = 1;
								}
								else if (SchoolStar == 4 && dekitateKanori <= 8)
								{
									shinbunOn[56] = 1;
								}
								else if (SchoolStar == 5 && dekitateKanori <= 10)
								{
									shinbunOn[57] = 1;
								}

								//個人研究成功★
								point = 5;
								// Each task (KadaiPointIndex 5 to 9) needs KadaiEnabled 1 plus its
								// own thresholds, then queues event 12, subtype 4. The task state
								// is not changed here.
								if (KadaiEnabled[KadaiPointIndex[point]] == 1 && kadaiNowMax >= 10 && SchoolSeiseki[0] >= 180)
								{
									AddEvent(12, 4, KadaiPointIndex[point]);
								}

								//個人研究成功2★
								point = 6;
								if (KadaiEnabled[KadaiPointIndex[point]] == 1 && kadaiNowMax >= 15 && SchoolSeiseki[0] >= 220 && KaishaPListMax[17] >= 1 && KaishaPListMax[42] >= 1 && KaishaPListMax[44] >= 1)
								{
									AddEvent(12, 4, KadaiPointIndex[point]);
								}

								//個人研究成功3★
								point = 7;
								if (KadaiEnabled[KadaiPointIndex[point]] == 1 && kadaiNowMax >= 30 && SchoolSeiseki[0] >= 130 && SchoolStar >= 4 && KaishaPListMax[30] >= 2)
								{
									AddEvent(12, 4, KadaiPointIndex[point]);
								}

								//個人研究成功4★
								point = 8;
								if (KadaiEnabled[KadaiPointIndex[point]] == 1 && kadaiNowMax >= 20 && SchoolSeiseki[0] >= 250 && KaishaPListMax[47] >= 2)
								{
									AddEvent(12, 4, KadaiPointIndex[point]);
								}

								//個人研究成功5★
								point = 9;
								if (KadaiEnabled[KadaiPointIndex[point]] == 1 && kadaiNowMax >= 35 && SchoolSeiseki[0] >= 450 && SchoolStar >= 5 && KaishaPListMax[24] >= 5)
								{
									AddEvent(12, 4, KadaiPointIndex[point]);
								}

								if (SchoolStar >= 3)
								{
									// From star 3, in a third week, this runs once (EventCall[60])
									// and queues event 12, subtype 5 if either of two subjects is
									// not enabled.
									if (TimeDay % 4 + 1 == 3)
									{
										if (EventCall[60] == 0)
										{
											EventCall[60] = 1;
											if (SenmonEnabled[SenmonPointIndex[4]] == 0 || SenmonEnabled[SenmonPointIndex[5]] == 0)
											{
												//付属生徒受け入れ
												AddEvent(12, 5);
											}
										}
									}
								}
								// Tells the lowest-numbered raised article not yet told, marks it
								// told and passes its stored subject to event 7. talked stops any
								// second article the same day.
								for (int a = 0; a < NewsTalk.Length; a++)
								{
									if (talked == 0)
									{
										if (shinbunOn[a] == 1 && NewsTalk[a] == 0)
										{
											NewsTalk[a] = 1;
											AddEvent(7, a, memoPoint[a]);
											talked = 1;
											break;
										}
									}
								}

								//治まったらX年経ちました。
								if (talked == 0)
								{
									// On days without an article, a promotion event 14 is queued
									// when the current star's year, student, score and subject
									// conditions are met. Each test names a different star, so at
									// most one fires.
									if (SchoolStar == 1 && TimeDay / 48 + 1 >= 1 && SchoolHumanMax[0] >= 5)
									{
										AddEvent(14);
									}
									if (SchoolStar == 2 && TimeDay / 48 + 1 >= 2 && SchoolHumanMax[0] >= 14 && ataryoNum >= 1)
									{
										AddEvent(14);
									}
									if (SchoolStar == 3 && TimeDay / 48 + 1 >= 4 && SchoolHumanMax[0] >= 18 && SchoolSeiseki[0] >= 280 && ataryoNum >= 3)
									{
										AddEvent(14);
									}
									if (SchoolStar == 4 && TimeDay / 48 + 1 >= 6 && SchoolHumanMax[0] >= 20 && SchoolSeiseki[0] >= 400 && ataryoNum >= 6)
									{
										AddEvent(14);
									}
								}
							}
							DebugCode = 105;

							//試験結果確認
							if (GakuenDayTimeNow >= GakuenDayTimeMax * 125 / 240 && EventDayCall[2] == 0)
							{
								// Finance and capacity checks run once a day at 125/240. Each
								// finance event is guarded by its own EventCall flag, and event 25
								// also needs event 10 to have happened.
								EventDayCall[2] = 1;
								if (EventCall[10] == 0 && Shikin <= 300000)
								{
									EventCall[10] = 1;
									// The flag is set even when the year condition fails, so a low
									// balance in year 3 or later never queues this event.
									if (TimeDay / 48 + 1 <= 2)
									{
										//財政の危機
										AddEvent(17, 10);
									}
								}
								if (EventCall[11] == 0 && Shikin <= 500000)
								{
									EventCall[11] = 1;
									if (TimeDay / 48 + 1 >= 3)
									{
										//私財提供
										AddEvent(17, 11);
									}
								}
								if (EventCall[25] == 0 && EventCall[10] == 1 && Shikin < 0)
								{
									EventCall[25] = 1;
									AddEvent(17, 25);
								}

								// For each grade, min counts its students and min / 4 is the
								// number of classes they fill. For example, 8 students with
								// SchoolClassMax 2 and SchoolGakunenMax 3 give 8 / 4 = 2, so the
								// max rises to 3. Only one grade is raised per day.
								for (int zz = 0; zz < 3; zz++)
								{
									//生徒が増えて私の学園がキャパオーバー
									int min = 0;
									for (int a = 0; a < HumanMax; a++)
									{
										if (HumanEnabled[a] > 0 && HumanSyurui[a] == 0 && HumanClass[a] / 10 == zz)
										{
											min++;
										}
									}

									if (min / 4 > 0 && min / 4 >= SchoolClassMax[zz] && SchoolClassMax[zz] < SchoolGakunenMax)
									{
										SchoolClassMax[zz]++;
										MenuNew[0] = 1;
										AddMessage(0, 0, LT("<0> の最大数UP", KentikuName[KentikuPointIndex[70 + zz]]));
										AddEvent(12, 0, zz);
										break;
									}
								}
							}

							//年度末にUPする建築物
							DebugCode = 106;

							errorFunc_ = 22500;
							// From 135/240, the second and third grade get two classrooms once, at
							// TimeDay 51 and 99.
							if (GakuenDayTimeNow >= GakuenDayTimeMax * 135 / 240)
							{
								//２年生の教室（仮）
								if (EventCall[55] == 0 && TimeDay >= 51)
								{
									EventCall[55] = 1;
									AddEvent(12, 1, 1);
									SchoolClassMax[1] = 2;
									AddMessage(0, 0, LT("2年生の教室数UP"));
								}
								//３年生の教室（仮）
								if (EventCall[56] == 0 && TimeDay >= 99)
								{
									EventCall[56] = 1;
									AddEvent(12, 1, 2);
									SchoolClassMax[2] = 2;
									AddMessage(0, 0, LT("3年生の教室数UP"));
								}
							}

							//学園行事開始、終了、卒業について
							DebugCode = 107;

							// Calendar entries whose CalenDay equals TimeDay % 48 are handled on
							// that day. Several can apply on the same day.
							for (int a = 0; a < CalenListMax; a++)
							{
								if (CalenEnabled[CalenList[a]] > 0 && TimeDay % 48 == CalenDay[CalenList[a]])
								{
									// An exam day sets GakuenMonth[0] to 1, which changes the bar
									// text at class start and feeds the results check. From
									// 70/240, a notice is shown once per season through
									// EventYearCall[3 + GakuenSeason].
									if (CalenGyouziPoint[CalenList[a]] == 7 && GakuenSeason < 10)
									{
										//試験始まる
										GakuenMonth[0] = 1;
										gakuenMonthNow = 70;
										if (GakuenDayTimeNow >= GakuenDayTimeMax * gakuenMonthNow / 240 && EventYearCall[3 + GakuenSeason] == 0)
										{
											EventYearCall[3 + GakuenSeason] = 1;
											// An unfinished report display is dropped when the
											// exam notice appears.
											if (ReportTime > 0)
											{
												//時間オーバーでレポートがまだだった場合はリセット
												ReportTime = 0;
											}
											AddMessage(0, 0, LT("<0>の試験日です。", LT(GakkiName[GakuenSeason])));
										}
									}
									if (CalenGyouziPoint[CalenList[a]] == 1 && EventYearCall[0] == 0)
									{
										//通常
										EventYearCall[0] = 1;
										// Points 1, 2 and 3 each queue event 4 once a year, with
										// GakuenSeason − 10 as its argument.
										AddEvent(4, GakuenSeason - 10);
									}
									if (CalenGyouziPoint[CalenList[a]] == 2 && EventYearCall[1] == 0)
									{
										//高３
										EventYearCall[1] = 1;
										AddEvent(4, GakuenSeason - 10);
									}
									if (CalenGyouziPoint[CalenList[a]] == 3 && EventYearCall[2] == 0)
									{
										//高２
										EventYearCall[2] = 1;
										AddEvent(4, GakuenSeason - 10);
									}
									// The term-start notices and the two festival events wait
									// until the first school time of the day. Graduation waits for
									// the second school time.
									if (CalenGyouziPoint[CalenList[a]] == 4 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240 && EventYearCall[15] == 0)
									{
										//一学期始まる
										EventYearCall[15] = 1;
										AddMessage(0, 0, LT("一学期が始まります"));
									}
									if (CalenGyouziPoint[CalenList[a]] == 5 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240 && EventYearCall[16] == 0)
									{
										//二学期始まる
										EventYearCall[16] = 1;
										AddMessage(0, 0, LT("二学期が始まります"));
									}
									if (CalenGyouziPoint[CalenList[a]] == 6 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240 && EventYearCall[17] == 0)
									{
										//三学期始まる
										EventYearCall[17] = 1;
										AddMessage(0, 0, LT("三学期が始まります"));
									}
									if (CalenGyouziPoint[CalenList[a]] == 12 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240 && EventYearCall[14] == 0)
									{
										//入学祭
										EventYearCall[14] = 1;
										AddEvent(11, 0, 0);
									}
									if (CalenGyouziPoint[CalenList[a]] == 11 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[0] / 240 && EventYearCall[13] == 0)
									{
										//学園祭
										EventYearCall[13] = 1;
										AddEvent(10, 0, 0);
									}
									if (CalenGyouziPoint[CalenList[a]] == 9 && GakuenDayTimeNow >= GakuenDayTimeMax * GakuenTime[1] / 240 && EventYearCall[12] == 0)
									{
										//卒業式
										EventYearCall[12] = 1;
										AddEvent(9, 0, 0);
									}
								}
							}
							DebugCode = 108;

							for (int a = 0; a < BillMax; a++)
							{
								// BillKaburi counts down once per simulated frame and stops at 0.
								if (BillEnabled[a] == 1 && BillKaburi[a] > 0)
								{
									BillKaburi[a]--;
								}
							}

							//１秒おき建物監視
							if (KeyAnimeT % 10 == 0)
							{
								// Every tenth frame, any enabled kind with more buildings than its
								// allowed count is set to state 3, unless it is already at 3 or
								// above.
								for (int a = 0; a < KentikuMax; a++)
								{
									if (KentikuEnabled[a] > 0)
									{
										if (KentikuBillMax[a] > KaishaPListMax[KentikuPoint[a]] && KentikuEnabled[a] < 3)
										{
											KentikuEnabled[a] = 3;
										}
									}
								}
							}

							DebugCode = 109;
							errorFunc_ = 22800;
							// Humans move after all clock and event checks for the frame.
							HumanMove();

							DebugCode = 70;
							// mtcnt[m] counts the enabled humans currently heading to meeting m.
							int[] mtcnt = new int[MeetEnabled.Length];
							for (int a = 0; a < HumanMax; a++)
							{
								if (HumanEnabled[a] > 0 && HumanGoMeet[a] >= 0)
								{
									mtcnt[HumanGoMeet[a]]++;
								}
							}

							//会議処理
							DebugCode = 71;

							errorFunc_ = 22900;
							for (int a = 0; a < MeetEnabled.Length;a++ )
							{
								if (MeetEnabled[a] > 0)
								{
									DebugCode = 72;
									int normalOff = 0;
									// Fewer humans heading to the meeting than its member count
									// marks it to end this frame.
									if (MeetHumanMax[a] > mtcnt[a])
									{
										normalOff = 1;
										Print("きゃんせる？");
									}

									if (MeetFirstTime[a] > 0)
									{
										MeetFirstTime[a]++;
									}
									if (MeetTime[a] > 0)
									{
										MeetTime[a]++;
										DebugCode = 720;
										int meettimeMax = 55;
										// A meeting has one round every 55 ticks. The round number
										// is MeetTime / 55, so the first round falls on tick 55
										// and the sixth on tick 330.
										if (MeetTime[a] >= meettimeMax && MeetTime[a] % meettimeMax == 0)
										{
											DebugCode = 721;
											int challendji = 0;
											int hasZyugyoHuman = 0;

											TListMax = 0;
											// Members in mode 4 are in the meeting. challendji is
											// set when any member's sex differs from the first
											// listed member. hasZyugyoHuman marks the current
											// lesson human.
											for (int b = 0; b < MeetHumanMax[a]; b++)
											{
												if (HumanEnabled[MeetHumanMaxList[a][b]] > 0 && HumanMode[MeetHumanMaxList[a][b]] == 4)
												{
													TList[TListMax++] = MeetHumanMaxList[a][b];
													if (ZyuminSeibetu[HumanZyumin[MeetHumanMaxList[a][b]]] != ZyuminSeibetu[HumanZyumin[MeetHumanMaxList[a][0]]])
													{
														challendji = 1;
													}
													if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == MeetHumanMaxList[a][b])
													{
														hasZyugyoHuman = 1;
													}
												}
											}

											// kokoro sums 2 × trait 1 level + trait 2 level over
											// present members. Two members with trait 1 levels 2
											// and 3 and trait 2 levels 1 and 2 give 4 + 1 + 6 + 2
											// = 13.
											int kokoro = 0;
											for (int b = 0; b < MeetHumanMax[a]; b++)
											{
												if (HumanEnabled[MeetHumanMaxList[a][b]] > 0 && HumanMode[MeetHumanMaxList[a][b]] == 4)
												{
													kokoro += ZyuminSeikakuLevel[HumanZyumin[MeetHumanMaxList[a][b]]][1] * 2;
													kokoro += ZyuminSeikakuLevel[HumanZyumin[MeetHumanMaxList[a][b]]][2];
												}
											}

											// Round 1 ends the meeting if the lesson human is in
											// it. Round 2 never ends it. Rounds 3 to 5 end it when
											// kokoro is low or a chance draw allows. Round 6 and
											// later always end it. With kokoro 13, round 3 ends
											// only on the draw.
											if (MeetTime[a] / meettimeMax == 1)
											{
												if (hasZyugyoHuman == 1)
												{
													normalOff = 1;
												}
											}
											else if (MeetTime[a] / meettimeMax == 2)
											{
											}
											else if (MeetTime[a] / meettimeMax == 3)
											{
												if (kokoro <= 12 || (kokoro <= 20 && Rndm(10) < 5))
												{
													normalOff = 1;
												}
											}
											else if (MeetTime[a] / meettimeMax == 4)
											{
												if (kokoro <= 17 || (kokoro <= 23 && Rndm(10) < 6))
												{
													normalOff = 1;
												}
											}
											else if (MeetTime[a] / meettimeMax == 5)
											{
												if (kokoro <= 24 || Rndm(10) <= 7)
												{
													normalOff = 1;
												}
											}
											else if (MeetTime[a] / meettimeMax >= 6)
											{
												normalOff = 1;
											}

											// When a lesson is running and exactly one of two
											// members has HumanKigae set, an ending meeting is
											// held for a swap instead. MeetNextKigae 1 keeps it
											// open for this round.
											if (normalOff == 1 && MeetNextKigae[a] == 0)
											{
												//次に交代する人が決まった
												if (ZyugyoZikkoIndex >= 0 && TListMax == 2)
												{
													int iin = -1;
													int iin2 = -1;
													if (HumanKigae[TList[0]] > 0 && HumanKigae[TList[1]] == 0)
													{
														iin = TList[0];
														iin2 = TList[1];
													}
													else if (HumanKigae[TList[1]] > 0 && HumanKigae[TList[0]] == 0)
													{
														iin = TList[1];
														iin2 = TList[0];
													}

													if (iin >= 0 && iin2 >= 0 && HumanKigae[iin] > 0 && HumanKigae[iin2] == 0)
													{
														MeetNextKigae[a] = 1;
														normalOff = 0;
													}
												}
											}
											else if (MeetNextKigae[a] > 0)
											{
												// A meeting that already did its swap ends at its
												// next round.
												MeetNextKigae[a] = 0;
												normalOff = 1;
											}

											if (normalOff == 0)
											{
												DebugCode = 725;

												// Round effects only apply with exactly two present
												// members.
												if (TListMax == 2)
												{
													if (ZyugyoZikkoIndex >= 0 && MeetNextKigae[a] > 0)
													{
														MeetNextKigae[a] = 2;
														int iin = -1;
														int iin2 = -1;
														if (HumanKigae[TList[0]] > 0 && HumanKigae[TList[1]] == 0)
														{
															iin = TList[0];
															iin2 = TList[1];
														}
														else if (HumanKigae[TList[1]] > 0 && HumanKigae[TList[0]] == 0)
														{
															iin = TList[1];
															iin2 = TList[0];
														}

														// The swap copies the HumanKigae value to the member
														// who had none and shows bubble 79 over them.
														// MeetNextKigae becomes 2.
														if (iin >= 0 && iin2 >= 0)
														{
															//交代したあとの吹き出し
															CallFuki(0, 79, 0, 36, HumanObjec[iin2]);
															HumanKigae[iin2] = HumanKigae[iin];
														}
													}
													else
													{
														// plus is a random member and plus2 the other one; 1
														// − point only works because there are exactly two.
														int point = Rndm(TListMax);
														int plus = TList[point];
														int plus2 = TList[1 - point];
														int fireval = 0;
														int onp = 5;
														// In round 5, a member without a HumanFireNow value
														// is given one with CallHumanFireOn(…, 10, 1).
														if (MeetTime[a] / meettimeMax == 5)
														{
															if (HumanFireNow[plus] == 0)
															{
																CallHumanFireOn(plus, 10, 1);
																CallFuki(0, 136, 0, 36, HumanObjec[plus]);
															}
															if (HumanFireNow[plus2] == 0)
															{
																CallHumanFireOn(plus2, 10, 1);
																CallFuki(0, 136, 0, 36, HumanObjec[plus2]);
															}
														}

//名案の星とやる気のレンジの保障
														if (HumanFireNow[plus] == 0 && HumanFireNow[plus2] > 2 && Rndm(2) == 0)
														{
															// A member without a HumanFireNow value may take
															// over the partner's value minus 2, on a coin flip,
															// when the partner has more than 2.
															onp = HumanFireNow[plus2] - 2;
															fireval = 1;
														}

														int challengeFire = 0;
														// In a mixed meeting, a coin draw may raise a value
														// for plus, and news slot 6 is queued once,
														// directly, outside the daily news pick.
														if (challendji == 1)
														{
															if (Rndm(6) == 0 && HumanFireNow[plus] == 0)
															{
																challengeFire = 1;
															}
															if (NewsTalk[6] == 0)
															{
																NewsTalk[6] = 1;
																AddEvent(7, 6, plus);
															}
														}

														if (fireval == 1)
														{
															CallHumanFireOn(plus, onp, 1);
															CallFuki(0, 136, 0, 36, HumanObjec[plus]);
														}
														else if (challengeFire == 1)
														{
															CallHumanFireOn(plus, onp, 1);
															CallFuki(0, 66, 0, 36, HumanObjec[plus]);
														}
														else
														{
															int kenkyuInc = Rndm(3);
															// The base gain is a random draw bounded by 2 + 2 ×
															// round + plus's trait 1 level. Results below 2 are
															// replaced by 2 or 3, so the gain is always at least
															// 2.
															int KenkyuFT = Rndm(2 + MeetTime[a] / meettimeMax * 2 + ZyuminSeikakuLevel[HumanZyumin[plus]][1] * 100 / 100);
															if (KenkyuFT < 2)
															{
																if (Rndm(2) == 0)
																{
																	KenkyuFT = 3;
																}
																else
																{
																	KenkyuFT = 2;
																}
															}

															// A member with a HumanFireNow value spends part of
															// it for a boost. When Rndm(10) is below 3 the gain
															// doubles, clamped to 5–14, with anything above 14
															// replaced by 15 plus a small draw. Otherwise it is
															// multiplied by 1.5 and clamped to 3–11 the same
															// way. A gain of 4 doubles to 8, and 8 doubles to
															// 16, which becomes 15 or more.
															if (HumanFireNow[plus] > 0)
															{
																point = Rndm(10);
																if (point < 3)
																{
																	CallHumanFireUse(plus, 4);
																	KenkyuFT = KenkyuFT * 200 / 100;
																	if (KenkyuFT < 5)
																	{
																		KenkyuFT = 5;
																	}
																	if (KenkyuFT > 14)
																	{
																		KenkyuFT = 15 + Rndm(3);
																	}
																}
																else
																{
																	CallHumanFireUse(plus, 2);
																	KenkyuFT = KenkyuFT * 150 / 100;
																	if (KenkyuFT < 3)
																	{
																		KenkyuFT = 3;
																	}
																	if (KenkyuFT > 11)
																	{
																		KenkyuFT = 12 + Rndm(3);
																	}
																}
															}
															if (DM_On[2] == 1)
															{
																DebugPrint(LT("集合中 <0> <1> <2>", KenkyuString[kenkyuInc] + "\t" + KenkyuFT + "\t" + ZyuminName[HumanZyumin[plus]]));
															}
															// The gain goes to a random research type. The total
															// is capped at 999 at the end of the frame.
															KenkyuPoint[kenkyuInc] += KenkyuFT;
															CallFuki(2, kenkyuInc, KenkyuFT, 36, HumanObjec[plus]);
														}
													}
												}
												else if (TListMax > 0)
												{
													// Two or more members, but not exactly two, are only
													// logged.
													Print("内部ｴﾗｰ 集合判定の人数がおかしいです");
												}
											}
										}
									}

									DebugCode = 73;

									// Ending a meeting releases every enabled listed member.
									// Present members get HumanStop 9, 18, 27… by list position so
									// they leave one after another, and the host clears its flag.
									if (normalOff == 1)
									{
										MeetIndex = a;
										for (int b = 0; b < MeetHumanMax[MeetIndex]; b++)
										{
											if (HumanEnabled[MeetHumanMaxList[MeetIndex][b]] > 0)
											{
												if (HumanMode[MeetHumanMaxList[MeetIndex][b]] == 4)
												{
													HumanMeetHost[MeetHumanMaxList[MeetIndex][b]] = 0;
													if (b == 0)
													{
														if (GakuenMode == 3)
														{
															//会議終わったよ～クールタイム
															CallFuki(0, 36, 0, 36, HumanObjec[MeetHumanMaxList[MeetIndex][b]]);
														}
													}
													HumanMode[MeetHumanMaxList[MeetIndex][b]] = 0;
													HumanStop[MeetHumanMaxList[MeetIndex][b]] = (short)(9 + b * 9);
												}
												else
												{
													HumanMode[MeetHumanMaxList[MeetIndex][b]] = 0;
													HumanMeetHost[MeetHumanMaxList[MeetIndex][b]] = 0;
												}

												if (ZyugyoZikkoIndex >= 0 && ZyugyoZikkoHuman == MeetHumanMaxList[MeetIndex][b])
												{
													// The current lesson human may join another meeting
													// after 15 ticks; everyone else waits 300.
													HumanMeetWait[MeetHumanMaxList[MeetIndex][b]] = 15;
												}
												else
												{
													HumanMeetWait[MeetHumanMaxList[MeetIndex][b]] = 300;
												}
												HumanTime[MeetHumanMaxList[MeetIndex][b]] = 0;
												HumanGoMeet[MeetHumanMaxList[MeetIndex][b]] = -1;

											}

										}
										// The meeting slot is freed so it can be reused.
										MeetTime[a] = 0;
										MeetEnabled[a] = 0;
										MeetNextKigae[a] = 0;
									}
								}
							}

							DebugCode = 8;
							errorFunc_ = 23000;
							// Building upkeep: finished buildings of modes 1 to 4 with no road
							// next to them complain, and buildings under construction advance
							// their stages.
							for (int a = 0; a < BillMax; a++)
							{
								if (BillEnabled[a] == 1)
								{
									if (BillKouzi[a] == 0)
									{
										if (KentikuMode[BillKentiku[a]] == 1 || KentikuMode[BillKentiku[a]] == 2 || KentikuMode[BillKentiku[a]] == 3 || KentikuMode[BillKentiku[a]] == 4)
										{
											int noRoad = 0;
											// Each KentikuKatati shape checks the tiles around its
											// footprint for road (MapIndex 1). Shape 0 checks the
											// four neighbours of one tile. The larger shapes also
											// check tiles at offsets of −1 or −2, so noRoad is set
											// only when every checked tile is not road.
											if (KentikuKatati[BillKentiku[a]] == 0)
											{
												if (MapIndex[BillPointX[a]][BillPointY[a] - 1] != 1)
												{
													if (MapIndex[BillPointX[a] + 1][BillPointY[a]] != 1)
													{
														if (MapIndex[BillPointX[a]][BillPointY[a] + 1] != 1)
														{
															if (MapIndex[BillPointX[a] - 1][BillPointY[a]] != 1)
															{
																noRoad = 1;
															}
														}
													}
												}
											}

											if (KentikuKatati[BillKentiku[a]] == 1)
											{
												if (MapIndex[BillPointX[a] - 2][BillPointY[a]] != 1)
												{
													if (MapIndex[BillPointX[a] - 1][BillPointY[a] - 1] != 1)
													{
														if (MapIndex[BillPointX[a]][BillPointY[a] - 1] != 1)
														{
															if (MapIndex[BillPointX[a] + 1][BillPointY[a]] != 1)
															{
																if (MapIndex[BillPointX[a]][BillPointY[a] + 1] != 1)
																{
																	if (MapIndex[BillPointX[a] - 1][BillPointY[a] + 1] != 1)
																	{
																		noRoad = 1;
																	}
																}
															}
														}
													}
												}
											}

											if (KentikuKatati[BillKentiku[a]] == 2)
											{
												if (MapIndex[BillPointX[a]][BillPointY[a] - 2] != 1)
												{
													if (MapIndex[BillPointX[a] + 1][BillPointY[a] - 1] != 1)
													{
														if (MapIndex[BillPointX[a] + 1][BillPointY[a]] != 1)
														{
															if (MapIndex[BillPointX[a]][BillPointY[a] + 1] != 1)
															{
																if (MapIndex[BillPointX[a] - 1][BillPointY[a]] != 1)
																{
																	if (MapIndex[BillPointX[a] - 1][BillPointY[a] - 1] != 1)
																	{
																		noRoad = 1;
																	}
																}
															}
														}
													}
												}
											}

											if (KentikuKatati[BillKentiku[a]] == 3)
											{
												if (MapIndex[BillPointX[a] - 2][BillPointY[a]] != 1)
												{
													if (MapIndex[BillPointX[a] - 2][BillPointY[a] - 1] != 1)
													{
														if (MapIndex[BillPointX[a] - 1][BillPointY[a] - 2] != 1)
														{
															if (MapIndex[BillPointX[a]][BillPointY[a] - 2] != 1)
															{
																if (MapIndex[BillPointX[a] + 1][BillPointY[a] - 1] != 1)
																{
																	if (MapIndex[BillPointX[a] + 1][BillPointY[a]] != 1)
																	{
																		if (MapIndex[BillPointX[a]][BillPointY[a] + 1] != 1)
																		{
																			if (MapIndex[BillPointX[a] - 1][BillPointY[a] + 1] != 1)
																			{
																				noRoad = 1;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}

											// Without a road, BillTime counts to 310, then
											// restarts from a small random value and shows bubble
											// 14 over the building. The random restart keeps
											// buildings from complaining all at once.
											if (noRoad == 1)
											{
												BillTime[a]++;
												if (BillTime[a] > 310)
												{
													BillTime[a] = java.lang.JMath.Abs(Rnd.NextInt() % 30);
													//建築応援
													CallFuki(0, 14, 0, 80, BillObjec[a]);
												}
											}
										}
									}
									if (BillKouzi[a] > 0)
									{
										BillTime[a]++;
										// Construction takes one stage off BillKouzi each time
										// BillTime passes the kind's KentikuKouziTime. Each
										// stage's look is set when the stage begins, so a building
										// counting down from 3 shows stage 2, then stage 1, then
										// the finished sprite.
										if (BillTime[a] > KentikuKouziTime[BillKentiku[a]])
										{
											BillTime[a] = 0;
											BillKouzi[a]--;

											int billX = BillPointX[a];
											int billY = BillPointY[a];

											if (BillKouzi[a] == 0)
											{
												// Finishing a building turns on SenmonMode, which
												// runs SerchSenmon2 once after this loop, and sets
												// ObjecRefresh.
												SenmonMode = 1;
												ObjecRefresh = 1;
												//新規オブジェクト生成
												BillTime[a] = 999;
												ObjecSyurui[BillObjec[a]] = 1;
												// The sprite is placed on the tile's isometric
												// position (30(x − y), 15(x + y)), centred by half
												// its width and bottom-aligned by its height minus
												// 29. For example, tile (4, 2) with HX 60 and zero
												// offsets gives X = 120 − 60 + 30 − 30 = 60.
												ObjecX[BillObjec[a]] = (short)(billX * 30 - billY * 30 + 30 - KentikuHX[BillKentiku[a]] / 2 + KentikuZX[BillKentiku[a]]);
												ObjecY[BillObjec[a]] = (short)(billX * 15 + billY * 15 - (KentikuHY[BillKentiku[a]] - 29) - MapTakasa[billX][billY] / 20 * 15 + KentikuZY[BillKentiku[a]]);
												ObjecCX[BillObjec[a]] = 0;
												ObjecSY[BillObjec[a]] = (short)KentikuSY[BillKentiku[a]];
												ObjecWX[BillObjec[a]] = (short)KentikuHX[BillKentiku[a]];
												ObjecWY[BillObjec[a]] = (short)KentikuHY[BillKentiku[a]];
												if (KentikuMode[BillKentiku[a]] == 2 || KentikuMode[BillKentiku[a]] == 3 || KentikuMode[BillKentiku[a]] == 4)
												{
													CallFuki(0, 15, 1, 50, BillObjec[a]);
												}
												//パイプ
												if (KentikuPoint[BillKentiku[a]] == 10)
												{
													// KentikuPoint 10 uses a fixed width of 60, and its
													// Y skips the KentikuZY offset.
													ObjecWX[BillObjec[a]] = 60;
													ObjecWY[BillObjec[a]] = (short)KentikuHY[BillKentiku[a]];
													ObjecSY[BillObjec[a]] = (short)KentikuSY[BillKentiku[a]];
													ObjecY[BillObjec[a]] = (short)(billX * 15 + billY * 15 - (ObjecWY[BillObjec[a]] - 29) - MapTakasa[billX][billY] / 20 * 15);
												}

												BillPlusObjecMax[a] = 0;
												// Two-tile shapes 1 and 2 split the picture. The
												// main object keeps the first 60 pixels, and plus
												// object 0 draws the rest from source offset 60, 60
												// pixels further right, with SY shifted by +2 or −2.
												// Shape 3 hides its three scaffold parts instead.
												if (KentikuKatati[BillKentiku[a]] == 1)
												{
													ObjecWX[BillObjec[a]] = 60;
													ObjecSyurui[BillPlusObjec[a][0]] = 1;
													ObjecX[BillPlusObjec[a][0]] = (short)(ObjecX[BillObjec[a]] + 60);
													ObjecY[BillPlusObjec[a][0]] = ObjecY[BillObjec[a]];
													ObjecCX[BillPlusObjec[a][0]] = 60;
													ObjecSY[BillPlusObjec[a][0]] = (short)(KentikuSY[BillKentiku[a]] + 2);
													ObjecWX[BillPlusObjec[a][0]] = (short)(KentikuHX[BillKentiku[a]] - 60);
													ObjecWY[BillPlusObjec[a][0]] = (short)KentikuHY[BillKentiku[a]];
													BillPlusObjecMax[a] = 1;
												}
												else if (KentikuKatati[BillKentiku[a]] == 2)
												{
													ObjecWX[BillObjec[a]] = 60;
													ObjecSyurui[BillPlusObjec[a][0]] = 1;
													ObjecX[BillPlusObjec[a][0]] = (short)(ObjecX[BillObjec[a]] + 60);
													ObjecY[BillPlusObjec[a][0]] = ObjecY[BillObjec[a]];
													ObjecCX[BillPlusObjec[a][0]] = 60;
													ObjecSY[BillPlusObjec[a][0]] = (short)(KentikuSY[BillKentiku[a]] - 2);
													ObjecWX[BillPlusObjec[a][0]] = (short)(KentikuHX[BillKentiku[a]] - 60);
													ObjecWY[BillPlusObjec[a][0]] = (short)KentikuHY[BillKentiku[a]];
													BillPlusObjecMax[a] = 1;
												}
												else if (KentikuKatati[BillKentiku[a]] == 3)
												{
													ObjecEnabled[BillPlusObjec[a][0]] = 0;
													ObjecEnabled[BillPlusObjec[a][1]] = 0;
													ObjecEnabled[BillPlusObjec[a][2]] = 0;
													BillPlusObjecMax[a] = 0;
												}

//病棟
												for (int b = 0; b < KenPlusMax; b++)
												{
													// Every KenPlus entry for this kind adds one extra
													// object after the ones already used, so
													// BillPlusObjecMax ends as the total count of extra
													// objects.
													if (KenPlusPoint[b] == KentikuPoint[BillKentiku[a]])
													{
														ObjecBill[BillPlusObjec[a][BillPlusObjecMax[a]]] = (short)a;
														ObjecEnabled[BillPlusObjec[a][BillPlusObjecMax[a]]] = 1;
														ObjecVisible[BillPlusObjec[a][BillPlusObjecMax[a]]] = 1;
														ObjecSyurui[BillPlusObjec[a][BillPlusObjecMax[a]]] = 1;
														ObjecX[BillPlusObjec[a][BillPlusObjecMax[a]]] = (short)(ObjecX[BillObjec[a]] + KenPlusX[b]);
														ObjecY[BillPlusObjec[a][BillPlusObjecMax[a]]] = (short)(ObjecY[BillObjec[a]] + KenPlusY[b]);
														ObjecCX[BillPlusObjec[a][BillPlusObjecMax[a]]] = KenPlusCX[b];
														ObjecCY[BillPlusObjec[a][BillPlusObjecMax[a]]] = KenPlusCY[b];
														ObjecWX[BillPlusObjec[a][BillPlusObjecMax[a]]] = KenPlusWX[b];
														ObjecWY[BillPlusObjec[a][BillPlusObjecMax[a]]] = KenPlusWY[b];
														ObjecSY[BillPlusObjec[a][BillPlusObjecMax[a]]] = KenPlusSY[b];
														//病棟中央
														if (KentikuPoint[BillKentiku[a]] == 11 && KenPlusWX[b] == 25 && KenPlusWY[b] == 32)
														{
															// For KentikuPoint 11, the entry with size 25 × 32
															// is replaced by a fixed 37 × 28 picture near the
															// top of the building.
															ObjecX[BillPlusObjec[a][BillPlusObjecMax[a]]] = (short)(ObjecX[BillObjec[a]] + 52);
															ObjecY[BillPlusObjec[a][BillPlusObjecMax[a]]] = (short)(ObjecY[BillObjec[a]] - 10);
															ObjecCX[BillPlusObjec[a][BillPlusObjecMax[a]]] = 120;
															ObjecCY[BillPlusObjec[a][BillPlusObjecMax[a]]] = 60;
															ObjecWX[BillPlusObjec[a][BillPlusObjecMax[a]]] = 37;
															ObjecWY[BillPlusObjec[a][BillPlusObjecMax[a]]] = 28;
															ObjecSY[BillPlusObjec[a][BillPlusObjecMax[a]]] = 25;
														}
														BillPlusObjecMax[a]++;
													}
												}
											}
											//1段目
											else if (BillKouzi[a] == 1)
											{
												// Stage 1 draws a 60 × 55 piece on each footprint
												// tile, with the plus objects placed one tile back
												// in x, in y, or both, depending on the shape.
												ObjecTY[BillObjec[a]] = 88 - 0;
												ObjecWX[BillObjec[a]] = 60;
												ObjecWY[BillObjec[a]] = 55;
												ObjecX[BillObjec[a]] = (short)(billX * 30 - billY * 30);
												ObjecY[BillObjec[a]] = (short)(billX * 15 + billY * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
												ObjecCX[BillObjec[a]] = 0;
												ObjecSY[BillObjec[a]] = 37;

												if (KentikuKatati[BillKentiku[a]] == 1)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 0;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 55;
													ObjecX[BillPlusObjec[a][0]] = (short)((billX - 1) * 30 - billY * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)((billX - 1) * 15 + billY * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 37;
												}
												else if (KentikuKatati[BillKentiku[a]] == 2)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 0;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 55;
													ObjecX[BillPlusObjec[a][0]] = (short)(billX * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)(billX * 15 + (billY - 1) * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 37;
												}
												else if (KentikuKatati[BillKentiku[a]] == 3)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 0;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 55;
													ObjecX[BillPlusObjec[a][0]] = (short)((billX - 1) * 30 - billY * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)((billX - 1) * 15 + billY * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 37;
													ObjecTY[BillPlusObjec[a][1]] = 88 - 0;
													ObjecWX[BillPlusObjec[a][1]] = 60;
													ObjecWY[BillPlusObjec[a][1]] = 55;
													ObjecX[BillPlusObjec[a][1]] = (short)(billX * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][1]] = (short)(billX * 15 + (billY - 1) * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][1]] = 0;
													ObjecSY[BillPlusObjec[a][1]] = 37;
													ObjecTY[BillPlusObjec[a][2]] = 88 - 0;
													ObjecWX[BillPlusObjec[a][2]] = 60;
													ObjecWY[BillPlusObjec[a][2]] = 55;
													ObjecX[BillPlusObjec[a][2]] = (short)((billX - 1) * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][2]] = (short)((billX - 1) * 15 + (billY - 1) * 15 - 26 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][2]] = 0;
													ObjecSY[BillPlusObjec[a][2]] = 37;
												}
											}
											//固まり
											else if (BillKouzi[a] == 2)
											{
												// Stage 2 uses the 47-pixel piece taken 47 pixels
												// higher in the texture (TY 88 − 47), with matching
												// Y and SY offsets.
												ObjecTY[BillObjec[a]] = 88 - 47;
												ObjecWX[BillObjec[a]] = 60;
												ObjecWY[BillObjec[a]] = 47;
												ObjecX[BillObjec[a]] = (short)(billX * 30 - billY * 30);
												ObjecY[BillObjec[a]] = (short)(billX * 15 + billY * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
												ObjecCX[BillObjec[a]] = 0;
												ObjecSY[BillObjec[a]] = 33;

												if (KentikuKatati[BillKentiku[a]] == 1)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 47;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 47;
													ObjecX[BillPlusObjec[a][0]] = (short)((billX - 1) * 30 - billY * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)((billX - 1) * 15 + billY * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 33;
												}
												else if (KentikuKatati[BillKentiku[a]] == 2)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 47;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 47;
													ObjecX[BillPlusObjec[a][0]] = (short)(billX * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)(billX * 15 + (billY - 1) * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 33;
												}
												else if (KentikuKatati[BillKentiku[a]] == 3)
												{
													ObjecTY[BillPlusObjec[a][0]] = 88 - 47;
													ObjecWX[BillPlusObjec[a][0]] = 60;
													ObjecWY[BillPlusObjec[a][0]] = 47;
													ObjecX[BillPlusObjec[a][0]] = (short)((billX - 1) * 30 - billY * 30);
													ObjecY[BillPlusObjec[a][0]] = (short)((billX - 1) * 15 + billY * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][0]] = 0;
													ObjecSY[BillPlusObjec[a][0]] = 33;
													ObjecTY[BillPlusObjec[a][1]] = 88 - 47;
													ObjecWX[BillPlusObjec[a][1]] = 60;
													ObjecWY[BillPlusObjec[a][1]] = 47;
													ObjecX[BillPlusObjec[a][1]] = (short)(billX * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][1]] = (short)(billX * 15 + (billY - 1) * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][1]] = 0;
													ObjecSY[BillPlusObjec[a][1]] = 33;
													ObjecTY[BillPlusObjec[a][2]] = 88 - 47;
													ObjecWX[BillPlusObjec[a][2]] = 60;
													ObjecWY[BillPlusObjec[a][2]] = 47;
													ObjecX[BillPlusObjec[a][2]] = (short)((billX - 1) * 30 - (billY - 1) * 30);
													ObjecY[BillPlusObjec[a][2]] = (short)((billX - 1) * 15 + (billY - 1) * 15 - 18 - MapTakasa[billX][billY] / 20 * 15);
													ObjecCX[BillPlusObjec[a][2]] = 0;
													ObjecSY[BillPlusObjec[a][2]] = 33;
												}
											}
										}
									}
								}
							}

							DebugCode = 800;
							// SerchSenmon2 runs at most once per frame, however many buildings
							// finished in it.
							if (SenmonMode == 1)
							{
								SenmonMode = 0;
								DebugCode = 801;
								SerchSenmon2();
							}
						}
					}
				}
				errorFunc_ = 23500;
				DebugCode = 10;

				// DoEvent runs on every frame, including while forms, menus or panels pause the
				// simulation.
				DoEvent();

				errorFunc_ = 24000;
				DebugCode = 11;

				// Each research total is capped at 999 after meetings and events may have raised
				// it.
				for (int a = 0;a<3;a++)
				{
					if (KenkyuPoint[a] > 999)
					{
						KenkyuPoint[a] = 999;
					}
				}
            }
		}

		// Has no effect beyond ending the method.
		return;
	}
}
}
