/*
 * Holds SMTP mail settings for data-contract and XML serialisation, and keeps the password only in
 * encrypted form in CryptedPassword. The password property encrypts and decrypts through CryptUtil
 * with username as the key. For that reason username has to be set before a password is assigned,
 * and the DataMember order puts username ahead of password.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Common.Mail
{
	/// <summary>
	/// メール設定
	/// </summary>
	[Serializable]
	[DataContract]
	public class MailSetting
	{
		// SMTPサーバーアドレス
		[DataMember(Order = 1)]
		public string server = "";
		
		// SMTP認証ユーザ名
		[DataMember(Order = 2)]
		public string username = "";
		
		// SMTP認証パスワード
		[DataMember(Order = 3)]
		[XmlIgnore]
		public string password
		{
			get
			{
				if (String.IsNullOrEmpty(CryptedPassword))
				{
					return null;
				}
				if (String.IsNullOrEmpty(username))
				{
					throw new InvalidProgramException("ユーザ名が設定されていません");
				}
				// Decryption is keyed on the current username, so this read needs the same
				// username that was in place when the password was set.
				return CryptUtil.decryptString(CryptedPassword, username);
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					// nullはクリア
					CryptedPassword = null;
					return;
				}
				if (String.IsNullOrEmpty(username))
				{
					throw new InvalidProgramException("ユーザ名を先に指定してください");
				}
				CryptedPassword = CryptUtil.encryptString(value, username);
			}
		}
		
		// SSL使用フラグ
		[DataMember(Order = 4)]
		public bool useSSL;
		
		// 送信元メールアドレス
		[DataMember(Order = 5)]
		public string from = "";
		
		// 送信先メールアドレス
		[DataMember(Order = 6)]
		public string to = "";
		
		// SMTPポート番号
		[DataMember(Order = 7)]
		public int port = 25;

		/// <summary>
		/// メールを送信するか？
		/// </summary>
		[DataMember(Order = 8)]
		public bool sendMail;
		
		/// <summary>
		/// XmlSerializer skips password but writes this public field, so the XML form carries only
		/// the encrypted text.
		/// </summary>
		public string CryptedPassword;

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("server:{0}",server);
			sb.AppendFormat("port:{0}",port);
			sb.AppendFormat(" ,username:{0}",username);
			// The password is masked and never read here, so ToString causes no decryption.
			sb.Append(" ,password:****");
			sb.AppendFormat(" ,useSSL:{0}",useSSL);
			sb.AppendFormat(" ,from:{0}",from);
			sb.AppendFormat(" ,to:{0}",to);

			return sb.ToString();
		}

		public MailSetting copyObj()
		{
			// CryptedPassword is copied as it stands, so the copy needs no decryption and does not
			// depend on username.
			return new MailSetting() {
				server=this.server, 
				username=this.username, 
				CryptedPassword=this.CryptedPassword, 
				useSSL=this.useSSL, 
				from=this.from, 
				to=this.to,
				port=this.port,
				sendMail=this.sendMail
			};
		}
	}
}
