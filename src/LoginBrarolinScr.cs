/*
 * Runs a login screen: a logo, user and password fields, a login button, a language box and a
 * sign-up link, all drawn under the vertical scroll offset cmY. UpdateKey turns a click into a
 * pending action (login, language choice or drag) that completes on pointer release, while Update
 * eases cmY toward the drag target cmtoY and passes it to both fields. Only InitTF creates the
 * fields, and Show and the language callback call it, so Update, Paint and KeyPressed need Show to
 * have run first. A valid login press sends the username and password to MelveLor.Instance.Login.
 */
using System;
using UnityEngine;

namespace MelveLor
{
    public class LoginBrarolinScr : MyScreen
    {
        public TField tfUser, tfPass;
        /// <summary>
        /// Layout rectangle saved by SetSize; InitPosition copies it back into x, y, w and h.
        /// </summary>
        public int sizeW, sizeH;
        public int posX, posY;
        int wLogo;
        int hLogo;
        bool isErrorUserName, isErrorPassword;
        bool isShowLanguages;
        /// <summary>
        /// indexLang is 1 while a press that began on the language box stays inside it.
        /// </summary>
        int indexLang = 0, indexSelectLang;
        /// <summary>
        /// cmY is the current scroll offset and cmtoY its target; cmdY carries the sub-step
        /// remainder of the easing, and cmYLim is the largest offset the view settles at.
        /// </summary>
        public float cmY, cmtoY, cmdY, cmvY, cmYLim, vY;
        /// <summary>
        /// Set when a drag ends, so that moveCamera pulls the target back into 0..cmYLim once.
        /// </summary>
        bool onOffScroll;
        public int indexRemember;
        /// <summary>
        /// 1 while the login press is held over the button; Paint then draws the label in the focus
        /// colour.
        /// </summary>
        public int indexLogin;
        public static LoginBrarolinScr me;
        public bool isShowMesseageSV;
        /// <summary>
        /// Cleared while the language popup is open, which hides this screen's language box;
        /// ActionLang sets it again.
        /// </summary>
        public bool isPaintLang = true;
        string messeageShow = "";
        /// <summary>
        /// Pending gesture flags: UpdateKey sets each one on a click and clears it on the next
        /// pointer release.
        /// </summary>
        bool isTrans;
        bool isLogin;
        bool isLanguages;
        public static LoginBrarolinScr gI()
        {
            if (me != null)
                return me;
            return me = new LoginBrarolinScr();
        }

        /// <summary>
        /// Shows the screen with a server message in place of validation errors; unlike Show, it
        /// keeps the existing fields, their text and the current size.
        /// </summary>
        public void ShowMesseage(string ss)
        {
            isShowMesseageSV = true;
            isErrorUserName = false;
            isErrorPassword = false;
            messeageShow = ss;            
            base.Show();
        }        
        /// <summary>
        /// Clears the errors, resizes to the full canvas and rebuilds both fields, which discards
        /// any typed text each time.
        /// </summary>
        public override void Show()
        {            
            isErrorUserName = false;
            isErrorPassword = false;
            isShowMesseageSV = false;          
            SetSize(0,0,CanvasBraroLin.w,CanvasBraroLin.h);
            InitTF();
            base.Show();
        }

        public LoginBrarolinScr()
        {
            x = 0;
            y = 0;
            w = CanvasBraroLin.w;
            h = CanvasBraroLin.h;            
            SetSize(x, y, w, h);
            wLogo = 200;
            hLogo = 200;
        }
        public void SetSize(int x, int y, int w, int h)
        {
            posX = x;
            posY = y;
            sizeW = w;
            sizeH = h;
            // Resets the scroll to the top.
            cmY = cmtoY = 0;
            // Treats the content as 500 pixels tall, so the limit is the overflow past the view;
            // for example, h = 400 gives cmYLim 100, and h of 500 or more gives 0, with no
            // scrolling.
            cmYLim = 500 - h > 0 ? 500 - h : 0;
        }

        float time_Show = 0;
        private void InitTF()
        {
            isErrorUserName = false;
            isErrorPassword = false;
            isShowMesseageSV = false;

            // Field captions come from the current language, which is why ActionLang calls InitTF
            // again after a language change.
            tfUser = new TField(MyLanguage.currentLang.username, me, null);
            tfUser.setFocus(false);
            tfUser.showSubTextField = true;
            tfUser.autoScaleScreen = true;
            tfUser.setIputType(ipKeyboard.TEXT);
            tfUser.setMaxTextLenght(50);
            tfUser.x = x + 60;
            tfUser.width = w - 120;
            // Fields sit below the logo: the user field 100 pixels under its top edge and the
            // password field 50 pixels lower and 90 pixels narrower.
            tfUser.y = y + 100 + hLogo;
            tfUser.height = 30;

            tfPass = new TField(MyLanguage.currentLang.password, me, null);
            tfPass.setFocus(false);
            tfPass.showSubTextField = true;
            tfPass.autoScaleScreen = true;
            tfPass.setIputType(ipKeyboard.PASS);
            tfPass.setMaxTextLenght(50);
            tfPass.x = x + 60;
            tfPass.width = w - 120 - 90;
            tfPass.y = y + 150 + hLogo;
            tfPass.height = 30;
        }
        /// <summary>
        /// Restores x, y, w and h from the rectangle saved by SetSize.
        /// </summary>
        public void InitPosition()
        {
            w = sizeW;
            h = sizeH;
            x = posX;
            y = posY;            
        }


        public override void Update()
        {
            // The easing runs first, so both fields receive this frame's whole-number scroll
            // offset before their own update.
            moveCamera();
            tfUser.cmY = (int)cmY;
            tfPass.cmY = (int)cmY;
            tfUser.Update();
            tfPass.Update();
        }
        public override void UpdateKey()
        {
            // Hit tests run in order: login button, language box, sign-up link, then anywhere else
            // on screen starts a drag. The button, box and link areas subtract cmY to follow the
            // scrolled drawing.
            if (CanvasBraroLin.isPointerClick)
            {
                if (CanvasBraroLin.IsPoint(x + w / 2 - ResGame.imgButton.w / 2, y + 310 + hLogo - 15 - ResGame.imgButton.h / 2 - cmY, ResGame.imgButton.w, ResGame.imgButton.h))
                {
                    // Consuming the click stops the later hit tests from handling it; the login
                    // itself runs only on release.
                    CanvasBraroLin.isPointerClick = false;
                    indexLogin = 1;
                    isLogin = true;
                }
                else if (CanvasBraroLin.IsPoint(x + w - 20 - 140, 10 - cmY, 140, 40))
                {
                    CanvasBraroLin.isPointerClick = false;
                    isLanguages = true;                  
                    indexLang = 1;
                }
                else if (CanvasBraroLin.IsPoint(x + w / 2 - 80, y + 310 + hLogo - 30 + 90 - 15 - cmY, 160, 60))
                {
                    CanvasBraroLin.isPointerClick = false;
                    RegisterBrarolinScr.gI().Show();
                }                     
                else if (CanvasBraroLin.IsPoint(x, y, w, h))
                {
                    // A press anywhere else starts a drag; pxL and pyL record the pointer so that
                    // each frame's movement can be measured.
                    isTrans = true;
                    CanvasBraroLin.isPointerClick = false;
                    CanvasBraroLin.pxL = CanvasBraroLin.px;
                    CanvasBraroLin.pyL = CanvasBraroLin.py;
                }                             
            }
            if (isLanguages)
            {
                if (CanvasBraroLin.isPointerDown)
                {
                    // Moving off the box while the pointer is held cancels the pending choice, so
                    // a release outside it does nothing.
                    if (!CanvasBraroLin.IsPoint(x + w - 20 - 140, 10 - cmY, 140, 40))
                    {
                        indexLang = 0;
                    }
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    isLanguages = false;
                    CanvasBraroLin.isPointerRelease = false;
                    if (indexLang == 1)
                    {
                        indexLang = 0;
                        Out.Log("show select languages");
                        // The popup opens only when a language list exists, and isPaintLang hides
                        // this screen's box until ActionLang restores it.
                        if (MyLanguage.sLang != null)
                        {
                            isPaintLang = false;
                            SelectLanguagesPopup.StartSelect(new ActionLang());
                        }
                    }
                }                
            }
            if (isTrans)
            {
                // t is the pointer's upward movement since the last frame; for example, moving
                // from py 300 to 280 gives t = 20, which scrolls the content up by 20.
                int t = CanvasBraroLin.pyL - CanvasBraroLin.py;
                CanvasBraroLin.pyL = CanvasBraroLin.py;
                vY += t;
                // vY keeps a decaying velocity: each frame it becomes five sixths of the old value
                // plus the new movement.
                vY -= vY / 6f;
                if (CanvasBraroLin.isPointerDown)
                {
                    cmtoY += t;
                    // While the pointer is held, the target may overshoot by a quarter of the view
                    // height at either end; for example, h = 800 allows -200 up to cmYLim + 200.
                    if (cmtoY < -h / 4) cmtoY = -h / 4;
                    if (cmtoY > cmYLim + h / 4) cmtoY = cmYLim + h / 4;
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    CanvasBraroLin.isPointerRelease = false;
                    isTrans = false;
                    // onOffScroll makes the next moveCamera pull the target back inside 0..cmYLim.
                    onOffScroll = true;
                }
            }
            if (isLogin)
            {
                if (CanvasBraroLin.isPointerDown)
                {
                    // Moving off the button while the pointer is held cancels the login press.
                    if (!CanvasBraroLin.IsPoint(x + w / 2 - ResGame.imgButton.w / 2, y + 310 + hLogo - 15 - ResGame.imgButton.h / 2 - cmY, ResGame.imgButton.w, ResGame.imgButton.h))
                    {
                        indexLogin = 0;
                    }
                }
                if (CanvasBraroLin.isPointerRelease)
                {
                    CanvasBraroLin.isPointerRelease = false;
                    isLogin = false;
                    if (indexLogin == 1)
                    {
                        indexLogin = 0;
                        isErrorUserName = false;
                        isErrorPassword = false;
                        // The username must be 3 to 20 characters after trimming and must pass
                        // ResGame.CheckNameUser; the untrimmed text is what gets checked and sent.
                        if (!(tfUser.getText().Trim().Length >= 3 && tfUser.getText().Trim().Length <= 20) || !ResGame.CheckNameUser(tfUser.getText()))
                        {
                            isErrorUserName = true;
                            // Returning at the first failing field means only one error shows at a
                            // time.
                            return;
                        }
                        if (tfPass.getText().Trim().Length < 3 || tfPass.getText().Trim().Length > 20)
                        {
                            isErrorPassword = true;
                            return;
                        }
                        MelveLor.Instance.Login(tfUser.getText(), tfPass.getText());
                    }
                }
            }
        }
        public override void Paint(MyGraphics g)
        {
            base.Paint(g);
            // Resets the transform, fills black with a 20-pixel margin, then clips to the view and
            // shifts the drawing up by cmY, so the scroll applies to everything drawn after this.
            CanvasBraroLin.ResetTrans(g);
            g.setColor(ResGame.Black);
            g.fillRect(x - 20, y - 20, w + 40, h + 40);
            g.setClip(x, y, w, h);
            g.translate(0, -cmY);
            if (isPaintLang)
            {
                g.setColor(ResGame.LineColorGT);
                // Drawn at the same rectangle that UpdateKey hit-tests, showing the current
                // language code in upper case.
                g.drawRect(x + w - 20 - 140, 10, 140, 40);
                g.drawImage(ResGame.imgButtonArrow, x + w - ResGame.imgButtonArrow.w - 30, 26, 0);
                CanvasBraroLin.fontBook16.DrawString(g, MyLanguage.currentLang.code.ToUpper(), x + w - 20 - 85, 20, 2, ResGame.LineColorGT, ResGame.LineColorGT, 0);
            }
            g.drawScaleHigherImg(ResGame.logo, x + w / 2 - wLogo / 2, y + 50, wLogo, hLogo, 0);

            g.setColor(ResGame.LineColorGT);
            // Underlines below each field, the second placed 4 pixels lower.
            g.fillRect(x + 65, tfUser.y + tfUser.height, w - 130, 2);
            g.fillRect(x + 65, tfPass.y + tfPass.height + 4, w - 130, 2);
                         
            g.setColor(ResGame.White);
            // Later assignments win: a server message overrides the password error, which
            // overrides the username error.
            string ss = "";
            if (isErrorUserName) ss = MyLanguage.currentLang.msg_username;
            if (isErrorPassword) ss = MyLanguage.currentLang.msg_password;
            if (isShowMesseageSV) ss = messeageShow;
            CanvasBraroLin.fontBold17.DrawString(g, ss,
                            x + 65,
                            y + 250 + hLogo - 50, 0, ResGame.Brarolin,  ResGame.Brarolin, 0);


            // The hit test in UpdateKey is a rectangle of the image's size centred on this same
            // point, shifted by cmY.
            g.drawImage(ResGame.imgButton, x + w / 2, y + 310 + hLogo - 15, 3);
            // The label colour follows indexLogin: black normally, focus yellow while the press is
            // held on the button.
            if (indexLogin == 0)
            {
                CanvasBraroLin.fontBook17.DrawString(g, MyLanguage.currentLang.login, x + w / 2, y + 310 + hLogo - 30, 2, ResGame.Black, ResGame.Black, 1);
            }
            else if (indexLogin == 1)
            {
                CanvasBraroLin.fontBook17.DrawString(g, MyLanguage.currentLang.login, x + w / 2, y + 310 + hLogo - 30, 2, ResGame.YellowFocus, ResGame.YellowFocus, 1);
            }
            CanvasBraroLin.fontBold16.DrawString(g, MyLanguage.currentLang.msg_donthaveaccount, x + w / 2,
                           y + 310 + hLogo - 30 + 60, 2,ResGame.White,ResGame.White,0);
            // The sign-up text sits 90 pixels below the login label, inside the 160 by 60 area
            // that UpdateKey tests.
            CanvasBraroLin.fontBold16.DrawString(g, MyLanguage.currentLang.signup, x + w / 2,
                           y + 310 + hLogo - 30 + 90, 2,ResGame.Brarolin,ResGame.Brarolin,0);
            // Fields are painted last because paintTf resets the transform and sets its own clip
            // for each field.
            paintTf(g, tfUser);
            paintTf(g, tfPass);


        }
        void paintTf(MyGraphics g, TField tf)
        {
            // Each field gets its own clip, covering its horizontal span and the full screen
            // height, with the same scroll shift as Paint.
            CanvasBraroLin.ResetTrans(g);
            g.setClip(tf.x, y, tf.width, h);
            g.translate(0, -cmY);
            // The placeholder sDefaust shows only when the displayed text is blank; the painted
            // text is drawn either way, 4 pixels higher for non-password fields.
            if (tf.paintedText.Trim().Length == 0)
                CanvasBraroLin.fontBook17.DrawString(g,tf.sDefaust,
                    TField.TEXT_GAP_X + tf.offsetX + tf.x,
                     tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType == ipKeyboard.PASS ? 0 : 4), 0, ResGame.LineColorGT,ResGame.LineColorGT, 0);
            CanvasBraroLin.fontBook17.DrawString(g,tf.paintedText,
                TField.TEXT_GAP_X + tf.offsetX + tf.x,
                             tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType == ipKeyboard.PASS ? 0 : 4), 0, ResGame.LineColorGT,ResGame.LineColorGT,0);
            // The caret blinks only while the field has focus and the keyboard is closed; both
            // fields share time_Show.
            if (tf.isFocused() && !ipKeyboard.isOpen())
            {
                time_Show -= Time.deltaTime;
                // time_Show counts down from 1, so the caret shows for the first half-second, then
                // hides until the value reaches 0 and resets to 1.
                if (time_Show >= 0.5f)
                {
                    g.setColor(0x83E8);
                    // The caret x is the width of the text before caretPos, measured as that
                    // prefix plus "a" minus the width of "a".
                    g.fillRect(TField.TEXT_GAP_X + tf.offsetX + tf.x
                    + CanvasBraroLin.fontBook17.getWidth(tf.paintedText.Substring(0, tf.caretPos) + "a") - CanvasBraroLin.fontBook17.getWidth("a"),
                             tf.y + (tf.height - CanvasBraroLin.fontBook17.getHeight()) / 2 - (tf.inputType == ipKeyboard.PASS ? 0 : 4), 2, tf.height);
                }
                else if (time_Show <= 0)
                {
                    time_Show = 1;
                }
            }
        }

        public override void KeyPressed(int keyCode)
        {
            base.KeyPressed(keyCode);
            // Keys go to whichever field has focus, the user field first; when neither has focus
            // they are dropped.
            if (tfUser.isFocused())
                tfUser.keyPressed(keyCode);
            else if (tfPass.isFocused())
                tfPass.keyPressed(keyCode);
        }
        public void moveCamera()
        {
            // After a drag, snaps the target back into 0..cmYLim once.
            if (onOffScroll)
            {
                onOffScroll = false;
                if (cmtoY > cmYLim) cmtoY = (int)cmYLim;
                if (cmtoY < 0) cmtoY = 0;
            }
            if (cmY != cmtoY)
            {
                // Fixed-point easing: four times the gap builds up in cmdY, whose multiples of 16
                // move cmY, so each frame covers about a quarter of the remaining gap, and the
                // remainder (0 to 15) carries over. For example, cmY 0 and cmtoY 100 give cmvY 400
                // and cmY 25, with cmdY left at 0.
                cmvY = (int)(cmtoY - cmY) << 2;
                cmdY += cmvY;
                cmY += (int)cmdY >> 4;
                cmdY = (int)cmdY & 15;
            }
        }

        /// <summary>
        /// Runs when the language popup closes: it applies the chosen language, shows the language
        /// box again and rebuilds the fields so their captions use the new language, which clears
        /// any typed text.
        /// </summary>
        class ActionLang : IAction
        {
            public void perform()
            {
                // With indexSelect at -1 the current language is kept; closing the popup by
                // tapping outside reapplies whatever indexSelect holds from an earlier choice.
                if (MyLanguage.sLang != null && SelectLanguagesPopup.gI().indexSelect >= 0 && MyLanguage.sLang[SelectLanguagesPopup.gI().indexSelect] != null)
                    MyLanguage.currentLang = MyLanguage.sLang[SelectLanguagesPopup.gI().indexSelect];
                LoginBrarolinScr.gI().isPaintLang = true;
                LoginBrarolinScr.gI().InitTF();
            }
        }
    }
}
