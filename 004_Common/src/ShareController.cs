/*
 * Lists, creates, changes and deletes disk shares (Win32_Share Type 0) on the address AbstScope
 * chose, and moves share settings between WMI, XML and a bracketed text export. ShareInf carries a
 * share's name, path, description, user limit and DACL; DACL holds control flags and a list of ACE
 * structs, each a SID string, access mask, flags and type. Reading goes from a WMI object through
 * ShareInf.Get, DACL.Get and ACE.Get. Writing goes through DACL.convert and ACE.convert into
 * SetShareInfo. Share method return codes go through checkShareResult, and descriptor reads
 * through DACL.Get's own switch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;


namespace Common
{
    public class ShareController : AbstScope
    {
        /// <summary>
        /// Masks read from WMI that match none of these names still cast in ACE.Get and appear as
        /// plain numbers in ToString.
        /// </summary>
        public enum AccessMask : uint
        {
            READ = 1179817,
            CHANGE = 1245631,
            FULL = 2032127
        }

        #region Inner Class
        /// <summary>
        /// Serialized by XmlSerializer as part of DACL.ToXML; as a struct it is copied each time it
        /// is read from AceArray.
        /// </summary>
        [Serializable()]
        public struct ACE
        {
            public string UserSID { get; set; }

            public ShareController.AccessMask AccessMask { get; set; }

            public uint AceFlags { get; set; }

            public uint AceType { get; set; }

            internal ManagementObject convert()
            {
                // The trustee is identified only by the binary SID; UserSID must be a valid SID
                // string or the SecurityIdentifier constructor throws.
                ManagementObject trusteeObject = new ManagementClass(new ManagementPath("Win32_Trustee"), null)
                                                    .CreateInstance();
                SecurityIdentifier SID = new SecurityIdentifier(this.UserSID);
                byte[] sidbytearr = new byte[SID.BinaryLength];
                SID.GetBinaryForm(sidbytearr, 0);
                trusteeObject["SID"] = sidbytearr;

                return new ManagementClass(new ManagementPath("Win32_Ace"), null)
                {
                    ["AccessMask"] = (uint)AccessMask,
                    ["AceFlags"] = AceFlags,
                    ["AceType"] = AceType,
                    ["Trustee"] = trusteeObject
                };
            }

            internal static ShareController.ACE Get(ManagementBaseObject mbo)
            {
                ShareController.ACE result = new ShareController.ACE();
                // Enum.ToObject keeps a mask outside the three named values as its number instead
                // of failing.
                result.AccessMask = (ShareController.AccessMask)Enum.ToObject(typeof(ShareController.AccessMask), mbo["AccessMask"]);
                result.AceFlags = Convert.ToUInt32(mbo["AceFlags"]);
                result.AceType = Convert.ToUInt32(mbo["AceType"]);

                ManagementBaseObject trustee = (ManagementBaseObject)mbo["Trustee"];
                // Only the trustee's SID string is kept, so convert rebuilds the trustee from the
                // SID alone.
                result.UserSID = trustee["SIDString"].ToString();
                return result;
            }

            public override string ToString()
            {
                return string.Format("UserSID={0}, AccessMask={1}, AceFlags={2}, AceType={3}, ", UserSID, AccessMask, AceFlags, AceType);
            }

        }

        [Serializable()]
        public class DACL
        {
            public uint ControlFlags { get; set; }

            public List<ShareController.ACE> AceArray { get; set; }

            public DACL()
            {
                this.AceArray = new List<ACE>();
                // New descriptors start with control flags 4; XML input or the export file may
                // overwrite this.
                this.ControlFlags = 4;
            }

            internal ManagementObject convert()
            {
                ManagementObject securityDesc = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
                securityDesc["ControlFlags"] = this.ControlFlags;

                // A list set to null, for example after deserialization, is replaced so that an
                // empty ACE array is sent.
                if (this.AceArray == null)
                {
                    this.AceArray = new List<ACE>();
                }
                ManagementObject[] acelist = new ManagementObject[this.AceArray.Count];
                for (int i=0; i < this.AceArray.Count; i++)
                {
                    acelist[i] = this.AceArray[i].convert();
                }
                securityDesc["DACL"] = acelist;

                return securityDesc;
            }

            /// <summary>
            /// Reverses ToXML; input that does not match the DACL layout makes XmlSerializer throw.
            /// </summary>
            public static ShareController.DACL XMLToDACL(string xmlString)
            {
                if (xmlString == null)
                {
                    throw new ArgumentNullException("xmlString");
                }

                Object result = null;
                using (StringReader sr = new StringReader(xmlString))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ShareController.DACL));
                    result = xs.Deserialize(sr);
                }
                return (ShareController.DACL)result;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("ControlFlags={0}", this.ControlFlags);
                sb.AppendLine();

                sb.AppendLine("AceArray{");
                foreach (ShareController.ACE ace in this.AceArray)
                {
                    sb.Append("\t").AppendLine(ace.ToString());
                }
                sb.Append("}");
                return sb.ToString();
            }

            internal static ShareController.DACL Get(ManagementScope scope, string shareName)
            {
                // Reads the descriptor from the share's security-setting object rather than from
                // Win32_Share, using the same scope as the share query.
                ManagementObject mgtObject = new ManagementObject(scope, new ManagementPath(string.Format("win32_LogicalShareSecuritySetting.Name='{0}'", shareName)), null);
                ManagementBaseObject objOutXml2 = mgtObject.InvokeMethod("GetSecurityDescriptor", null, null);

                uint rc = (uint)objOutXml2.Properties["ReturnValue"].Value;

                // Codes 2, 8, 9 and 21 get specific exceptions and every other non-zero code gets
                // the generic one; putting default before case 0 does not change the matching.
                switch (rc)
                {
                    case 2:
                        throw new InvalidOperationException("The user does not have access to the requested information.");
                    case 8:
                        throw new Exception("Unknown failure.");
                    case 9:
                        throw new InvalidOperationException("The user does not have adequate privileges.");
                    case 21:
                        throw new ArgumentException("The specified parameter is not valid.");
                    default:
                        throw new Exception(string.Format("Unknown failure. code={0}", rc));
                    case 0:
                        ManagementBaseObject descObj = (ManagementBaseObject)objOutXml2.Properties["Descriptor"].Value;
                        ShareController.DACL result = new ShareController.DACL();
                        result.ControlFlags = Convert.ToUInt32(descObj["ControlFlags"]);

                        // The descriptor's DACL is read as an array; a null DACL (access for
                        // everyone) has no entries and is read as an empty list.
                        ManagementBaseObject[] dacls = (ManagementBaseObject[])descObj["DACL"] ?? new ManagementBaseObject[0];
                        result.AceArray = new List<ACE>(dacls.Length);
                        for (int i = 0; i < dacls.Length; i++)
                        {
                            result.AceArray.Add(ShareController.ACE.Get(dacls[i]));
                        }

                        return result;
                }
            }

            /// <summary>
            /// 自オブジェクトをXML形式の文字列へ変換する
            /// </summary>
            public string ToXML()
            {
                string ret = null;
                using (StringWriter sw = new StringWriter())
                {
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(sw, this);
                    sw.Close();
                    ret = sw.ToString();
                }
                return ret;
            }

        }
        #endregion Inner Class

        [Serializable()]
        public class ShareInf
        {
            public String Name { get; set; }

            public String Description { get; set; }

            public String Path { get; set; }

            public uint? MaximumAllowed { get; set; }

            public DACL DACL { get; set; }

            internal static ShareInf Get(ManagementObject mo)
            {
                // The property is cast to uint?, so a null MaximumAllowed value stays null instead
                // of failing.
                ShareInf inf = new ShareInf() {
                    Name = mo["Name"].ToString(),
                    Description = mo["Description"].ToString(),
                    Path = mo["Path"].ToString(),
                    MaximumAllowed = (uint?)mo["MaximumAllowed"]
                };
                // Makes one extra WMI call per share, so listing N shares runs N descriptor
                // queries.
                inf.DACL = ShareController.DACL.Get(mo.Scope, inf.Name);
                return inf;
            }

            public static ShareInf Get(string text)
            {
                if (text == null)
                {
                    throw new ArgumentNullException("text");
                }

                Object result = null;
                using (StringReader sr = new StringReader(text))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ShareInf));
                    result = xs.Deserialize(sr);
                }
                // as yields null rather than throwing when the result is not a ShareInf.
                return result as ShareInf;
            }

            /// <summary>
            /// 自オブジェクトをXML形式の文字列へ変換する
            /// </summary>
            public string ToXML()
            {
                string ret = null;
                using (StringWriter sw = new StringWriter())
                {
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(sw, this);
                    sw.Close();
                    ret = sw.ToString();
                }
                return ret;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Name={0}", this.Name).AppendLine();
                sb.AppendFormat("Path={0}", this.Path).AppendLine();
                sb.AppendFormat("Description={0}", this.Description).AppendLine();
                sb.AppendFormat("MaximumAllowed={0}", this.MaximumAllowed).AppendLine();

                sb.AppendLine("DACL=DACL{");
                // Convert.ToString turns a null DACL into an empty string; replacing each line
                // break indents every DACL line by one tab inside the braces.
                sb.Append("\t").AppendLine(Convert.ToString(this.DACL).Replace(Environment.NewLine, Environment.NewLine + "\t"));
                sb.AppendLine("}");
                return sb.ToString();
            }
        }

        public ShareController()
        {
        }

        public ShareController(string adress) : base(adress)
        {
        }

        /// <summary>
        /// 共有情報一覧を全て取得する
        /// </summary>
        /// <returns></returns>
        public List<ShareInf> getShareList()
        {
            // A null path skips the path filter.
            return this.getShareList(null);
        }

        /// <summary>
        /// 共有情報一覧を取得する
        /// </summary>
        public List<ShareInf> getShareList(string path)
        {
            // Type=0 limits the results to disk drive shares, leaving out printer, IPC and
            // administrative shares.
            string q = "SELECT * FROM Win32_Share where Type=0";
            //パス指定検索
            if (path != null && !path.Equals(""))
            {
                // The path is escaped as in deleteShare (backslash, then quote), and the trailing %
                // makes the search match every share whose path starts with it.
                q = q + " and Path Like '" + path.Replace("\\", "\\\\").Replace("'", "\\'") + "%'";
            }

            ObjectQuery shareQuery = new ObjectQuery(q);

            ManagementScope ms = this.getMngScope();
            // Connecting up front raises connection errors here rather than during enumeration.
            ms.Connect();

            List<ShareInf> infList = new List<ShareInf>();
            //クエリを生成
            using (ManagementObjectSearcher shareSearcher = new ManagementObjectSearcher(ms, shareQuery))
            {
                foreach (ManagementObject mo in shareSearcher.Get())
                {
                    // Each ShareInf.Get also queries that share's descriptor.
                    infList.Add(ShareInf.Get(mo));
                }
            }
            return infList;
        }

        public void showShareList(string path)
        {
            List<ShareInf> list = this.getShareList(path);
            if (list.Count == 0)
            {
                // An empty result prints only this message, with no header or footer.
                Console.WriteLine("データが存在しません　" + path);
                return;
            }

            // Only null gets the 全て label; an empty string filter also lists every share but shows
            // an empty label.
            string queryWord = path == null ? "全て" : path;
            Console.WriteLine("---------------　共有フォルダ一覧（{0}）　----------------", queryWord);

            foreach (ShareInf inf in list)
            {
                Console.WriteLine(inf.ToString());
            }

            Console.WriteLine("-----------------------------------------------------------");
        }

        /// <summary>
        /// 共有を削除
        /// </summary>
        /// <param name="shareName"></param>
        public void deleteShare(String shareName)
        {
            object result = -1;
            // Backslashes are doubled before quotes are escaped, so the backslash added before a
            // quote is not doubled again: a'b becomes a\'b.
            string escapedName = (shareName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
            ObjectQuery shareQuery = new ObjectQuery("SELECT * FROM Win32_Share where Type=0 and Name='" + escapedName + "'");

            ManagementScope ms = this.getMngScope();
            ms.Connect();

            ManagementObjectCollection queryCollection = null;
            using (ManagementObjectSearcher shareSearcher = new ManagementObjectSearcher(ms, shareQuery))
            {
                queryCollection = shareSearcher.Get();
            }
            // More than one match aborts before anything is deleted; no match leaves the loop
            // empty and returns without error.
            if (queryCollection.Count > 1)
            {
                throw new InvalidOperationException("同じ名前の共有が複数存在しています");
            }

            foreach (ManagementObject mo in queryCollection)
            {
                // Delete takes no arguments and returns the WMI return code, which is checked like
                // the other share calls.
                result = mo.InvokeMethod("Delete", new object[] { });
                checkShareResult((uint)result);
            }
        }

        /// <summary>
        /// 共有を作成
        /// </summary>
        public void createShare(ShareInf share)
        {
            ManagementScope ms = getMngScope();

            ManagementClass newFolder = new ManagementClass(ms, new ManagementPath("Win32_Share"), null);

            ManagementBaseObject param = newFolder.GetMethodParameters("Create");
            param["Path"] = share.Path;
            param["Name"] = share.Name;
            // Type 0 creates a disk drive share. Access is left null here; the DACL, if any, is
            // applied below through SetShareInfo.
            param["Type"] = 0;
            param["Access"] = null;
            param["MaximumAllowed"] = share.MaximumAllowed;
            param["Description"] = share.Description;
            // Create is a static WMI method, so it is invoked on the class rather than on an
            // instance.
            uint result = (uint)newFolder.InvokeMethod("Create", param, null).Properties["ReturnValue"].Value;

            // Throws on failure, so the DACL step runs only after a successful Create; if that
            // step then fails, the share stays created without the requested DACL.
            checkShareResult(result);

            //DACLリストの更新
            if (share.DACL != null)
            {
                // maximumAllowed is passed as null here because share.MaximumAllowed already went
                // to Create.
                this.setShareInfo(share.Name, null, share.Description, share.DACL);
            }
        }

        /// <summary>
        /// 指定した共有オブジェクトへ、設定値を反映する
        /// </summary>
        public void setShareInfo(string sharename, uint? maximumAllowed, string description, DACL dacl)
        {
            //ロードしたManagementObjectの保持値は変更されないので再ロードする
            ManagementObject mgtObject = new ManagementObject(getMngScope(), new ManagementPath(string.Format("Win32_Share.Name='{0}'", sharename)), null);
            // A null dacl is passed on as a null descriptor argument.
            ManagementObject sec = (dacl == null) ? null : dacl.convert();
            
            // Arguments follow SetShareInfo's order: maximum users, description, then the access
            // descriptor.
            uint result = (uint)mgtObject.InvokeMethod("SetShareInfo", new object[] {
                maximumAllowed,
                description,
                sec
            });
            checkShareResult(result);
        }

        /// <summary>
        /// 共有のメソッド呼び出し結果をチェックし、エラーの場合はExceptionをthrowする
        /// </summary>
        private void checkShareResult(uint result)
        {
            // Maps Win32_Share method return codes to exceptions: 0 returns normally, known codes
            // get a matching exception type and message, and any other code gets a generic
            // Exception that carries it.
            switch (result)
            {
                case 0:
                    break;
                case 2:
                    throw new UnauthorizedAccessException("Access Denied.");
                case 8:
                    throw new Exception("Unknown failure.");
                case 9:
                    throw new ArgumentException("Invalid Name.");
                case 10:
                    throw new ArgumentException("Invalid Level.");
                case 21:
                    throw new ArgumentException("Invalid Parameter.");
                case 22:
                    throw new InvalidOperationException("Duplicate Share.");
                case 23:
                    throw new ArgumentException("Redirected Path.");
                case 24:
                    throw new DirectoryNotFoundException("Unknown Device or Directory.");
                case 25:
                    throw new DirectoryNotFoundException("Net Name Not Found.");
                default:
                    throw new Exception("Unknown failure. code=" + result);
            }
        }

        /// <summary>
        /// ファイルストリームから共有情報を取得
        /// </summary>
        public List<ShareInf> getInfFromData(Stream stream)
        {
            // Reads as UTF-16 unless a byte order mark says otherwise, with a 100 KB buffer.
            StreamReader sr = new StreamReader(stream, Encoding.Unicode, true, 1024 * 100);

            string line = null;
            List<ShareInf> ret = new List<ShareInf>();
            ShareInf inf = null;
            while (sr.Peek() >= 0)
            {
                line = sr.ReadLine().Trim();
                // Only non-empty lines starting with [ are section headers; other lines between
                // sections are skipped.
                if (!(string.IsNullOrEmpty(line) || !line.StartsWith("[")))
                {
                    // IndexOf > 0 needs the class name after the opening bracket. Sections attach
                    // to the latest share, so the file must list a share, then its
                    // Win32_SecurityDescriptor, then its Win32_Ace entries.
                    if (line.IndexOf("Win32_Share") > 0)
                    {
                        //共有情報取得
                        inf = new ShareInf();
                        ret.Add(inf);
                        // A share header is followed by exactly five property lines, each passed
                        // to Utility.setProp with the new ShareInf.
                        for (int i = 0; 5 > i; i++)
                        {
                            Utility.setProp(inf, sr.ReadLine());
                        }
                    }
                    else if (line.IndexOf("Win32_SecurityDescriptor") > 0)
                    {
                        //共有に対するDACLの設定取得
                        inf.DACL = new DACL();
                        // Replaces any earlier DACL of the current share and reads one property
                        // line for it.
                        Utility.setProp(inf.DACL, sr.ReadLine());
                    }
                    else if (line.IndexOf("Win32_Ace") > 0)
                    {
                        //DACLに対するトラスティオブジェクトの設定リスト取得
                        Object ace = new ACE();
                        // Each ACE section is followed by exactly six property lines.
                        for (int i = 0; 6 > i; i++)
                        {
                            ace = Utility.setProp(ace, sr.ReadLine());
                        }
                        inf.DACL.AceArray.Add((ACE)ace);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイルストリームから、APIバージョンを取得
        /// </summary>
        public string getApiVer(Stream stream)
        {
            // Only the first line is read: [Version]1.2 gives 1.2.
            string line = new StreamReader(stream, Encoding.Unicode).ReadLine();
            string apiVer = "";
            if (line.IndexOf("[Version]") >= 0)
            {
                //１行目をAPIバージョンの行と確実にみなしバージョン部分を抽出している
                apiVer = line.Replace("[Version]", "");
            }
            else
            {
                // Rejects a first line that has no [Version] tag.
                throw new ArgumentException();
            }

            return apiVer;
        }

    }
}
