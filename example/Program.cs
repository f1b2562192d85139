// Example host: does the engine's part for the game and no more. It starts the program, runs the
// frame loop (Update, then Draw of the top form, once a frame), and plays the touch panel, the
// keys and the screen from a script read from the file named as the argument or from standard
// input, one command a line:
//   frames N            run N frames
//   tap X Y             touch down at screen point X,Y, one frame, then up
//   drag X1 Y1 X2 Y2    down at the first point, moves, up at the second
//   pinch P             one pinch step of P
//   key CODE            one press of a key (65536 left, 131072 up, 262144 right, 524288 down,
//                       1048576 OK, 2097152 save, 4194304 back)
//   screen              print every string the last frame drew, one a line
// At the end it prints the screen once more.
using System;
using System.IO;
using form;
using kairo.unity.surface;
using kairo.unity.ui;

public static class Host
{
	/// <summary>What the last frame drew.</summary>
	public static Graphics screen_;

	static int Main(string[] args)
	{
		main.AppData.Start();
		Frame();
		string error = Run(args.Length > 0 ? new StreamReader(args[0]) : Console.In);
		if (error != null)
		{
			Console.Error.WriteLine("unknown command: " + error);
			return 2;
		}
		Print();
		return 0;
	}

	/// <summary>Plays a script; returns the first line it does not know, or null.</summary>
	public static string Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
			{
				continue;
			}
			int[] n = Array.ConvertAll(w[1..], int.Parse);
			switch (w[0])
			{
			case "frames":
				for (int i = 0; i < n[0]; i++)
				{
					Frame();
				}
				break;
			case "tap":
				// A finger stays down for at least one frame before it lifts, so the game sees
				// what lies under the new pointer before the tap's OK.
				Touch(0, n[0], n[1], 0, 0, 0);
				Frame();
				Touch(5, n[0], n[1], 0, 0, 0);
				Touch(1, n[0], n[1], 0, 0, 0);
				Frame();
				break;
			case "drag":
				Touch(0, n[0], n[1], 0, 0, 0);
				int x = n[0], y = n[1];
				for (int step = 1; step <= 4; step++)
				{
					int nx = n[0] + (n[2] - n[0]) * step / 4, ny = n[1] + (n[3] - n[1]) * step / 4;
					Touch(8, nx, ny, nx - x, ny - y, 0);
					x = nx;
					y = ny;
					Frame();
				}
				Touch(1, x, y, 0, 0, 0);
				Frame();
				break;
			case "pinch":
				UnityEngine.Input.touchCount = 2;
				Touch(12, GameView.GetInstance().GetGameWidth() / 2, GameView.GetInstance().GetGameHeight() / 2, 0, 0, n[0]);
				Frame();
				break;
			case "key":
				Canvas.GetInstance().KeyClick(n[0]);
				Frame();
				break;
			case "screen":
				Print();
				break;
			default:
				return line;
			}
		}
		return null;
	}

	// One frame: the top form's Update, then its Draw on a fresh screen; keys last one frame.
	public static void Frame()
	{
		MyFormBase.UpdateTop();
		GameView.GetInstance().BeginFrame();
		screen_ = new Graphics();
		MyFormBase.DrawTop(screen_);
		Canvas.GetInstance().EndFrame();
	}

	// A finger event goes to the top form through the touch areas the last Draw registered.
	public static void Touch(int type, int x, int y, int dx, int dy, int pinch)
	{
		UnityEngine.Input.touchCount = type == 1 ? 0 : Math.Max(UnityEngine.Input.touchCount, 1);
		TouchEvent e = GameView.GetInstance().Touch(type, x, y, dx, dy, pinch);
		if (e != null)
		{
			MyFormBase.Top.OnTouchEvent(e);
		}
		if (type == 12)
		{
			UnityEngine.Input.touchCount = 0;
		}
	}

	static void Print()
	{
		Console.WriteLine("---- screen ----");
		foreach (Graphics.DrawnString s in screen_.strings_)
		{
			Console.WriteLine(s.text);
		}
	}
}
