namespace form {
	using bririlin.unity.ui;
	using bririlin.unity.form;
	using bririlin.unity.surface;
	using bririlin.unity.util;
	
	// The game's base form.
	public abstract class MyFormBase : FormBase {
		public const int TITLE_HEIGHT = 16;
		// Where a window's position array holds its box's top, right, bottom and left.
		public const int WNDRET_BOX_TOP = 6;
		public const int WNDRET_BOX_RIGHT = 7;
		public const int WNDRET_BOX_BOTTOM = 8;
		public const int WNDRET_BOX_LEFT = 9;
		
		public readonly main.AppData apdat_;
		protected readonly FormManager formMan_;
		protected readonly surface.GameView view_;
		protected readonly Canvas canvas_;
		protected readonly Application app_;
		public int wait_;
		public bool untilActiveHide_;
		public int frame_;
		public int loopCounter_;
		// The form's buttons, or its items when it is a menu, and the cursor on them.
		public string[] selectButtons_;
		public int select_;
		
		protected MyFormBase(main.AppData apdat) {
			apdat_ = apdat;
			formMan_ = apdat.formMan_;
			view_ = apdat.view_;
			canvas_ = apdat.canvas_;
			app_ = apdat.app_;
		}
		
		public override void Update() {
			if (wait_ > 0) { wait_ --; }
			if (Active()) { untilActiveHide_ = false; }
			frame_ ++;
			loopCounter_ ++;
		}
		
		public bool Active() { return apdat_.IsTopForm(this); }
		public virtual bool IsMenu() { return false; }
		public bool Jp() { return Language.GetLanguageCode() == "ja-JP"; }
		
		// A font whose pixel size is the spec's first field.
		public Font LF(string spec) { return new Font(int.Parse(spec.Split(',')[0])); }
		
		// Fills <0>, <1> … with the arguments.
		public string LT(string text, params object[] args) {
			for (int i = 0; i < args.Length; ++ i) {
				text = text.Replace("<" + i + ">", args[i].ToString());
			}
			return text;
		}
		
		// Money as the currency setting says: yen with the unit, or dollars at ¥100 = $1.
		public string YEN(string unit, int value) {
			if (GetTouchValue(SubForm.CONFIG_VALUES[SubForm.CONFIG_CURRENCY], 0) == 1) {
				return "$" + value * (unit == "万" ? 10000 : 1) / 100;
			}
			return value + unit + "円";
		}
		
		// The stored value of a setting.
		public int GetTouchValue(int key, int defaultValue) {
			int[] ints = apdat_.save_.ints;
			return key < ints.Length ? ints[key] : defaultValue;
		}
		
		// A touch value that carries a setting's key and the value to store.
		public int Tv(int key, int value) { return 3 << 16 | key << 8 | value & 255; }
		
		public int GetBoxFooterY(int boxBottom) { return boxBottom + 8; }
		
		// This form's items as menu n; each level opens TITLE_HEIGHT right of and below the one before.
		public void DrawMenu(Graphics g, int n) {
			DrawMenu(g, selectButtons_, 81 + TITLE_HEIGHT * n, 60 + TITLE_HEIGHT * n, select_);
		}
		
		// Rows 27 pixels apart above a 3-pixel edge, the cursor's row lit, one touch area per row.
		public void DrawMenu(Graphics g, string[] items, int x, int y, int cursor) {
			for (int i = 0; i != items.Length; ++ i) {
				if (i == cursor) {
					g.SetColor(251, 179, 36);
				} else {
					g.SetColor(254, 233, 191);
				}
				g.FillRect(x, y + 27 * i, 78, 27);
				g.SetColor(60, 40, 11);
				g.DrawString(items[i], x + 8, y + 27 * i + 7);
				surface.GameView.AddTouch(g, 2, x, y + 27 * i, 78, 27, 131072 | i);
			}
			g.SetColor(60, 40, 11);
			g.FillRect(x, y + 27 * items.Length, 78, 3);
		}
	}
}
