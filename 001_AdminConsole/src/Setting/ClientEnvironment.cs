/*
 * Holds fixed settings paths: a per-user folder under the roaming application-data folder and a
 * machine-wide one under common application data, each ending in the same settings file name.
 */
using Common.IO;
using System;


namespace AdminConsole.Setting
{
    public static class ClientEnvironment
    {
        public static readonly string COMPANY_NAME = "BRAVOLIA";
        public static readonly string PRODUCT_NAME = "VVAULT TMS_Administration";


        private static readonly string SETTING_FILE_NAME = "VVAULTTMSAdministration.config";
        public static readonly string LOG_SETTING_FILE_NAME = "VVAULTTMSAdministrationLog.config";

        /// <summary>
        /// Static readonly fields initialize in declaration order, so the names used here must stay
        /// declared above, or they would still be null.
        /// </summary>
        public static readonly string USER_FOLDER_PATH =
                    PathW.Combine(
                    PathW.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), COMPANY_NAME)
                    , PRODUCT_NAME);

        public static readonly string USER_SETTING_FILE_PATH = PathW.Combine(USER_FOLDER_PATH, SETTING_FILE_NAME);

        public static readonly string COMMON_FOLDER_PATH =
                    PathW.Combine(
                    PathW.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), COMPANY_NAME)
                    , PRODUCT_NAME);
        public static readonly string COMMON_SETTING_FILE_PATH = PathW.Combine(COMMON_FOLDER_PATH, SETTING_FILE_NAME);
    }
}
