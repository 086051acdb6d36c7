// Stand-in for the maker's framework (bririlin.*), which no registry serves: only the members that
// the game calls, written from its callers. Graphics is a plain renderer over a System.Drawing
// bitmap so a frame can be shown and read back; images are blank because the art is missing.
namespace bririlin.unity.ui {
	using System.Drawing.Drawing2D;
	
	public class Graphics {
		public readonly System.Drawing.Bitmap bitmap_;
		private readonly System.Drawing.Graphics gr_;
		private Font font_ = new Font(12);
		private int color_;
		private int alpha_ = 255;
		private int originX_;
		private int originY_;
		internal bool linearFilter_;
		
		public Graphics(System.Drawing.Bitmap bitmap) {
			bitmap_ = bitmap;
			gr_ = System.Drawing.Graphics.FromImage(bitmap);
		}
		
		public static int GetColorOfRGB(int r, int g, int b) { return r << 16 | g << 8 | b; }
		public void SetColor(int color) { color_ = color; }
		public void SetColor(int r, int g, int b) { color_ = GetColorOfRGB(r, g, b); }
		// Mode 1 blends with the alpha it is given; mode 0 draws plain.
		public void SetRenderMode(int mode, int alpha, int destAlpha) { alpha_ = mode == 1 ? alpha : 255; }
		public Font GetFont(string name) { return font_; }
		
		public void SetOrigin(int x, int y) { originX_ = x; originY_ = y; }
		public int GetOriginX() { return originX_; }
		public int GetOriginY() { return originY_; }
		public void SetClip(int x, int y, int w, int h) { gr_.SetClip(new System.Drawing.Rectangle(x + originX_, y + originY_, w, h)); }
		public void ClearClip() { gr_.ResetClip(); }
		
		private System.Drawing.SolidBrush Brush() {
			return new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(alpha_, color_ >> 16 & 255, color_ >> 8 & 255, color_ & 255));
		}
		public void FillRect(float x, float y, float w, float h) {
			using (System.Drawing.SolidBrush brush = Brush()) {
				gr_.FillRectangle(brush, x + originX_, y + originY_, w, h);
			}
		}
		// The outline covers w + 1 by h + 1 pixels, so a width of 0 draws a vertical line.
		public void DrawRect(float x, float y, float w, float h) {
			FillRect(x, y, w + 1, 1);
			FillRect(x, y + h, w + 1, 1);
			FillRect(x, y, 1, h + 1);
			FillRect(x + w, y, 1, h + 1);
		}
		
		// y is the text's top; anchor 2 centres the text on x, 4 ends it at x, others start it at x.
		public void DrawString(Font font, string text, float x, float y, int anchor = 0) {
			float w = font.StringWidthF(text);
			if (anchor == 2) { x -= w / 2; } else if (anchor == 4) { x -= w; }
			using (System.Drawing.SolidBrush brush = Brush()) {
				gr_.DrawString(text, font.font_, brush, x + originX_, y + originY_, System.Drawing.StringFormat.GenericTypographic);
			}
		}
		public void DrawString(string text, float x, float y, int anchor = 0) { DrawString(font_, text, x, y, anchor); }
		public void DrawString(int value, float x, float y, int anchor = 0) { DrawString(font_, value.ToString(), x, y, anchor); }
		
		public void DrawImage(Image image, int x, int y, int sx, int sy, int w, int h) { DrawScaledImage(image, x, y, w, h, sx, sy, w, h); }
		public void DrawScaledImage(Image image, int x, int y, int w, int h, int sx, int sy, int sw, int sh) {
			gr_.InterpolationMode = linearFilter_ ? InterpolationMode.Bilinear : InterpolationMode.NearestNeighbor;
			gr_.DrawImage(image.bitmap_, new System.Drawing.Rectangle(x + originX_, y + originY_, w, h), sx, sy, sw, sh, System.Drawing.GraphicsUnit.Pixel);
		}
	}
	
	public class Font {
		private static readonly System.Drawing.Graphics measure_ = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1, 1));
		public readonly System.Drawing.Font font_;
		
		public Font(int size) { font_ = new System.Drawing.Font("IPAGothic", size, System.Drawing.GraphicsUnit.Pixel); }
		public float StringWidthF(string text) { return measure_.MeasureString(text, font_, 10000, System.Drawing.StringFormat.GenericTypographic).Width; }
	}
	
	// A blank image of the given size: the game's art is missing.
	public class Image {
		public readonly System.Drawing.Bitmap bitmap_;
		public Image(int width, int height) { bitmap_ = new System.Drawing.Bitmap(width, height); }
	}
	
	public static class TextLayout {
		// Wraps the text into the w-wide box, one line every 16 pixels, in the given colour.
		public static void Draw(Graphics g, string text, int x, int y, int w, int h, int color, int indent, int height) {
			Font font = g.GetFont(null);
			g.SetColor(color);
			string line = "";
			foreach (char c in text) {
				if (line != "" && font.StringWidthF(line + c) > w) {
					g.DrawString(line, x, y);
					y += 16;
					line = "";
				}
				line += c;
			}
			g.DrawString(line, x, y);
		}
	}
	
	public class TouchOption {
		public int[] values_;
		public int[] drag_;
		public int[] margin_;
		public int extendValues_;
		public int flag_;
		
		public static TouchOption Create(params int[] values) { return new TouchOption { values_ = values }; }
		public static TouchOption Drag(params int[] drag) { return new TouchOption { drag_ = drag }; }
		public TouchOption Margin(params int[] margin) { margin_ = margin; return this; }
		public TouchOption ExtendValues(int values) { extendValues_ = values; return this; }
		public TouchOption Flag(int flag) { flag_ = flag; return this; }
	}
}

namespace bririlin.unity.form {
	using System.Collections.Generic;
	using bririlin.unity.ui;
	
	public abstract class FormBase {
		public abstract int GetId();
		public virtual void Update() {}
		public virtual void Draw(Graphics g) {}
	}
	
	// A stack of forms: the last opened is on top; every frame each form updates and draws, bottom first.
	public class FormManager {
		private readonly List<FormBase> forms_ = new List<FormBase>();
		
		public void Open(FormBase form) { forms_.Add(form); }
		public FormBase GetTopForm() { return forms_.Count == 0 ? null : forms_[forms_.Count - 1]; }
		public void Run(Graphics g) {
			foreach (FormBase form in forms_) {
				form.Update();
				form.Draw(g);
			}
		}
	}
}

namespace bririlin.unity.surface {
	using bririlin.unity.ui;
	
	public class Canvas {
		public readonly Graphics graphics_;
		public Canvas(int width, int height) { graphics_ = new Graphics(new System.Drawing.Bitmap(width, height)); }
		// Turns smooth scaling of DrawScaledImage on and off.
		public void SetLinearFilterEnable(bool enable) { graphics_.linearFilter_ = enable; }
	}
	
	public class Application {
		private readonly Canvas canvas_;
		public Application(Canvas canvas) { canvas_ = canvas; }
		// 0 for a portrait window, 1 for a landscape one.
		public int GetOrientation() { return canvas_.graphics_.bitmap_.Width > canvas_.graphics_.bitmap_.Height ? 1 : 0; }
	}
}

namespace bririlin.common.cfg {
	public static class Config {
		// The trial check stays in force: nothing turns it off.
		public static readonly bool TRIAL_VERSION = true;
	}
}

namespace bririlin.unity.util {
	public static class Language {
		public static string GetLanguageCode() { return System.Globalization.CultureInfo.CurrentUICulture.Name; }
	}
}
