/*
 * Static helpers that turn hexadecimal text into ints and ints into hexadecimal text, convert
 * between Shift_JIS bytes and strings, and give every control under a parent the application font.
 * SetControlFont relies on GetAllChildControls, which walks the control tree recursively.
 */
using BRIRIVIO.Constant;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace BRIRIVIO.Util
{
    public class Convert
    {
        /// <summary>
        /// 16進数→10進数変換
        /// 引数が文字列型なのでStringにキャストし16進数変換させる。
        /// </summary>
        /// <param name="pNum">string型の16進数値</param>
        /// <returns>int型値</returns>
        public static int Hex2Dec(string pNum)
        {
            int ret;

            try
            {
                // Parses base 16, so "1A" gives 26. Any exception, such as bad digits or more than
                // 8 digits, turns into -1.
                ret = System.Convert.ToInt32(pNum, 16);
            }
            catch (Exception)
            {
                ret = -1;
            }

            return ret;
        }

        /// <summary>
        /// 10進数→16進数(4桁ゼロ埋め)
        /// </summary>
        /// <param name="pNum">変換対象の10進数値</param>
        /// <returns>4桁以上の16進数値</returns>
        public static string Dec2Hex(int pNum)
        {
            // "X4" gives uppercase digits padded to at least four places, for example 26 becomes
            // "001A" and 70000 becomes "11170". A negative number gives its 8-digit
            // two's-complement form, so -1 becomes "FFFFFFFF".
            return pNum.ToString("X4");
        }

        /// <summary>
        /// バイト配列から文字列変換
        /// </summary>
        /// <param name="pData">変換対象のバイト配列値</param>
        /// <returns>文字列</returns>
        public static string Byt2Str(byte[] pData)
        {
            return Encoding.GetEncoding("shift_jis").GetString(pData);
        }

        /// <summary>
        /// 文字列からバイト配列変換
        /// </summary>
        /// <param name="pData">変換対象の文字列</param>
        /// <returns>バイト配列</returns>
        public static byte[] Str2Byt(string pData)
        {
            return Encoding.GetEncoding("shift-jis").GetBytes(pData);
        }

        /// <summary>
        /// ControlのFontを置き換え
        /// </summary>
        /// <param name="pControlTop">フォント置き換え対象の親コントローラー</param>
        public static void SetControlFont(Control pControlTop)
        {
            Control[] childControl = GetAllChildControls(pControlTop);

            foreach (Control con in childControl)
            {

                // Each descendant gets its own new 9-point Font. pControlTop itself is not in the
                // list, so its own font is left unchanged.
                con.Font = new Font(Define.PFontType, 9.0f);
            }
        }

        /// <summary>
        /// GetAllChildControls
        /// </summary>
        /// <param name="pControl">Controlオブジェクト</param>
        /// <returns>全子孫コントロール</returns> 
        internal static Control[] GetAllChildControls(Control pControl)
        {
            ArrayList alControl = new ArrayList();
            foreach (Control control in pControl.Controls)
            {
                alControl.Add(control);
                // A control comes first and then all of its descendants. For a form holding a
                // Panel that contains a Button, followed by a Label, the result is Panel, Button,
                // Label.
                alControl.AddRange(GetAllChildControls(control));
            }
            return (Control[])alControl.ToArray(typeof(Control));
        }

    }
}
