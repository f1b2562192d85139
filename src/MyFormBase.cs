using System.Collections.Generic;
using System.Globalization;
using kairo.unity.ui;
using kairo.unity.surface;

namespace form
{
	/// <summary>
	/// フォームの基底クラス。フォームはひとつのスタックに積まれ、一番上のフォームだけが Update、Draw
	/// とタッチを受け取る。Update が false を返したフォームは終わりで、スタックから降ろされて Finish
	/// が呼ばれ、その下のフォームが Resume を受ける。
	/// </summary>
	public class MyFormBase
	{
		/// <summary>フォームのスタック。最後の要素が一番上。</summary>
		private static readonly List<MyFormBase> forms_ = new List<MyFormBase>();

		protected GameView view_ = GameView.GetInstance();
		protected Canvas canvas_ = Canvas.GetInstance();
		/// <summary>フォームの状態番号。</summary>
		protected int state_;
		/// <summary>答えを待っているダイアログ。無いときは null。</summary>
		protected Dialog dialog_;
		/// <summary>状態ごとのソフトキー (左, 右) の AppData.softLabels_ の番号。null の状態は表示を変えない。</summary>
		protected int[][] softLabels_ = new int[1][];
		/// <summary>いま表示するソフトキーの文字 (左, 右, 3つ目, 4つ目)。null は表示なし。</summary>
		public string[] softLabelText_ = new string[4];

		/// <summary>一番上のフォーム (タッチはここの OnTouchEvent に渡す)。無いときは null。</summary>
		public static MyFormBase Top
		{
			get { return forms_.Count > 0 ? forms_[forms_.Count - 1] : null; }
		}

		/// <summary>スタックを空にする (始まりはゲーム画面だけを積む)。</summary>
		public static void Clear()
		{
			forms_.Clear();
		}

		/// <summary>フォームを一番上に積む。積んだフォームはそのまま続くので true を返す。</summary>
		public static bool Push(MyFormBase form)
		{
			forms_.Add(form);
			return true;
		}

		/// <summary>
		/// 一番上のフォームを 1 フレーム進める。Update が false を返したらそのフォームを降ろして
		/// Finish を呼び、新しく一番上になったフォームの Resume を呼ぶ。フォームが残っていれば true。
		/// </summary>
		public static bool UpdateTop()
		{
			MyFormBase form = Top;
			if (form == null)
			{
				return false;
			}
			if (!form.Update())
			{
				// Update の中で別のフォームが積まれていることがあるので、降ろすのはこのフォーム自身。
				forms_.Remove(form);
				form.Finish();
				if (Top != null)
				{
					Top.Resume();
				}
			}
			return forms_.Count > 0;
		}

		/// <summary>一番上のフォームを描く。</summary>
		public static void DrawTop(Graphics g)
		{
			MyFormBase form = Top;
			if (form != null)
			{
				form.Draw(g);
			}
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>上のフォームが終わって、このフォームがまた一番上になった。</summary>
		public virtual bool Resume()
		{
			return true;
		}

		/// <summary>このフォームがスタックから降ろされた。</summary>
		public virtual bool Finish()
		{
			return true;
		}

		public virtual int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public virtual void SetTouchValue(int type, int value)
		{
		}

		public virtual bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}

		/// <summary>このフレームのソフトキーを決め直す: いったん全部消し、続く SetSoftLabel で入れる。</summary>
		public void SoftKeyChange()
		{
			for (int i = 0; i < softLabelText_.Length; i++)
			{
				softLabelText_[i] = null;
			}
		}

		public void SetSoftLabel(string a, string b, string c, string d)
		{
			softLabelText_[0] = a;
			softLabelText_[1] = b;
			softLabelText_[2] = c;
			softLabelText_[3] = d;
		}

		/// <summary>表示する文字。日本語の文がそのままキーで、訳の表は持たない。</summary>
		public static string LT(string key)
		{
			return key;
		}

		/// <summary>&lt;0&gt;, &lt;1&gt;… をタブで区切った args の順に埋める。例: LT("&lt;0&gt;年&lt;1&gt;組", "1\t3") は "1年3組"。</summary>
		public static string LT(string key, string args)
		{
			string[] values = args.Split('\t');
			string text = key;
			for (int i = 0; i < values.Length; i++)
			{
				text = text.Replace("<" + i + ">", values[i]);
			}
			return text;
		}

		public static string LT(string key, long value)
		{
			return key.Replace("<0>", value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// お金の文字。DrawYen と同じく頭に￥、3 桁ごとに区切る。例: 1234567 は "￥1,234,567"、
		/// -5000 は "-￥5,000"。「円」は付けない。
		/// </summary>
		public static string YEN(long value)
		{
			return (value < 0 ? "-￥" : "￥") + GameForm.Unit(System.Math.Abs(value), true);
		}

		/// <summary>GameForm.Rndm に渡す (MyFormBase.Rndm として呼ばれるため)。</summary>
		public static int Rndm(int n)
		{
			return GameForm.Rndm(n);
		}

		/// <summary>会話を出す。TMode は会話を読み終えたあとの GameForm.ModeForm。</summary>
		public static void AddKaiwa(string text, int TMode)
		{
			AddKaiwa(text, TMode, 0, 0, 0, null, -1, 0);
		}

		/// <summary>
		/// 会話を出す。'/' でページを、'|' で行を区切る。話し手 TName の顔 TFace・体 TBody をポーズ TPose
		/// で描く (TFace が -1 なら話し手は出ない)。TSub1, TSub2 は呼び出し元が渡すだけでここでは使わない。
		/// 会話は一番上に積まれて OK で閉じるまで出ていて、閉じると GameForm.ModeForm が TMode になる
		/// (それまでは 0 にしておくので、ゲーム画面が会話より先に他の画面を出すことはない)。
		/// </summary>
		public static void AddKaiwa(string text, int TMode, int TSub1, int TPose, int TSub2, string TName, int TFace, int TBody)
		{
			SubForm kaiwa = SubForm.MakeDialog(text);
			kaiwa.kaiwaMode_ = TMode;
			kaiwa.kaiwaPose_ = TPose;
			kaiwa.kaiwaName_ = TName;
			kaiwa.kaiwaFace_ = TFace;
			kaiwa.kaiwaBody_ = TBody;
			GameForm.ModeForm = 0;
			Push(kaiwa);
		}
	}
}
