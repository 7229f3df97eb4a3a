using System;

namespace MelveLor
{
    /// <summary>
    /// A one-line text field. A click inside it focuses it, one field at a time; keys edit the
    /// text at the caret, and Enter hands the text to the action when there is one.
    /// </summary>
    public class TField
    {
        public const int TEXT_GAP_X = 4;
        static TField focused;

        public int x, y, width, height;
        /// <summary>
        /// The screen's scroll; the field is drawn and hit at y less cmY.
        /// </summary>
        public int cmY;
        public int offsetX;
        public int caretPos;
        public int inputType;
        public string sDefaust;
        public bool showSubTextField, autoScaleScreen;
        IChatable parent;
        IKbAction action;
        string text = "";
        int maxTextLength = 500;

        public TField(string sDefaust, IChatable parent, IKbAction action)
        {
            this.sDefaust = sDefaust;
            this.parent = parent;
            this.action = action;
        }

        /// <summary>
        /// The text as drawn: asterisks for a password.
        /// </summary>
        public string paintedText
        {
            get { return inputType == ipKeyboard.PASS ? new string('*', text.Length) : text; }
        }

        public string getText()
        {
            return text;
        }

        public bool isFocused()
        {
            return focused == this;
        }

        public void setFocus(bool focus)
        {
            if (focus)
                focused = this;
            else if (focused == this)
                focused = null;
        }

        public void setIputType(int type)
        {
            inputType = type;
        }

        public void setMaxTextLenght(int max)
        {
            maxTextLength = max;
        }

        public void Update()
        {
            if (CanvasBraroLin.isPointerClick && CanvasBraroLin.IsPoint(x, y - cmY, width, height))
            {
                setFocus(true);
                caretPos = text.Length;
            }
        }

        /// <summary>
        /// 8 deletes the character before the caret, Enter (13 or 10) goes to the action, and a
        /// printable character is inserted at the caret while the text is under its maximum.
        /// </summary>
        public void keyPressed(int keyCode)
        {
            if (keyCode == 8)
            {
                if (caretPos > 0)
                {
                    text = text.Remove(caretPos - 1, 1);
                    caretPos--;
                }
            }
            else if (keyCode == 13 || keyCode == 10)
            {
                if (action != null)
                    action.perform(text);
            }
            else if (keyCode >= 32 && keyCode != 127 && text.Length < maxTextLength)
            {
                text = text.Insert(caretPos, ((char)keyCode).ToString());
                caretPos++;
            }
            // Shifts the text left once the caret would pass the field's right edge.
            offsetX = Math.Min(0, width - 2 * TEXT_GAP_X - CanvasBraroLin.fontBook17.getWidth(paintedText.Substring(0, caretPos)));
        }
    }
}
