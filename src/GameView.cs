namespace surface {
	using System.Collections.Generic;
	using bririlin.unity.ui;
	
	// The game's screen: its size, and the touch areas that this frame's draw registered.
	public class GameView {
		// A touch area; one with no area (w_ < 0) takes a press anywhere.
		public class Touch {
			public int id_;
			public int x_;
			public int y_;
			public int w_;
			public int h_;
			public int value_;
			public TouchOption option_;
		}
		
		private static GameView view_;
		public readonly List<Touch> touches_ = new List<Touch>();
		private readonly List<int> pressed_ = new List<int>();
		private readonly int width_;
		private readonly int height_;
		
		public GameView(int width, int height) {
			width_ = width;
			height_ = height;
			view_ = this;
		}
		
		public int GetGameWidth() { return width_; }
		public int GetGameHeight() { return height_; }
		// The portrait screen has no soft-key strips at its sides.
		public int GetSideSoftWidth() { return 0; }
		
		public static void AddTouch(int id, int value = 0, TouchOption option = null) {
			view_.touches_.Add(new Touch { id_ = id, w_ = -1, h_ = -1, value_ = value, option_ = option });
		}
		// The area is offset by the graphics origin.
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option = null) {
			view_.touches_.Add(new Touch { id_ = id, x_ = x + g.GetOriginX(), y_ = y + g.GetOriginY(), w_ = w, h_ = h, value_ = value, option_ = option });
		}
		// The area of one of the image's frames, which are square.
		public static void AddTouch(Graphics g, int id, int x, int y, Image image, int frame, int value, TouchOption option = null) {
			AddTouch(g, id, x, y, image.bitmap_.Height, image.bitmap_.Height, value, option);
		}
		
		public void ClearTouch() { touches_.Clear(); }
		
		public void Press(int x, int y) {
			foreach (Touch touch in touches_) {
				if (touch.w_ < 0 || x >= touch.x_ && y >= touch.y_ && x < touch.x_ + touch.w_ && y < touch.y_ + touch.h_) {
					pressed_.Add(touch.id_);
				}
			}
		}
		
		// True until a press has landed on a touch area of that id.
		public bool CheckFirstTouch(int id) { return !pressed_.Contains(id); }
	}
}
