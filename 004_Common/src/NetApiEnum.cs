using System;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// 信頼関係の属性
    /// </summary>
    [Flags]
    public enum NetAccountFilter
    {
        /// <summary>
        /// These are single bits and can be combined; ALL is their OR, 0x003B.
        /// </summary>
        TEMP_DUPLICATE        = 0x0001,
        NORMAL                = 0x0002,
        INTERDOMAIN_TRUST     = 0x0008,
        WORKSTATION_TRUST     = 0x0010,
        SERVER_TRUST          = 0x0020,
        ALL                   = TEMP_DUPLICATE |
                                NORMAL         |
                                INTERDOMAIN_TRUST |
                                WORKSTATION_TRUST |
                                SERVER_TRUST 
    }

    /// <summary>
    /// ユーザの状態
    /// </summary>
    [Flags]
    public enum UserFlag
    {
        /// <summary>
        /// These bit values match the ADSI userAccountControl flags; 0x0004 and 0x0400 are not
        /// defined here.
        /// </summary>
        ADS_UF_SCRIPT                         = 0x0001,
        ADS_UF_ACCOUNTDISABLE                 = 0x0002,
        ADS_UF_HOMEDIR_REQUIRED               = 0x0008,
        ADS_UF_LOCKOUT                        = 0x0010,
        ADS_UF_PASSWD_NOTREQD                 = 0x0020,
        ADS_UF_PASSWD_CANT_CHANGE             = 0x0040,
        ADS_UF_ENCRYPTED_TEXT_PASSWORD_ALLOWED= 0x0080,
        ADS_UF_TEMP_DUPLICATE_ACCOUNT         = 0x0100,
        ADS_UF_NORMAL_ACCOUNT                 = 0x0200,
        ADS_UF_INTERDOMAIN_TRUST_ACCOUNT      = 0x0800,
        ADS_UF_WORKSTATION_TRUST_ACCOUNT      = 0x1000,
        ADS_UF_SERVER_TRUST_ACCOUNT           = 0x2000,
        ADS_UF_DONT_EXPIRE_PASSWD             = 0x10000,
        ADS_UF_MNS_LOGON_ACCOUNT              = 0x20000,
        ADS_UF_SMARTCARD_REQUIRED             = 0x40000,
        ADS_UF_TRUSTED_FOR_DELEGATION         = 0x80000,
        ADS_UF_NOT_DELEGATED                  = 0x100000,
        ADS_UF_PASSWORD_EXPIRED                = 0x800000,
        /// <summary>
        /// The default is a password that never expires and cannot be changed by the user, 0x10040.
        /// </summary>
        USER_FLAG_DEFAULT                     = ADS_UF_DONT_EXPIRE_PASSWD |
                                                ADS_UF_PASSWD_CANT_CHANGE
    }

    /// <summary>
    /// グループのタイプ
    /// </summary>
    [Flags]
    public enum GroupType : uint
    {
        /// <summary>
        /// The enum is uint because the security bit 0x80000000 does not fit in a signed int.
        /// </summary>
        ADS_GROUP_TYPE_BUILTIN_LOCAL_GROUP        = 0x00000001,
        ADS_GROUP_TYPE_GLOBAL_GROUP               = 0x00000002,
        ADS_GROUP_TYPE_DOMAIN_LOCAL_GROUP         = 0x00000004,
        ADS_GROUP_TYPE_UNIVERSAL_GROUP            = 0x00000008,
        ADS_GROUP_TYPE_SECURITY_ENABLED           = 0x80000000,

        // 以下はセキュリティ付きの参照値
        LocalDistribution      = 0x00000004,
        /// <summary>
        /// A security group is the scope bit plus 0x80000000, e.g. domain local security is
        /// 0x80000004.
        /// </summary>
        LocalSecurity          = (ADS_GROUP_TYPE_DOMAIN_LOCAL_GROUP | ADS_GROUP_TYPE_SECURITY_ENABLED),
        GlobalDistribution     = 0x00000002,
        GlobalSecurity         = (ADS_GROUP_TYPE_GLOBAL_GROUP |ADS_GROUP_TYPE_SECURITY_ENABLED),
        UniversalDIstribution  = 0x00000008,
        UniversalSecurity      = (ADS_GROUP_TYPE_UNIVERSAL_GROUP | ADS_GROUP_TYPE_SECURITY_ENABLED)
    }

    /// <summary>
    /// アクセスマスク定数
    /// </summary>
    [Flags]
    [ComVisible(true)]
    [Serializable]
    public enum DesiredAccess : uint
    {
        #region File Access Rights Constants
        FILE_READ_DATA            = (0x0001),    // file & pipe
        FILE_WRITE_DATA           = (0x0002),    // file & pipe
        FILE_APPEND_DATA          = (0x0004),    // file
        FILE_READ_EA              = (0x0008),    // file & directory
        FILE_WRITE_EA             = (0x0010),    // file & directory
        FILE_EXECUTE              = (0x0020),    // file
        DIR_DELETE_CHILD          = (0x0040),    // directory
        FILE_READ_ATTRIBUTES      = (0x0080),    // all
        FILE_WRITE_ATTRIBUTES     = (0x0100),    // all

        /// <summary>
        /// Made from the standard and specific rights listed in this enum; it works out to
        /// 0x120089.
        /// </summary>
        FILE_GENERIC_READ         =
                    (STANDARD_RIGHTS_READ |
                    FILE_READ_DATA |
                    FILE_READ_ATTRIBUTES |
                    FILE_READ_EA |
                    SYNCHRONIZE),


        /// <summary>
        /// Works out to 0x120116.
        /// </summary>
        FILE_GENERIC_WRITE        =
                    (STANDARD_RIGHTS_WRITE |
                    FILE_WRITE_DATA |
                    FILE_WRITE_ATTRIBUTES |
                    FILE_WRITE_EA |
                    FILE_APPEND_DATA |
                    SYNCHRONIZE),


        /// <summary>
        /// Works out to 0x1200A0.
        /// </summary>
        FILE_GENERIC_EXECUTE      =
                    (STANDARD_RIGHTS_EXECUTE |
                    FILE_READ_ATTRIBUTES |
                    FILE_EXECUTE |
                    SYNCHRONIZE),


        /// <summary>
        /// 0x1FF covers every specific file right from 0x0001 to 0x0100; the total is 0x1F01FF.
        /// </summary>
        FILE_ALL_ACCESS           =
                    (STANDARD_RIGHTS_REQUIRED |
                    SYNCHRONIZE |
                    0x1FF),

        #endregion

        #region Standard Access Rights Definitions, could be used for all object types:
        /// <summary>
        /// The DELETE (0x00010000) access right is required to delete an object
        /// </summary>
        DELETE = (0x00010000),

        /// <summary>
        /// The READ_CONTROL (0x00020000) access right is required to read information in the security descriptor for an object, not including the information in the system access control list (SACL)
        /// </summary>
        READ_CONTROL = (0x00020000),

        /// <summary>
        /// The WRITE_DAC (0x00040000) access right is required to modify the discretionary access control list (DACL) in the security descriptor for an object.
        /// </summary>
        WRITE_DAC = (0x00040000),

        /// <summary>
        /// The WRITE_OWNER (0x00080000) access right is required to change the owner in the security descriptor for an object
        /// </summary>
        WRITE_OWNER = (0x00080000),

        /// <summary>
        /// The SYNCHRONIZE (0x00100000) access right is required to wait on an object
        /// </summary>
        SYNCHRONIZE = (0x00100000),

        /// <summary>
        /// The combination of the STANDARD_RIGHTS_WRITE (131072, 0x00020000), STANDARD_RIGHTS_READ (131072, 0x00020000) and STANDARD_RIGHTS_EXECUTE (131072, 0x00020000) values.
        /// </summary>
        STANDARD_RIGHTS_READ = (0x00020000),
        /// <summary>
        /// The combination of the STANDARD_RIGHTS_WRITE (131072, 0x00020000), STANDARD_RIGHTS_READ (131072, 0x00020000) and STANDARD_RIGHTS_EXECUTE (131072, 0x00020000) values.
        /// </summary>
        STANDARD_RIGHTS_WRITE = (0x00020000),
        /// <summary>
        /// The combination of the STANDARD_RIGHTS_WRITE (131072, 0x00020000), STANDARD_RIGHTS_READ (131072, 0x00020000) and STANDARD_RIGHTS_EXECUTE (131072, 0x00020000) values.
        /// </summary>
        STANDARD_RIGHTS_EXECUTE = (0x00020000),

        /// <summary>
        /// The STANDARD_RIGHTS_REQUIRED (983040, 0x000F0000) combines DELETE (65536, 0x00010000), READ_CONTROL (131072, 0x00020000), WRITE_DAC (262144, 0x00040000) and WRITE_OWNER (524288, 0x00080000) access
        /// </summary>
        STANDARD_RIGHTS_REQUIRED = (0x000F0000),

        /// <summary>
        /// The STANDARD_RIGHTS_ALL (2031616, 0x001F0000) combines DELETE (65536, 0x00010000), READ_CONTROL (131072, 0x00020000), WRITE_DAC (262144, 0x00040000), WRITE_OWNER (524288, 0x00080000), and SYNCHRONIZE (1048576, 0x00100000) access
        /// </summary>
        STANDARD_RIGHTS_ALL = (0x001F0000),
        #endregion

        /// <summary>
        /// ACCESS_SYSTEM_SECURITY (8388608, 0x00800000) access type is needed to read or write a SACL
        /// </summary>
        ACCESS_SYSTEM_SECURITY = (0x00800000),

        /// <summary>
        /// MAXIMUM_ALLOWED (16777216) 0x01000000 - Is not actually an access value: it is a special value used in conjunction with AccessCheck and GrantedAccess values. Whereas all other access values in this document are unique bits, MAXIMUM_ALLOWED (when set) will return a return value with all the bits set that correspond to access rights that would have been granted to the current user or group.
        /// </summary>
        MAXIMUM_ALLOWED = (0x01000000),

        /// <summary>
        /// GENERIC_ALL(0x10000000, 268435456)
        /// </summary>
        GENERIC_ALL = (0x10000000),

        /// <summary>
        /// GENERIC_READ(-2147483648, 0x80000000)
        /// </summary>
        GENERIC_READ = (0x80000000),

        /// <summary>
        /// GENERIC_WRITE(0x40000000, 1073741824)
        /// </summary>
        GENERIC_WRITE = (0x40000000),

        /// <summary>
        /// GENERIC_EXECUTE(0x20000000, 536870912)
        /// </summary>
        GENERIC_EXECUTE = (0x20000000),
    }

    /// <summary>
    /// SID属性
    /// </summary>
    public enum SIDType
    {
        /// <summary>
        /// The numbers follow the Windows SID_NAME_USE values, which start at 1; there is no zero
        /// member.
        /// </summary>
        User = 1,
        Group = 2,
        Domain = 3,
        Alias = 4,
        WellKnownGroup = 5,
        DeletedAccount = 6,
        Invalid = 7,
        Unknown = 8
    }
}
