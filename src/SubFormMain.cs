namespace form {
	using bririlin.unity.ui;
	
	public partial class SubForm : MyFormBase {
		public const int TYPE_TEST = 11;
		public const int TYPE_SAVE_MENU = 12;
		
		// The settings rows; per row its name, the save_ slot that stores it, whether the stored
		// value is the opposite of the choice shown, and its choices.
		public const int CONFIG_BGM = 0;
		public const int CONFIG_SE = 1;
		public const int CONFIG_SPEED = 2;
		public const int CONFIG_QUALITY = 3;
		public const int CONFIG_CURRENCY = 4;
		public const int CONFIG_ORIENTATION = 5;
		public static readonly string[] CONFIG_NAMES = {"BGM音量", "効果音量", "速度", "画質", "通貨表記", "画面回転"};
		public static readonly int[] CONFIG_VALUES = {0, 1, 2, 3, 4, 5};
		public static readonly bool[] CONFIG_VALUE_REVERSE = {false, false, true, true, false, false};
		public static readonly string[][] CONFIG_VALUE_NAMES = {new string[0], new string[0], new string[]{"高速", "通常"}, new string[]{"画質優先", "速度優先"}, new string[]{"円", "ドル"}, new string[]{"自動", "固定"}};
		
		public readonly int type_;
		public readonly string text_;
		public int scrollValue_;
		public int saveState_;
		public bool touchBuildDrag_;
		public int TSubMenuX;
		public int TSubMenuY;
		
		public SubForm(main.AppData apdat, int type, string text, params string[] buttons) : base(apdat) {
			type_ = type;
			text_ = text;
			selectButtons_ = buttons;
		}
		
		public override int GetId() { return 4; }
		public override bool IsMenu() { return type_ == 3 || type_ == 4 || type_ == TYPE_SAVE_MENU; }
		
		public override void Update() {
			base.Update();
			// Type 7 shows its text for a frame, then writes the save and shows its buttons.
			if (type_ == 7 && saveState_ < 2) {
				if (saveState_ ++ == 1) { apdat_.Save(); }
			}
		}
		
		public override void Draw(Graphics g) { _draw(g); }
		
		partial void _draw2(Graphics g);
		partial void _draw3(Graphics g);
		partial void _draw4(Graphics g);
		partial void _draw5(Graphics g);
		partial void _draw6(Graphics g);
		partial void _draw7(Graphics g);
		partial void _draw8(Graphics g);
		partial void _draw9(Graphics g);
	}
}
