/*
 * Holds one account's login name, SID, domain and SIDType, and formats them as "Name=..., SID=..."
 * for logging.
 */
using System;
using System.DirectoryServices.AccountManagement;

namespace Common
{
    public struct AccountData
    {
        /* ログイン名、SID、ドメイン名、アカウントタイプ */
        public string Name;
        public string SID;
        public string Domain;
        public SIDType Type;

        public override string ToString()
        {
            return string.Format("Name={0}, SID={1}, Domain={2}, Type={3}", Name, SID, Domain, Type);
        }
    }
}
