/*
 * Handles one frame of map-screen input, and only while MainMode, ModeForm and ModeMenu are all 0.
 * It first turns direction keys, or a touch near a screen edge, into pointer and camera movement
 * that speeds up while held, coasts to a stop from touchCameraSpeed_, and stays inside limits
 * derived from MapMaxX and MapMaxY. It then checks three key pulses in a fixed order. The first
 * saves the game. The second cancels, or opens the menu. The third confirms: it opens status
 * forms, or builds, removes, floods or reshapes tiles, depending on PointerMode and PointerIndex.
 * Coasting and each handled pulse return early, so later steps are skipped for that frame.
 * errorFunc_ is set to increasing progress markers as each stage is reached.
 */
using UnityEngine; 
using java.lang;
using java.util;
using surface = kairo.unity.surface;

namespace form {
	/**
	 * ゲーム画面用form
	 * 
	 */
	public partial class GameForm : MyFormBase {
		/**
		 * キー入力処理(ポインタモード移動）
		 * 
		 */
		public void RunKey()
		{
			int i; 
			int iSpeed = 1; 
			int iHosei = 1; 
			// errorFunc_ only records how far the method got (20000 up to 20999); nothing here
			// reads it back.
			errorFunc_ = 20000;
			//マップ移動モード
			if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0 ) {
				// Speed tiers follow KeyCameraTime, which grows by one each frame a direction is
				// held and drops to 0 on a frame with none. Frames 0 to 3 use a straight step of 3
				// and a diagonal step of 4, frames 4 to 20 use 6 and 8, and later frames use 12
				// and 10.
				if (KeyCameraTime <= 3) { 
					iSpeed = 3; 
					iHosei = 4;
				} else if (KeyCameraTime <= 20) { 
					iSpeed = 6; 
					iHosei = 8;
				}else { 
					iSpeed = 12; 
					iHosei = 10;
				} 
				// Debug toggle: stores the current ModeForm in DebugBackForm and switches to 99,
				// and restores DebugBackForm when ModeForm is already 99.
				if (kairo.common.cfg.Config.DEBUG_CMD &&  canvas_.CheckKeyPulse(1)) {
					if(ModeForm == 99){
						ModeForm = DebugBackForm;					
					}else{
						DebugBackForm = ModeForm;					
						ModeForm = 99;
					}
				} 
				// The four key-state codes set bUp, bDown, bLeft and bRight; more than one can be
				// true at once, which selects a diagonal below.
				bool bUp = canvas_.CheckKeyState(131072);
				bool bDown = canvas_.CheckKeyState(524288);
				bool bLeft = canvas_.CheckKeyState(65536); 
				bool bRight = canvas_.CheckKeyState(262144); 
				bool bGoNext = false;
				// Touch edge scrolling is used only when no direction key is down, PointerMode is
				// 1, the view reports a first touch for code 17 and touchBuildDrag_ is set.
				if (!bUp && !bLeft && !bDown && !bRight && PointerMode == 1 && view_.CheckFirstTouch(17) && touchBuildDrag_ ) { 
					int tchX = view_.lastTouchX; 
					int tchY = view_.lastTouchY; 
					int iScX = VIEW_W; 
					int iScY = VIEW_H - 22; 
					// Edge bands are 47 px at the top and 24 px at the left and right. The bottom
					// band starts at VIEW_H - 68, because iScY already subtracts 22 and the test
					// subtracts 22 + 24 more. A corner touch sets two flags and so moves
					// diagonally.
					if (tchY < 0 + 47) {
						bUp = true;
					}
					if (tchX > 0 + iScX - 24) { 
						bRight = true; 
					} 
					if (tchY > 0 + iScY - 22  - 24) {
						bDown = true;
					} 
					if (tchX < 0 + 24){ 
						bLeft = true; 
					} 
					// bGoNext marks movement that came from an edge touch; those moves shift the
					// camera directly instead of calling SetCursorCamera.
					bGoNext = bUp || bRight || bDown || bLeft; 
				} 
				errorFunc_ = 20100;
				int moveCnt = 0; 
				// Diagonals move x by iHosei and y by half of it, matching the 30:15 tile
				// projection used elsewhere in this method. For example, iHosei 8 gives x ±8 and y
				// ±4, and iHosei 10 gives y ±5 through integer division.
				if (bRight && bUp) {
					if (bGoNext) { 
						CameraX += iHosei / 1;
						CameraY -= iHosei / 2; 
					}else{ 
						SetCursorCamera();
					} 
					PointerX += iHosei / 1;
					PointerY -= iHosei / 2; 
					moveCnt = 1; 
				} else if (bRight && bDown) { 
					if (bGoNext) {
						CameraX += iHosei / 1;
						CameraY += iHosei / 2; 
					}else{ 
						SetCursorCamera();
					} 
					PointerX += iHosei / 1;
					PointerY += iHosei / 2; 
					moveCnt = 1; 
				} else if (bLeft && bDown) {
					if (bGoNext) {
						CameraX -= iHosei / 1;
						CameraY += iHosei / 2; 
					}else{ 
						SetCursorCamera();
					} 
					PointerX -= iHosei / 1;
					PointerY += iHosei / 2; 
					moveCnt = 1; 
				} else if (bLeft && bUp) {
					if (bGoNext) {
						CameraX -= iHosei / 1;
						CameraY -= iHosei / 2; 
					}else{ 
						SetCursorCamera();
					} 
					PointerX -= iHosei / 1;
					PointerY -= iHosei / 2; 
					moveCnt = 1; 
				} else if (bUp) {
					if (bGoNext) {
						CameraY -= iSpeed; 
					}else{ 
						SetCursorCamera();
					} 
					PointerY -= iSpeed; 
					moveCnt = 1; 
				} else if (bDown) {
					if (bGoNext) { 
						CameraY += iSpeed; 
					}else{ 
						SetCursorCamera();
					} 
					PointerY += iSpeed; 
					moveCnt = 1; 
				} else if (bRight) {
					if (bGoNext) {
						CameraX += iSpeed; 
					}else{ 
						SetCursorCamera();
					} 
					PointerX += iSpeed; 
					moveCnt = 1; 
				} else if (bLeft) {
					if (bGoNext) {
						CameraX -= iSpeed;
					}else{ 
						SetCursorCamera();
					} 
					PointerX -= iSpeed; 
					moveCnt = 1;
				} else {
					KeyCameraTime = 0;
				}
				errorFunc_ = 20200;
				// Keeps the pointer inside the map's projected area. With MapMaxX = MapMaxY = 40,
				// PointerX stays in -1110 to 1168 and PointerY stays in 0 to 1167 (30 * 78 / 2 -
				// 3).
				if (PointerX < - ((MapMaxY - 2) * 30 - 30)) {
					PointerX = - ((MapMaxY - 2) * 30 - 30);
				} 
				if (PointerX > (MapMaxX - 2) * 30 + 30 - 2) {
					PointerX = (MapMaxX - 2) * 30 + 30 - 2;
				} 
				if (PointerY > 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3) {
					PointerY = 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3;
				}
				if (PointerY < 0) {
					PointerY = 0;
				} 
				// After a move, PointerTime is reset to 40 and any coasting speed is cancelled, so
				// a drag stops inertia at once. CameraControl is skipped for edge-touch moves
				// because the camera was already shifted by hand.
				if (moveCnt == 1) {
					KeyCameraTime++; 
					PointerTime = 40;
					if (!bGoNext) {
						CameraControl(); 
					}
					//ドラッグ操作中はスピード解除
					touchCameraSpeed_.Set(0, 0, 0);
				} else if (touchCameraSpeed_.GetX() !=0 || touchCameraSpeed_.GetZ() !=0) { 
					//マップ移動慣性処理
					touchCameraDecimal_.Add(touchCameraSpeed_);
					//加速度を減速させる
					touchCameraSpeed_.Set(touchCameraSpeed_.GetX() / 1.75f, touchCameraSpeed_.GetY() / 1.75f, touchCameraSpeed_.GetZ() / 1.75f);
					// Coasting: speed is added to touchCameraDecimal_, divided by 1.75, and zeroed
					// on an axis once below 0.5. Tracing an x speed of 3 gives pointer steps of 3,
					// 1, 1 and 1 over four frames, after which the speed is 0. Only the X and Z
					// components decide whether coasting continues.
					if (JMath.Abs(touchCameraSpeed_.GetX()) < 0.5f ) { 
						touchCameraSpeed_.SetX(0);  
					} 
					if (JMath.Abs(touchCameraSpeed_.GetZ()) < 0.5f ) { 
						touchCameraSpeed_.SetZ(0);  
					} 
					//座標毎に小数部分を加算していき切り捨て分を該当座標に反映していく。

					PointerX += (int)touchCameraDecimal_.GetX(); 
					// The Z component of the vectors drives PointerY. The cast truncates toward
					// zero, so negative speeds round the same way as positive ones.
					PointerY += (int)touchCameraDecimal_.GetZ(); 
					if (PointerX < - ((MapMaxY - 2) * 30 - 30)) {
						PointerX = - ((MapMaxY - 2) * 30 - 30);
					} 
					if (PointerX > (MapMaxX - 2) * 30 + 30 - 2) {
						PointerX = (MapMaxX - 2) * 30 + 30 - 2;
					} 
					if (PointerY > 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3) {
						PointerY = 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3;
					}
					if (PointerY < 0) {
						PointerY = 0;
					}
					// The pointer is clamped again before CameraControl so the camera follows a
					// position already inside the map.
					CameraControl(); 
					//座標位置の小数部分で再計算しマイナス分を加算
					touchCameraDecimal_.Add(-(int)touchCameraDecimal_.GetX(), 0, -(int)touchCameraDecimal_.GetZ());
					// Subtracting the whole parts leaves only the fraction carried into the next
					// frame. The return skips the camera clamp and every key-pulse check while
					// coasting.
					return; 
				} 
				errorFunc_ = 20300;
				// Camera limits are the pointer limits shifted by half of GameWidth and
				// GameHeight, so the pointer can reach each edge while staying at the view centre.
				if (CameraX < - ((MapMaxY - 2) * 30 - 30) - GameWidth / 2) {
					CameraX = - ((MapMaxY - 2) * 30 - 30) - GameWidth / 2;
				} 
				if (CameraX > (MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2) {
					CameraX = (MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2;
				} 
				if (CameraY > 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3 - GameHeight / 2) {
					CameraY = 30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3 - GameHeight / 2;
				}
				if (CameraY < 0 - GameHeight / 2) {
					CameraY = 0 - GameHeight / 2;
				} 
				// Moving while PointerMode is 2 clears the message timers and TargetBoxTime and
				// returns to pointer mode 0.
				if (PointerMode == 2 && moveCnt == 1) {
					for (i = 0; i < MessageTime.Length; i++) {
						MessageTime[i] = 0;
					} 
					TargetBoxTime = 0;
					PointerMode = 0;
				} 
				// Save pulse. It acts only in PointerMode 0. The form switch to 15 with caption 51
				// happens only after SaveGame returns; an exception is logged when PRINT is on and
				// otherwise dropped, leaving the form unchanged.
				if (canvas_.CheckKeyPulse(2097152)) {
					if (PointerMode == 0) {
						try {
							apdat_.SaveGame();
							if (kairo.common.cfg.Config.PRINT) {
								kairo.unity.util.Log.Info("セーブ完了", null);
							}
							ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						} catch (System.Exception ex) {
							if (kairo.common.cfg.Config.PRINT) {
								kairo.unity.util.Log.Info(ex);
							}
						}
					} else if (PointerMode == 1) {
					}						
					// KeyPress is cleared and the method returns, so the other pulses are not
					// checked on the same frame.
					KeyPress = 0;
					return; 
				} 
				errorFunc_ = 20400;
				// Cancel pulse. In mode 0 it opens menu 1 with its timer reset; in modes 1 and 2
				// it backs out of the current pointer state.
				if (canvas_.CheckKeyPulse(4194304)) {
					if (PointerMode == 0) {
						MenuTime[0] = 0;
						ModeMenu = 1;
					} else if (PointerMode == 1) {
						// For the line-building indices (1, and 51 to 60), a first cancel while a
						// start tile is recorded (KentikuStep 1) only drops that start point and
						// stays in mode 1. A second cancel, or any other index, leaves mode 1 and
						// clears the pointed building and human.
						if (PointerIndex == 1 || PointerIndex >= 51 && PointerIndex <= 60) {
							if (KentikuStep == 1) {
								KentikuStep = 0; 
							} else { 
								for (i = 0; i < MessageTime.Length; i++) {
									MessageTime[i] = 0;
								}
								PointerBill = -1;
								PointerHuman = -1;
								PointerMode = 0;
								MapDrawFlag = 0;
							} 
						} else { 
							for (i = 0; i < MessageTime.Length; i++) { 
								MessageTime[i] = 0; 
							}
							PointerBill = -1; 
							PointerHuman = -1; 
							PointerMode = 0; 
							MapDrawFlag = 0;
						} 
					} else if (PointerMode == 2) {
						for (i = 0; i < MessageTime.Length; i++) {
							MessageTime[i] = 0;
						} 
						TargetBoxTime = 0;
						PointerMode = 0;
					} 
					KeyPress = 0; 
					return; 
				} 
				// Confirm pulse. The result depends on PointerMode, then on what is pointed at, or
				// on PointerIndex in mode 1.
				if (canvas_.CheckKeyPulse(1048576)) {
					if (PointerMode == 0) {
						if (PointerHuman >= 0) {
							// Kind 0: SeitoList is filled from CallSchoolHumanList(0) in list
							// order, and StatusX becomes the position of the pointed human (the
							// last match wins). Form 10 then opens on page 0.
							if (HumanSyurui[PointerHuman] == 0) {
								CallList = CallSchoolHumanList(0);
								SeitoListMax = 0;
								for (i = 0; i < CallListMax; i++) {
									if (CallList[i] == PointerHuman) {
										StatusX = i;
									}
									SeitoList[SeitoListMax++] = CallList[i];
								}
								StatusY = 0;
								FormTime = 0;
								FormTime2 = 0;
								FormX = 0;
								FormY = 0;
								FormZyuminBack = ModeForm;
								FormPageNow = 0;
								ModeForm = 10;
								// save_.ints[6] works as a one-time flag, stored in save data, so
								// this help dialogue appears only once per save.
								if (apdat_.save_.ints[6] == 0) {
									apdat_.save_.ints[6] = 1;
									AddKaiwa(LT("生徒の情報を表示します。|スクロールバーを上下すれば、より詳しい情報も見れます。/また、左ソフトキーの「追跡」を押して追跡することもできます。"), ModeForm);
								}
							} else if (HumanSyurui[PointerHuman] == 1) {
								// Kind 1: the list is rebuilt from every enabled human of kind 1
								// in index order, and the form opens on page 1.
								StatusX = 0; 
								SeitoListMax = 0;
								for (i = 0; i < HumanMax; i++) {
									if (HumanEnabled[i] > 0 && HumanSyurui[i] == 1) {
										if (i == PointerHuman) {
											StatusX = SeitoListMax;
										}
										SeitoList[SeitoListMax++] = i;
									}
								}
								StatusY = 0;
								FormTime = 0;
								FormTime2 = 0;
								FormX = 0;
								FormY = 0;
								FormZyuminBack = ModeForm;
								FormPageNow = 1;
								ModeForm = 10;
							}
						} else if (PointerBill >= 0) { 
							FormX = 0; 
							FormY = 0; 
							StatusX = 0; 
							StatusY = 0; 
							BillIndex = PointerBill; 
							// BillGoBack stores, truncated to short, the result of SerchRoad from
							// the building's point to the point of the GakuenBillKoumon building.
							BillGoBack[BillIndex] = (short) SerchRoad(0, BillPointX[BillIndex], BillPointY[BillIndex], BillPointX[GakuenBillKoumon], BillPointY[GakuenBillKoumon], 0, 0); 
							// A building whose kind has KentikuMode 1 goes through CommonClass,
							// and StatusX is set to its position in TClassList. Any other kind
							// opens form 11.
							if (KentikuMode[BillKentiku[BillIndex]] == 1) {
								CommonClass();
								for (i = 0; i < TClassListMax; i++) {
									if (TClassList[i] == BillIndex) {
										StatusX = i;
									}
								} 
							} else { 
								ModeForm = 11; 
							} 
							KeyNext107 = 1; 
						} else {
						} 
					} else if (PointerMode == 1) {
						// Map actions apply only with a two-tile margin, PointX and PointY in 2 to
						// MapMax - 3. Presses outside do nothing.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
							MapDrawFlag = 0;
							// Line building is done in two presses. The first records a start tile
							// whose MapTakasa % 20 is at most 4. The second lays tiles from that
							// start to KentikuX2 or KentikuY2.
							if (PointerIndex == 1 || PointerIndex >= 51 && PointerIndex <= 60) {
								if (KentikuStep == 0) { 
									if (MapTakasa[PointX][PointY] % 20 <= 4) {
										KentikuX = PointX;
										KentikuY = PointY; 
										KentikuStep++; 
										SoundPlay(1, 3); 
									} 
								} else { 
									int iMoney = 0; 
									// The direction comes from comparing the pointer with the
									// start tile's screen point, (X - Y) * 30 + 30 and (X + Y) *
									// 15 + 15. For start (10, 10) that point is (30, 315), and a
									// pointer at (100, 200) is right of and above it, so the run
									// goes toward lower Y. Ties go to the first matching branch.
									if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY) {
										// The count is inclusive, KentikuY - KentikuY2 + 1 tiles.
										// If the end lies on the other side of the start, the loop
										// runs zero times.
										for (i = 0; i <= KentikuY - KentikuY2; i++) {
											// Funds are checked per tile, so a run can be built
											// partway before money runs out and iMoney is set. For
											// index 1 and 51 to 60, the cost is charged only when
											// the placer returns 1. Index 55 calls SimGrass and
											// charges nothing here.
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]]) {
												if (PointerIndex == 55) {  
													if (SimGrass(KentikuPointIndex[55], KentikuX, KentikuY - i, 0) == 1) {
													}
												} else if (PointerIndex == 1 && SimRoad(KentikuX, KentikuY - i, 0) == 1 || PointerIndex != 1 && SimMyRoad(KentikuX, KentikuY - (i), (PointerIndex - 51), 0) == 1) {
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 3);
												}
											} else {
												iMoney = 1;
											}
										}
										// Walls and then fences are applied over the same tiles
										// after placement, using variant PointerIndex - 51.
										for (i = 0; i <= KentikuY - KentikuY2; i++) {
											SimWall(KentikuX, KentikuY - i, PointerIndex - 51, 0);
										}
										for (i = 0; i <= KentikuY - KentikuY2; i++) {
											SimFence(KentikuX, KentikuY - i, PointerIndex - 51, 0);
										}
									} else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY) {
										// Pointer right of and below the start: the run goes
										// toward higher X, through KentikuX2.
										for (i = 0; i <= KentikuX2 - KentikuX; i++) {
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]]) {
												if (PointerIndex == 55) {  
													if (SimGrass(KentikuPointIndex[55], KentikuX + i, KentikuY, 0) == 1) {
													}
												} else if (PointerIndex == 1 && SimRoad(KentikuX + i, KentikuY, 0) == 1|| PointerIndex != 1 && SimMyRoad(KentikuX + (i), KentikuY, (PointerIndex - 51), 0) == 1) {
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 3);
												}
											} else {
												iMoney = 1;
											}
										}
										for (i = 0; i <= KentikuX2 - KentikuX; i++) {
											SimWall(KentikuX + i, KentikuY, PointerIndex - 51, 0);
										}
										for (i = 0; i <= KentikuX2 - KentikuX; i++) {
											SimFence(KentikuX + i, KentikuY, PointerIndex - 51, 0);
										}
									} else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY) {
										// Pointer left of and below the start: the run goes toward
										// higher Y, through KentikuY2.
										for (i = 0; i <= KentikuY2 - KentikuY; i++) {
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]]) {
												if (PointerIndex == 55) {  
													if (SimGrass(KentikuPointIndex[55], KentikuX, KentikuY + i, 0) == 1) {
													}
												} else if (PointerIndex == 1 && SimRoad(KentikuX, KentikuY + i, 0) == 1 || PointerIndex != 1 && SimMyRoad(KentikuX, KentikuY + (i), (PointerIndex - 51), 0) == 1) {
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 3);
												}
											} else {
												iMoney = 1;
											}
										}
										for (i = 0; i <= KentikuY2 - KentikuY; i++) {
											SimWall(KentikuX, KentikuY + i, PointerIndex - 51, 0);
										}
										for (i = 0; i <= KentikuY2 - KentikuY; i++) {
											SimFence(KentikuX, KentikuY + i, PointerIndex - 51, 0);
										}
									} else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY) {
										// Pointer left of and above the start: the run goes toward
										// lower X, through KentikuX2.
										for (i = 0; i <= KentikuX - KentikuX2; i++) {
											if (Shikin >= KentikuHiyou[KentikuPointIndex[PointerIndex]]) {
												if (PointerIndex == 55) {  
													if (SimGrass(KentikuPointIndex[55], KentikuX - i, KentikuY, 0) == 1) {
													}
												} else if (PointerIndex == 1 && SimRoad(KentikuX - i, KentikuY, 0) == 1 || PointerIndex != 1 && SimMyRoad(KentikuX - (i), KentikuY, (PointerIndex - 51), 0) == 1) {
													Calcu(-KentikuHiyou[KentikuPointIndex[PointerIndex]], 3);
												}
											} else {
												iMoney = 1;
											}
										}
										for (i = 0; i <= KentikuX - KentikuX2; i++) {
											SimWall(KentikuX - i, KentikuY, PointerIndex - 51, 0);
										}
										for (i = 0; i <= KentikuX - KentikuX2; i++) {
											SimFence(KentikuX - i, KentikuY, PointerIndex - 51, 0);
										}
									} 
									// A single shortage message covers the whole run; the success
									// sound plays only if no tile was short of funds.
									SenmonMode = 1;
									if (iMoney == 1) {
										AddMessage(1, 0, LT("資金が足りません"));
									}else{ 
										SoundPlay(1, 5); 
									} 
									KentikuStep = 0; 
								} 
							} else if (PointerIndex == 2) {
								// Index 2 removes things. ckOk is true for the second press of a
								// line removal, or for a first press on any tile that does not
								// start a line.
								bool ckOk = false;
								if (KentikuStep == 0) { 
									// A first press on a path tile (MapIndex 1 with MapData below
									// 20 or from 40 up) records the start of a
									// line removal. Any other tile falls through to the
									// single-tile branch at once.
									if (MapIndex[PointX][PointY] == 1 && (MapData[PointX][PointY] < 20 || MapData[PointX][PointY] >= 40)) { 
										if (MapTakasa[PointX][PointY] % 20 <= 4) {
											KentikuX = PointX;
											KentikuY = PointY; 
											KentikuStep++; 
											SoundPlay(1, 3); 
										} 
									} else { 
										ckOk = true; 
									} 
								} else { 
									ckOk = true; 
								} 
								if (ckOk) { 
									int iMoney = 0; 
									if (KentikuStep == 1) { 
										int sinsyuku = 0; 
										int shokyakuMoney = 0; 
										iMoney = 0; 
										if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY) {
											// The start tile's MapData picks the remover: below 20
											// uses SimRoad, 120 to 139 uses SimGrass, and
											// 40 and above uses SimMyRoad. Any
											// other value removes nothing.
											sinsyuku = MapData[KentikuX][KentikuY]; 
											for (i = 0; i <= KentikuY - KentikuY2; i++) { 
												shokyakuMoney = HakaiCost(KentikuX, KentikuY - i); 
												// Only tiles in the same MapData group of 20 as the
												// start are removed. For example, a start of 45
												// matches 52 (both give 2) but not 65 (gives 3).
												if (sinsyuku / 20 == MapData[KentikuX][KentikuY - (i)] / 20) { 
													if (sinsyuku < 20) { 
														// Removal charges HakaiCost only when the remover
														// returns 2; no funds check is made for removal.
														if (SimRoad(KentikuX, KentikuY - i, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 120 && sinsyuku < 140) { 
														if (SimGrass(KentikuPointIndex[26], KentikuX, KentikuY - i, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 40) { 
														if (SimMyRoad(KentikuX, KentikuY - i, 0, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} 
												} 
											} 
											for (i = 0; i <= KentikuY - KentikuY2; i++) {
												SimWall(KentikuX, KentikuY - i, 0, 0);
											}
											for (i = 0; i <= KentikuY - KentikuY2; i++) {
												SimFence(KentikuX, KentikuY - i, 0, 0);
											}
										} else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY) {
											sinsyuku = MapData[KentikuX][KentikuY]; 
											for (i = 0; i <= KentikuX2 - KentikuX; i++) { 
												shokyakuMoney = HakaiCost(KentikuX + i, KentikuY); 
												if (sinsyuku / 20 == MapData[KentikuX + i][KentikuY] / 20) { 
													if (sinsyuku < 20) { 
														if (SimRoad(KentikuX + i, KentikuY, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 120 && sinsyuku < 140) { 
														if (SimGrass(KentikuPointIndex[26], KentikuX + i, KentikuY, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 40) { 
														if (SimMyRoad(KentikuX + i, KentikuY, 0, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} 
												} 
											} 
											for (i = 0; i <= KentikuX2 - KentikuX; i++) {
												SimWall(KentikuX + i, KentikuY, 0, 0);
											}
											for (i = 0; i <= KentikuX2 - KentikuX; i++) {
												SimFence(KentikuX + i, KentikuY, 0, 0);
											}
										} else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY) {
											sinsyuku = MapData[KentikuX][KentikuY]; 
											for (i = 0; i <= KentikuY2 - KentikuY; i++) { 
												shokyakuMoney = HakaiCost(KentikuX, KentikuY + i); 
												if (sinsyuku / 20 == MapData[KentikuX][KentikuY + i] / 20) { 
													if (sinsyuku < 20) { 
														if (SimRoad(KentikuX, KentikuY + i, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 120 && sinsyuku < 140) { 
														if (SimGrass(KentikuPointIndex[26], KentikuX, KentikuY + i, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 40) { 
														if (SimMyRoad(KentikuX, KentikuY + i, 0, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} 
												} 
											} 
											for (i = 0; i <= KentikuY2 - KentikuY; i++) {
												SimWall(KentikuX, KentikuY + i, 0, 0);
											}
											for (i = 0; i <= KentikuY2 - KentikuY; i++) {
												SimFence(KentikuX, KentikuY + i, 0, 0);
											}
										} else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY) {
											sinsyuku = MapData[KentikuX][KentikuY]; 
											for (i = 0; i <= KentikuX - KentikuX2; i++) { 
												shokyakuMoney = HakaiCost(KentikuX - i, KentikuY); 
												if (sinsyuku / 20 == MapData[KentikuX - i][KentikuY] / 20) { 
													if (sinsyuku < 20) { 
														if (SimRoad(KentikuX - i, KentikuY, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 120 && sinsyuku < 140) { 
														if (SimGrass(KentikuPointIndex[26], KentikuX - i, KentikuY, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} else if (sinsyuku >= 40) { 
														if (SimMyRoad(KentikuX - i, KentikuY, 0, 1) == 2) {
															Calcu(-shokyakuMoney, 3); 
														} 
													} 
												} 
											} 
											for (i = 0; i <= KentikuX - KentikuX2; i++) {
												SimWall(KentikuX - i, KentikuY, 0, 0);
											}
											for (i = 0; i <= KentikuX - KentikuX2; i++) {
												SimFence(KentikuX - i, KentikuY, 0, 0);
											}
										}
										SenmonMode = 1;
										// HelpTalk[6] limits this warning dialogue to the first
										// line removal.
										if (HelpTalk[6] == 0) {
											HelpTalk[6] = 1;
											AddKaiwa(LT("通路を破壊します。/通路は人が歩くのに必要で、破壊する場所によっては誰も登校できなくなる危険もあります。/校門と施設が道でつながってるかを確認し、途切れてる場合は改めて敷きなおしましょう!!"), ModeForm);
										}
										AddMessage(1, 0, LT("通路を破壊しました"), 1); 
										Print("c");
									} else { 
										// The single-tile cost is charged before the tile type is
										// examined, so it applies in every branch below.
										Calcu(-HakaiCost(PointX, PointY), 3);
										PointerBill = -1;
										// A MapIndex 1 tile that reaches this point has MapData 20
										// to 39, and nothing is changed for it.
										if (MapIndex[PointX][PointY] == 1) {
										} else if (MapIndex[PointX][PointY] == 2) {//2
											SimMizu(KentikuPointIndex[12], PointX, PointY, 1);
											SimWall(PointX, PointY, KentikuPointIndex[12], 1);
											SimFence(PointX, PointY, KentikuPointIndex[12], 1);
											AddMessage(1, 0, LT("池を破壊しました"), 1);
											SoundPlay(1, 4);
										} else if (MapIndex[PointX][PointY] == 3) {//3 建築物
											// For a building tile, MapData holds the building
											// index.
											PointerBill = MapData[PointX][PointY];
											// The GakuenBillKoumon building is refused with code
											// 2.
											if (GakuenBillKoumon == PointerBill) { 
												iMoney = 2; 
											} else {
												// The footprint is cleared from the building's
												// stored point, not the pressed tile. KentikuKatati
												// 1 adds the tile at x - 1, 2 adds y - 1, and 3 adds
												// the 2×2 block toward lower x and y. Cleared tiles
												// get MapIndex 0 and MapData 1.
												MapIndex[BillPointX[PointerBill]][BillPointY[PointerBill]] = 0;
												MapData[BillPointX[PointerBill]][BillPointY[PointerBill]] = 1;
												if (KentikuKatati[BillKentiku[PointerBill]] == 1) {
													MapIndex[BillPointX[PointerBill] - 1][BillPointY[PointerBill]] = 0;
													MapData[BillPointX[PointerBill] - 1][BillPointY[PointerBill]] = 1;
												} else if (KentikuKatati[BillKentiku[PointerBill]] == 2) {
													MapIndex[BillPointX[PointerBill]][BillPointY[PointerBill] - 1] = 0;
													MapData[BillPointX[PointerBill]][BillPointY[PointerBill] - 1] = 1;
												} else if (KentikuKatati[BillKentiku[PointerBill]] == 3) {
													MapIndex[BillPointX[PointerBill] - 1][BillPointY[PointerBill]] = 0;
													MapData[BillPointX[PointerBill] - 1][BillPointY[PointerBill]] = 1;
													MapIndex[BillPointX[PointerBill]][BillPointY[PointerBill] - 1] = 0;
													MapData[BillPointX[PointerBill]][BillPointY[PointerBill] - 1] = 1;
													MapIndex[BillPointX[PointerBill] - 1][BillPointY[PointerBill] - 1] = 0;
													MapData[BillPointX[PointerBill] - 1][BillPointY[PointerBill] - 1] = 1;
												}
												// BombTime, BombKatati, BombX and BombY record the
												// footprint shape and position of the removed
												// building.
												BombTime = 1;
												BombKatati = KentikuKatati[BillKentiku[PointerBill]];
												BombX = BillPointX[PointerBill];
												BombY = BillPointY[PointerBill];
												AddMessage(1, 0, LT("<0>を破壊しました", KentikuName[BillKentiku[PointerBill]]), 1);
												// The extra warning appears once, for a building
												// whose kind has KentikuPoint 11.
												if (HelpTalk[10] == 0 && KentikuPoint[BillKentiku[PointerBill]] == 11) {
													HelpTalk[10] = 1;
													AddKaiwa(LT("<0>を破壊します。/新しい職員室を建てるまで教員が登校できず、学園の運営に悪影響を与える場合があります。/すぐに改めて職員室を建築することをお勧めします。", KentikuName[BillKentiku[PointerBill]]), ModeForm);
												}
												// SimKentiku is called with kind 0 and mode 1 on the
												// pressed tile after the footprint has been cleared.
												SimKentiku(0, PointX, PointY, 1, 0);
												SoundPlay(1, 4);
											}
										} else {
											// Any other tile kind is reset directly to MapIndex 0
											// and MapData 1.
											MapIndex[PointX][PointY] = 0;
											MapData[PointX][PointY] = 1;
										}
										SenmonMode = 1; 
									} 
									// Code 2 shows the gate message; code 0 plays the removal
									// sound.
									if (iMoney == 1) { 
										AddMessage(1, 0, LT("資金が足りません")); 
									}else if (iMoney == 2) { 
										AddMessage(1, 0, LT("正門は破壊できません")); 
									}else if (iMoney == 3) { 
										AddMessage(1, 0, LT("<0>は破壊できません",  KentikuName[BillKentiku[PointerBill]]));
									}else{ 
										SoundPlay(1, 4);
									} 
									// The step resets after every removal, so the next press
									// starts fresh.
									KentikuStep = 0;
								} 
							} else if (PointerIndex == 12) {
								// Index 12 places water on one tile, then updates walls and fences
								// around it.
								SimMizu(KentikuPointIndex[12], PointX, PointY, 0);
								SimWall(PointX, PointY, KentikuPointIndex[12], 0);
								SimFence(PointX, PointY, KentikuPointIndex[12], 0);
								SoundPlay(1, 5); 
							} else if (PointerIndex == 14) {
								// Indices 14 and 78 call SimTakasa with 0 and 1, with messages
								// saying the land was raised or lowered.
								SimTakasa(PointX, PointY, 0, 0);
								AddMessage(0, 0, LT("土地上昇実行"));
							} else if (PointerIndex == 78) {
								SimTakasa(PointX, PointY, 1, 0);
								AddMessage(0, 0, LT("土地下降実行"));
							} else { 
								// Land price is summed over the same footprint shapes used in
								// removal. For example, a shape-3 building with each MapNedan at
								// 20 adds 80, so a cost of 500 needs Shikin of at least 580.
								int sumMoney = MapNedan(PointX, PointY);
								if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1) {
									sumMoney += MapNedan(PointX - 1, PointY);
								} else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2) {
									sumMoney += MapNedan(PointX, PointY - 1);
								} else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
									sumMoney += MapNedan(PointX, PointY - 1);
									sumMoney += MapNedan(PointX - 1, PointY);
									sumMoney += MapNedan(PointX - 1, PointY - 1);
								}
								int kukan = 0;
								kukan = CheckBuild();
								// A shortage replaces whatever code CheckBuild returned, so the
								// funds message takes priority.
								if (KentikuHiyou[KentikuPointIndex[PointerIndex]] + sumMoney > Shikin) {
									kukan = 1;
								}
								if (kukan == 1) {
									AddMessage(1, 0, LT("資金が足りません"));
								} else if (kukan == 2) {
									AddMessage(1, 0, LT("地形が適していません"));
								} else if (kukan == 3) {
									AddMessage(1, 0, LT("下に障害物があります"));
								} else if (kukan == 4) {
									AddMessage(1, 0, LT("そこには建てられません"));
								} else if (kukan == 5) {
									AddMessage(1, 0, LT("この施設の最大数に達しています"));
								} else if (kukan == 6) {
									AddMessage(1, 0, LT("マップの左下か右上のフチに建てられます"));
								} else if (kukan == 7) {
									AddMessage(1, 0, LT("マップの左上か右下のフチに建てられます"));
								} else { 
									int iKentiku = PointerIndex; 
									// A negative result from SimKentiku means nothing was built,
									// and no money or effect follows.
									if (SimKentiku(iKentiku, PointX, PointY, 0, 0) >= 0) {
										// The effect is placed at the tile's screen point. Each
										// full 20 of MapTakasa lifts it by 15 px; for example, a
										// height of 45 gives 2 steps, so 30 px.
										surface.TouchEffect by = view_.AddEffect(3, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, -1, null);
										by.arg_ = new int[]{0, 0, KentikuPointIndex[PointerIndex]};
										KentikuIndex = KentikuPointIndex[PointerIndex];
										Calcu(-(KentikuHiyou[KentikuIndex] + sumMoney), 3);
										SoundPlay(1, 5); 
										if (KentikuMode[KentikuIndex] == 1) {
											Print(LT("<0>個 <1>個", "" + KaishaPListMax[KentikuPoint[KentikuIndex]] + "\t" + SchoolClassMax[KentikuPoint[KentikuIndex] - 70]));																																	
										}
										// When KentikuBillMax for the kind is non-negative and the
										// KaishaPListMax count at its KentikuPoint has reached it,
										// build mode is left.
										if (KentikuBillMax[KentikuIndex] >= 0 && KaishaPListMax[KentikuPoint[KentikuIndex]] >= KentikuBillMax[KentikuIndex]) {
											PointerMode = 0;
										}
										MapDrawFlag = 0; 
									} else { 
									} 
								} 
							} 
						} 
					} else if (PointerMode == 2 && HumanSyurui[PointerHuman] <= 1) { 
						// In mode 2 the form opens with only the targeted human, on page 0 for
						// kind 0 and page 1 for kind 1.
						SeitoListMax = 0;
						SeitoList[SeitoListMax++] = PointerHuman;
						if (HumanSyurui[PointerHuman] == 0) {
							StatusY = 0; 
							FormPageNow = 0;
						} else {
							StatusY = 0; 
							FormPageNow = 1;
						}
						StatusX = 0;
						FormTime = 0;
						FormTime2 = 0;
						FormX = 0;
						FormY = 0;
						FormZyuminBack = ModeForm;
						ModeForm = 10;
					} 
				} 
				// Marker for a full pass with no early return.
				errorFunc_ = 20999; 
				return; 
			} 
		}
	}
}
