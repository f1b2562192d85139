// Stand-in for the kairo framework's touch surface (kairo.unity.surface): the game view with its
// touch areas, the touch event types, touch effects and the game pad.
//
// Each Draw registers touch areas through GameView.AddTouch (the host clears them first with
// BeginFrame). The host turns a finger into an event with Touch(type, x, y, dx, dy, pinch):
// type 0 down, 8 move, 5 tap, 1 up, 12 pinch. A down is hit-tested against the areas, the
// later-registered area winning where areas overlap (it lies on top, like a panel drawn later);
// the area hit by the down keeps every following event of that finger until its up. An event
// with no finger down (for example a tap sent after the up) is hit-tested on its own.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public class TouchComponent
	{
		public int id;
		public int value;
	}

	public class TouchEvent
	{
		public int type;
		public int x;
		public int y;
		public int dx;
		public int dy;
		public int pinch;
		public TouchComponent component;
	}

	/// <summary>How an area takes touches (tap, drag, flags); the stand-in panel treats all alike.</summary>
	public class TouchOption
	{
		public static TouchOption Create(int n)
		{
			return new TouchOption();
		}

		public static TouchOption Drag(int x, int y)
		{
			return new TouchOption();
		}

		public TouchOption Flag(int flag)
		{
			return this;
		}
	}

	public class TouchEffect
	{
		public int[] arg_;
	}

	public class GamePad
	{
		static GamePad instance_;

		public bool visibleTouchRange_;

		public static GamePad GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GamePad();
			}
			return instance_;
		}
	}

	public class GameView
	{
		class Area
		{
			public int x, y, w, h;
			public TouchComponent component;
		}

		static GameView instance_;

		int gameWidth_ = 240;
		int gameHeight_ = 320;
		List<Area> areas_ = new List<Area>();
		TouchComponent held_;
		public int lastTouchX;
		public int lastTouchY;

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		/// <summary>Registers a touch area for this frame, in g's coordinates (origin applied).</summary>
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			Area a = new Area();
			a.x = g.originX_ + x;
			a.y = g.originY_ + y;
			a.w = w;
			a.h = h;
			a.component = new TouchComponent();
			a.component.id = id;
			a.component.value = value;
			GetInstance().areas_.Add(a);
		}

		public int GetGameWidth()
		{
			return gameWidth_;
		}

		public int GetGameHeight()
		{
			return gameHeight_;
		}

		public int GetSideSoftWidth()
		{
			return 0;
		}

		/// <summary>True while the finger that went down on area id is still down.</summary>
		public bool CheckFirstTouch(int id)
		{
			return held_ != null && held_.id == id;
		}

		public TouchEffect AddEffect(int type, int x, int y, int time, Image image)
		{
			return new TouchEffect();
		}

		/// <summary>Host side: the view size in game pixels (default 240 x 320).</summary>
		public void SetGameSize(int width, int height)
		{
			gameWidth_ = width;
			gameHeight_ = height;
		}

		/// <summary>Host side: forgets the touch areas; call before each Draw.</summary>
		public void BeginFrame()
		{
			areas_.Clear();
		}

		/// <summary>Host side: a finger event (0 down, 8 move, 5 tap, 1 up, 12 pinch) as a TouchEvent
		/// carrying the hit area's component, or null when no area is hit.</summary>
		public TouchEvent Touch(int type, int x, int y, int dx, int dy, int pinch)
		{
			lastTouchX = x;
			lastTouchY = y;
			TouchComponent c;
			if (type == 0)
			{
				held_ = HitTest(x, y);
				c = held_;
			}
			else
			{
				c = held_ != null ? held_ : HitTest(x, y);
			}
			if (type == 1)
			{
				held_ = null;
			}
			if (c == null)
			{
				return null;
			}
			TouchEvent e = new TouchEvent();
			e.type = type;
			e.x = x;
			e.y = y;
			e.dx = dx;
			e.dy = dy;
			e.pinch = pinch;
			e.component = c;
			return e;
		}

		TouchComponent HitTest(int x, int y)
		{
			for (int i = areas_.Count - 1; i >= 0; i--)
			{
				Area a = areas_[i];
				if (x >= a.x && x < a.x + a.w && y >= a.y && y < a.y + a.h)
				{
					return a.component;
				}
			}
			return null;
		}
	}
}
