/*
 * Holds the service access point as a setting; copyObj returns a shallow memberwise copy.
 */
using Common;
using AdminConsole.ServiceReference;


namespace AdminConsole.Setting
{
    public class CommonSetting : IManagedSetting, XMLFile, IServiceSetting
    {
        public string AccessPoint { get; set; }

        public CommonSetting() { }

        public object copyObj()
        {
            return base.MemberwiseClone();
        }
    }
}
