using System;
using System.IO;
using form;
using kairo.unity.ui;
using kairo.unity.util;

namespace main
{
	/// <summary>
	/// アプリのデータ: セーブ (ゲームとシステムの 2 つのファイル)、音、画像の組、そして始まり (Start)。
	/// セーブの置き場所は環境変数 GAKUEN_SAVE_DIR、無ければ作業フォルダの下の "save"。
	/// </summary>
	public class AppData
	{
		/// <summary>セーブに足す int の並び。GameForm.Serialize / Serialize_sys の後ろに同じ形式で書く。</summary>
		public class SaveData
		{
			public int[] ints;

			public SaveData(int size)
			{
				ints = new int[size];
			}
		}

		/// <summary>
		/// 画像の組。img は番号で選ぶ画像、seb は部品の組 (seb[組][部品])。中身はどれも無地の仮の画像。
		/// </summary>
		public class ImageSet
		{
			public Image[] img;
			public Image[][] seb;

			public ImageSet(int imgMax, int sebMax, int partMax)
			{
				img = new Image[imgMax];
				for (int i = 0; i < imgMax; i++)
				{
					img[i] = new Image(240, 240);
				}
				seb = new Image[sebMax][];
				for (int i = 0; i < sebMax; i++)
				{
					seb[i] = new Image[partMax];
					for (int j = 0; j < partMax; j++)
					{
						seb[i][j] = new Image(16, 16);
					}
				}
			}

			/// <summary>部品 seb[set][part] を (x, y) を中心に描く。</summary>
			public void DrawSeb(Graphics g, float x, float y, int set, int part)
			{
				Image image = seb[set][part];
				g.DrawImage(image, x - image.GetWidth() / 2, y - image.GetHeight() / 2, 0, 0, image.GetWidth(), image.GetHeight());
			}
		}

		private static AppData instance_;
		/// <summary>Start が積んだゲーム画面。セーブのたびに記録 (GamePlaySave) を付ける。</summary>
		private GameForm game_;
		/// <summary>MasterData.Register を済ませたか (起動して最初の Start だけが全部を登録する)。</summary>
		private static bool registered_;

		/// <summary>状態ごとのソフトキーの文字 (MyFormBase.softLabels_ の番号で引く)。</summary>
		public static string[] softLabels_ = { " " };

		/// <summary>ゲームごとの値: [1] 1 なら倍速、[6] 生徒情報の説明を出した。</summary>
		public SaveData save_ = new SaveData(7);
		/// <summary>ゲームを越えて残る値: [11] クリアした、[12] 体験版の印。</summary>
		public SaveData sysSave_ = new SaveData(13);

		public ImageSet resMap_ = new ImageSet(14, 0, 0);
		public ImageSet resComTouch_ = new ImageSet(0, 3, 4);
		public ImageSet resSeason_ = new ImageSet(4, 0, 0);
		public ImageSet resHome_ = new ImageSet(1, 0, 0);
		public ImageSet resEvent_ = new ImageSet(18, 0, 0);

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
			}
			return instance_;
		}

		/// <summary>value を min 以上 max 以下に収める。</summary>
		public static int Clamp(int value, int min, int max)
		{
			if (value < min)
			{
				return min;
			}
			if (value > max)
			{
				return max;
			}
			return value;
		}

		/// <summary>value を min 以上に収める。</summary>
		public static int ClampMin(int value, int min)
		{
			return value < min ? min : value;
		}

		/// <summary>セーブの置き場所。</summary>
		public static string GetSaveDir()
		{
			string dir = Environment.GetEnvironmentVariable("GAKUEN_SAVE_DIR");
			if (string.IsNullOrEmpty(dir))
			{
				dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
			}
			return dir;
		}

		private static string GamePath()
		{
			return Path.Combine(GetSaveDir(), "game.dat");
		}

		private static string SystemPath()
		{
			return Path.Combine(GetSaveDir(), "system.dat");
		}

		public void SaveGame()
		{
			SaveGame(false);
		}

		/// <summary>
		/// ゲームを書く (GameForm.Serialize のあとに save_.ints)。記録 (GamePlaySave) を更新し、システム
		/// も書く。auto はオートセーブのとき true で、書く中身は同じ。
		/// </summary>
		public void SaveGame(bool auto)
		{
			Write(GamePath(), GameForm.Serialize, save_.ints);
			game_.GamePlaySave();
			SaveSystem();
		}

		/// <summary>システムを書く (GameForm.Serialize_sys のあとに sysSave_.ints)。</summary>
		public void SaveSystem()
		{
			Write(SystemPath(), GameForm.Serialize_sys, sysSave_.ints);
		}

		/// <summary>path に serialize の中身を書き、そのあとに ints を書く。</summary>
		private static void Write(string path, Action<java.io.OutputStream> serialize, int[] ints)
		{
			Directory.CreateDirectory(GetSaveDir());
			using (FileStream stream = File.Create(path))
			{
				java.io.OutputStream os = new java.io.OutputStream(stream);
				serialize(os);
				for (int i = 0; i < ints.Length; i++)
				{
					StreamUtil.WriteInt(os, ints[i]);
				}
			}
		}

		/// <summary>path があれば deserialize で読み、続く ints を読み戻して true を返す。</summary>
		private static bool Read(string path, Action<java.io.InputStream> deserialize, int[] ints)
		{
			if (!File.Exists(path))
			{
				return false;
			}
			using (FileStream stream = File.OpenRead(path))
			{
				java.io.InputStream var_is = new java.io.InputStream(stream);
				deserialize(var_is);
				for (int i = 0; i < ints.Length; i++)
				{
					ints[i] = StreamUtil.ReadInt(var_is);
				}
			}
			return true;
		}

		/// <summary>音は装置に任せるので、ここでは何もしない。</summary>
		public void PlayBgm(int index)
		{
		}

		public void PlaySe(int index)
		{
		}

		public void PlayJingle(int index)
		{
		}

		/// <summary>部品 seb[part] を (x, y) から幅 w・高さ h に伸ばして描く。-1 はその向きを元の大きさのままにする。</summary>
		public void DrawSebScale(Graphics g, int x, int y, Image[] seb, int part, int w, int h)
		{
			Image image = seb[part];
			int width = w < 0 ? image.GetWidth() : w;
			int height = h < 0 ? image.GetHeight() : h;
			g.DrawScaledImage(image, x, y, width, height, 0, 0, image.GetWidth(), image.GetHeight());
		}

		/// <summary>
		/// 始まり: データを登録し、セーブがあれば読み戻し、無ければ GAKUEN_SITE の土地 (無ければ最初の土地) で新しい学園を始める。
		/// ゲーム画面を作ってフォームのスタックの一番上に積み、それを返す。
		/// </summary>
		public static GameForm Start()
		{
			AppData app = GetInstance();
			GameForm.apdat_ = app;
			// Backtitle がすべてを始めの値に戻し (ゲームの表の数も 0 に)、そこへデータを登録する。
			// Backtitle が残す表は起動して最初の Start で一度だけ登録し、2 度目からはゲームの表だけ。
			GameForm.Backtitle();
			if (!registered_)
			{
				MasterData.Register();
				registered_ = true;
			}
			else
			{
				MasterData.RegisterGame();
			}
			Read(SystemPath(), GameForm.Deserialize_sys, app.sysSave_.ints);
			if (Read(GamePath(), GameForm.Deserialize, app.save_.ints))
			{
				// 季節の画像は保存されないので、読み戻した日付から選び直す。
				GameForm.SeadonChange();
			}
			else
			{
				// A new school starts its own per-game values (double speed off, the help not yet shown).
				app.save_ = new SaveData(app.save_.ints.Length);
				// The site is the point (0 to 4) that GAKUEN_SITE names, if a registered site has it;
				// else the first, as Backtitle chose. The school takes the site's name, and as
				// StartNewSchool gives funds only to site 4, the same 2,500,000 on every site.
				int site;
				if (int.TryParse(Environment.GetEnvironmentVariable("GAKUEN_SITE"), out site) && site >= 0 && site < GameForm.MapFieldPointIndex.Length
					&& GameForm.MapFieldPoint[GameForm.MapFieldPointIndex[site]] == site)
				{
					GameForm.MapFieldIndex = GameForm.MapFieldPointIndex[site];
				}
				GameForm.SchoolName = GameForm.MapFieldName[GameForm.MapFieldIndex];
				GameForm.Shikin = 2500000L;
				GameForm.StartNewSchool();
			}
			GameForm form = new GameForm();
			app.game_ = form;
			MyFormBase.Clear();
			MyFormBase.Push(form);
			return form;
		}
	}
}
