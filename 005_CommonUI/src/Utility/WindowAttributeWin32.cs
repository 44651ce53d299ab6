using System;
using System.Runtime.InteropServices;

namespace Common.UI.Utility
{
    /// <summary>
    /// P/Invoke wrappers over user32 GetWindowLong and SetWindowLong. GWL_STYLE selects the window
    /// style value, and WS_SYSMENU is the style bit that shows the caption's system menu and close
    /// button. The style is carried as a 32-bit int.
    /// </summary>
    public class WindowAttributeWin32
    {
        #region 定数

        /// <summary>
        /// user32.dll 
        /// </summary>
        private const string USER32 = "user32.dll";

        /// <summary>
        /// GWL_STYLE
        /// </summary>
        public const int GWL_STYLE = -16;

        /// <summary>
        /// WS_SYSMENU
        /// </summary>
        public const int WS_SYSMENU = 0x80000;

        #endregion

        /// <summary>
        /// ウィンドウプロシージャまたはダイアログプロシージャに関連付けられている情報を取得
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="nIndex">取得する値のオフセットを指定。オフセットは以下のいずれか。</param>
        /// <returns></returns>
        [DllImport(USER32, SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// SetWindowLong 関数は、ウィンドウプロシージャまたはダイアログプロシージャに関連付けられている情報。
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="nIndex">変更する値のオフセットを指定。オフセットは以下のいずれか。</param>
        /// <param name="dwNewLong">オフセットに置き換わる値を指定。</param>
        /// <returns></returns>
        [DllImport(USER32, SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
