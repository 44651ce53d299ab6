/*
 * Brings the installation up to date from its current version: update reads the current version
 * numbers, getUpdateMethods collects every public method of the runtime type that carries
 * UpdaterInfAttribute with a newer version, and update invokes them one by one in ascending
 * version order. The reboot flags of the steps that ran are combined into the returned result. A
 * failing step stops the run; its error is rethrown with the step's version attached, logged and
 * passed to the caller.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System;
using Common;

namespace Configuration
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "プロパティの数が多いため")]
    public class Updater : AbstConfiguration
    {
        /// <summary>
        /// ログ
        /// </summary>
        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// アップデート
        /// </summary>
        /// <returns>OSの再起動が必要な場合はtrue</returns>
        public bool update()
        {
            try
            {
                logger.InfoFormat("アップデート実行::{0}", CurrentVersion.Trim());

                // getCurrentVersionNum must return at least three numbers, or the indexing below
                // throws and is logged as an update error.
                int[] verNum = getCurrentVersionNum();
                int ver0 = verNum[0];
                int ver1 = verNum[1];
                int ver2 = verNum[2];

                logger.DebugFormat("ver:{0}.{1}.{2}", ver0, ver1, ver2);

                bool result = false;

                // The dictionary iterates in VersionComp order, so with current version 1.2.0,
                // steps 1.2.1 and 1.3.0 run in that order and a 1.2.0 step is skipped.
                foreach (KeyValuePair<UpdaterInfAttribute, MethodInfo> item in getUpdateMethods(verNum))
                {
                    int[] version = item.Key.getVersion();
                    string ver = string.Format("{0}.{1}.{2}", version[0], version[1], version[2]);
                    logger.InfoFormat("アップデート処理開始：" + ver);

                    try
                    {
                        // The null argument list means every update method must be parameterless;
                        // it runs against this instance.
                        item.Value.Invoke(this, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        // Unwraps the reflection wrapper so the message starts with the step's own
                        // message, followed by its version and the INS0003 code.
                        throw new Exception(string.Format("{3} バージョン：{0}.{1}.{2}[INS0003]", version[0], version[1], version[2], e.InnerException.Message), e.InnerException);
                    }
                    // One step needing a reboot is enough to make the whole update return true.
                    result |= item.Key.IsReboot;
                }

                return result;
            }
            catch (Exception e)
            {
                logger.Error("アップデートエラー", e);
                throw;
            }
        }

        /// <summary>
        /// 現在のバージョン番号に基づき、実行すべきアップデートメソッドを取得する
        /// </summary>
        /// <returns></returns>
        public SortedDictionary<UpdaterInfAttribute, MethodInfo> getUpdateMethods(int[] vernum)
        {
            MethodInfo[] methods = GetType().GetMethods();
            // The comparer treats attributes with equal versions as the same key, so two methods
            // tagged with one version collide on Add.
            SortedDictionary<UpdaterInfAttribute, MethodInfo> dic = new SortedDictionary<UpdaterInfAttribute, MethodInfo>(new VersionComp());
            foreach (MethodInfo method in methods)
            {
                UpdaterInfAttribute a = method.GetCustomAttribute<UpdaterInfAttribute>();
                if (a != null && isVerUp(vernum, a.getVersion()))
                {
                    try
                    {
                        dic.Add(a, method);
                    }
                    catch (ArgumentException)
                    {
                        throw new Exception("【プログラムエラー】UpdaterInf属性のバージョン番号が重複しています:" + method.Name);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// i1がi2と同じ場合はfalse
        /// i1よりi2が大きい場合はtrue
        /// i1よりi2が小さい場合はfalse
        /// </summary>
        /// <param name="i1"></param>
        /// <param name="i2"></param>
        /// <returns></returns>
        private static bool isVerUp(int[] i1, params int[] i2)
        {
            // True only when Compare returns a negative value, so a step at exactly the current
            // version is not run again.
            return Utility.Compare(i1, i2) < 0;
        }

        /// <summary>
        /// スタートメニューから非表示になっているか?
        /// </summary>
        public bool IsStartMenuHidden
        {
            get
            {
                // Masks out the Hidden bit so other attributes on the shortcut directory do not
                // affect the result.
                return (getShortcutDir().Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
            }
        }

        private class VersionComp : IComparer<UpdaterInfAttribute>
        {
            public int Compare(UpdaterInfAttribute x, UpdaterInfAttribute y)
            {
                return Utility.Compare(x.getVersion(), y.getVersion());
            }
        }

        /// <summary>
        /// 設定ファイルのアップデート以外の変更処理
        /// </summary>
        public bool ExecDBUpdate;

        /// <summary>
        /// 設定ファイル名を取得する
        /// </summary>
        /// <returns></returns>
        protected override string getConfigName()
        {
            return "アップデート";
        }

        /// <summary>
        /// エラー設定に基づいて、エラーモードを設定する
        /// </summary>
        /// <param name="errNames"></param>
        protected override void setErrorMode(string errNames)
        {
            // Replace removes every "U_" in the string, not only a leading one, e.g. "U_DbInit"
            // becomes "DbInit".
            ErrorGenerator.GetInstance().setErrorMode(errNames.Replace("U_", ""));
        }

        /// <summary>
        /// アップデータが更新された時にファイル新規作成やファイル存在チェック処理を行うと
        /// 設定ファイルアップデータと実行時のファイルアクセスがコンフリクトすることがあるため
        /// 設定ファイルアップデータ実行後にチェックする
        /// </summary>
        /// <returns>true:OK false:NG</returns>
        public bool checkSettingFiles(int timeoutSec)
        {
            return true;
        }
    }
}
