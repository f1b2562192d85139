// Plays the game the way a player does: the start, then scripts through the example host.
using System;
using System.IO;
using System.Linq;
using form;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>A fresh start with an empty save folder of its own, and its first frame.</summary>
	public static GameForm NewGame()
	{
		string dir = Path.Combine(Path.GetTempPath(), "gakuen-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAKUEN_SAVE_DIR", dir);
		return Restart();
	}

	/// <summary>The start again over the same save folder, as the next launch of the game.</summary>
	public static GameForm Restart()
	{
		GameForm form = main.AppData.Start();
		Host.Frame();
		return form;
	}

	/// <summary>Runs host commands (frames, tap, drag, pinch, key, screen), one a line.</summary>
	public static void Run(string script)
	{
		Assert.Null(Host.Run(new StringReader(script)));
	}

	/// <summary>
	/// Back opens the build menu, DOWN moves to the row of point p (the menu lists the
	/// KentikuEnabled 3 entries in index order), OK enters build mode.
	/// </summary>
	public static void Choose(int p)
	{
		int row = Enumerable.Range(0, GameForm.KentikuMax).Where(i => GameForm.KentikuEnabled[i] >= 3).ToList().IndexOf(GameForm.KentikuPointIndex[p]);
		Run("key 4194304\n" + string.Concat(Enumerable.Repeat("key 524288\n", row)) + "key 1048576\nframes 1");
		Assert.Equal(1, GameForm.PointerMode);
		Assert.Equal(p, GameForm.PointerIndex);
	}

	/// <summary>Every string the last frame drew.</summary>
	public static string[] Screen()
	{
		return Host.screen_.strings_.Select(s => s.text).ToArray();
	}
}
