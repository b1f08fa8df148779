/*
 * Helpers used by the form: a hover effect that enlarges a button and changes its font on mouse
 * enter and reverses the size change on leave, plus a tag extractor that reads values out of step
 * messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RedButtonAbortTransaction
{
    public static class Util
    {
        #region ButtonMouseEnter

        /// <summary>
        /// k is 1 on enter and -1 on leave: width changes by 4k, height by 2k, Top by -k and Left
        /// by -2k, so the button grows around its centre and shrinks back. Buttons under 85 pixels
        /// wide get bold Microsoft Sans Serif, 36 on enter and 26.25 on leave; wider ones get
        /// Arial, 12.25 bold on enter and 9.75 regular on leave.
        /// </summary>
        public static void ButtonMouseEnter(object sender, int k = 1)
        {
            var button = (Button) sender;

            if (!button.Enabled)
                return;

            button.Width += 4*k;
            button.Height += 2*k;
            button.Top -= k;
            button.Left -= 2*k;

            if (button.Width < 85)
                button.Font = UsingFont(FontStyle.Bold, k != -1);
            else
                button.Font = UsingFontStandard(k == -1 ? FontStyle.Regular : FontStyle.Bold, k != -1);
        }

        public static void ButtonMouseLeave(object sender)
        {
            ButtonMouseEnter(sender, -1);
        }

        #endregion ButtonMouseEnter

        #region UsingFont

        private static Font UsingFont(FontStyle fs, bool forButtonEnter = false)
        {
            return new Font("Microsoft Sans Serif", forButtonEnter ? 36 : 26.25F, fs);
        }

        private static Font UsingFontStandard(FontStyle fs, bool forButtonEnter = false)
        {
            return new Font("Arial", forButtonEnter ? 12.25F : 9.75F, fs);
        }
        #endregion

        /// <summary>
        /// Returns the text between the first strFrom and the next strTo after it, or an empty
        /// string if either is missing. The default "&lt;/" becomes the closing tag of strFrom, so
        /// "&lt;RT&gt;" pairs with "&lt;/RT&gt;" and "&lt;RT&gt;30&lt;/RT&gt;" gives "30".
        /// </summary>
        public static string GetStringBetweenTwoStrings(string str, string strFrom, string strTo = "</")
        {
            var result = "";

            if (strTo == "</")
                strTo = strFrom.Replace("<", strTo);

            var i1 = str.IndexOf(strFrom, StringComparison.Ordinal);
            var i2 = i1 == -1 ? -1 : str.IndexOf(strTo, i1 + strFrom.Length, StringComparison.Ordinal);  // the closing marker after the opening one.

            if (i1 != -1 && i2 != -1)
                result = str.Substring(i1 + strFrom.Length, i2 - i1 - strFrom.Length);

            return result;
        }
    }
}
