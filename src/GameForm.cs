namespace form {
	using System;
	using System.IO;
	using System.Reflection;
	using bririlin.unity.ui;
	
	// The game's state, loaded from GameForm.dat, its images (blank: the art is missing) and the
	// drawing helpers that the forms share.
	public class GameForm {
		public static int CameraX, CameraY, PointerX, PointerY, scale_, VIEW_W, VIEW_H, RefreshMode;
		public static int ModeForm, ModeMenu, MenuListMax, MenuSubY, KeyAnimeT, TimeDay, TownIndex;
		public static int FormX, FormY, StatusX, StatusY, FormPageNow, FormPageMax, ListMax;
		public static int KentikuMax, KentikuMaxKenkyu, ItemMax, ItemDevIndex, ItemDevNow, ItemDevMax, JobMax, SenmonMax;
		public static int TaikaiMax, TaikaiZikkoIndex, TaikaiZikkoTimeDay, MapMaxX, MapMaxY;
		public static int[] List = new int[64];
		public static int[] MenuTime, MenuList, WalkAnime, BillKentiku, KaishaPListMax, KenkyuPoint, KenkyuPointMax;
		public static int[] KentikuEnabled, KentikuFormX, KentikuGraph, KentikuPoint, KentikuPointIndex, KentikuBillMax, KentikuMode;
		public static int[] KentikuHakkenNew, KentikuHakkutuNew, KentikuHiyou, KentikuAisyo, KentikuTimeKenkyu;
		public static int[] KentikuHX, KentikuHY, KentikuZX, KentikuZY;
		public static int[] ItemGraph, ItemHakkenNew, JobHakkenNew, SenmonHakkenNew, TaikaiHakkenNew, TaikaiFace, TaikaiBody;
		public static int[][] MapIndex, MapData, MapTakasa;
		public static short[][] KentikuShort;
		public static string[] MenuName, KentikuName, ItemName, KenkyuName, TaikaiName, MapName;
		public static Image imgMain, imgDataIcon, imgItem, imgNum, imgSeason, imgHuman;
		public static Image[] imgInterface, imgBill;
		
		public static void Load(string path) {
			foreach (string line in File.ReadAllLines(path)) {
				Set(line);
			}
			imgInterface = new Image[]{new Image(240, 220), null, new Image(24, 234), null, null, new Image(64, 48)};
			imgBill = new Image[]{new Image(64, 48), new Image(64, 48), new Image(64, 48)};
			imgMain = new Image(96, 100);
			imgDataIcon = new Image(80, 73);
			imgItem = new Image(52, 13);
			imgNum = new Image(117, 11);
			imgSeason = new Image(128, 128);
			imgHuman = new Image(144, 24);
		}
		
		// Name=value sets that field: arrays are comma-separated, the rows of a 2-D array separated by ';'.
		public static void Set(string setting) {
			int eq = setting.IndexOf('=');
			FieldInfo field = typeof(GameForm).GetField(setting.Substring(0, eq));
			field.SetValue(null, Parse(field.FieldType, setting.Substring(eq + 1)));
		}
		
		private static object Parse(Type type, string text) {
			if (!type.IsArray) { return Convert.ChangeType(text, type); }
			Type element = type.GetElementType();
			string[] parts = text.Split(element.IsArray ? ';' : ',');
			Array array = Array.CreateInstance(element, parts.Length);
			for (int i = 0; i < parts.Length; ++ i) {
				array.SetValue(Parse(element, parts[i]), i);
			}
			return array;
		}
		
		// A w by h window centred on the 240-pixel layout, under its title bar.
		public static void DrawWindow(Graphics g, int w, int h, int style, string title) {
			int x = 120 - w / 2;
			int y = 120 - h / 2;
			g.SetColor(61, 40, 11);
			g.FillRect(x, y, w, h);
			g.SetColor(236, 231, 220);
			g.FillRect(x + 2, y + 18, w - 4, h - 20);
			g.SetColor(242, 241, 239);
			g.DrawString(title, x + 6, y + 3);
		}
		
		public static void DrawBox(Graphics g, int left, int top, int right, int bottom) {
			g.SetColor(215, 222, 234);
			g.FillRect(left, top, right - left, bottom - top);
			g.SetColor(255, 255, 255);
			g.FillRect(left + 1, top + 1, right - left - 2, bottom - top - 2);
		}
		
		// A number in imgNum's 9 by 11 digits, ending at x.
		public static void DrawYen(Graphics g, int x, int y, int value, int style, int scale, int mode) {
			string digits = value.ToString();
			for (int i = 0; i < digits.Length; ++ i) {
				g.DrawImage(imgNum, x - 9 * (digits.Length - i), y, 9 * (digits[i] - '0'), 0, 9, 11);
			}
		}
		
		// A person in animation frame frame.
		public static void DrawHuman(Graphics g, int x, int y, int face, int body, int frame) {
			g.DrawImage(imgHuman, x, y, 16 * frame, 0, 16, 24);
		}
		
		// Building k's sprite, placed by its offsets.
		public static void DrawBillSample(Graphics g, int x, int y, int k) {
			g.DrawImage(imgBill[Math.Max(KentikuGraph[k], 0)], x + KentikuZX[k], y + KentikuZY[k], 0, 0, KentikuHX[k], KentikuHY[k]);
		}
	}
}
