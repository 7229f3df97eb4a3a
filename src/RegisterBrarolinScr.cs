/*
 * Runs a sign-up screen on a vertically scrollable page: a close button back to the login screen,
 * a language selector, username, password and confirm fields, and a sign-up button. Each frame
 * Update eases the scroll offset cmY toward the target cmtoY and passes it to the fields.
 * UpdateKey turns pointer clicks, drags and releases into actions. Paint draws the page shifted up
 * by cmY, so every hit test subtracts cmY to match. Buttons act on release only if the pointer
 * stayed on them, and Show and a language change both rebuild the fields.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace MelveLor
{
	public class RegisterBrarolinScr : MyScreen
	{
		/// <summary>
		/// Creates the shared instance on first call; InitTF hands this static instance to every
		/// field, so the screen is reached through here.
		/// </summary>
		public static RegisterBrarolinScr gI()
		{
			if (RegisterBrarolinScr.me == null)
			{
				RegisterBrarolinScr.me = new RegisterBrarolinScr();
			}
			return RegisterBrarolinScr.me;
		}

		/// <summary>
		/// Restores x, y, w and h from the values SetSize stored.
		/// </summary>
		public void InitPosition()
		{
			this.w = this.sizeW;
			this.h = this.sizeH;
			this.x = this.posX;
			this.y = this.posY;
		}

		/// <summary>
		/// Clears the local validation flags so that Paint draws this message instead of a field
		/// error.
		/// </summary>
		public void ShowMesseage(string ss)
		{
			this.isShowMesseageSV = true;
			this.isErrorUserName = false;
			this.isErrorPass = false;
			this.isInCorrectPass = false;
			this.messeageShow = ss;
			base.Show();
		}

		public RegisterBrarolinScr()
		{
			// InitCountry must run first, since the default country is read from entry 0 of the
			// list it builds.
			this.InitCountry();
			this.curNameCountry = this.listCountry[0].countryName;
			this.curCodeContry = this.listCountry[0].countryCode;
			this.x = 0;
			this.y = 0;
			this.w = CanvasBraroLin.w;
			this.h = CanvasBraroLin.h;
			this.wlogo = 200;
			this.hlogo = 200;
			this.SetSize(this.x, this.y, this.w, this.h);
		}

		public void SetSize(int x, int y, int w, int h)
		{
			this.posX = x;
			this.posY = y;
			this.sizeW = w;
			this.sizeH = h;
			// Resizing also jumps the scroll back to the top.
			this.cmY = this.cmtoY = 0f;
			// The page is 500 tall, so cmYLim is how far it can scroll: a 400 high screen gives
			// 100, and a screen 500 or taller gives 0.
			this.cmYLim = ((500 - h > 0) ? (500 - h) : 0);
		}

		public override void Show()
		{
			this.isShowMesseageSV = false;
			this.isErrorUserName = false;
			this.isErrorPass = false;
			this.isInCorrectPass = false;
			this.SetSize(0, 0, CanvasBraroLin.w, CanvasBraroLin.h);
			// Builds new fields, so text typed on an earlier visit is not carried over.
			this.InitTF();
			base.Show();
		}

		private void InitTF()
		{
			this.isShowMesseageSV = false;
			this.isErrorUserName = false;
			this.isErrorPass = false;
			this.isInCorrectPass = false;
			// Labels come from the current language, which is why ActionLang calls this again
			// after a language change. The fields are stacked 80 apart below the logo: with hlogo
			// 200 they sit at y 300, 380 and 460.
			this.tfUser = new TField(MyLanguage.currentLang.username, RegisterBrarolinScr.me, null);
			this.tfUser.setFocus(false);
			this.tfUser.showSubTextField = true;
			this.tfUser.autoScaleScreen = true;
			this.tfUser.setIputType(ipKeyboard.TEXT);
			this.tfUser.setMaxTextLenght(50);
			this.tfUser.x = this.x + 60;
			this.tfUser.width = this.w - 200;
			this.tfUser.y = this.y + 100 + this.hlogo;
			this.tfUser.height = 30;
			this.tfPass = new TField(MyLanguage.currentLang.password, RegisterBrarolinScr.me, null);
			this.tfPass.setFocus(false);
			this.tfPass.showSubTextField = true;
			this.tfPass.autoScaleScreen = true;
			this.tfPass.setIputType(ipKeyboard.PASS);
			this.tfPass.setMaxTextLenght(50);
			this.tfPass.x = this.x + 60;
			this.tfPass.width = this.w - 200;
			this.tfPass.y = this.y + 180 + this.hlogo;
			this.tfPass.height = 30;
			this.tfConfirmPass = new TField(MyLanguage.currentLang.confirm, RegisterBrarolinScr.me, null);
			this.tfConfirmPass.setFocus(false);
			this.tfConfirmPass.showSubTextField = true;
			this.tfConfirmPass.autoScaleScreen = true;
			this.tfConfirmPass.setIputType(ipKeyboard.PASS);
			this.tfConfirmPass.setMaxTextLenght(50);
			this.tfConfirmPass.x = this.x + 60;
			this.tfConfirmPass.width = this.w - 200;
			this.tfConfirmPass.y = this.y + 260 + this.hlogo;
			this.tfConfirmPass.height = 30;
			this.tfEmail = new TField("", RegisterBrarolinScr.me, null);
			this.tfEmail.setFocus(false);
			this.tfEmail.showSubTextField = true;
			this.tfEmail.autoScaleScreen = true;
			this.tfEmail.setIputType(ipKeyboard.TEXT);
			this.tfEmail.setMaxTextLenght(50);
		}

		public override void Update()
		{
			this.moveCamera();
			// Copies the scroll offset, truncated to an integer, into each field before it
			// updates.
			this.tfUser.cmY = (int)this.cmY;
			this.tfPass.cmY = (int)this.cmY;
			this.tfConfirmPass.cmY = (int)this.cmY;
			this.tfUser.Update();
			this.tfPass.Update();
			this.tfConfirmPass.Update();
		}

		public override void UpdateKey()
		{
			// Hit tests run in priority order: close, language box, sign-up button, then anywhere
			// on the screen, which starts a drag.
			if (CanvasBraroLin.isPointerClick)
			{
				if (CanvasBraroLin.IsPoint(this.x + 20, this.y + 20 - this.cmY, 60, 60))
				{
					CanvasBraroLin.isPointerClick = false;
					LoginBrarolinScr.gI().Show();
				}
				else if (CanvasBraroLin.IsPoint(this.x + this.w - 20 - 140, 10 - this.cmY, 140, 40))
				{
					CanvasBraroLin.isPointerClick = false;
					this.isLanguages = true;
					// indexLang 1 marks the box as pressed; it acts on release only if still 1.
					this.indexLang = 1;
				}
				else if (CanvasBraroLin.IsPoint(this.x + this.w / 2 - ResGame.imgButton.w / 2, this.y + 390 + this.hlogo - ResGame.imgButton.h / 2 - this.cmY, ResGame.imgButton.w, ResGame.imgButton.h))
				{
					CanvasBraroLin.isPointerClick = false;
					this.isRegister = true;
					this.indexSignUp = 1;
				}
				else if (CanvasBraroLin.IsPoint(this.x, this.y, this.w, this.h))
				{
					this.isTrans = true;
					CanvasBraroLin.isPointerClick = false;
					CanvasBraroLin.pxL = CanvasBraroLin.px;
					CanvasBraroLin.pyL = CanvasBraroLin.py;
				}
			}
			// Moving the held pointer off the box cancels the press, so releasing there does
			// nothing.
			if (this.isLanguages && CanvasBraroLin.isPointerDown && !CanvasBraroLin.IsPoint(this.x + this.w - 20 - 140, 10 - this.cmY, 140, 40))
			{
				this.indexLang = 0;
			}
			if (this.isLanguages && CanvasBraroLin.isPointerRelease)
			{
				this.isLanguages = false;
				CanvasBraroLin.isPointerRelease = false;
				if (this.indexLang == 1)
				{
					this.indexLang = 0;
					Out.Log("show select languages");
					// The picker opens only when a language list exists, and the box stays hidden
					// until ActionLang runs.
					if (MyLanguage.sLang != null)
					{
						SelectLanguagesPopup.StartSelect(new RegisterBrarolinScr.ActionLang());
						this.isPaintLang = false;
					}
				}
			}
			// As with the language box, dragging off the sign-up button cancels the press.
			if (this.isRegister && CanvasBraroLin.isPointerDown && !CanvasBraroLin.IsPoint(this.x + this.w / 2 - ResGame.imgButton.w / 2, this.y + 390 + this.hlogo - ResGame.imgButton.h / 2 - this.cmY, ResGame.imgButton.w, ResGame.imgButton.h))
			{
				this.indexSignUp = 0;
			}
			if (this.isRegister && CanvasBraroLin.isPointerRelease)
			{
				CanvasBraroLin.isPointerRelease = false;
				this.isRegister = false;
				if (this.indexSignUp == 1)
				{
					this.indexSignUp = 0;
					this.isInCorrectPass = false;
					this.isErrorUserName = false;
					this.isErrorPass = false;
					// Checks stop at the first failure, so at most one error flag is set: username
					// trimmed to 3 to 20 characters and accepted by ResGame.CheckNameUser, then
					// password trimmed to 3 to 20, then an exact untrimmed match with the confirm
					// field. For example "abc " against "abc" passes the length test but fails the
					// match.
					if (this.tfUser.getText().Trim().Length < 3 || this.tfUser.getText().Trim().Length > 20 || !ResGame.CheckNameUser(this.tfUser.getText()))
					{
						this.isErrorUserName = true;
						return;
					}
					else if (this.tfPass.getText().Trim().Length < 3 || this.tfPass.getText().Trim().Length > 20)
					{
						this.isErrorPass = true;
						return;
					}
					else if (this.tfPass.getText() != this.tfConfirmPass.getText())
					{
						this.isInCorrectPass = true;
						return;
					}
					else
					{
						// Only username and password are passed; the other text arguments are
						// empty and gender is Other. The loading screen is shown right after the
						// call.
						MelveLor.Instance.Register(this.tfUser.getText(), this.tfPass.getText(), "", "", "", "", Gender.Other, "");
						LoadingScr.gI().Show();
					}
				}
			}
			if (this.isTrans)
			{
				// dy is positive when the pointer moves up, which scrolls the content up.
				int dy = CanvasBraroLin.pyL - CanvasBraroLin.py;
				CanvasBraroLin.pyL = CanvasBraroLin.py;
				this.vY += dy;
				this.vY -= this.vY / 6f;
				if (CanvasBraroLin.isPointerDown)
				{
					// While held, the target follows the drag but may overshoot by a quarter
					// screen each way: with h 400 and cmYLim 100 it stays within -100 to 200.
					this.cmtoY += dy;
					if (this.cmtoY < -this.h / 4)
					{
						this.cmtoY = -this.h / 4;
					}
					if (this.cmtoY > this.cmYLim + this.h / 4)
					{
						this.cmtoY = this.cmYLim + this.h / 4;
					}
				}
				if (CanvasBraroLin.isPointerRelease)
				{
					CanvasBraroLin.isPointerRelease = false;
					this.isTrans = false;
					// The next moveCamera pulls the target back into 0 to cmYLim.
					this.onOffScroll = true;
				}
			}
		}

		private void paintTf(MyGraphics g, TField tf)
		{
			CanvasBraroLin.ResetTrans(g);
			// Clips to the field's column across the whole screen height and applies the same
			// scroll shift as the page.
			g.setClip(tf.x, this.y, tf.width, this.h);
			g.translate(0, -this.cmY);
			// Shows the placeholder sDefaust when the text is blank; non-password text is raised 4
			// pixels.
			if (tf.paintedText.Trim().Length == 0)
			{
				CanvasBraroLin.fontBook17.DrawString(g, tf.sDefaust, TField.TEXT_GAP_X + tf.offsetX + tf.x, tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType != ipKeyboard.PASS ? 4 : 0), 0, ResGame.LineColorGT, ResGame.LineColorGT, 0);
			}
			CanvasBraroLin.fontBook17.DrawString(g, tf.paintedText, TField.TEXT_GAP_X + tf.offsetX + tf.x, tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType != ipKeyboard.PASS ? 4 : 0), 0, ResGame.LineColorGT, ResGame.LineColorGT, 0);
			if (tf.isFocused() && !ipKeyboard.isOpen())
			{
				// The blink timer is shared by all three fields: the caret shows while time_Show
				// is at least 0.5, and the timer wraps from 0 back to 1, giving about half a
				// second on and half off.
				this.time_Show -= Time.deltaTime;
				if (this.time_Show >= 0.5f)
				{
					g.setColor(0x83E8);
					// The caret x is the width of the text before caretPos, measured as the width
					// of that prefix plus "a" minus the width of "a".
					g.fillRect(TField.TEXT_GAP_X + tf.offsetX + tf.x + CanvasBraroLin.fontBook17.getWidth(tf.paintedText.Substring(0, tf.caretPos) + "a") - CanvasBraroLin.fontBook17.getWidth("a"), tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType != ipKeyboard.PASS ? 4 : 0), 2, tf.height);
					return;
				}
				if (this.time_Show <= 0f)
				{
					this.time_Show = 1f;
				}
			}
		}

		public override void Paint(MyGraphics g)
		{
			base.Paint(g);
			CanvasBraroLin.ResetTrans(g);
			g.setColor(ResGame.Black);
			g.fillRect(this.x - 20, this.y - 20, this.w + 40, this.h + 40);
			g.setClip(this.x, this.y, this.w, this.h);
			g.translate(0, -this.cmY);
			g.drawScaleHigherImg(ResGame.logo, this.x + this.w / 2 - this.wlogo / 2, this.y + 50, this.wlogo, this.hlogo, 0);
			if (this.isPaintLang)
			{
				g.setColor(ResGame.LineColorGT);
				g.drawRect(this.x + this.w - 20 - 140, 10, 140, 40);
				g.drawImage(ResGame.imgButtonArrow, this.x + this.w - ResGame.imgButtonArrow.w - 30, 26, 0);
				CanvasBraroLin.fontBook16.DrawString(g, MyLanguage.currentLang.code.ToUpper(), this.x + this.w - 20 - 85, 20, 2, ResGame.LineColorGT, ResGame.LineColorGT, 0);
			}
			g.drawScaleHigherImg(ResGame.closeImg, this.x + 20, this.y + 20, 60, 60, 0);
			g.setColor(ResGame.LineColorGT);
			g.fillRect(this.x + 65, this.tfUser.y + this.tfUser.height, this.w - 130, 2);
			g.fillRect(this.x + 65, this.tfPass.y + this.tfPass.height + 4, this.w - 130, 2);
			g.fillRect(this.x + 65, this.tfConfirmPass.y + this.tfConfirmPass.height + 4, this.w - 130, 2);
			// Later flags override earlier ones, so a server message wins over the confirm,
			// password and username errors.
			string text = "";
			if (this.isErrorUserName)
			{
				text = MyLanguage.currentLang.msg_username;
			}
			if (this.isErrorPass)
			{
				text = MyLanguage.currentLang.msg_password;
			}
			if (this.isInCorrectPass)
			{
				text = MyLanguage.currentLang.msg_confirm;
			}
			if (this.isShowMesseageSV)
			{
				text = this.messeageShow;
			}
			// Error text sits 75 above the sign-up button centre at y + 390 + hlogo, which is 590
			// with the default logo height.
			CanvasBraroLin.fontBold17.DrawString(g, text, this.x + 60 + 10, this.y + 390 - 75 + this.hlogo, 0, ResGame.Brarolin, ResGame.Brarolin, 0);
			g.drawImage(ResGame.imgButton, this.x + this.w / 2, this.y + 390 + this.hlogo, 3);
			// indexSignUp picks the label colour: black when idle, YellowFocus while pressed.
			if (this.indexSignUp == 0)
			{
				CanvasBraroLin.fontBook17.DrawString(g, MyLanguage.currentLang.signup, this.x + this.w / 2, this.y + 390 + this.hlogo - 15, 2, ResGame.Black, ResGame.Black, 1);
			}
			else if (this.indexSignUp == 1)
			{
				CanvasBraroLin.fontBook17.DrawString(g, MyLanguage.currentLang.signup, this.x + this.w / 2, this.y + 390 + this.hlogo - 15, 2, ResGame.YellowFocus, ResGame.YellowFocus, 1);
			}
			// Fields are drawn last; paintTf resets the translation and sets its own clip.
			this.paintTf(g, this.tfUser);
			this.paintTf(g, this.tfPass);
			this.paintTf(g, this.tfConfirmPass);
		}

		public void moveCamera()
		{
			// Runs once after a drag ends, snapping an overscrolled target back into 0 to cmYLim.
			if (this.onOffScroll)
			{
				this.onOffScroll = false;
				if (this.cmtoY > this.cmYLim)
				{
					this.cmtoY = (int)this.cmYLim;
				}
				if (this.cmtoY < 0f)
				{
					this.cmtoY = 0f;
				}
			}
			if (this.cmY != this.cmtoY)
			{
				// Moves cmY a quarter of the gap per frame in 1/16 fixed point, keeping the low
				// four bits in cmdY as carry. From 0 toward 100, 400 gives a step of 25 with carry
				// 0; then 75 times 4 is 300, a step of 18 with carry 12.
				this.cmvY = (int)(this.cmtoY - this.cmY) << 2;
				this.cmdY += this.cmvY;
				this.cmY += (int)this.cmdY >> 4;
				this.cmdY = (int)this.cmdY & 15;
			}
		}

		public override void KeyPressed(int keyCode)
		{
			base.KeyPressed(keyCode);
			// Keys go only to the first focused field, checked in the order user, password,
			// confirm.
			if (this.tfUser.isFocused())
			{
				this.tfUser.keyPressed(keyCode);
				return;
			}
			if (this.tfPass.isFocused())
			{
				this.tfPass.keyPressed(keyCode);
				return;
			}
			if (this.tfConfirmPass.isFocused())
			{
				this.tfConfirmPass.keyPressed(keyCode);
			}
		}

		/// <summary>
		/// Fixed order; entry 0 is the default country the constructor picks.
		/// </summary>
		private void InitCountry()
		{
			this.listCountry = new List<CountryBraroLin>();
			this.listCountry.Add(new CountryBraroLin("SG", "Singapore"));
			this.listCountry.Add(new CountryBraroLin("MY", "Malaysia"));
			this.listCountry.Add(new CountryBraroLin("BN", "Brunei"));
			this.listCountry.Add(new CountryBraroLin("PH", "Philippines"));
			this.listCountry.Add(new CountryBraroLin("TH", "Thailand"));
			this.listCountry.Add(new CountryBraroLin("VN", "Vietnam"));
			this.listCountry.Add(new CountryBraroLin("ID", "Indonesia"));
			this.listCountry.Add(new CountryBraroLin("KH", "Cambodia"));
			this.listCountry.Add(new CountryBraroLin("KR", "한국 (Korea)"));
			this.listCountry.Add(new CountryBraroLin("JP", "日本 (Japan)"));
			this.listCountry.Add(new CountryBraroLin("CN", "中国 (China)"));
			this.listCountry.Add(new CountryBraroLin("HK", "香港 (Hong Kong)"));
			this.listCountry.Add(new CountryBraroLin("MO", "澳門 (Macau)"));
			this.listCountry.Add(new CountryBraroLin("TW", "台灣 (Taiwan)"));
			this.listCountry.Add(new CountryBraroLin("AU", "Australia"));
			this.listCountry.Add(new CountryBraroLin("NZ", "New Zealand"));
			this.listCountry.Add(new CountryBraroLin("IN", "India"));
		}

		public int indexAgreeTermsOfService;

		/// <summary>
		/// 0 when the sign-up button is idle, 1 while it is pressed.
		/// </summary>
		public int indexSignUp;

		public int sizeW;

		public int sizeH;

		public int posX;

		public int posY;

		private int wlogo;

		private int hlogo;

		/// <summary>
		/// Offset used by Paint and the hit tests; it trails cmtoY through moveCamera.
		/// </summary>
		public float cmY;

		public float cmtoY;

		/// <summary>
		/// Fixed-point carry between moveCamera steps, always in 0 to 15 after a step.
		/// </summary>
		public float cmdY;

		public float cmvY;

		/// <summary>
		/// Largest resting scroll offset, set by SetSize.
		/// </summary>
		public float cmYLim;

		public float vY;

		/// <summary>
		/// Set when a drag ends so that moveCamera clamps the target once.
		/// </summary>
		private bool onOffScroll;

		private bool isErrorUserName;

		private bool isErrorPass;

		private bool isInCorrectPass;

		private bool isAgreeTerms;

		public static RegisterBrarolinScr me;

		public TField tfUser;

		public TField tfPass;

		public TField tfConfirmPass;

		public TField tfEmail;

		public TField tfRefferal;

		public string curNameCountry = "";

		public string curCodeContry = "";

		public bool isShowMesseageSV;

		private string messeageShow = "";

		/// <summary>
		/// True from a screen click until release while the page is being dragged.
		/// </summary>
		private bool isTrans;

		private bool isRegister;

		private bool isLanguages;

		/// <summary>
		/// False while the language picker is open, which hides the language box.
		/// </summary>
		public bool isPaintLang = true;

		private float time_Show;

		private int indexLang;

		private List<CountryBraroLin> listCountry;

		/// <summary>
		/// Passed to the language picker by UpdateKey. Applies the chosen language only if the
		/// index is non-negative and that entry exists, then always rebuilds the fields for the new
		/// labels and shows the box again.
		/// </summary>
		private class ActionLang : IAction
		{
			public void perform()
			{
				if (MyLanguage.sLang != null && SelectLanguagesPopup.gI().indexSelect >= 0 && MyLanguage.sLang[SelectLanguagesPopup.gI().indexSelect] != null)
				{
					MyLanguage.currentLang = MyLanguage.sLang[SelectLanguagesPopup.gI().indexSelect];
				}
				RegisterBrarolinScr.gI().InitTF();
				RegisterBrarolinScr.gI().isPaintLang = true;
			}
		}
	}
}
