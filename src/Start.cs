namespace main {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using bririlin.unity.ui;
	using bririlin.unity.form;
	using bririlin.unity.surface;
	using form;
	
	// Creates the game, opens the forms that its arguments ask for and runs it a frame at a time.
	public class Start {
		public readonly AppData apdat_;
		
		// Name=value sets that GameForm field; a number opens a SubForm of that type on top, and the
		// words after it are its text and then its buttons. With no number the field form opens.
		public Start(string[] args, string saveFile) {
			Canvas canvas = new Canvas(240, 320);
			apdat_ = new AppData(new FormManager(), new surface.GameView(240, 320), canvas, new Application(canvas), saveFile);
			GameForm.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameForm.dat"));
			int type = -1;
			List<string> words = new List<string>();
			foreach (string arg in args) {
				int number;
				if (int.TryParse(arg, out number)) {
					Open(type, words);
					type = number;
					words.Clear();
				} else if (arg.Contains("=")) {
					GameForm.Set(arg);
				} else {
					words.Add(arg);
				}
			}
			Open(type < 0 ? 9 : type, words);
		}
		
		private void Open(int type, List<string> words) {
			if (type < 0) { return; }
			apdat_.formMan_.Open(new SubForm(apdat_, type, words.FirstOrDefault() ?? "", words.Skip(1).ToArray()));
		}
		
		public void Frame() {
			Graphics g = apdat_.canvas_.graphics_;
			apdat_.view_.ClearTouch();
			// The field's own art is missing: a grey ground keeps every colour drawn on it readable.
			g.SetColor(128, 128, 128);
			g.FillRect(0, 0, apdat_.view_.GetGameWidth(), apdat_.view_.GetGameHeight());
			apdat_.formMan_.Run(g);
		}
		
		[STAThread]
		public static void Main(string[] args) {
			Start start = new Start(args, "save.dat");
			System.Windows.Forms.Application.Run(new GameWindow(start.apdat_.canvas_, start.Frame, start.apdat_.view_.Press));
		}
	}
}
