/*
 * Queries Windows groups and their members through System.DirectoryServices.AccountManagement,
 * either on the local machine or on a domain reached with stored administrator credentials. Each
 * query builds a PrincipalContext: for the machine, or, when SplitPrincipalName finds a domain
 * part in a name, for that domain. It then walks groups with PrincipalSearcher and GetMembers and
 * returns dictionaries keyed by SID or account name. When one group or member fails, the error is
 * logged and that item is skipped, so results can be partial instead of raising an exception.
 * WinAccountController filters out well-known SIDs, and ComputerInfo supplies the domain-joined
 * state and names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Linq;
using System.Management;
using System.Security.Principal;

using Common;
using log4net;

namespace Common
{
    /// <summary>
    /// [ドメイン関連]
    ///   ドメインのユーザー、グループへの対応。
    ///   既存ドメインに接続し、ドメインにあるユーザー、グループを操作することが出来る。
    ///   ドメインへの新規グループ作成は未対応。
    /// </summary>
    /// <remarks>
    /// 作成当時メソッドの引数にあるsidと書いてるものは実際にsidでなかったようだ。
    /// GroupPrincipalの場合SAMAccountNameだった。
    /// 後、変更した時の影響がありそうだったので文字列の変換などは行わない。
    /// </remarks>
    public class ImprovmentWinAccountController
    {
        private static readonly ILogger logger = LogManager.GetLogger();

        private const int invalidGroupErrorCode = -2147023520;

        /// <summary>
        /// ConvertSID2Name compares these values with DirectoryServicesCOMException.ExtendedError
        /// to choose which warning to log.
        /// </summary>
        [Flags]
        public enum Win32API_ERROR
        {
            SEC_E_LOGON_DENIED = (int)-2146893044,
            ERROR_NOT_AUTHENTICATED = (int)1244,
        }

        /// <summary>
        /// Only the domain overload of getPrincipalContext uses these credentials; they stay empty
        /// strings after the parameterless constructor or a setting that is not a login domain.
        /// </summary>
        private string userName = "";
        private string passwd = "";

        /// <summary>
        /// ログイン用ドメインのアカウント情報を設定するコンストラクタ。
        /// </summary>
        /// <param name="userName">ログイン用ドメイン管理者のユーザID</param>
        /// <param name="passwd">ログイン用ドメイン管理者のパスワード</param>
        public ImprovmentWinAccountController(string userName, string passwd)
        {
            this.userName = userName;
            this.passwd = passwd;
        }

        /// <summary>
        /// コンストラクタ、パケットを受け取った時。
        /// </summary>
        /// <param name="setting">パケット情報</param>
        public ImprovmentWinAccountController(IDomainSetting setting)
        {
            // When the setting is not a login domain, the credentials stay empty, and later domain
            // contexts are opened with those empty values.
            if (setting.IsLoginDomain)
            {
                userName = setting.UserName;
                passwd = setting.UserPass;
            }
        }

        /// <summary>
        /// ローカルマシン操作時に呼ぶコンストラクタ。
        /// 引数無しのデフォルトコンストラクタに見えるが、クラスのメンバー変数を初期化するために明示的に記述した。
        /// </summary>
        public ImprovmentWinAccountController()
        {
            // NOP
        }

        /// <summary>
        /// PrincipalContextクラスのオブジェクトを作成する。
        /// </summary>
        private PrincipalContext getPrincipalContext()
        {
            PrincipalContext context = null;

            try
            {
                // Machine context on the local computer; a COM failure is rethrown as
                // InvalidOperationException, so callers see a single exception type for local
                // lookups.
                context = new PrincipalContext(ContextType.Machine, Environment.MachineName);
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                throw new InvalidOperationException("PrincipalContext取得失敗", ce);
            }
            return context;
        }

        /// <summary>
        /// 対象のドメインに対するPrincipalContextを取得する。
        /// </summary>
        /// <param name="address">接続先のドメイン</param>
        private PrincipalContext getPrincipalContext(string address)
        {
            PrincipalContext context = null;

            try
            {
                // Binds to the domain with the stored credentials. An unreachable server becomes
                // DomainConnectionException and other COM failures become
                // InvalidOperationException; other exception types pass through unchanged.
                context = new PrincipalContext(ContextType.Domain, address, this.userName, this.passwd);
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                throw new InvalidOperationException("PrincipalContext取得失敗", ce);
            }
            catch (PrincipalServerDownException psde)
            {
                throw new DomainConnectionException("ドメインサーバに接続できませんでした。", psde);
            }
            return context;
        }

        /// <summary>
        /// 対象のSIDがローカルのドメインSIDであるされるか判定する。
        /// 結果がtrueの場合、対象のアカウントはローカルのドメインからの結果である。
        /// </summary>
        public bool isDomainSID(string memberSID)
        {
            // Drops the last '-' segment, the relative ID, and compares the rest with the local
            // domain SID. Example: S-1-5-21-X-Y-Z-1105 becomes S-1-5-21-X-Y-Z. A string with no
            // '-' makes LastIndexOf return -1 and Substring throw ArgumentOutOfRangeException; the
            // comparison is ordinal and case-sensitive.
            return string.Equals(memberSID.Substring(0, memberSID.LastIndexOf("-")), ComputerInfo.DomainSID.Value);
        }

        /// <summary>
        /// 各ユーザーが所属しているグループのリストを返す。
        /// </summary>
        /// <returns>Key:ユーザーのSID Value:SIDの所属しているグループのリスト(プリンシパルの名前)</returns>
        public Dictionary<string, List<string>> getUserBelongGroups()
        {
            Dictionary<string, List<string>> val = new Dictionary<string, List<string>>();
            WinAccountController controller = new WinAccountController();

            // The query filter is a GroupPrincipal on the local machine context, so FindAll yields
            // every local group; each result is disposed in the finally block even when its
            // members cannot be read.
            using (PrincipalSearcher searcher
                = new PrincipalSearcher(new GroupPrincipal(getPrincipalContext())))
            {
                foreach (Principal result in searcher.FindAll())
                {
                    try
                    {
                        GroupPrincipal gPrincipal = result as GroupPrincipal;
                        if (gPrincipal != null)
                        {
                            try
                            {
                                // GetMembers with no argument returns direct members only, so a
                                // user reached only through a nested group is not listed under the
                                // outer group.
                                using (PrincipalSearchResult<Principal> memberResult = gPrincipal.GetMembers())
                                {
                                    foreach (Principal member in memberResult)
                                    {
                                        // Well-known SIDs are excluded, so built-in accounts never
                                        // appear as keys.
                                        if (!controller.isWellKnownSID(member.Sid.Value))
                                        {
                                            List<string> groupList = null;
                                            // The first time a member SID is seen, its list is
                                            // created through the KeyNotFoundException path; later
                                            // groups append to the same list. Example: a user in
                                            // Users and then Staff maps to [Users, Staff] in
                                            // enumeration order.
                                            try
                                            {// ユーザーが所属しているグループ
                                                groupList = val[member.Sid.Value];
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                groupList = new List<string>();
                                                val.Add(member.Sid.Value, groupList);
                                            }
                                            groupList.Add(gPrincipal.Name);
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // The error is logged only when debug logging is enabled. The rest
                                // of this group is skipped, and entries already made from its
                                // earlier members stay.
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Error("メンバを取得できなかったグループが存在します。グループ名：" + gPrincipal.Name, e);
                                }
                                continue;
                            }
                        }
                    }
                    finally
                    {
                        if (result != null)
                        {
                            result.Dispose();
                        }
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// SIDが取れるグループのみ返す。
        /// </summary>
        /// <returns>
        /// Key : グループの名前・SID(どっちかはっきりしない)
        /// Value : そのグループの直接属しているメンバー名・SID(どっちかはっきりしない)
        /// </returns>
        public Dictionary<string, string[]> getGroupMember()
        {
            // Keys are group SIDs and values are the group's direct member SIDs without well-known
            // ones; a group with no members, or with only well-known members, is left out.
            Dictionary<string, string[]> val = new Dictionary<string, string[]>();
            WinAccountController controller = new WinAccountController();

            using (PrincipalSearcher searcher
                = new PrincipalSearcher(new GroupPrincipal(getPrincipalContext())))
            {
                foreach (Principal result in searcher.FindAll())
                {
                    try
                    {
                        GroupPrincipal gPrincipal = result as GroupPrincipal;
                        if (gPrincipal != null)
                        {
                            try
                            {
                                using (PrincipalSearchResult<Principal> memberResult = gPrincipal.GetMembers())
                                {
                                    List<string> memberList = new List<string>();
                                    foreach (Principal member in memberResult)
                                    {
                                        if (!controller.isWellKnownSID(member.Sid.Value))
                                        {// 既知のアカウントでは無いListに格納。
                                            memberList.Add(member.Sid.Value);
                                        }
                                    }
                                    if(memberList.Any())
                                    {// 既知のアカウントSIDに筐体IDが紛れ込んでいる場合があるため、メンバーの人数だけで判定をする。
                                        // A repeated group SID makes Add throw; the catch below
                                        // logs it and moves on to the next group.
                                        val.Add(gPrincipal.Sid.Value, memberList.ToArray());
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Error("メンバを取得できなかったグループが存在します。グループ名：" + gPrincipal.Name, e);
                                }
                                continue;
                            }
                        }
                    }
                    finally
                    {
                        if (result != null)
                        {//for memory leak issue
                            result.Dispose();
                        }
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 指定された属性でグループのメンバーを返す。
        /// 属性として指定できるのはSID、ログイン名(SAMAccountName)
        /// </summary>
        /// <param name="isReturnedBySid">結果を返す時、SIDで返すならtrue, グループ名で返すならfalse</param>
        private Dictionary<string, string[]> getGroupMemberAll(bool isReturnedBySid)
        {
            // Unlike getGroupMember, well-known members are kept. Keys are group SIDs or SAM
            // account names, and values are member SIDs or names from getMemberName, both chosen
            // by isReturnedBySid; groups with no members are left out.
            Dictionary<string, string[]> val = new Dictionary<string, string[]>();

            using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(getPrincipalContext())))
            {
                using (PrincipalSearchResult<Principal> groupResultList = searcher.FindAll())
                {
                    // The searcher filters on GroupPrincipal, so each result is enumerated as a
                    // group; the using block disposes the whole result list instead of disposing
                    // each item.
                    foreach (GroupPrincipal groupResult in groupResultList)
                    {
                        if (groupResult != null)
                        {
                            try
                            {
                                using (PrincipalSearchResult<Principal> memberResult = groupResult.GetMembers())
                                {
                                    List<string> memberList = new List<string>();
                                    foreach (Principal member in memberResult)
                                    {
                                        if (isReturnedBySid)
                                        {
                                            memberList.Add(member.Sid.Value);
                                        }
                                        else
                                        {
                                            memberList.Add(getMemberName(member));
                                        }
                                    }
                                    if (memberList.Any())
                                    {
                                        if (isReturnedBySid)
                                        {
                                            val.Add(groupResult.Sid.Value, memberList.ToArray());
                                        }
                                        else
                                        {
                                            val.Add(groupResult.SamAccountName, memberList.ToArray());
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // Errors for one group are logged only at debug level. That group
                                // gets no entry, because val.Add runs after its member loop, and
                                // the loop continues with the next group.
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Error("メンバを取得できなかったグループが存在します。グループ名：" + groupResult.Name, e);
                                }
                            }
                        }
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// 指定したグループが、指定したメンバーを含んでいるかの確認。
        /// </summary>
        /// <param name="groupName">オーナー・参加者グループ名</param>
        /// <param name="memberSID">ユーザー・グループのSID</param>
        public bool ContainsMember(string groupName, string memberSID)
        {
            PrincipalContext context = null;
            try
            {
                // The group name can be 'name@domain', 'domain\name' or a bare name. A bare name
                // is searched on this machine and the other forms in the named domain with the
                // stored credentials. The method returns false when no group has that SAM account
                // name.
                Tuple<string, string> principalName = SplitPrincipalName(groupName);
                string domain = principalName.Item2;
                if (string.IsNullOrEmpty(domain))
                {
                    context = getPrincipalContext();
                }
                else
                {
                    context = getPrincipalContext(domain);
                }

                string samAccountName = principalName.Item1;
                using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                {
                    searcher.QueryFilter.SamAccountName = samAccountName;
                    using (Principal result = searcher.FindOne())
                    {
                        if (!(result is GroupPrincipal))//検索結果の型チェック グループが見つからないだけかもしれない。
                        {
                            return false;
                        }
                        return this.ContainsMember((GroupPrincipal)result, memberSID);
                    }
                }
            }
            finally
            {
                // The context is disposed on every path, including the early return and exceptions
                // from the search.
                if (context != null) { context.Dispose(); context = null; }
            }
        }


        /// <summary>
        /// グループに指定したメンバーが含まれてるか。
        /// </summary>
        private bool ContainsMember(GroupPrincipal group, string memberSID)
        {
            if (group == null) { return false; }
            // Walks direct members and recurses into each nested group, returning true at the
            // first non-group member whose SID string equals memberSID exactly (ordinal,
            // case-sensitive). An exception while reading this group ends this level with false; a
            // failure inside a nested group only makes that branch false.
            try
            {
                using (var members = group.GetMembers(false))
                {//入れ子になっているかもなので、入れ子になっているグループ以外のメンバーを取得する。
                    foreach (Principal member in members)
                    {
                        if (member is GroupPrincipal)//メンバーがグループの場合、そのグループに対してもチェックをする。
                        {
                            if (this.ContainsMember((GroupPrincipal)member, memberSID))
                            {
                                return true;
                            } 
                        }
                        else
                        {
                            if (member.Sid.Value.Equals(memberSID))
                            {//メンバーがグループではないユーザの場合、ユーザのSidをチェックする。
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Error("メンバの存在確認中にエラーがあった。 グループ名 : " + group.Name, e);
                }
            }
            return false;
        }

        /// <summary>
        /// 再帰的なグループメンバー取得
        /// key : グループの名前・SID(どっちかはっきりしない)
        /// value : key内で指定したグループに属しているメンバーのSIDやログイン名情報
        /// Item1
        ///   Item1 : グループに属しているメンバーのSID
        ///   Item2 : メンバーの名前
        /// Item2
        ///   key : メンバーの名前
        ///   value : メンバーが属しているグループのログイン名情報
        /// </summary>
        public Dictionary<SecurityIdentifier, Tuple<SecurityIdentifier, string, Dictionary<SecurityIdentifier, string>>> GetRecursivelyGroupMembers(string groupName)
        {
            // A null or empty name throws here, before any context is opened. The result is keyed
            // by each non-group member's SID; its tuple holds that SID, the name from
            // getMemberName, and a map from group SID to group name for every group that directly
            // contains the member.
            if (string.IsNullOrEmpty(groupName))
            {
                throw new ArgumentException("グループ名がnullまたは空です。");
            }
            Dictionary<SecurityIdentifier, Tuple<SecurityIdentifier, string, Dictionary < SecurityIdentifier, string>>>
                val = new Dictionary<SecurityIdentifier, Tuple<SecurityIdentifier, string, Dictionary<SecurityIdentifier, string>>>();

            PrincipalContext context = null;
            try
            {
                Tuple<string, string> principalName = SplitPrincipalName(groupName);
                string domain = principalName.Item2;

                if (string.IsNullOrEmpty(domain))
                {
                    context = getPrincipalContext();
                }
                else
                {
                    context = getPrincipalContext(domain);
                }

                string samAccountName = principalName.Item1;

                using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                {
                    searcher.QueryFilter.SamAccountName = samAccountName;
                    using (Principal result = searcher.FindOne())
                    {
                        if (!(result is GroupPrincipal))//検索結果の型チェック グループが見つからないだけかもしれない。
                        {
                            logger.Debug(" resultがGroupPrincipalでない。 Group Name : " + groupName);
                            // Returns the empty dictionary, so a group that is not found and a
                            // group with no members give the same result.
                            return val;
                        }
                        this.setRecursivelyGroupMembers(val, (GroupPrincipal)result);
                    }
                }
                return val;
            }
            finally
            {
                if (context != null) { context.Dispose(); }
            }
        }

        /// <summary>
        /// Walks depth-first: nested groups are recursed into with the same dictionary, and each
        /// non-group member adds the current group's SID and name to its own map. Example: user U
        /// in group B, with B inside A, gets the map {B}; A is not recorded, because only groups
        /// that contain U directly are added.
        /// </summary>
        private void setRecursivelyGroupMembers(
            Dictionary<SecurityIdentifier, Tuple<SecurityIdentifier, string, Dictionary<SecurityIdentifier, string>>> groupMemberInformation,
            GroupPrincipal group)
        {
            try
            {
                SecurityIdentifier groupLogonName = group.Sid;
                string groupName = group.Name;
                using (PrincipalSearchResult<Principal> members = group.GetMembers())
                {
                    foreach (Principal member in members)
                    {
                        if (member is GroupPrincipal)//メンバーがグループの場合、そのグループに対しても処理をする。
                        {
                            this.setRecursivelyGroupMembers(groupMemberInformation, (GroupPrincipal)member);
                        }
                        else
                        {
                            SecurityIdentifier memberLogonName = member.Sid;
                            // For a member already seen, this group is added to the shared map and
                            // the tuple is rebuilt around the same map, because Tuple items are
                            // read-only. If the same member is reached twice through one group,
                            // for example when that group is nested in two places, Add throws
                            // ArgumentException and the catch ends that group's walk.
                            if (groupMemberInformation.ContainsKey(memberLogonName))
                            {
                                Dictionary<SecurityIdentifier, string> discriptiveGroup = groupMemberInformation[memberLogonName].Item3;
                                discriptiveGroup.Add(groupLogonName, groupName);
                                groupMemberInformation[memberLogonName] = new Tuple<SecurityIdentifier, string, Dictionary<SecurityIdentifier, string>>(
                                    memberLogonName, getMemberName(member), discriptiveGroup);
                            }
                            else
                            {
                                Dictionary<SecurityIdentifier, string> discriptiveGroup = new Dictionary<SecurityIdentifier, string>();
                                discriptiveGroup.Add(groupLogonName, groupName);
                                groupMemberInformation.Add(memberLogonName, new Tuple<SecurityIdentifier, string, Dictionary<SecurityIdentifier, string>>(
                                    memberLogonName, getMemberName(member), discriptiveGroup));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged at debug level and swallowed, so a nested group that cannot
                // be read adds nothing while its parent's walk continues.
                if (logger.IsDebugEnabled)
                {
                    logger.Error("メンバを取得できなかった。 グループ名 : " + group.Name, e);
                }
            }
        }

        /// <summary>
        /// グループのSIDを取得する。
        /// </summary>
        public string GetGroupSid(string groupName)
        {
            // Null or empty input and a name that does not resolve to a group both return null;
            // when found, the SID is returned in string form.
            if (string.IsNullOrEmpty(groupName))
            {
                return null;
            }

            PrincipalContext context = null;
            try
            {
                Tuple<string, string> principalName = SplitPrincipalName(groupName);
                string domain = principalName.Item2;
                if (string.IsNullOrEmpty(domain))
                {
                    context = getPrincipalContext();
                }
                else
                {
                    context = getPrincipalContext(domain);
                }

                string samAccountName = principalName.Item1;
                using (PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(context)))
                {
                    searcher.QueryFilter.SamAccountName = samAccountName;
                    using (Principal result = searcher.FindOne())
                    {
                        if (result is GroupPrincipal)
                        {
                            return result.Sid.Value;
                        }
                        return null;
                    }
                }
            }
            finally
            {
                if (context != null) { context.Dispose(); }
            }
        }

        /// <summary>
        /// Principalの名前を分割する。
        /// User@Domain、Domain\Userの場合はタプルにユーザーもしくはグループと、ドメイン名を返す。
        /// Userの場合はタプルのドメイン名がnullになる。
        /// </summary>
        /// <returns>
        /// Item1 : ユーザもしくはグループの名前
        /// Item2 : ドメイン名
        /// </returns>
        private Tuple<string, string> SplitPrincipalName(string principalName)
        {
            if (string.IsNullOrEmpty(principalName))
            {
                throw new ArgumentException("principalNameがnullまたは空です。");
            }

            // '@' is checked before '\', and each form splits at the first occurrence. Examples:
            // 'grp@corp' gives ('grp','corp'), 'CORP\grp' gives ('grp','CORP'), 'grp' gives
            // ('grp', null), and 'a@b\c' gives ('a','b\c').
            if (principalName.IndexOf('@') != -1)
            {
                int splitIndex = principalName.IndexOf('@');
                return new Tuple<string, string>(
                    principalName.Substring(0, splitIndex),
                    principalName.Substring(splitIndex + 1));
            }
            else if (principalName.IndexOf('\\') != -1)
            {
                int splitIndex = principalName.IndexOf('\\');
                return new Tuple<string, string>(
                    principalName.Substring(splitIndex + 1),
                    principalName.Substring(0, splitIndex));
            }
            return new Tuple<string, string>(principalName, null);
        }

        /// <summary>
        /// 全て、SIDで返すのバージョン。
        /// </summary>
        public Dictionary<string, string[]> GetGroupMemberAllBySid()
        {
            return this.getGroupMemberAll(true);
        }

        /// <summary>
        /// 全て、グループ名で返すのバージョン。
        /// </summary>
        public Dictionary<string, string[]> GetGroupMemberAllByName()
        {
            return this.getGroupMemberAll(false);
        }

        /// <summary>
        /// On a domain-joined machine, domain accounts come back as 'sam@DOMAIN_NAME' through
        /// getDomainMenberName; all other accounts come back as the bare SamAccountName.
        /// </summary>
        private string getMemberName(Principal member)
        {
            if ((ComputerInfo.IsDomain) && this.isDomainSID(member.Sid.Value))//もしドメインに加入している、且つ対象のプリンシパルがドメインに所属しているものだった場合。
            {
                return getDomainMenberName(member);
            }
            return member.SamAccountName;
        }
        
        /// <summary>
        /// 取得したドメインアカウントを「ユーザー@ドメイン」にして返す。
        /// </summary>
        private string getDomainMenberName(Principal member)
        {
            return member.SamAccountName + "@" + ComputerInfo.DOMAIN_NAME;
        }

        /// <summary>
        /// 全て取得しアカウントテーブルと比較して、対応するアカウント名を返す
        /// </summary>
        /// <param name="groupMembersDict">key:SIDグループ名、Value:SIDグループのメンバー</param>
        /// <param name="accounts">アカウント名テーブル（SIDとログイン名）</param>
        /// <returns>key:ログイン名 ユーザー用,ログイン名 グループ用 、Value: グループ所属のログイン名</returns>
        public Dictionary<string, string[]> ConvertSID2Name(Dictionary<string, string[]> groupMembersDict, List<string[]> accounts)
        {
            Dictionary<string, string[]> val = new Dictionary<string, string[]>();
            // Rows of accounts are read as [SID, login name], and the resulting table translates
            // both group keys and ordinary member SIDs; a null table gives an empty result.
            if (accounts == null) { return val; }
            Dictionary<string, string> accountsDictionary = new Dictionary<string, string>();//ドメインアカウント
            // Any row error, such as a repeated SID or a row with fewer than two items, abandons
            // the whole conversion and returns an empty dictionary.
            try
            {
                foreach (var item in accounts)
                {
                    accountsDictionary.Add(item[0], item[1]);
                }
            }
            catch (Exception e)
            {
                logger.Warn("アカウントテーブル作成が作成できませんでした。", e);
                return val;
            }

            foreach (var pair in groupMembersDict)
            {
                try
                {
                    List<string> loginNames = new List<string>();//グループに属しているメンバー
                    foreach (var sid in pair.Value)
                    {
                        try
                        {
                            // Each member SID is resolved in one of three ways: a domain SID on a
                            // domain-joined machine is looked up in the domain with a new context
                            // per SID, a well-known SID through the local machine, and any other
                            // SID through the accounts table. A failure for one member, including
                            // a SID missing from the table, is logged and that member is left out.
                            if (ComputerInfo.IsDomain && isDomainSID(sid))
                            {
                                using (PrincipalContext context = this.getPrincipalContext(ComputerInfo.DOMAIN_NAME))
                                {
                                    using (Principal principal = Principal.FindByIdentity(context, IdentityType.Sid, sid))
                                    {
                                        // A SID not found in the domain makes FindByIdentity
                                        // return null, so getDomainMenberName throws and the
                                        // general catch below logs it as a failed member.
                                        loginNames.Add(getDomainMenberName(principal));
                                    }
                                }
                            }
                            else
                            {
                                WinAccountController controller = new WinAccountController();
                                if (controller.isWellKnownSID(sid))
                                {
                                    using (Principal principal = Principal.FindByIdentity(this.getPrincipalContext(), sid))
                                    {
                                        loginNames.Add(principal.SamAccountName);
                                    }      
                                }
                                else
                                {
                                    loginNames.Add(accountsDictionary[sid]);
                                }
                            }
                        }
                        catch (System.DirectoryServices.DirectoryServicesCOMException e)
                        {
                            // Only these two extended error codes produce a warning; any other
                            // DirectoryServicesCOMException drops the member without logging.
                            if ((int)e.ExtendedError == (int)Win32API_ERROR.SEC_E_LOGON_DENIED)
                            {
                                logger.Warn("ログオンに失敗しました。", e);
                            }
                            if ((int)e.ExtendedError == (int)Win32API_ERROR.ERROR_NOT_AUTHENTICATED)
                            {
                                logger.Warn("ユーザーが認証されていないため、要求された操作は実行されませんでした。", e);
                            }
                        }
                        catch (Exception e) { logger.Warn("メンバ名取得に失敗しました。", e); }
                    }
                    // A group whose members all failed is left out. Example: group S1 with members
                    // [S2, S3] and table {S1: Admins, S2: alice}, with S3 missing, gives Admins:
                    // [alice]. A group SID missing from the table throws KeyNotFoundException,
                    // which skips that group below.
                    if (loginNames.Any())
                    {
                        val.Add(accountsDictionary[pair.Key], loginNames.ToArray());
                    }
                }
                catch (KeyNotFoundException e)
                {
                    logger.Warn("グループ名が解決できませんでした。", e);
                    continue;
                }
                catch (Exception e)
                {
                    logger.Warn("予期しないエラーが発生しました。", e);
                    continue;
                }
            }
            return val;
        }

        /// <summary>
        /// 対象ドメイン情報にアカウントで接続できるかの確認
        /// </summary>
        public bool connectDomainAccount(string address)
        {
            bool isSucceeded = true;
            try
            {
                // Creating the domain context is the whole test; the searcher is built and
                // disposed without searching. Any exception, including DomainConnectionException
                // from getPrincipalContext, makes the result false.
                using (PrincipalSearcher searcher = new PrincipalSearcher(new UserPrincipal(getPrincipalContext(address))))
                {

                }
            }
            catch (DirectoryServicesCOMException ce)
            {
                logger.Error("対象アカウントでドメインに接続できませんでした。", this.userName, ce);
                isSucceeded = false;
            }
            catch (Exception e)
            {
                logger.Error("ドメインに接続できませんでした。", e);
                isSucceeded = false;
            }
            return isSucceeded;
        }

        /// <summary>
        /// 対象ドメイン情報にグループメンバーが登録されているか確認する
        /// </summary>
        public bool isGroupMemberExistDomain(string groupname, string iValue,string address)
        {
            // The group is looked up on the local machine by any identity form, and the member is
            // matched by SID within the domain context, so the method tells whether a domain
            // account belongs to a local group. A missing group gives false.
            using (PrincipalContext context = this.getPrincipalContext())
            {
                GroupPrincipal group = GroupPrincipal.FindByIdentity(context, groupname);
                if (group == null)
                {
                    return false;
                }
                using (PrincipalContext domainContext = this.getPrincipalContext(address))
                {
                    try
                    {
                        return group.Members.Contains(domainContext, IdentityType.Sid, iValue);
                    }
                    catch (PrincipalOperationException e)
                    {
                        // A PrincipalOperationException is rethrown as InvalidOperationException,
                        // with the group's member count in the message.
                        throw new InvalidOperationException(
                            groupname + "グループのメンバーの検索でエラー メンバー数："
                            + group.Members.Count, e);
                    }
                    finally
                    {
                        // The group is disposed on every path out of this block, after the return
                        // value has been computed.
                        group.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// ドメイン情報が存在している場合は、ユーザー@ドメイイン形式の文字列を返す
        /// </summary>
        /// <param name="domain">ドメイン情報が存在する場合はtrue</param>
        /// <returns>変換後の文字列</returns>
        public string GetPrincipalGroupName(string name, bool domain)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("nameがnullまたは空です。");
            }

            // The domain suffix is added only when the machine is domain-joined and the caller
            // passes true. Example: ('Staff', true) on a domain-joined machine gives 'Staff@'
            // followed by ComputerInfo.DOMAIN_NAME.
            if (ComputerInfo.IsDomain && domain)
            {
                return name + "@" + ComputerInfo.DOMAIN_NAME;
            }
            return name;
        }
    }
}
