/*
 * Builds version strings from the entry assembly's version, optionally prefixed with a fixed
 * product label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace Common.UI.Utility
{
    /// <summary>
    /// アセンブリ情報を取得するユーティリティクラスです。
    /// </summary>
    public class AssemblyInfoUtility
    {
        /// <summary>
        /// バージョン情報を取得します
        /// </summary>
        /// <returns>バージョン情報</returns>
        public static string GetVersionInfo()
        {
            // The entry assembly is the process's starting executable, so the version is the host
            // application's, not this library's.
            Version verInfo = Assembly.GetEntryAssembly().GetName().Version;
            return verInfo.Major.ToString() + "." + verInfo.Minor.ToString() + "." + verInfo.Build.ToString();
        }

        /// <summary>
        /// エクスプローラのバージョン表示を生成します。
        /// </summary>
        /// <returns></returns>
        public static string GetVvaultExplorerVersionInfo()
        {
            return "VVAULT Explorer " + GetVersionInfo();
        }

        /// <summary>
        /// TMSコンソールのバージョン表示を生成します。
        /// </summary>
        /// <returns></returns>
        public static string GetVvaultTMSVersionInfo()
        {
            return "VVAULT TMS管理コンソール " + GetVersionInfo();
        }
    }
}
