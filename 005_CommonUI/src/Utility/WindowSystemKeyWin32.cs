namespace Common.UI.Utility
{
    /// <summary>
    /// Win32 message and virtual-key codes that ProgressWindow's hook checks to block closing.
    /// </summary>
    public class WindowSystemKeyWin32
    {
        /// <summary>
        /// WM_CONTEXTMENUメッセージ
        /// </summary>
        public const int WM_CONTEXTMENU = 0x007B;

        /// <summary>
        /// WM_SYSKEYDOWNメッセージ
        /// </summary>
        public const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// F４キーコード
        /// </summary>
        public const int VK_F4 = 0x73;
    }
}
