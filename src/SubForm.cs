/*
 * Runs one overlay screen for as long as Update returns true. The constructor and MakeDialog set
 * its kind, and for a build menu the constructor also fixes the list of rows. Draw registers touch
 * areas, each carrying a TOUCH_* id and a value. OnTouchEvent stores the tapped area's id and
 * value, and the next Update reads them together with the keys, then clears them. For kind 9, the
 * static GameForm.ModeMenu and GameForm.ModeForm are read again on every Update and Draw to choose
 * the branch, and closing a screen resets them to 0.
 */
using kairo.unity.ui;
using kairo.unity.surface;

namespace form
{
	/// <summary>
	/// ゲーム画面の上に積む画面。種類 0 は文章 (MakeDialog と会話 AddKaiwa): OK かタップでページを
	/// 送り、読み終えると閉じる。種類 9 は ModeForm か ModeMenu が立ったときの画面: ModeMenu 1 は
	/// 建てられる施設と通路の道具を並べ、選ぶとゲーム画面の建築モード (PointerMode 1) に戻る。
	/// ModeForm の画面はその画面の名前と選ばれているものの名前を出し、OK か戻るでゲームに戻る。
	/// </summary>
	public class SubForm : MyFormBase
	{
		/// <summary>
		/// Single-bit key masks tested against the canvas. The TOUCH_* values are the ids Draw
		/// gives its touch areas, and OnTouchEvent hands them back.
		/// </summary>
		private const int KEY_UP = 131072;
		private const int KEY_DOWN = 524288;
		private const int KEY_OK = 1048576;
		private const int KEY_BACK = 4194304;
		private const int TOUCH_OK = 1;
		private const int TOUCH_BACK = 2;
		private const int TOUCH_ITEM = 3;
		/// <summary>メニューに一度に見える行の数。</summary>
		private const int MENU_LINES = 10;

		/// <summary>0: 文章、9: ModeForm / ModeMenu の画面。</summary>
		private int mode_;
		/// <summary>文章のページ ('/' 区切り) と、いま見せているページ。</summary>
		private string[] pages_;
		/// <summary>
		/// Index into pages_. Update closes the screen as soon as page_ reaches pages_.Length, so
		/// DrawText only ever sees a valid page.
		/// </summary>
		private int page_;
		/// <summary>会話を閉じたあとの GameForm.ModeForm。-1 なら変えない。</summary>
		internal int kaiwaMode_ = -1;
		/// <summary>会話の話し手。kaiwaFace_ が -1 なら出さない。</summary>
		internal string kaiwaName_;
		/// <summary>
		/// The default of -1 means a dialog from MakeDialog draws no speaker and no title.
		/// </summary>
		internal int kaiwaFace_ = -1;
		internal int kaiwaBody_;
		internal int kaiwaPose_;
		/// <summary>ModeMenu 1 に並べる建築物 (KentikuIndex) と、その数、選んでいる行、先頭の行。</summary>
		private int[] menu_;
		private int menuMax_;
		/// <summary>
		/// A row index into menu_, not a KentikuIndex.
		/// </summary>
		private int cursor_;
		private int menuTop_;
		/// <summary>前の Draw からあとにタップされた場所 (TOUCH_*)。無ければ 0。</summary>
		private int tapId_;
		/// <summary>
		/// For TOUCH_ITEM this is the absolute row menuTop_ + i that DrawMenu gave the area.
		/// </summary>
		private int tapValue_;

		public SubForm(int mode)
		{
			mode_ = mode;
			// Any nonzero ModeMenu builds the list. The list is fixed here, so KentikuEnabled
			// changes made while the screen is open do not show. With ModeMenu 0, menu_ stays null
			// and menuMax_ stays 0.
			if (mode_ == 9 && GameForm.ModeMenu != 0)
			{
				// 建てられる (KentikuEnabled 3) 施設と通路の道具を番号順に並べる。
				menu_ = new int[GameForm.KentikuMax];
				for (int i = 0; i < GameForm.KentikuMax; i++)
				{
					if (GameForm.KentikuEnabled[i] >= 3)
					{
						// menu_ is sized KentikuMax so every entry fits, and menuMax_ counts the
						// filled slots. Example: KentikuEnabled {3, 0, 4} gives menu_ {0, 2, …}
						// with menuMax_ 2.
						menu_[menuMax_++] = i;
					}
				}
			}
		}

		/// <summary>text を OK かタップまで見せる画面。</summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm form = new SubForm(0);
			// "A/B" gives two pages. A text ending in '/' gives an empty last page.
			form.pages_ = text.Split('/');
			return form;
		}

		public override bool Update()
		{
			base.Update();
			bool ok = canvas_.CheckKeyPulse(KEY_OK) || tapId_ == TOUCH_OK;
			bool back = canvas_.CheckKeyPulse(KEY_BACK) || tapId_ == TOUCH_BACK;
			int item = tapId_ == TOUCH_ITEM ? tapValue_ : -1;
			// Clearing the tap here means one tap is acted on only once.
			tapId_ = 0;

			if (mode_ == 0)
			{
				if (ok)
				{
					page_++;
					// With 3 pages, OK on page 2 makes page_ 3, which is not below 3, so the
					// screen ends.
					if (page_ >= pages_.Length)
					{
						// kaiwaMode_ is applied only when the last page is passed. Returning false
						// ends the screen.
						if (kaiwaMode_ >= 0)
						{
							GameForm.ModeForm = kaiwaMode_;
						}
						return false;
					}
				}
				return true;
			}

			if (GameForm.ModeMenu != 0)
			{
				if (menuMax_ > 0 && canvas_.CheckKeyPulse(KEY_UP))
				{
					// Adding menuMax_ - 1 before the modulo keeps the result non-negative: cursor
					// 0 with 5 rows gives (0 + 4) % 5 = 4, the last row. The menuMax_ > 0 guard
					// avoids a modulo by zero.
					cursor_ = (cursor_ + menuMax_ - 1) % menuMax_;
				}
				if (menuMax_ > 0 && canvas_.CheckKeyPulse(KEY_DOWN))
				{
					cursor_ = (cursor_ + 1) % menuMax_;
				}
				if (ok && menuMax_ > 0)
				{
					// If the OK key and a row tap arrive in the same frame, the cursor row wins.
					item = cursor_;
				}
				if (item >= 0)
				{
					// 選んだ施設か道具でゲーム画面の建築モードに入る。置く・壊すはゲーム画面の RunKey が行う。
					GameForm.PointerIndex = GameForm.KentikuPoint[menu_[item]];
					GameForm.PointerMode = 1;
					GameForm.KentikuStep = 0;
					GameForm.ModeMenu = 0;
					return false;
				}
				// Back is checked after a selection, so a chosen row is never lost to it.
				if (back)
				{
					GameForm.ModeMenu = 0;
					return false;
				}
				// 選んでいる行が見えるように先頭の行を動かす。
				if (cursor_ < menuTop_)
				{
					menuTop_ = cursor_;
				}
				if (cursor_ >= menuTop_ + MENU_LINES)
				{
					// Example: with menuTop_ 0 and cursor_ moving to 12, 12 >= 10, so menuTop_
					// becomes 3 and rows 3 to 12 show.
					menuTop_ = cursor_ - MENU_LINES + 1;
				}
				return true;
			}

			if (GameForm.ModeForm != 0)
			{
				// Every ModeForm screen closes on OK or back, whatever its number.
				if (ok || back)
				{
					GameForm.ModeForm = 0;
					return false;
				}
				return true;
			}
			// A kind 9 screen with both ModeMenu and ModeForm at 0 ends at once.
			return false;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// ゲーム画面と同じく、幅 240・高さ 240 の画面を下寄せで中央に置く。
			g.SetOrigin(view_.GetGameWidth() / 2 - 120, view_.GetGameHeight() - 240);
			if (mode_ == 0)
			{
				DrawText(g);
			}
			else if (GameForm.ModeMenu != 0)
			{
				DrawMenu(g);
			}
			else if (GameForm.ModeForm != 0)
			{
				DrawModeForm(g);
			}
			// The origin is reset so drawing after this Draw is not shifted.
			g.SetOrigin(0, 0);
		}

		/// <summary>文章のいまのページ。'|' で改行し、窓の幅で折り返す。話し手がいれば左上に描く。</summary>
		private void DrawText(Graphics g)
		{
			GameForm.DrawWindow(g, 220, 200, 0, kaiwaFace_ >= 0 ? kaiwaName_ : string.Empty);
			int x = 20;
			int y = 44;
			if (kaiwaFace_ >= 0)
			{
				GameForm.DrawHuman(g, x, y, kaiwaFace_, kaiwaBody_, kaiwaPose_);
				// The text starts 34 px lower, below the portrait.
				y += 34;
			}
			g.SetColor(51, 26, 89);
			Font font = g.GetFont();
			foreach (string line in pages_[page_].Split('|'))
			{
				string rest = line;
				// An empty segment, as between "||", draws nothing and leaves y unchanged.
				while (rest.Length > 0)
				{
					// 幅 200 に収まるところまでを 1 行にする。
					int n = 1;
					while (n < rest.Length && font.StringWidth(rest.Substring(0, n + 1)) <= 200)
					{
						n++;
					}
					g.DrawString(rest.Substring(0, n), x, y);
					rest = rest.Substring(n);
					y += 14;
				}
			}
			g.DrawString(LT("OK"), 120, 202, 2);
			// A tap anywhere in the window counts as OK.
			GameView.AddTouch(g, TOUCH_OK, 10, 20, 220, 200, 0, TouchOption.Create(32));
		}

		/// <summary>建築メニュー: 名前と費用の行。選んでいる行に印を付け、行ごとにタッチを置く。</summary>
		private void DrawMenu(Graphics g)
		{
			GameForm.DrawWindow(g, 220, 200, 0, LT("建築"));
			for (int i = 0; i < MENU_LINES && menuTop_ + i < menuMax_; i++)
			{
				int k = menu_[menuTop_ + i];
				int y = 42 + i * 16;
				if (menuTop_ + i == cursor_)
				{
					g.SetColor(255, 220, 149);
					g.FillRect(16, y - 1, 200, 15);
				}
				g.SetColor(51, 26, 89);
				g.DrawString(GameForm.KentikuName[k], 20, y);
				g.DrawString(YEN(GameForm.KentikuHiyou[k]), 210, y, 4);
				// The area's value is the absolute row, so a tap selects the right entry after
				// scrolling.
				GameView.AddTouch(g, TOUCH_ITEM, 16, y - 1, 200, 16, menuTop_ + i, TouchOption.Create(32));
			}
			GameForm.DrawScrollBarY(g, 220, 42, MENU_LINES * 16, MENU_LINES, menuTop_, menuMax_);
			g.SetColor(51, 26, 89);
			g.DrawString(LT("戻る"), 120, 202, 2);
			GameView.AddTouch(g, TOUCH_BACK, 80, 200, 80, 18, 0, TouchOption.Create(32));
		}

		/// <summary>ModeForm の画面: 画面の名前と、選ばれているものの名前。</summary>
		private void DrawModeForm(Graphics g)
		{
			GameForm.DrawWindow(g, 220, 120, 0, Caption());
			g.SetColor(51, 26, 89);
			string[] lines = EntryLines();
			for (int i = 0; i < lines.Length; i++)
			{
				g.DrawString(lines[i], 120, 100 + i * 16, 2);
			}
			g.DrawString(LT("OK"), 120, 162, 2);
			GameView.AddTouch(g, TOUCH_OK, 10, 60, 220, 120, 0, TouchOption.Create(32));
		}

		private static string Caption()
		{
			switch (GameForm.ModeForm)
			{
				case 10:
					return GameForm.FormPageNow == 0 ? LT("生徒の情報") : LT("教員の情報");
				case 11:
					return LT("施設の情報");
				case 15:
					return LT("セーブ完了");
				case 18:
					return LT("記録");
				case 34:
					// These checks run in the same order as in EntryLines, so the caption and its
					// line agree.
					if (GameForm.ZyugyoIndex >= 0)
					{
						return LT("授業");
					}
					if (GameForm.GyouziIndex >= 0)
					{
						return LT("行事");
					}
					if (GameForm.KadaiIndex >= 0)
					{
						return LT("課題");
					}
					return LT("クエスト提案");
				case 41:
					return LT("試験結果");
				case 44:
					return LT("着替え場所選択");
			}
			return string.Empty;
		}

		/// <summary>その画面で選ばれているものの名前 (無い画面は空)。</summary>
		private static string[] EntryLines()
		{
			switch (GameForm.ModeForm)
			{
				case 10:
					// If StatusX is past the end of the list, no line is shown.
					if (GameForm.StatusX < GameForm.SeitoListMax)
					{
						int human = GameForm.SeitoList[GameForm.StatusX];
						int zyumin = GameForm.HumanZyumin[human];
						return new string[] { GameForm.Seibetu(zyumin, GameForm.ZyuminName[zyumin]) };
					}
					break;
				case 11:
					return new string[] { GameForm.BillName[GameForm.BillIndex] };
				case 18:
					return new string[] {
						GameForm.KirokuName[0] + " " + YEN(GameForm.KirokuSuzi[0]),
						GameForm.KirokuName[1] + " " + YEN(GameForm.KirokuSuzi[1]) };
				case 34:
					if (GameForm.ZyugyoIndex >= 0)
					{
						return new string[] { GameForm.ZyugyoName[GameForm.ZyugyoIndex] };
					}
					if (GameForm.GyouziIndex >= 0)
					{
						return new string[] { GameForm.GyouziName[GameForm.GyouziIndex] };
					}
					if (GameForm.KadaiIndex >= 0)
					{
						// KadaiName is indexed first by task and then by that task's current
						// level.
						return new string[] { GameForm.KadaiName[GameForm.KadaiIndex][GameForm.KadaiLevelNow[GameForm.KadaiIndex]] };
					}
					break;
				case 44:
					if (GameForm.StatusX < GameForm.TClassListMax)
					{
						return new string[] { GameForm.BillName[GameForm.TClassList[GameForm.StatusX]] };
					}
					break;
			}
			// Other screens show only their caption and OK.
			return new string[0];
		}

		public override bool OnTouchEvent(TouchEvent e)
		{
			// タップ (5) だけを覚えておき、次の Update で扱う。
			if (e.type == 5)
			{
				// Only the latest tap before the next Update is kept.
				tapId_ = e.component.id;
				tapValue_ = e.component.value;
			}
			return true;
		}
	}
}
