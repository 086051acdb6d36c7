// Stand-in for the engine's part, which these machines lack: a Windows Forms window that calls the
// game's frame on a timer, shows the drawn frame and hands mouse presses to the game. No more.
namespace bririlin.unity.surface {
	using System;
	using System.Windows.Forms;
	
	public class GameWindow : Form {
		public GameWindow(Canvas canvas, Action frame, Action<int, int> press) {
			Text = "game";
			ClientSize = canvas.graphics_.bitmap_.Size;
			PictureBox box = new PictureBox { Dock = DockStyle.Fill, Image = canvas.graphics_.bitmap_ };
			box.MouseDown += (sender, e) => press(e.X, e.Y);
			Controls.Add(box);
			Timer timer = new Timer { Interval = 33, Enabled = true };
			timer.Tick += (sender, e) => { frame(); box.Invalidate(); };
		}
	}
}
