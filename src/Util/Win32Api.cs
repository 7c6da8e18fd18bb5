using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BRIRIVIO.Util
{
    /// <summary>
    /// Win32API操作クラス（Listviewの高速描画化）
    /// </summary>
    public static class Win32Api
    {
        /** 定数 */
        private const int WM_SETREDRAW = 11;    //Win32 API：WM_SETREDRAW

        /// <summary>
        /// SendMessage
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage
            (
             HandleRef hWnd, //送信先ウィンドウのハンドル
             int msg,        //送信するメッセージ
             IntPtr wParam,  //第1メッセージパラメータ
             IntPtr lParam   //第２メッセージパラメータ
            );

        /// <summary>
        /// コントロールの再描画を開始
        /// </summary>
        /// <param name="control">コントロールオブジェクト</param>
        public static void StartDrawing(Control control)
        {
            // Reading control.Handle creates the window handle if it does not exist yet.
            SendMessage
            (
             new HandleRef(control, control.Handle), //送信先ハンドル
             WM_SETREDRAW,        //メッセージのWM_SETREDRAW
             new IntPtr(1),       //第１メッセージパラメータを1
             IntPtr.Zero          //第２メッセージパラメータを使用しないのでnull
            );
            //コントロールの再描画を再開
            control.Invalidate();
        }

        /// <summary>
        /// コントロールの再描画を停止
        /// 描画処理を開始する直前の処理
        /// </summary>
        /// <param name="control">コントロールオブジェクト</param>
        public static void StopDrawing(Control control)
        {
            // Every call here must be paired with StartDrawing, or the control stays frozen and
            // never repaints.
            SendMessage
            (
             new HandleRef(control, control.Handle), //送信先ハンドル
             WM_SETREDRAW,           //メッセージはWM_SETREDRAW
             IntPtr.Zero,            //第１メッセージパラメータを0（再描画停止）
             IntPtr.Zero             //第２メッセージパラメータを使用しないのでnull
            );
        }
    }
}
