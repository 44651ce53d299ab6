/*
 * Base window whose session ID is set only through the constructor. The parameterless constructor
 * leaves it null, and the setter is private.
 */
using System.Windows;

namespace AdminConsole.UI
{
    /// <summary>
    /// 管理コンソールのウィンドウの基底クラス
    /// ログイン後に開くウィンドウはセッションIDを持つ
    /// </summary>
    public class WindowBase : Window
    {
        /// <summary>
        /// セッションID（ログイン画面ではnull）
        /// </summary>
        public string SessionID { get; private set; }

        public WindowBase()
        {
        }

        public WindowBase(string sessionId)
        {
            SessionID = sessionId;
        }
    }
}
