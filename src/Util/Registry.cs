/*
 * Stores and reads named values under the current user's Software\BRIRIVIO\setting key. Write
 * creates the key if it is missing and stores the value's ToString() text as a string value, so
 * Read returns text that the caller has to parse back. CheckRegistry reports whether the key
 * exists, which lets callers test for it before reading.
 */
using System;
using Microsoft.Win32;

namespace BRIRIVIO.Util
{
    /// <summary>
    /// All values are kept as strings under HKEY_CURRENT_USER\Software\BRIRIVIO\setting.
    /// </summary>
    class Registry
    {
        /// <summary>
        /// CurrentUserのSoftwareにBRIRIVIOの使用履歴を書く
        /// </summary>
        /// <param name="pName">項目名</param>
        /// <param name="pValue">値</param>
        public static void Write(string pName, object pValue)
        {
            //格納先のレジストリキーを作る
            RegistryKey rk =
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey
                (@"Software\BRIRIVIO\setting");

            //フォルダで使った値を格納する
            rk.SetValue(pName, pValue.ToString(), RegistryValueKind.String);

            //閉じる
            rk.Close();
        }

        /// <summary>
        /// 指定のパスを読み込む
        /// </summary>
        /// <param name="pName">項目名</param>
        /// <returns>値</returns>
        public static string Read(string pName)
        {
            //レジストリキーを開く
            RegistryKey rk =
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey
                (@"Software\BRIRIVIO\setting");

            //ブラウズしていた値を取得
            object path = rk.GetValue(pName);

            //閉じる
            rk.Close();

            // GetValue gives null for a name that is not present, and casting that null to string
            // still yields null.
            return (string)path;
        }

        /// <summary>
        /// 指定レジストリチェック
        /// </summary>
        /// <returns>キーが存在すればtrue</returns>
        public static bool CheckRegistry()
        {
            bool rtn = true;

            RegistryKey rk =
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey
                (@"Software\BRIRIVIO\setting");

            // OpenSubKey returns null when the key does not exist, so only a key that was actually
            // opened is closed.
            if (rk == null)
            {
                rtn = false;
            }
            else
            {
                rk.Close();
            }

            return rtn;
        }
    }
}
