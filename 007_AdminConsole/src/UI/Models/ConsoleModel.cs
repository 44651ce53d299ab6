/*
 * Main console window state: the panel for each mode, the selected mode with its index and display
 * name, the warning count, the WCF flag, the current panel and the license error flags. Every
 * settable property raises its own name through ModelBase's OnPropertyChanged. Setters also raise
 * the names of read-only properties derived from them, so bindings to SelectModeIndex,
 * SelectModeString, WCFIsOff and IsLicenseErr refresh when their source changes.
 */
using AdminConsole.UI.TMSConfig;
using System;
using System.Collections.Generic;

namespace AdminConsole.UI.Models
{
    public class ConsoleModel : ModelBase
    {
        public ServerManagePanel ServerManage { get; set; }
        public LicenseSettingPanel License { get; set; }
        public SystemSettingPanel SystemSetting { get; set; }
        public MailSettingPanel MailSetting { get; set; }
        public WarnAndErrorPanel WarnAndErr { get; set; }
        public OperationLogPanel ControlLog { get; set; }
        public AccountUnlockPanel AccountUnlock { get; set; }

        private Mode selectMode;
        /// <summary>
        /// Changing the mode also announces SelectModeIndex and SelectModeString, because both are
        /// read from selectMode; the SelectModeIndex setter reaches this setter too.
        /// </summary>
        public Mode SelectMode { get { return selectMode; }
            set
            {
                selectMode = value;
                OnPropertyChanged("SelectMode");
                OnPropertyChanged("SelectModeIndex");
                OnPropertyChanged("SelectModeString");
            }
        }
        /// <summary>
        /// Integer view of SelectMode for index-based controls. Values with no Mode member, such as
        /// 7 or -1, are ignored and leave the mode unchanged, while 6 selects UNLOCK.
        /// </summary>
        public int SelectModeIndex { 
            get { return (int)SelectMode; }
            set
            {
                if (Enum.IsDefined(typeof(Mode), value))
                {
                    SelectMode = (Mode)value;
                }
            }
        }

        /// <summary>
        /// Display text for each mode. All seven Mode members have an entry, so SelectModeString
        /// finds a key whenever SelectMode holds a declared value.
        /// </summary>
        public Dictionary<Mode, string> ModeDisplayName = new Dictionary<Mode, string>()
        {
            { Mode.SERVER, "VVAULTサーバー管理" },
            { Mode.LISENCE, "ライセンス管理" },
            { Mode.SYSTEM, "サービス設定" },
            { Mode.MAIL, "通知メール設定" },
            { Mode.WARN_ERROR, "警告・障害" },
            { Mode.LOG, "操作ログ" } ,
            { Mode.UNLOCK, "認証ロック解除" } 
        };

        public string SelectModeString
        {
            get
            {
                return ModeDisplayName[SelectMode];
            }
        }

        /// <summary>
        /// 警告・障害の件数
        /// </summary>
        private int warnCount;

        /// <summary>
        /// 警告・障害の件数
        /// </summary>
        public int WarnCount
        {
            get { return warnCount; }
            set
            {
                warnCount = value;
                OnPropertyChanged("WarnCount");
            }
        }

        public enum Mode
        {
            /// <summary>
            /// Values run from 0 to 6 and match SelectModeIndex, so renumbering them changes which
            /// index selects which mode.
            /// </summary>
            SERVER = 0, LISENCE = 1, SYSTEM = 2, MAIL = 3, WARN_ERROR = 4, LOG = 5, UNLOCK = 6
        }

       

        private bool wcfIsOn = true;

        public bool WCFIsOn
        {
            get { return wcfIsOn; }
            // Also raises WCFIsOff, which is the negation of this flag and has no backing field.
            set { wcfIsOn = value;
            OnPropertyChanged("WCFIsOn");
            OnPropertyChanged("WCFIsOff");
            }
        }

        /// <summary>
        /// WCFがオフならみえるもの用
        /// </summary>
        public bool WCFIsOff
        {
            get { return !WCFIsOn;  }

        }

        private IMainWindowPanel currentContent;

        public IMainWindowPanel CurrentContent
        {
            get { return currentContent; }
            set {
                currentContent= value;
                OnPropertyChanged("CurrentContent");
            }
        }

        /// <summary>
        /// ライセンスエラー true：CAL数超過or期限切れ
        /// </summary>
        public bool IsLicenseErr
        {
            get
            {
                // True when the license has expired or the CAL limit is exceeded. Both setters
                // below raise this name, so it stays current.
                return IsLicenseExpired || IsCalLimitOver;
            }
        }

        private bool isLicenseExpired;

        /// <summary>
        /// ライセンス期限切れ
        /// </summary>
        public bool IsLicenseExpired {
            get
            {
                return isLicenseExpired;
            }
            set
            {
                isLicenseExpired = value;
                OnPropertyChanged("IsLicenseExpired");
                OnPropertyChanged("IsLicenseErr");
            }

        }

        private bool isCalLimitOver;
        /// <summary>
        /// ライセンスCAL数上限超過
        /// </summary>
        public bool IsCalLimitOver {
            get
            {
                return isCalLimitOver;
            }
            set
            {
                isCalLimitOver = value;
                OnPropertyChanged("IsCalLimitOver");
                OnPropertyChanged("IsLicenseErr");
            }
        }
    }
}
