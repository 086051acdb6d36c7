/*
 * Draws one frame of a sub-window and, as it draws, registers touch areas through
 * GameView.AddTouch so that hit regions line up with what is visible. The value of type_ chooses
 * the layout: message boxes with choice buttons, menus, a save menu, a test list, or a field
 * screen built from many parts of the shared static GameForm state. The method also writes to that
 * shared state. Cursor and scroll values are kept in step with GameForm, and counters such as
 * MenuTime and KeyAnimeT advance on each call, so open animations and blinking badges move forward
 * with draw calls. Some "new" flags are also promoted when shown. For type 9 the method finishes
 * by calling _draw2 through _draw9 in a fixed order, so whatever those draw lands on top of this
 * frame.
 */
namespace form {
	using bririlin.unity.ui;
	using bririlin.unity.surface;
	using bririlin.unity.form;
	using bririlin.common.cfg;
	public partial class SubForm : MyFormBase {
		/// <summary>
		/// Returns early without drawing or registering touches while the form waits to be hidden
		/// or still has a positive wait_ count.
		/// </summary>
		private void _draw(Graphics g) {
			if (untilActiveHide_ || wait_ > 0) { return; }
			Font font;
			
			// 表示対象か確認
			if (!IsMenu() && !apdat_.IsTopForm(this)) {
				// A non-menu form that is not on top is drawn only when the top form reports id 4
				// and is either a menu or has the same type_. Past the id check the top form is
				// cast to SubForm, so a form reporting id 4 that is not a SubForm makes the cast
				// throw.
				FormBase topForm = formMan_.GetTopForm();
				if (topForm.GetId() != 4) { return; }
				SubForm subForm = (SubForm)topForm;
				if (!subForm.IsMenu() && subForm.type_ != type_) { return; }
			}
			
			// Passing null to GetFont yields the font that is measured below to size the
			// choice-button highlight.
			font = g.GetFont(null);
			// Types 1, 2 and 7 share the message layout: a window, a box, and the text_ laid out
			// in the box.
			if (type_ == 1 || type_ == 7 || type_ == 2) {
				// メッセージ
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);
				TextLayout.Draw(g, text_, 26, 105, 187, 32, Graphics.GetColorOfRGB(6, 6, 6), 6, 34);
				// Type 7 shows its choice buttons only once saveState_ is 2. Types 1 and 2 always
				// show them.
				if (type_ != 7 || saveState_ == 2) {
					// 選択
					float maxWidth = 0;
					// The widest label sets one common highlight width for every button, and 2 px
					// of padding is added after the loop.
					for (int i = 0; i != selectButtons_.Length; ++i) {
						float w = font.StringWidthF(selectButtons_[i]);
						if (maxWidth < w) { maxWidth = w; }
					}
					maxWidth += 2;
					int iw = 65;
					for (int i = 0; i != selectButtons_.Length; ++i) {
						// Buttons are centred on x = 120 with 65 px steps. With two buttons, x =
						// 120 - 65/2 + i*65 gives 88 and 153 (integer division). With three, 120 -
						// 130/2 gives 55, 120 and 185.
						int x = 120 - (selectButtons_.Length - 1) * iw / 2 + i * iw;
						if (i == select_) {
							g.SetColor(Graphics.GetColorOfRGB(254, 255, 71));
							// The highlight behind the selected button is the label width plus 18
							// px, centred on x and starting 9 px left of the label's half width.
							g.FillRect(x - maxWidth / 2 - 5 - 4, 153, maxWidth + 10 + 8, 16);
						}
						g.SetColor(Graphics.GetColorOfRGB(7, 7, 7));
						// Anchor 2 is also used for the centred titles elsewhere in this method,
						// so the label is drawn centred on x.
						g.DrawString(selectButtons_[i], x, 155, 2);
						// A single button registers touch id 2 with no area. With more than one,
						// each button gets its own rectangle, and the button index goes in the low
						// 16 bits of the value 131072 | i (131072 is 2 << 16).
						if (selectButtons_.Length == 1) {
							surface.GameView.AddTouch(2);
						} else {
							surface.GameView.AddTouch(g, 2, (int)(x - maxWidth / 2 - 5), 154, (int)(maxWidth + 10), 14, 131072 | i);
						}
					}
				}
			} else if (type_ == 3) {
				// メニュー
				DrawMenu(g, 0);
			} else if (type_ == 4) {
				// Types 3 and 4 both go through DrawMenu and differ only in the second argument.
				DrawMenu(g, 1);
			} else if (type_ == TYPE_SAVE_MENU) {
				// The save menu covers the whole screen with a 2000 by 2000 touch area centred on
				// the origin, and then draws its three fixed entries at (150, 160). The
				// highlighted entry is taken from GameForm.StatusY rather than select_.
				surface.GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 22);
				string[] items = new string[]{"続きから", "最初から", "削除する"};
				DrawMenu(g, items, 150, 160, GameForm.StatusY);
			} else if (type_ == 0 || type_ == 5 || type_ == 6 || type_ == 8) {
			} else if (type_ == TYPE_TEST) {
				// リスト選択メニュー仮
				GameForm.KeyAnimeT ++;
				// The test list is rebuilt on every frame with the entries 0 to 7, so ListMax is
				// always 8 here.
				GameForm.ListMax = 0;
				for (int i = 0; i != 8; ++ i) {
					GameForm.List[GameForm.ListMax ++] = i;
				}
				// The window title shows FormX + 1, so a FormX of 0 reads as 1.
				GameForm.DrawWindow(g, 220, 170, 10, "ダイアログ " + (GameForm.FormX + 1));
				if (Active()) {
					// The two arrows are registered only while the form is active. frame_ % 20 / 5
					// steps through 0, 1, 2, 3, which pushes the left arrow outward to the left
					// and the right arrow outward to the right, giving a pulsing effect.
					surface.GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT);
					surface.GameView.AddTouch(g, 1, 203 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
				}
				
				GameForm.DrawBox(g, 17, 85, 219, 195);
				// 選択カーソル
				g.SetColor(159, 189, 255);
				// The cursor bar sits in the visible row StatusY, at 106 + TITLE_HEIGHT * row -
				// 13.
				g.FillRect(24, 106 + TITLE_HEIGHT * GameForm.StatusY - 13, 189, 14);
				
				// カーソルとスクロールの位置同期
				if (GameForm.StatusY != select_ - scrollValue_ || GameForm.FormY != scrollValue_) {
					// GameForm.FormY is the first visible row and StatusY is the row inside the
					// window. select_ is kept as the absolute index StatusY + scroll, so a StatusY
					// of 2 with a FormY of 3 gives a select_ of 5.
					scrollValue_ = GameForm.FormY;
					select_ = GameForm.StatusY + scrollValue_;
				}
				
				g.SetColor(30, 30, 30);
				// Six rows are shown starting at FormY. Rows past ListMax are neither drawn nor
				// registered for touch.
				for (int j = 0; j < 6; ++ j) {
					if (GameForm.FormY + j < GameForm.ListMax) {
						g.DrawString("リスト " + GameForm.List[GameForm.FormY + j], 28, 106 + TITLE_HEIGHT * j - 12);
						// Each row's touch value carries the absolute index scrollValue_ + j in
						// its low 16 bits, and the touch area extends 20 px on two of its sides.
						surface.GameView.AddTouch(g, 10, 24, 106 + TITLE_HEIGHT * j - 13 - 2, 189, TITLE_HEIGHT, 131072 | scrollValue_ + j, TouchOption.Create(TITLE_HEIGHT).Margin(20, 20, 0, 0));
					}
				}
				
				// The scrollbar touch area receives the item count, the six visible rows and the
				// row touch prefix, and registers under the value 262144 (4 << 16).
				surface.GameView.AddTouch(g, 12, 219, 86, 3, 107, 262144, TouchOption.Create(new int[]{GameForm.ListMax, 6, 131072}));
			} else if (type_ == 9) {
				// フィールド
				int oldOriginX = g.GetOriginX();
				// The origin is saved and reset to (0, 0) so that the field overlay is drawn in
				// screen coordinates. It is restored after the side menu and again after the
				// catalogue and map blocks.
				int oldOriginY = g.GetOriginY();
				g.SetOrigin(0, 0);
				// TSubMenuX and TSubMenuY are cleared on each frame. They are set again only while
				// the side menu is open, and ModeForm 2 uses them to place its submenu.
				TSubMenuX = 0;
				TSubMenuY = 0;
				if (GameForm.ModeMenu != 0) {
					// MenuTime[0] counts up to 3 and then stays there. Widths below are multiplied
					// by MenuTime[0] / 3, so the menu opens over three frames at one third, two
					// thirds and full width.
					GameForm.MenuTime[0]++;
					if (GameForm.MenuTime[0] > 3) { GameForm.MenuTime[0] = 3; }
					
					int px = 8;
					int py = 30;
					// SC is a percentage scale: a 60 px source width becomes 60 * 130 / 100 = 78
					// px, and the first frame of the opening shows 78 * 1 / 3 = 26 px.
					int SC = 130;
					// Linear filtering is switched off while the scaled interface pieces are
					// drawn, and is restored from the saved setting once the menu items are done.
					canvas_.SetLinearFilterEnable(false);
					surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
					g.DrawImage(GameForm.imgInterface[2], 0, 25, 0, 0, 19 * SC / 100, 180 * SC / 100);
					// The menu background is built from pieces 27 px apart. The first row uses its
					// own top piece, the last row adds a 3 px bottom edge below itself, and the
					// middle rows repeat one piece.
					for (int i = 0; i != GameForm.MenuListMax; ++ i) {
						if (i == 0) {
							g.DrawScaledImage(GameForm.imgInterface[0], px, py + 27 * i, 60 * SC / 100 * GameForm.MenuTime[0] / 3, 24 * SC / 100, 174, 65, 66 * GameForm.MenuTime[0] / 3, 24);
						} else if (i == GameForm.MenuListMax - 1) {
							g.DrawScaledImage(GameForm.imgInterface[0], px, py + 27 * i + 2, 60 * SC / 100 * GameForm.MenuTime[0] / 3, 22 * SC / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 22);
							g.DrawScaledImage(GameForm.imgInterface[0], px, py + (27 * i + 27) + 2, 60 * SC / 100 * GameForm.MenuTime[0] / 3, 3 * SC / 100, 174, 116, 66 * GameForm.MenuTime[0] / 3, 3);
						} else {
							g.DrawScaledImage(GameForm.imgInterface[0], px, py + 27 * i + 2, 60 * SC / 100 * GameForm.MenuTime[0] / 3, 21 * SC / 100, 174, 67, 66 * GameForm.MenuTime[0] / 3, 21);
						}
					}
					// The submenu anchor sits 2 px to the right of the full-width strip (8 + 78 +
					// 2 = 90) and level with the highlighted row MenuSubY.
					TSubMenuX = px + 60 * SC / 100 + 2;
					TSubMenuY = py + 27 * GameForm.MenuSubY;
					g.DrawScaledImage(GameForm.imgInterface[0], px, py + 27 * GameForm.MenuSubY + 2, 60 * SC / 100, 21 * SC / 100, 174, 92, 66, 21);
					
					for (int i = 0; i != GameForm.MenuListMax; ++ i) {
						// Each entry registers its index in the low 16 bits of 786432 | i (786432
						// is 12 << 16). Its icon is cut from imgMain at TITLE_HEIGHT times the
						// MenuList value.
						surface.GameView.AddTouch(g, 8, px, py + 27 * i + 2, 60 * SC / 100, 21 * SC / 100, 786432 | i);
						g.DrawScaledImage(GameForm.imgMain, px + 4, py + 5 + 27 * i + 1, TITLE_HEIGHT * SC / 100, TITLE_HEIGHT * SC / 100, TITLE_HEIGHT * GameForm.MenuList[i], 31, TITLE_HEIGHT, TITLE_HEIGHT);
						if (GameForm.MenuSubY == i) {
							g.SetColor(251, 179, 36);
						} else {
							g.SetColor(254, 233, 191);
						}
						// The label is drawn twice, first 1 px lower in the shadow colour and then
						// in the main colour. The highlighted row swaps both colours.
						g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], px + 5 + 23 - 18 + 6 + 13 + 8, py - 25 + 42 + 1 + 27 * i + 1 - 12 + 4);
						if (GameForm.MenuSubY == i) {
							g.SetColor(242, 241, 239);
						} else {
							g.SetColor(60, 40, 11);
						}
						g.DrawString(LF("11,+14,,2"), GameForm.MenuName[GameForm.MenuList[i]], px + 5 + 23 - 18 + 6 + 13 + 8, py - 25 + 42 + 1 + 27 * i - 12 + 4);
						
						// For MenuList values 0 to 3 while ModeForm is 0, a blinking badge appears
						// if any counted "new" flag is 1 or 2. The badge frame alternates between
						// source x 0 and 23 every 15 KeyAnimeT ticks.
						if (GameForm.MenuList[i] == 0 && GameForm.ModeForm == 0) {
							int c = 0;
							for (int k = 0; k < GameForm.KentikuMax; k ++) {
								if (GameForm.KentikuHakkenNew[k] > 0 && GameForm.KentikuHakkenNew[k] <= 2) {c ++;}
							}
							if (c > 0) {
								g.DrawImage(GameForm.imgMain, 0, py + 11 + 27 * i - 8, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						// Entry 1 counts two flag arrays together, KentikuHakkutuNew and
						// TaikaiHakkenNew. A single flagged element in either one shows the badge.
						if (GameForm.MenuList[i] == 1 && GameForm.ModeForm == 0) {
							int c = 0;
							for (int k = 0; k < GameForm.KentikuMax; k ++) {
								if (GameForm.KentikuHakkutuNew[k] > 0 && GameForm.KentikuHakkutuNew[k] <= 2) {c ++;}
							}
							for (int k = 0; k < GameForm.TaikaiMax; k ++) {
								if (GameForm.TaikaiHakkenNew[k] > 0 && GameForm.TaikaiHakkenNew[k] <= 2) {c ++;}
							}
							if (c > 0) {
								g.DrawImage(GameForm.imgMain, 0, py + 11 + 27 * i - 8, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						if (GameForm.MenuList[i] == 2 && GameForm.ModeForm == 0) {
							int c = 0;
							for (int k = 0; k < GameForm.ItemMax; k ++) {
								if (GameForm.ItemHakkenNew[k] > 0 && GameForm.ItemHakkenNew[k] <= 2) {c ++;}
							}
							if (c > 0) {
								g.DrawImage(GameForm.imgMain, 0, py + 11 + 27 * i - 8, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
						// Entry 3 likewise sums flags from JobHakkenNew and SenmonHakkenNew before
						// deciding on the badge.
						if (GameForm.MenuList[i] == 3 && GameForm.ModeForm == 0) {
							int c = 0;
							for (int k = 0; k < GameForm.JobMax; k ++) {
								if (GameForm.JobHakkenNew[k] > 0 && GameForm.JobHakkenNew[k] <= 2) {c ++;}
							}
							for (int k = 0; k < GameForm.SenmonMax; k ++) {
								if (GameForm.SenmonHakkenNew[k] > 0 && GameForm.SenmonHakkenNew[k] <= 2) {c ++;}
							}
							if (c > 0) {
								g.DrawImage(GameForm.imgMain, 0, py + 11 + 27 * i - 8, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
						}
					}
					// Filtering goes back on only when save slot 3 holds 1. Any other value leaves
					// it off.
					canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
					if (GameForm.ModeForm == 0) {
						// The last item with research time above 0 is the one shown.
						int c = -1;
						for (int k = 0; k < GameForm.KentikuMax; k ++) {
							if (GameForm.KentikuTimeKenkyu[k] > 0) {c = k;}
						}
						// The status panels on the right are anchored to the right edge: px =
						// width - 240 - side width + 78. With a width of 240 and no side area this
						// gives px = 78.
						if (c >= 0) {
							px = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							py = 65;
							g.DrawScaledImage(GameForm.imgInterface[0], px + 9, py, 151, 20, 0, 199, 160, 20);
							g.DrawImage(GameForm.imgDataIcon, px - 78 + 84 + 9, py + 3, 54, 59, 13, 14);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), LT(GameForm.KentikuName[c]), px - 78 + 105 + 9, py + 4);
							// The percentage uses integer division, so a research time of 30
							// against a maximum of 120 shows 25%, and a time of 1 against 120
							// shows 0%.
							g.DrawString(LF("11,,+1"), (GameForm.KentikuTimeKenkyu[c] * 100 / GameForm.KentikuMaxKenkyu) + "%", px + 160 - 8, py + 4, 4);
						}
						// The item-development panel sits 27 px below the research panel (py - 51
						// + 51 + 27). It appears only while ItemDevNow is positive.
						if (GameForm.ItemDevNow > 0) {
							px = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							py = 65;
							g.DrawScaledImage(GameForm.imgInterface[0], px + 9, py - 51 + 51 + 27, 151, 20, 0, 199, 160, 20);
							g.DrawImage(GameForm.imgItem, px - 78 + 84 + 9, py - 51 + 54 + 1 + 27, 13 * GameForm.ItemGraph[GameForm.ItemDevIndex], 0, 13, 13);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), GameForm.ItemName[GameForm.ItemDevIndex], px - 78 + 105 + 9, py - 51 + 52 + 15 + 27 - 12);
							g.DrawString(LF("11,,+1"), (GameForm.ItemDevNow * 100 / GameForm.ItemDevMax) + "%", px + 160 - 8, py - 51 + 52 + 15 + 27 - 12, 4);
						}
						{
							px = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							// The four counters form a 2 by 2 grid. k % 2 picks the column, 76 px
							// apart, and k / 2 picks the row, 24 px apart.
							py = view_.GetGameHeight() - 240 + 173 + 21 - 6;
							g.DrawImage(GameForm.imgInterface[0], px, py, 0, 120, 159, 49);
							
							for (int k = 0; k < 4; ++ k) {
								g.DrawImage(GameForm.imgDataIcon, px + 6 + 76 * (k % 2), py + 4 + 24 * (k / 2), TITLE_HEIGHT * k, 17, TITLE_HEIGHT, 15);
								// Each bar is 67 px at full value. A KenkyuPoint of 30 against a
								// maximum of 60 gives a width of 33. The grey bar is drawn first
								// and the filled part is drawn over it.
								int width = GameForm.KenkyuPoint[k] * 67 / GameForm.KenkyuPointMax[k];
								g.DrawImage(GameForm.imgInterface[0], px + 7 + 76 * (k % 2), py + 4 + 24 * (k / 2) + 15, 37, 91, 67, 3);
								g.DrawImage(GameForm.imgInterface[0], px + 7 + 76 * (k % 2), py + 4 + 24 * (k / 2) + 15, 37, 95, width, 3);
								g.SetColor(30, 30, 30);
								g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[k], px + 25 + 76 * (k % 2), py + 17 + 24 * (k / 2) - 12);
								GameForm.DrawYen(g, px + 74 + 76 * (k % 2), py + 17 + 24 * (k / 2) - 11, GameForm.KenkyuPoint[k], 0, 1, 1);
							}
						}
						// A running event shows its portrait and its remaining time. When
						// TaikaiZikkoTimeDay equals TimeDay the counter reads 1, because the + 1
						// counts the current week.
						if (GameForm.TaikaiZikkoIndex >= 0) {
							px = view_.GetGameWidth() - 240 - view_.GetSideSoftWidth() + 78;
							py = view_.GetGameHeight() - 240 + 164;
							GameForm.DrawHuman(g, px + 136, py - 26, GameForm.TaikaiFace[GameForm.TaikaiZikkoIndex], GameForm.TaikaiBody[GameForm.TaikaiZikkoIndex], 6);
							g.DrawImage(GameForm.imgInterface[0], px, py, 0, 199, 160, 20);
							g.SetColor(30, 30, 30);
							g.DrawString(LF("11,,+1"), LT(GameForm.TaikaiName[GameForm.TaikaiZikkoIndex]), px + 8, py + TITLE_HEIGHT - 12);
							g.DrawString(LF("11,,+1"), LT("あと<0>週", GameForm.TaikaiZikkoTimeDay - GameForm.TimeDay + 1), px + 160 - 8, py + TITLE_HEIGHT - 12, 4);
						}
						{
							px = 8;
							py = 27;
							// The cursor arrow beside the side menu bobs by 1 px every 6 KeyAnimeT
							// ticks and follows MenuSubY.
							g.DrawImage(GameForm.imgMain, px + 3 + 40 + GameForm.KeyAnimeT / 6 % 2 + 13 + TITLE_HEIGHT, py + 11 + 27 * GameForm.MenuSubY, 66, 0, TITLE_HEIGHT, 11);
						}
					}
				}
				g.SetOrigin(oldOriginX, oldOriginY);
				if (GameForm.ModeForm == 1) {
					int spsx = 48;
					int spsy = 29;
					int spw = 64;
					int sph = 48;
					// The catalogue grows in with its own counter, MenuTime[1], which also caps at
					// 3.
					GameForm.MenuTime[1]++;
					if (GameForm.MenuTime[1] > 3) { GameForm.MenuTime[1] = 3; }
					// The list holds only entries whose KentikuEnabled is at least 3 and whose
					// KentikuFormX matches the current tab FormX. It is rebuilt on every frame.
					GameForm.ListMax = 0;
					for (int j = 0; j < GameForm.KentikuMax; j ++) {
						if (GameForm.KentikuEnabled[j] >= 3 && GameForm.KentikuFormX[j] == GameForm.FormX) {
							GameForm.List[GameForm.ListMax ++] = j;
						}
					}
					GameForm.FormPageMax = 0;
					if (GameForm.ListMax > 6) {
						// Six cells are visible and each page step moves one row of two. With 9
						// entries, FormPageMax = (9 - 6) / 2 + 9 % 2 = 2. With 8 entries it is 1,
						// and with 6 or fewer it stays 0.
						GameForm.FormPageMax = (GameForm.ListMax - 6) / 2 + GameForm.ListMax % 2;
					}
					for (int j = 0; j < 6; j ++) {
						int kx = 180;
						// Cell j is laid out as column j % 2 and row j / 2. It is highlighted when
						// it equals StatusY * 2 + StatusX, and the other cells get a pale fill.
						if (j == GameForm.StatusY * 2 + GameForm.StatusX) {
							g.DrawImage(GameForm.imgInterface[5], spsx + 3 + (spw + 5) * (j % 2) + 2, spsy - 24 + 46 + 1 + (sph + 4) * (j / 2) + 2, 0, 0, 64, 48);
						} else {
							g.SetColor(Graphics.GetColorOfRGB(247, 247, 247));
							// The pale fill is drawn in render mode 1 and the mode is reset to (0,
							// 255, 0) right after it, so later drawing is not affected.
							g.SetRenderMode(1, kx, 255 - kx);
							g.FillRect(spsx + 3 + (spw + 5) * (j % 2), spsy - 24 + 46 + 1 + (sph + 4) * (j / 2), (spw + 4) * GameForm.MenuTime[1] / 3, (sph + 3) * GameForm.MenuTime[1] / 3);
							g.SetRenderMode(0, 255, 0);
						}
						g.SetColor(215, 222, 234);
						g.DrawRect(spsx + 2 + (spw + 5) * (j % 2), spsy - 24 + 46 + (sph + 4) * (j / 2), (spw + 5) * GameForm.MenuTime[1] / 3, (sph + 4) * GameForm.MenuTime[1] / 3);
						g.SetColor(248, 249, 251);
						if (j/2 < 2) {
							g.DrawRect(spsx + 3 + (spw + 5) * (j % 2), spsy - 24 + 47 + (sph + 4) * (j / 2), (spw + 3) * GameForm.MenuTime[1] / 3, (sph + 2) * GameForm.MenuTime[1] / 3);
						} else {
							g.DrawRect(spsx + 3 + (spw + 5) * (j % 2), spsy - 24 + 47 + (sph + 4) * (j / 2), (spw + 3) * GameForm.MenuTime[1] / 3, (sph + 3) * GameForm.MenuTime[1] / 3);
						}
						g.SetColor(248, 249, 251);
						g.DrawRect(spsx + 4 + (spw + 5) * (j % 2), spsy - 24 + 48 + (sph + 4) * (j / 2), (spw + 1) * GameForm.MenuTime[1] / 3, (sph + 1) * GameForm.MenuTime[1] / 3);
						// A cell shows an entry only when the absolute index FormPageNow * 2 + j
						// is inside the list. Otherwise it still registers a touch area but draws
						// nothing.
						if (GameForm.ListMax > GameForm.FormPageNow * 2 + j) {
							surface.GameView.AddTouch(g, 10, spsx + 5 + (spw + 5) * (j % 2) - 1, spsy - 24 + 49 + (sph + 4) * (j / 2) - 1, spw + 2, sph + 2, 131072 | scrollValue_ * 2 + j, TouchOption.Create(TITLE_HEIGHT).Margin(0, 0, 0, 0));
							// Drawing is clipped to the cell, whose clip size also grows with
							// MenuTime[1]. The clip is cleared after the badges.
							g.SetClip(spsx + 5 + (spw + 5) * (j % 2), spsy - 24 + 49 + (sph + 4) * (j / 2), spw * GameForm.MenuTime[1] / 3, sph * GameForm.MenuTime[1] / 3);
							// KentikuGraph chooses the drawing. A value of 0 or more draws the
							// bill image, except when KentikuPoint is 28, in which case the image
							// comes from the graph of KentikuPointIndex[3] with an overlay. The
							// values -1, -2, -3, -5, -6, -7 and -14 call DrawBillSample. The value
							// -12 cuts from imgSeason at the offsets in KentikuShort. Any other
							// value shows only the name.
							if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] >= 0) {
								if (GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + j]] == 28) {
									g.DrawImage(GameForm.imgBill[GameForm.KentikuGraph[GameForm.KentikuPointIndex[3]]], spsx + 7 + (spw + 5) * (j % 2), spsy - 24 + 49 + (sph + 4) * (j / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + j]], 0, 0, GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + j]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + j]]);
									g.DrawImage(GameForm.imgMain, spsx + 5 + (spw + 5) * (j % 2) + 8, spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 15 + 3, 1, 62, 43, 21);
								} else {
									GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
								}
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -1) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -2) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -3) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -5) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -6) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -7) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -12) {
								g.DrawImage(GameForm.imgSeason, spsx + 7 + (spw + 5) * (j % 2), spsy - 24 + 49 + (sph + 4) * (j / 2) + 48 - 2 - GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + j]], (int)GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + j]][0], (int)GameForm.KentikuShort[GameForm.List[GameForm.FormPageNow * 2 + j]][1], GameForm.KentikuHX[GameForm.List[GameForm.FormPageNow * 2 + j]], GameForm.KentikuHY[GameForm.List[GameForm.FormPageNow * 2 + j]]);
							} else if (GameForm.KentikuGraph[GameForm.List[GameForm.FormPageNow * 2 + j]] == -14) {
								GameForm.DrawBillSample(g, spsx + 5 + (spw + 5) * (j % 2) + 2 - GameForm.KentikuZX[GameForm.List[GameForm.FormPageNow * 2 + j]], spsy - 24 + 49 + (sph + 4) * (j / 2) + 12 + 8 - GameForm.KentikuZY[GameForm.List[GameForm.FormPageNow * 2 + j]] - 4, GameForm.List[GameForm.FormPageNow * 2 + j]);
							} else {
								g.SetColor(21, 26, 59);
								g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + j]], spsx + 7 + (spw + 5) * (j % 2) + 30, 48 + (sph + 4) * (j / 2) + 36 - 12, 2);
							}
							
							// A negative KentikuBillMax hides the count. Otherwise the number
							// shown is KentikuBillMax minus the KaishaPListMax of the entry's
							// point, so 5 minus 2 shows 3.
							if (GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + j]] >= 0) {
								int u = GameForm.KentikuBillMax[GameForm.List[GameForm.FormPageNow * 2 + j]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + j]]];
								g.DrawImage(GameForm.imgNum, spsx + 7 + (spw + 5) * (j % 2) + 59 - 4 - 20, spsy - 24 + 49 + (sph + 4) * (j / 2) + 5 + 34 - 2, 108, 0, 9, 11);
								GameForm.DrawYen(g, spsx + 7 + (spw + 5) * (j % 2) + 59, spsy - 24 + 49 + (sph + 4) * (j / 2) + 5 + 34 - 2, u, 0, 1, 0);
							}
							// The blinking badge also appears when KentikuMode is from 2 to 5 and
							// the entry's point has a KaishaPListMax of 0.
							if (GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + j]] >= 2 && GameForm.KentikuMode[GameForm.List[GameForm.FormPageNow * 2 + j]] <= 5 && GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormPageNow * 2 + j]]] == 0) {
								g.DrawImage(GameForm.imgMain, spsx + (spw + 5) * (j % 2) + 6 + 2, spsy + 26 + (sph + 4) * (j / 2), 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
							if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + j]] > 0 && GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + j]] <= 2) {
								// Drawing changes state here: a flag of 1 is promoted to 2 the
								// first time its cell is shown. A value of 2 still counts as new
								// for every badge in this method, so the badge stays visible.
								if (GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + j]] == 1) { GameForm.KentikuHakkenNew[GameForm.List[GameForm.FormPageNow * 2 + j]] = 2; }
								g.DrawImage(GameForm.imgMain, spsx + (spw + 5) * (j % 2) + 6 + 2, spsy + 26 + (sph + 4) * (j / 2), 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
							}
							g.ClearClip();
						} else {
							surface.GameView.AddTouch(g, 10, spsx + 5 + (spw + 5) * (j % 2), spsy - 24 + 49 + (sph + 4) * (j / 2), spw, sph, 131072 | scrollValue_ * 2 + j, TouchOption.Create().Margin(0, 0, 0, 0));
						}
					}
					g.SetColor(193, 208, 236);
					g.DrawRect(spsx - 2, spsy - 1, 153, 183);
					g.SetColor(89, 97, 116);
					// The outer frame scales with MenuTime[0], the side-menu counter, while the
					// cells scale with MenuTime[1].
					g.DrawRect(spsx - 1, spsy + 22, ((spw * 2)+19+1+3) * GameForm.MenuTime[0] / 3, ((sph+4)*3+24-22+1) * GameForm.MenuTime[0] / 3);
					g.SetColor(215, 222, 234);
					g.DrawRect(spsx + 1, spsy + 1 + 1, ((spw * 2)+18-2+3) * GameForm.MenuTime[0] / 3, ((sph+4)*3+24-2) * GameForm.MenuTime[0] / 3 - 1);
					g.SetColor(215, 222, 234);
					g.DrawRect(spsx, spsy + 1, ((spw * 2)+18+3) * GameForm.MenuTime[0] / 3, ((sph+4)*3+24) * GameForm.MenuTime[0] / 3 - 1);
					
					g.SetColor(215, 222, 234);
					g.FillRect(spsx + ((spw * 2)+13), spsy - 24 + 46 + 1, 7, sph*3+13-1);
					g.SetColor(66, 75, 95);
					g.FillRect(spsx - 2, spsy + 181, 154, 3);
					g.DrawImage(GameForm.imgInterface[0], spsx - 1, spsy, 0, 65, 51, 23);
					g.DrawImage(GameForm.imgInterface[0], spsx - 1 + 50, spsy, 51, 65, 53, 23);
					g.DrawImage(GameForm.imgInterface[0], spsx - 1 + 99, spsy, 51, 65, 53, 23);
					g.DrawImage(GameForm.imgInterface[0], spsx - 1 + 2, spsy + 1, 51, 66, 49, 20);
					// The active tab image is placed 49 px per tab according to FormX.
					g.DrawImage(GameForm.imgInterface[0], spsx + 1 + 49 * GameForm.FormX, spsy + 1, 2, 66, 49, 20);
					
					for (int j = 0; j < 3; ++ j) {
						// The three tab touch areas carry the tab index in the low 16 bits of 5 <<
						// 16 | j.
						surface.GameView.AddTouch(g, 3, spsx + 1 + 49 * j, spsy + 1, 49, 20, 5 << 16 | j, TouchOption.Create().Margin(2, 2, 30, 0));
					}
					g.SetColor(61, 40, 11);
					if (GameForm.FormX == 0) {g.SetColor(242, 241, 239);}
					g.DrawString(LF("11,,+1"), "環境", spsx + 13, spsy - 24 + 41 - 12);
					g.SetColor(61, 40, 11);
					// Each tab label gets a badge when any entry in that tab (matching
					// KentikuFormX) has a "new" flag of 1 or 2. c2 is reset to 0 before each tab
					// is counted.
					int c2 = 0;
					for (int k = 0; k < GameForm.KentikuMax; k ++) {
						if (GameForm.KentikuHakkenNew[k] > 0 && GameForm.KentikuHakkenNew[k] <= 2 && GameForm.KentikuFormX[k] == 0) {c2 ++;}
					}
					if (c2 > 0) {
						g.DrawImage(GameForm.imgMain, spsx + 13 - 14, spsy - 24 + 41 - 25, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					if (GameForm.FormX == 1) {g.SetColor(242, 241, 239);}
					g.DrawString(LF("11,-2,+1"), "産業A", spsx + 13 + 48, spsy - 24 + 41 - 12);
					c2 = 0;
					for (int k = 0; k < GameForm.KentikuMax; k ++) {
						if (GameForm.KentikuHakkenNew[k] > 0 && GameForm.KentikuHakkenNew[k] <= 2 && GameForm.KentikuFormX[k] == 1) {c2 ++;}
					}
					if (c2 > 0) {
						g.DrawImage(GameForm.imgMain, spsx + 13 + 48 - 14, spsy - 24 + 41 - 25, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					g.SetColor(61, 40, 11);
					if (GameForm.FormX == 2) {g.SetColor(242, 241, 239);}
					g.DrawString(LF("11,-2,+1"), "産業B", spsx + 13 + 96, spsy - 24 + 41 - 12);
					c2 = 0;
					for (int k = 0; k < GameForm.KentikuMax; k ++) {
						if (GameForm.KentikuHakkenNew[k] > 0 && GameForm.KentikuHakkenNew[k] <= 2 && GameForm.KentikuFormX[k] == 2) {c2 ++;}
					}
					if (c2 > 0) {
						g.DrawImage(GameForm.imgMain, spsx + 13 + 96 - 14, spsy - 24 + 41 - 25, 23 * (GameForm.KeyAnimeT / 15 % 2), 49, 23, 12);
					}
					// The page arrows pulse by loopCounter_ % 20 / 5, and their touch areas get
					// wide margins so they are easier to hit.
					surface.GameView.AddTouch(g, 18, spsx - 1 - loopCounter_ % 20 / 5, spsy + 11, apdat_.resCom_.seb[0], 3, TITLE_HEIGHT, TouchOption.Create().Margin(20, 5, 20, 5));
					surface.GameView.AddTouch(g, 18, spsx - 1 + 147 + loopCounter_ % 20 / 5, spsy + 11, apdat_.resCom_.seb[0], 1, 18, TouchOption.Create().Margin(5, 20, 20, 5));
					
					oldOriginX = g.GetOriginX();
					oldOriginY = g.GetOriginY();
					g.SetOrigin(0, 0);
					// The footer is drawn in screen coordinates, and its height grows with
					// MenuTime[1] through 7, 14 and 21 px.
					g.DrawScaledImage(GameForm.imgInterface[0], view_.GetSideSoftWidth(), view_.GetGameHeight() - 21, main.AppData.ClampMin(view_.GetGameWidth(), 240 + view_.GetSideSoftWidth() * 2) - view_.GetSideSoftWidth() * 2, 21 * GameForm.MenuTime[1] / 3, 0, 25, 240, 21 * GameForm.MenuTime[1] / 3);
					g.SetColor(30, 30, 30);
					// Details appear only when the cursor cell holds an entry, at index
					// FormPageNow * 2 + StatusY * 2 + StatusX.
					if (GameForm.ListMax > GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX) {
						// A KentikuAisyo of 5 or less picks a 15 px icon at source x 1 + 15 *
						// value, and the name is shifted right to make room. Larger values show
						// the name alone.
						if (GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] <= 5) {
							g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 6 + 21, view_.GetGameHeight() - 17 + 13 - 12);
							g.DrawImage(GameForm.imgMain, view_.GetSideSoftWidth() + 8, view_.GetGameHeight() - 4 - 14 + 1, 1 + 15 * GameForm.KentikuAisyo[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], 84, 15, 15);
						} else {
							g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]], view_.GetSideSoftWidth() + 8 + 4, view_.GetGameHeight() - 17 + 13 - 12);
						}
						if (GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]] > 0) {
							// The cost is shown right-aligned and only when it is positive.
							g.DrawString(YEN("万", GameForm.KentikuHiyou[GameForm.List[GameForm.FormPageNow * 2 + GameForm.StatusY * 2 + GameForm.StatusX]]), view_.GetGameWidth() - view_.GetSideSoftWidth() - 8 - 4, view_.GetGameHeight() - 17 + 13 - 12, 4);
						}
					}
					g.SetOrigin(oldOriginX, oldOriginY);
					
					g.SetColor(83, 69, 26);
					g.FillRect(spsx + ((spw * 2)+13) + 2, spsy - 24 + 46 + 1, 5, sph*3+13-1);
					
					// The catalogue keeps select_ as the absolute slot (two per page row) whenever
					// the cursor slot or the page differs.
					if (GameForm.StatusY * 2 + GameForm.StatusX != select_ - scrollValue_ * 2 || GameForm.FormPageNow != scrollValue_) {
						// For example, a StatusY of 1, a StatusX of 1 and a FormPageNow of 2 give
						// select_ = 2 + 4 + 1 = 7.
						scrollValue_ = GameForm.FormPageNow;
						select_ = GameForm.StatusY * 2 + scrollValue_ * 2 + GameForm.StatusX;
					}
					// The catalogue scrollbar receives FormPageMax + 3 with three visible rows,
					// matching the three rows of cells.
					surface.GameView.AddTouch(g, 14, spsx + ((spw * 2)+13) + 2, spsy - 24 + 46 + 1, 5, sph*3+13, 262144, TouchOption.Create(new int[]{GameForm.FormPageMax + 3, 3, 131072}).Flag(2));
					
					// The pointer sits over the cursor cell and sways through 0, 1 and 2 px every
					// 5 KeyAnimeT ticks.
					g.DrawImage(GameForm.imgMain, spsx - 64 + 122 + (spw + 5) * GameForm.StatusX + GameForm.KeyAnimeT / 5 % 3, spsy - 24 + 80 + (sph + 4) * GameForm.StatusY, 66, 0, TITLE_HEIGHT, 11);
				} else if (GameForm.ModeForm == 2) {
					string[] menu = new string[]{"セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了"};
					// The five-entry submenu is 3 + 5 * 27 = 138 px tall. If it would run past the
					// bottom it is moved up, so on a 240 px screen TSubMenuY is at most 102.
					if (TSubMenuY + (3 + menu.Length * 27) > view_.GetGameHeight()) {TSubMenuY = view_.GetGameHeight() - (3 + menu.Length * 27);}
					DrawMenu(g, menu, TSubMenuX, TSubMenuY, GameForm.StatusY);
				} else if (GameForm.ModeForm == 3) {
					GameForm.DrawWindow(g, 210, 217, 0, "設定変更");
					GameForm.DrawBox(g, 21, 38, 219, 188);
					int[] pos = new int[]{43, 225, 213, 15, 200, 200, 39, 221, 188, 19};
					// pos is read only through the WNDRET_BOX_ constants. The first row starts 11
					// px inside the box's left and top.
					int x = pos[WNDRET_BOX_LEFT] + 11;
					int y = pos[WNDRET_BOX_TOP] + 11;
					int iw = 24;
					int valueX = x + 65;
					int valueXE = pos[WNDRET_BOX_RIGHT] - 15;
					for (int i = 0; i < 6; ++ i) {
						// Row 4 is skipped unless the language code is en-US or ja-JP. Because
						// continue also skips the y step at the end, the following rows move up to
						// close the gap.
						if (bririlin.unity.util.Language.GetLanguageCode() != "en-US" && bririlin.unity.util.Language.GetLanguageCode() != "ja-JP" && i == 4) {
							continue;
						}
						// The highlight width depends on the row: 54 px for the two volume rows,
						// 48 for currency and orientation, and 36 otherwise. When Jp() is false
						// the highlight is a fixed 56 px.
						int length = 36;
						if (i == CONFIG_BGM || i == CONFIG_SE) {
							length = 36 + 18;
						} else if (i == CONFIG_CURRENCY || i == CONFIG_ORIENTATION) {
							length = 48;
						}
						if (select_ == i) {
							g.SetColor(159, 189, 255);
							if (Jp()) {
								g.FillRect(x - 1, y - 1, length + 2, 14);
							} else {
								g.FillRect(x - 1, y - 1, 56, 14);
							}
						}
						int valueX2 = x + 30;
						// The label touch area starts 120 px left of the row, so touches on the
						// left margin still select it.
						surface.GameView.AddTouch(g, 6, -120, y - 6, 120 + valueX2, iw, 131072 | i);
						g.SetColor(30, 30, 30);
						g.DrawString(CONFIG_NAMES[i], x, y);
						int value = GetTouchValue(CONFIG_VALUES[i], 0);
						// For reversed settings the stored 0 and 1 are swapped before display and
						// swapped back when writing, so the options keep their visual order.
						if (CONFIG_VALUE_REVERSE[i]) {
							value = (value + 1) % 2;
						}
						// Each volume row has three touch areas: a left step, a right step, and a
						// draggable slider between valueX + 25 and valueXE - 25. The slider writes
						// straight to CONFIG_VALUES[i].
						if (i == CONFIG_BGM || i == CONFIG_SE) {
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString(value, valueX - 12, y, 4);
							surface.GameView.AddTouch(g, 21, valueX2, y - 6, valueX - valueX2 + 20, iw, 131072 | i, TouchOption.Create().ExtendValues(0x10010));
							surface.GameView.AddTouch(g, 20, valueXE - 20, y - 6, 240, iw, 131072 | i, TouchOption.Create().ExtendValues(0x10012));
							surface.GameView.AddTouch(g, 19, valueX + 25, y - 6, valueXE - valueX - 50, iw, CONFIG_VALUES[i], TouchOption.Drag(g.GetOriginX() + valueX + 25, g.GetOriginY(), valueXE - valueX - 50, 0, 6, 0).Flag(4).ExtendValues(131072 | i));
						} else {
							for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; ++ j) {
								// Each option gets an area between valueX and valueXE. Its label
								// and highlight are centred on the midpoint of area[0] and
								// area[1].
								int[] area = apdat_.GetEvenlyDivisionArea(valueX, valueXE, 2, j, 2);
								bool valueSelect = false;
								// Orientation option 0 is lit when the stored value is -1. Option
								// 1 is lit for every other value.
								if (i == CONFIG_ORIENTATION) {
									if (j == 0 && value == -1) {valueSelect = true;}
									if (j == 1 && value != -1) {valueSelect = true;}
								} else if (value == j) {
									valueSelect = true;
								}
								if (valueSelect) {
									g.SetColor(159, 189, 255);
									g.FillRect(area[0] + (area[1] - area[0]) / 2 - 26 - 1, y - 1, 54, 14);
								}
								g.SetColor(30, 30, 30);
								// Speed choice 0 is greyed out and sets 0 while system save slot
								// 10 is 0.
								if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[10] == 0) {
									g.SetColor(128, 128, 128);
								}
								// In the trial version, orientation option 0 is greyed out, and
								// the setting code below maps it to the current orientation
								// instead of -1.
								if (i == CONFIG_ORIENTATION && Config.TRIAL_VERSION && j == 0) {
									g.SetColor(128, 128, 128);
								}
								g.DrawString(CONFIG_VALUE_NAMES[i][j], area[0] + (area[1] - area[0]) / 2, y, 2);
								int setting;
								if (i == CONFIG_ORIENTATION) {
									if (j == 0) {
										setting = -1;
									} else {
										setting = app_.GetOrientation();
									}
									if (i == CONFIG_ORIENTATION && j == 0 && Config.TRIAL_VERSION) {
										setting = app_.GetOrientation();
									}
								} else {
									setting = j;
									if (CONFIG_VALUE_REVERSE[i]) {
										setting = (setting + 1) % 2;
									}
									if (i == CONFIG_SPEED && j == 0 && apdat_.sysSave_.ints[10] == 0) {
										setting = 0;
									}
								}
								// The first option's touch area starts at the label's right edge
								// (valueX2). Later options extend 240 px to the right of their
								// area.
								if (j == 0) {
									surface.GameView.AddTouch(g, 6, valueX2, y - 6, area[1] + 2 - valueX2, iw, Tv(CONFIG_VALUES[i], setting), TouchOption.Create().ExtendValues(131072 | i));
								} else {
									surface.GameView.AddTouch(g, 6, area[0] - 2, y - 6, 240, iw, Tv(CONFIG_VALUES[i], setting), TouchOption.Create().ExtendValues(131072 | i));
								}
							}
							// The option arrows pulse outward with loopCounter_, in the same way
							// as the page arrows.
							apdat_.resCom_.DrawSeb(g, valueX - 7 - loopCounter_ % 20 / 5, y + 4, 0, 3);
							apdat_.resCom_.DrawSeb(g, valueXE + loopCounter_ % 20 / 5, y + 4, 0, 1);
						}
						y += iw;
					}
					// The help text below the box follows the highlighted row select_. Rows with
					// no branch here show no help.
					y = GetBoxFooterY(pos[WNDRET_BOX_BOTTOM]);
					if (select_ == CONFIG_QUALITY) {
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("速度優先にすると一部の演出や", pos[WNDRET_BOX_LEFT] + 15, y, 17);
						g.DrawString("表示が削除されます", pos[WNDRET_BOX_LEFT] + 15, y + 18, 17);
					} else if (select_ == CONFIG_SPEED) {
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("ゲームの動作速度を変更します", pos[WNDRET_BOX_LEFT] + 15, y, 17);
						g.SetColor(Graphics.GetColorOfRGB(200, 0, 0));
						g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", pos[WNDRET_BOX_LEFT] + 15, y + 18);
					} else if (select_ == CONFIG_BGM || select_ == CONFIG_SE) {
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("ゲーム中のボリュームを", pos[WNDRET_BOX_LEFT] + 15, y, 17);
						g.DrawString("設定します", pos[WNDRET_BOX_LEFT] + 15, y + 18, 17);
					} else if (select_ == CONFIG_CURRENCY) {
						g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("お金の表記を変更できます", pos[WNDRET_BOX_LEFT] + 15, y, 17);
						g.DrawString("\\100 = $1というレートです", pos[WNDRET_BOX_LEFT] + 15, y + 18, 17);
					} else if (select_ == CONFIG_ORIENTATION) {
						if (Config.TRIAL_VERSION) {
							g.SetColor(Graphics.GetColorOfRGB(255, 30, 30));
							g.DrawString("横画面モードは", pos[WNDRET_BOX_LEFT] + 15, y, 17);
							g.DrawString("正式版でご利用頂けます!!", pos[WNDRET_BOX_LEFT] + 15, y + 18, 17);
						} else {
							g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
							g.DrawString("本体の向きに合わせて", pos[WNDRET_BOX_LEFT] + 15, y, 17);
							g.DrawString("画面を回転するか設定します", pos[WNDRET_BOX_LEFT] + 15, y + 18, 17);
						}
					}
				}
				
				int sideSoft = view_.GetSideSoftWidth();
				int gameWidth = view_.GetGameWidth();
				// subScale stretches the 240 px legend layout across the width inside the side
				// areas. A width of 360 with no side areas gives 1.5, and 320 with side areas of
				// 40 gives 1.0.
				float subScale = (gameWidth - sideSoft * 2) / 240f;
				
				// 全体マップ
				if (GameForm.ModeForm == 4) {
					// The whole-map view draws in screen coordinates and restores the origin at
					// the end of its block.
					oldOriginX = g.GetOriginX();
					oldOriginY = g.GetOriginY();
					g.SetOrigin(0, 0);
					// While CheckFirstTouch(17) is true, the drag area covers the whole screen
					// with flag 40. Otherwise it covers only the map view and the 23 px below it.
					if (view_.CheckFirstTouch(17)) {
						surface.GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, TouchOption.Drag(1, 1).Flag(40));
					} else {
						surface.GameView.AddTouch(g, 17, 0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0, TouchOption.Drag(1, 1));
					}
					
					GameForm.RefreshMode = 0;
					// mapX centres the isometric diamond. With MapMaxX and MapMaxY both 64 and a
					// width of 240, mapX = 120 + 256 - 256 - 2 = 118.
					int mapX = gameWidth / 2 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2;
					int mapY = view_.GetGameHeight() / 2 - 60;
					if (GameForm.RefreshMode == 0) {
						g.SetColor(6, 150, 255);
						g.FillRect(0, 22, gameWidth, view_.GetGameHeight() - 40 - 22);
						g.SetColor(161, 211, 238);
						g.FillRect(8, 30, gameWidth - TITLE_HEIGHT, view_.GetGameHeight() - 30 - 48);
						g.SetClip(10, 32, gameWidth - 20, view_.GetGameHeight() - 50);
						// The sky gradient is drawn in 2 px strips. On a 240 px screen there are
						// (240 - 82) / 2 = 79 strips, running from fromRGB at strip 0 toward
						// toRGB.
						for (int i = 0; i < (view_.GetGameHeight() - 82) / 2; ++ i) {
							int[] fromRGB = new int[]{48, 162, 224};
							int[] toRGB = new int[]{197, 231, 250};
							g.SetColor(fromRGB[0] + (toRGB[0] - fromRGB[0]) * i / ((view_.GetGameHeight() - 82) / 2), fromRGB[1] + (toRGB[1] - fromRGB[1]) * i / ((view_.GetGameHeight() - 82) / 2), fromRGB[2] + (toRGB[2] - fromRGB[2]) * i / ((view_.GetGameHeight() - 82) / 2));
							g.FillRect(10, 32 + i * 2, gameWidth - 20, 2);
						}
						g.ClearClip();
						
						for (int y = 0; y < GameForm.MapMaxY; ++ y) {
							for (int x = 0; x < GameForm.MapMaxX; ++ x) {
								// A border of two cells on every side of the map is not drawn.
								if (x >= 2 && y >= 2 && x < GameForm.MapMaxX - 2 && y < GameForm.MapMaxY - 2) {
									// Height is quantised by integer division: a MapTakasa of 45
									// gives 45 / 20 * 2 = 4 px of lift.
									int height = GameForm.MapTakasa[x][y] / 20 * 2;//高さを取得
									if (GameForm.MapIndex[x][y] == 0) {
										// Each cell goes to screen x = mapX - 4 + 4x - 4y and y =
										// mapY + 2x + 2y - height. Moving one step in x goes right
										// and down, and one step in y goes left and down. Every
										// cell type uses the same 10 by 9 icon size.
										g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 1, 32, 10, 9);
									} else if (GameForm.MapIndex[x][y] == 1) {
										g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 34, 32, 10, 9);
									} else if (GameForm.MapIndex[x][y] == 2) {
										g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 23, 32, 10, 9);
									} else if (GameForm.MapIndex[x][y] == 3) {
										// For cell type 3, the icon comes from the KentikuMode of
										// the entry reached through MapData and BillKentiku. Modes
										// 5, 1 and 3 have their own icons and every other mode
										// shares one.
										if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x][y]]] == 5) {
											g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 12, 32, 10, 9);
										} else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x][y]]] == 1) {
											g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 67, 32, 10, 9);
										} else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[x][y]]] == 3) {
											g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 45, 32, 10, 9);
										} else {
											g.DrawImage(GameForm.imgDataIcon, mapX - 4 + x * 4 - y * 4, mapY + x * 2 + y * 2 - height - 1, 56, 32, 10, 9);
										}
									}
								}
							}
						}
						GameForm.RefreshMode = 1;
					}
					{
						for (int i = 0; i < 20; ++i) {
							int[] fromRGB = new int[]{170, 226, 240};
							int[] toRGB = new int[]{244, 253, 255};
							g.SetColor(fromRGB[0] + (toRGB[0] - fromRGB[0]) * i / 20, fromRGB[1] + (toRGB[1] - fromRGB[1]) * i / 20, fromRGB[2] + (toRGB[2] - fromRGB[2]) * i / 20);
							g.FillRect(0, view_.GetGameHeight() - 40 + i * 2, gameWidth, 2);
						}
						g.SetColor(204, 238, 246);
						g.FillRect(0, view_.GetGameHeight() - 40, gameWidth, 1);
						g.SetColor(159, 231, 230);
						g.FillRect(sideSoft, view_.GetGameHeight() - 38, gameWidth - sideSoft * 2, 35);
						g.SetColor(207, 240, 218);
						g.FillRect(sideSoft + 1, view_.GetGameHeight() - 37, gameWidth - sideSoft * 2 - 2, 33);
						g.SetColor(238, 252, 189);
						g.FillRect(sideSoft + 2, view_.GetGameHeight() - 36, gameWidth - sideSoft * 2 - 4, 31);
						// The legend has six swatches in 3 columns and 2 rows: a black 9 px square
						// with a 7 px colour inside. When Jp() is false they shift 4 px left.
						for (int i = 0; i < 6; ++ i) {
							g.SetColor(0, 0, 0);
							g.FillRect((47 + 52 * (i % 3)) * subScale + sideSoft + (!Jp() ? -4 : 0), view_.GetGameHeight() - 240 + 180 + 27 + TITLE_HEIGHT * (i / 3), 9, 9);
							if (i == 0) {g.SetColor(191, 191, 191);}
							if (i == 1) {g.SetColor(255, 255, 0);}
							if (i == 2) {g.SetColor(255, 0, 255);}
							if (i == 3) {g.SetColor(36, 219, 0);}
							if (i == 4) {g.SetColor(108, 175, 255);}
							if (i == 5) {g.SetColor(240, 98, 20);}
							g.FillRect((47 + 52 * (i % 3) + 1) * subScale + sideSoft + (!Jp() ? -4 : 0), view_.GetGameHeight() - 240 + 180 + 27 + TITLE_HEIGHT * (i / 3) + 1, 7, 7);
						}
						// The title is drawn twice, 1 px apart, to give a shadow.
						string nm = LT(GameForm.MapName[GameForm.TownIndex]) + " " + LT("全体マップ");
						g.SetColor(157, 128, 95);
						g.DrawString(nm, gameWidth / 2, mapY - 24 + 1, 2);
						g.SetColor(240, 240, 240);
						g.DrawString(nm, gameWidth / 2, mapY - 24, 2);
						g.SetColor(5, 103, 255);
						g.DrawString(LF("11,,+1"), "道路", 60 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - TITLE_HEIGHT - 12);
						g.DrawString(LF("11,,+1"), "森林", 60 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - 12);
						g.DrawString(LF("11,,+1"), "住宅 ", 112 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - TITLE_HEIGHT - 12);
						g.DrawString(LF("11,,+1"), "湖 ", 112 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - 12);
						g.DrawString(LF("11,,+1"), "ｵﾌｨｽ", 164 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - TITLE_HEIGHT - 12);
						g.DrawString(LF("11,,+1"), "会社", 164 * subScale + sideSoft + (!Jp() ? -5 : 0), view_.GetGameHeight() - 7 - 12);
						g.SetColor(113, 124, 255);
						// The view rectangle turns reddish while touchBuildDrag_ is set.
						if (touchBuildDrag_) {
							g.SetColor(255, 124, 113);
						}
						// Camera coordinates are shown at 1/7 scale. Assuming scale_ is 100, a 240
						// px wide view is drawn 240 * 100 / 100 / 7 = 34 px wide.
						g.DrawRect(mapX + GameForm.CameraX / 7, mapY + GameForm.CameraY / 7, gameWidth * 100 / GameForm.scale_ / 7, view_.GetGameHeight() * 100 / GameForm.scale_ / 7);
						// Two zero-thickness rectangles, 4 px long, form the cross at the pointer
						// position, scaled by the same 1/7.
						g.DrawRect(mapX + GameForm.PointerX / 7, mapY + GameForm.PointerY / 7 - 2, 0, 4);
						g.DrawRect(mapX + GameForm.PointerX / 7 - 2, mapY + GameForm.PointerY / 7, 4, 0);
						// The two legend figures walk through the WalkAnime frames chosen by
						// KeyAnimeT / 6 % 4.
						GameForm.DrawHuman(g, (int)(9 * subScale + sideSoft), view_.GetGameHeight() - 34, 0, 0, 3 + GameForm.WalkAnime[(GameForm.KeyAnimeT / 6 % 4)]);
						GameForm.DrawHuman(g, (int)(216 * subScale + sideSoft), view_.GetGameHeight() - 34, 30, 22, 6 + GameForm.WalkAnime[(GameForm.KeyAnimeT / 6 % 4)]);
						g.SetOrigin(oldOriginX, oldOriginY);
					}
				}
				
				// The remaining field layers are drawn after this method's content and in this
				// order, so each call paints over the ones before it.
				_draw2(g);
				_draw3(g);
				_draw4(g);
				_draw5(g);
				_draw6(g);
				_draw7(g);
				_draw8(g);
				_draw9(g);
			}
		}
	}
}
