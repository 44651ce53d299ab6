/*
 * Path helpers: one strips the first backslash-separated segment from a path, and the others wrap
 * the WPF open and save dialogs, returning the chosen path or null when the user cancels.
 */
using System;

namespace Common.UI.Utility
{
    /// <summary>
    /// ファイル操作用クラス
    /// </summary>
    public static class PathUtility
    {
        /// <summary>
        /// [/Users/00-physical/VvaultsScratchDB] => [00-physical/VvaultsScratchDB]に変換します。
        /// </summary>
        /// <param name="abs_path"></param>
        /// <returns></returns>
        public static string getRelativePath(string abs_path)
        {
            string path = "";
            if (!String.IsNullOrEmpty(abs_path))
            {
                //TMS replication.xmlで使われる相対パスではファイル監視が動作しないので、スクラッチ用相対パスに修正する
                int slashIndex = abs_path.TrimStart('\\').IndexOf('\\');

                // After trimming, the index cannot be 0, so this fails only when no backslash
                // remains, and the result is then "".
                if (slashIndex > 0)
                {
                    path = (abs_path.TrimStart('\\')).Substring(slashIndex + 1);
                }
            }
            return path;        
        }

        /// <summary>
        /// ファイルオープン用パス取得クラス
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="extension">ファイル拡張子</param>
        /// <param name="extensionFilter">ファイルサニタイジング</param>
        /// <returns></returns>
        public static string GetOpenFilePath(string fileName, string extension, string extensionFilter)
        {
            string filePath = null;

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.FileName = fileName;
            dlg.DefaultExt = extension;
            dlg.Filter = extensionFilter;
            // With AddExtension, a name typed without an extension gets DefaultExt appended.
            dlg.AddExtension = true;

            Nullable<bool> result = dlg.ShowDialog();

            // ShowDialog gives false or null when the user cancels, so filePath stays null.
            if (result == true)
            {
                filePath = dlg.FileName;
            }

            return filePath;

        }

        /// <summary>
        /// ファイル保存用パス取得クラス
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="extension">ファイル拡張子</param>
        /// <param name="extensionFilter">ファイルサニタイジング</param>
        /// <returns></returns>
        public static string GetSaveFilePath(string fileName, string extension, string extensionFilter)
        {
            // Passing null leaves InitialDirectory unset, because the overload below skips null or
            // empty values.
            return GetSaveFilePath(fileName, extension, extensionFilter, null);
        }

        /// <summary>
        /// ファイル保存用パス取得クラス
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="extension">ファイル拡張子</param>
        /// <param name="extensionFilter">ファイルサニタイジング</param>
        /// <param name="initDir">初期ディレクトリ</param>
        /// <returns></returns>
        public static string GetSaveFilePath(string fileName, string extension, string extensionFilter, string initDir)
        {
            string filePath = null;

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = fileName;
            dlg.DefaultExt = extension;
            dlg.Filter = extensionFilter;

            if (!string.IsNullOrEmpty(initDir))
            {
                dlg.InitialDirectory = initDir;
            }

            dlg.AddExtension = true;
            // Asks the user before an existing file is overwritten.
            dlg.OverwritePrompt = true;

            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                filePath = dlg.FileName;
            }

            return filePath;
        }

    }
}
