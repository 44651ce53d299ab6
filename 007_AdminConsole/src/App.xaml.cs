/*
 * Starts the console. It sets up log4net, loads the user setting into the SettingManager cache,
 * copies connection data from the common setting when the user setting's connection calls for it,
 * and then shows the logon window.
 */
using System;
using System.Windows;
using Common;
using Common.IO;
using AdminConsole.Setting;
using AdminConsole.UI.Logon;

namespace AdminConsole
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 起動時の処理：ログ設定、設定ファイルの読込、ログイン画面の表示
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // ログ設定（設定ファイルはコンソールと同じフォルダ、ログはユーザーごとのフォルダ）
            log4net.GlobalContext.Properties["UserFolder"] = ClientEnvironment.USER_FOLDER_PATH;
            // Configure runs after UserFolder is placed in log4net's global context, so the
            // configuration can refer to that property. The config file is looked up beside the
            // executable.
            LogManager.Configure(PathW.Combine(AppDomain.CurrentDomain.BaseDirectory, ClientEnvironment.LOG_SETTING_FILE_NAME));

            // The setting is loaded before LogonWindow is constructed, so the cache is already
            // filled when the window starts.
            loadSetting();

            new LogonWindow().Show();
        }

        /// <summary>
        /// ユーザー設定を読み込む。接続先が未設定なら共通設定の接続先を使う
        /// </summary>
        static void loadSetting()
        {
            var sm = SettingManager.getInstance();
            var us = sm.loadSettingFile<UserSetting>(ClientEnvironment.USER_SETTING_FILE_PATH);
            if (us.LoginConnection.IsCommonSettingNotFound())
            {
                // The common setting file is read only in this case, and only its connection data
                // is handed to the user setting's model.
                var cs = sm.loadSettingFile<CommonSetting>(ClientEnvironment.COMMON_SETTING_FILE_PATH);
                us.LoginConnection.setCommonSetting(cs);
                // ファイルには書かず、ログイン画面が読む設定にだけ反映する
                sm.updateOnlyCache(us);
            }
        }
    }
}
