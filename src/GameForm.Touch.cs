/*
 * Turns touches on the game view into map actions: screen points become map coordinates through
 * the camera offset and zoom scale, then move a shared pointer, pick a human, drive a build
 * cursor, pan the camera or zoom by pinch. OnTouchCamera is driven by a type code (0 press, 8
 * move, 5 tap, 1 release, 12 pinch). Its state carries across calls in instance fields such as
 * TDragStart, touchDragCamera_, touchBuildDrag_ and the touchCameraPoint_ delta list, so press
 * must come before move and release. GetTouchValue and SetTouchValue send one masked type code to
 * select_ and all others to the base class.
 */
using form;
using main;
using kairo.unity.m3d4.util3d;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using java.lang;
using java.util;


namespace form
{
	public partial class GameForm : MyFormBase
	{
		
		public void OnTouchCamera(int type, int v, TouchEvent e)
		{
			int[] delta = null;
			// Screen to map: the touch is scaled by 100/scale_ with integer division and offset by
			// the camera, so with scale_ 200 a touch at x 50 lands 25 map units right of CameraX.
			int touchX = GameForm.CameraX + e.x * 100 / GameForm.scale_;
			int touchY = GameForm.CameraY + e.y * 100 / GameForm.scale_;
			float dx = e.dx * 100 / GameForm.scale_;
			float dy = e.dy * 100 / GameForm.scale_;
			switch (type)
			{
			case 0:
				this.TDownX = e.x;
				this.TDownY = e.y;
				this.TDragOn = 0;
				this.TDragStart = 0;
				this.touchCameraPoint_.RemoveAllElements();
				this.touchCameraSpeed_.Set(0f, 0f, 0f);
				this.touchDragCamera_ = true;
				this.touchBuildDrag_ = false;
				this.buildDownX_ = e.x;
				this.buildDownY_ = e.y;
				this.isBuildTrack_ = false;
				this.buildLock_ = true;
				this.touchBuildDragFrame_ = 0;
				if (GameForm.ModeForm == 0)
				{
					// Mode 2 is reset to 0 so a press in that mode also runs the pick branch
					// below.
					if (GameForm.PointerMode == 2)
					{
						GameForm.PointerMode = 0;
					}
					if (GameForm.PointerMode == 0)
					{
						GameForm.PointerX = touchX;
						GameForm.PointerY = touchY;
						// Clamp the pointer to the map bounds. With MapMaxX and MapMaxY both 10, X
						// runs from -210 to 268 and Y from 0 to 267.
						if (GameForm.PointerX < -((GameForm.MapMaxY - 2) * 30 - 30))
						{
							GameForm.PointerX = -((GameForm.MapMaxY - 2) * 30 - 30);
						}
						if (GameForm.PointerX > (GameForm.MapMaxX - 2) * 30 + 30 - 2)
						{
							GameForm.PointerX = (GameForm.MapMaxX - 2) * 30 + 30 - 2;
						}
						if (GameForm.PointerY > 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3)
						{
							GameForm.PointerY = 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3;
						}
						if (GameForm.PointerY < 0)
						{
							GameForm.PointerY = 0;
						}
						GameForm.PointerTime = 40;
						int hitHuman = -1;
						// The loop does not stop at a hit, so among overlapping humans the highest
						// index wins. The hit box is 16 wide and 29 tall from the object's origin.
						for (int i = 0; i < GameForm.HumanMax; i++)
						{
							if (GameForm.HumanEnabled[i] > 0 && GameForm.ObjecVisible[GameForm.HumanObjec[i]] == 1 && GameForm.PointerX >= GameForm.ObjecX[GameForm.HumanObjec[i]] && GameForm.PointerX <= GameForm.ObjecX[GameForm.HumanObjec[i]] + 16 && GameForm.PointerY >= GameForm.ObjecY[GameForm.HumanObjec[i]] && GameForm.PointerY <= GameForm.ObjecY[GameForm.HumanObjec[i]] + 29)
							{
								hitHuman = i;
							}
						}
						if (hitHuman >= 0)
						{
							GameForm.PointerHuman = hitHuman;
							GameForm.PointerBill = -1;
							// The effect is placed in screen space by subtracting the camera
							// offset. The picked human's index travels in arg_.
							TouchEffect touchEffect = base.view_.AddEffect(2, -GameForm.CameraX + GameForm.ObjecX[GameForm.HumanObjec[GameForm.PointerHuman]], -GameForm.CameraY + GameForm.ObjecY[GameForm.HumanObjec[GameForm.PointerHuman]], -1, null);
							touchEffect.arg_ = new int[]
							{
								0,
								0,
								GameForm.PointerHuman
							};
						}
						else
						{
							GameForm.PointerHuman = -1;
						}
					}
					else if (GameForm.PointerMode == 1)
					{
						this.touchBuildDrag_ = false;
						// A press on the build cursor's cell starts a build drag instead of a
						// camera drag.
						if (this.CheckTouchCell(GameForm.PointX, GameForm.PointY, touchX, touchY))
						{
							this.touchBuildDrag_ = true;
							this.touchDragCamera_ = false;
							if (GameForm.PointerIndex == 1 || (GameForm.PointerIndex >= 51 && GameForm.PointerIndex <= 60))
							{
								// TRoadSkip stops case 5 and the release from sending a second
								// KeyClick for this press.
								if (GameForm.KentikuStep == 0)
								{
									this.TRoadSkip = 1;
									this.canvas_.KeyClick(1048576);
								}
							}
						}
					}
				}
				break;
			case 8:
			{
				// Moves with two or more fingers are left to the pinch case.
				if (UnityEngine.Input.touchCount >= 2)
				{
					break;
				}
				// Dead zone: moves under 4 pixels on both axes are ignored until one exceeds it.
				// Clearing buildLock_ then lets later small moves through.
				if (this.buildLock_ && JMath.Abs(this.buildDownX_ - e.x) < 4 && JMath.Abs(this.buildDownY_ - e.y) < 4)
				{
					break;
				}
				this.buildLock_ = false;
				if (this.touchDragCamera_)
				{
					// 625 is 25 squared, so touchSkip_ is set when one move exceeds 25 map units.
					if (dx * dx + dy * dy > 625f)
					{
						this.touchSkip_ = true;
					}
					// Any move past the dead zone marks a drag, which stops case 5 from treating
					// the release as a tap.
					this.TDragStart = 1;
					if (this.TDragStart == 1 && GameForm.ModeMenu == 0 && GameForm.ModeForm == 0 && (dx != 0f || dy != 0f))
					{
						this.TDragOn = 1;
						// The pointer is first synced to the screen centre, then moved against the
						// finger.
						if (GameForm.CameraX != GameForm.PointerX - GameForm.GameWidth / 2)
						{
							GameForm.PointerX = GameForm.CameraX + GameForm.GameWidth / 2;
						}
						if (GameForm.CameraY != GameForm.PointerY - GameForm.GameHeight / 2)
						{
							GameForm.PointerY = GameForm.CameraY + GameForm.GameHeight / 2;
						}
						GameForm.PointerX -= (int)dx;
						GameForm.PointerY -= (int)dy;
						if (GameForm.PointerX < -((GameForm.MapMaxY - 2) * 30 - 30))
						{
							GameForm.PointerX = -((GameForm.MapMaxY - 2) * 30 - 30);
						}
						if (GameForm.PointerX > (GameForm.MapMaxX - 2) * 30 + 30 - 2)
						{
							GameForm.PointerX = (GameForm.MapMaxX - 2) * 30 + 30 - 2;
						}
						if (GameForm.PointerY > 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3)
						{
							GameForm.PointerY = 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3;
						}
						if (GameForm.PointerY < 0)
						{
							GameForm.PointerY = 0;
						}
						CameraControl();
						GameForm.PointerTime = 0;
					}
				}
				if (this.touchBuildDrag_)
				{
					GameForm.PointerX = touchX;
					GameForm.PointerY = touchY;
				}
				delta = null;
				// Up to 5 recent deltas are kept, newest at index 0. Once full, the oldest array
				// is reused rather than a new one allocated.
				if (this.touchCameraPoint_.Size() < 5)
				{
					delta = new int[]
					{
						(int)dx,
						(int)dy
					};
				}
				else
				{
					delta = (int[])this.touchCameraPoint_.LastElement();
					delta[0] = (int)dx;
					delta[1] = (int)dy;
					this.touchCameraPoint_.RemoveElementAt(this.touchCameraPoint_.Size() - 1);
				}
				this.touchCameraPoint_.InsertElementAt(delta, 0);
				break;
			}
			case 5:
				// A tap counts only if no drag started and fewer than 5 moves were recorded.
				if (this.touchCameraPoint_.Size() < 5 && this.TDragStart == 0)
				{
					if (this.touchBuildDrag_ || GameForm.PointerMode == 0)
					{
						if (this.TRoadSkip == 0)
						{
							this.canvas_.KeyClick(1048576);
						}
					}
					else if (GameForm.PointerMode == 1)
					{
						// In cursor mode, a tap off the cursor cell records a path from the
						// current pointer to the touched point.
						SetCursorCamera();
						GameForm.HosokuTime = 1;
						GameForm.HosokuSX = GameForm.PointerX;
						GameForm.HosokuSY = GameForm.PointerY;
						GameForm.HosokuGX = touchX;
						GameForm.HosokuGY = touchY;
					}
					else
					{
						GameForm.PointerX = touchX;
						GameForm.PointerY = touchY;
						if (GameForm.PointerX < -((GameForm.MapMaxY - 2) * 30 - 30))
						{
							GameForm.PointerX = -((GameForm.MapMaxY - 2) * 30 - 30);
						}
						if (GameForm.PointerX > (GameForm.MapMaxX - 2) * 30 + 30 - 2)
						{
							GameForm.PointerX = (GameForm.MapMaxX - 2) * 30 + 30 - 2;
						}
						if (GameForm.PointerY > 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3)
						{
							GameForm.PointerY = 30 * (GameForm.MapMaxX - 1 + GameForm.MapMaxY - 1) / 2 - 3;
						}
						if (GameForm.PointerY < 0)
						{
							GameForm.PointerY = 0;
						}
						GameForm.PointerTime = 40;
					}
				}
				break;
			case 1:
				this.TDragOn = 0;
				this.TRoadSkip = 0;
				// Fling speed is the release delta minus the newest recorded move, stored in x and
				// z. For example, dx 3 against a stored 10 gives -7.
				if (this.touchCameraPoint_.Size() > 0 && this.touchDragCamera_ && this.TDragStart == 1)
				{
					int[] newest = (int[])this.touchCameraPoint_.FirstElement();
					if (this.TDragStart == 1)
					{
						this.touchCameraSpeed_.Set((int)dx - newest[0], 0f, (int)dy - newest[1]);
						this.touchCameraDecimal_.Set(0f, 0f, 0f);
					}
				}
				this.TDragStart = 0;
				break;
			case 12:
				GameForm.MapDrawFlag = 0;
				this.touchBuildDrag_ = false;
				// The pinch value may run 40 past the maximum. Values above 100 drop by 40 but not
				// below 100, so 100 to 140 all give 100 and 150 gives 110, a sticky zone at 100.
				this.pinchScaleValue_ = AppData.Clamp(this.pinchScaleValue_ + e.pinch, this.GetScaleMin(), this.GetScaleMax() + 40);
				int scale = this.pinchScaleValue_;
				if (scale > 100)
				{
					scale = AppData.ClampMin(scale - 40, 100);
				}
				this.SetScale(scale);
				this.touchDragCamera_ = false;
				break;
			}
		}
		
		public override int GetTouchValue(int type, int index)
		{
			// Only the upper 16 bits select the value. 131072 is 0x20000.
			type &= -65536;
			if (type == 131072)
			{
				return this.select_;
			}
			return base.GetTouchValue(type, index);
		}
		
		public override void SetTouchValue(int type, int value)
		{
			type &= -65536;
			if (type != 131072)
			{
				base.SetTouchValue(type, value);
			}
			else
			{
				this.select_ = value;
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}


	}
}
