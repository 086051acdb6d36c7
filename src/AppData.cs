namespace main {
	using System;
	using System.IO;
	using bririlin.unity.ui;
	using bririlin.unity.form;
	using bririlin.unity.surface;
	
	public class SaveData {
		public int[] ints = new int[16];
	}
	
	// The shared arrow sprites; a sprite's frames are square and side by side.
	public class ResCom {
		public readonly Image[] seb = {new Image(32, 8)};
		
		public void DrawSeb(Graphics g, int x, int y, int index, int frame) {
			int size = seb[index].bitmap_.Height;
			g.DrawImage(seb[index], x, y, size * frame, 0, size, size);
		}
	}
	
	public class AppData {
		public readonly FormManager formMan_;
		public readonly surface.GameView view_;
		public readonly Canvas canvas_;
		public readonly Application app_;
		public readonly ResCom resCom_ = new ResCom();
		public readonly SaveData save_ = new SaveData();
		// Slot 10 is the game-cleared flag.
		public readonly SaveData sysSave_ = new SaveData();
		private readonly string saveFile_;
		
		public AppData(FormManager formMan, surface.GameView view, Canvas canvas, Application app, string saveFile) {
			formMan_ = formMan;
			view_ = view;
			canvas_ = canvas;
			app_ = app;
			saveFile_ = saveFile;
			if (File.Exists(saveFile)) {
				string[] lines = File.ReadAllLines(saveFile);
				save_.ints = Array.ConvertAll(lines[0].Split(','), int.Parse);
				sysSave_.ints = Array.ConvertAll(lines[1].Split(','), int.Parse);
			}
		}
		
		// Writes both saves' slots, one line each.
		public void Save() {
			File.WriteAllLines(saveFile_, new string[]{string.Join(",", save_.ints), string.Join(",", sysSave_.ints)});
		}
		
		public bool IsTopForm(FormBase form) { return formMan_.GetTopForm() == form; }
		
		// The index-th of count equal parts of from..to, narrowed by margin on each side.
		public int[] GetEvenlyDivisionArea(int from, int to, int count, int index, int margin) {
			return new int[]{from + (to - from) * index / count + margin, from + (to - from) * (index + 1) / count - margin};
		}
		
		public static int ClampMin(int value, int min) { return Math.Max(value, min); }
	}
}
