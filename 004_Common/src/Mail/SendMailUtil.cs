/*
 * Sends plain-text mail over SMTP with System.Net.Mail. The two-argument send reads the stored
 * setting through MailSettingIO.read. The setting overload checks its fields and builds a
 * MailMessage, and the lowest overload configures an SmtpClient and sends. The recipient field may
 * hold several addresses separated by semicolons or commas, which splitAddress turns into the To
 * list.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Common.Mail
{
	/// <summary>
	/// メール関連
	/// </summary>
	public class SendMailUtil
	{
		/// <summary>
		/// SMTPを使用したメール送信
		/// </summary>
		/// <param name="server"></param>
		/// <param name="useSSL"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="subject"></param>
		/// <param name="port">0 -> default</param>
		public static void send(string server, ICredentialsByHost credential, bool useSSL, MailMessage message, int port)
		{
			// An empty server is rejected the same way as null, both as ArgumentNullException.
			if (server == null || server.Equals(""))
			{
				throw new ArgumentNullException("server");
			}
			
			// 送信先サーバーのホスト名
			SmtpClient client = new SmtpClient();
			client.Host = server;
			// 送信先サーバーのポート番号 0→デフォルト

			// userがあるときだけ認証情報をセットする。
			if (credential != null)
			{
				client.Credentials = credential;
			}

			client.EnableSsl = useSSL;
			// A port of 0 leaves SmtpClient's own default port in place.
			if (port != 0)
			{
				client.Port = port;
			}

			// メールの送信
			using (client)
			{
				client.Send(message);
			}
		}

		/// <summary>
		/// SMTPを使用したメール送信
		/// </summary>
		/// <param name="server"></param>
		/// <param name="port"></param> 0 を指定したらデフォルト
		/// <param name="useSSL"></param>
		/// <param name="from"></param>
		/// <param name="to"></param>
		/// <param name="subject"></param>
		/// <param name="mailbody"></param>
		public static void send(MailSetting setting, string subject, string body)
		{
			if (setting.from == null || setting.from.Equals(""))
			{
				throw new ArgumentNullException("from");
			} 
			if (setting.to == null || setting.to.Equals(""))
			{
				throw new ArgumentNullException("to");
			}
			if (subject == null || subject.Equals(""))
			{
				throw new ArgumentNullException("subject");
			}
			if (body == null || body.Equals(""))
			{
				throw new ArgumentNullException("body");
			}

			// 特に追加で指定したいことがなければNULLになっている
			NetworkCredential credential = string.IsNullOrEmpty(setting.username) ? null : new NetworkCredential(setting.username, setting.password);
			
			// The first address goes to the MailMessage constructor and the rest are added one by
			// one, so for "a@x; b@y" the To list holds both.
			string[] addList = splitAddress(setting.to);
			MailMessage message = new MailMessage(setting.from, addList[0]);
			if (addList.Length > 1)
			{
				for (int i = 1; i < addList.Length; i++) { 
					MailAddress addmes = new MailAddress(addList[i]);
					message.To.Add(addmes);
				}
			}
			message.Subject = subject;

			message.Body = body;
			message.BodyEncoding = Encoding.GetEncoding("ISO-2022-JP");
			message.IsBodyHtml = false;

			// The message is disposed after the send, and also when the send throws.
			using (message)
			{
				send(setting.server, credential, setting.useSSL, message, setting.port);
			}
		}

		/// <summary>
		/// 保存されているアドレスにメール送信
		/// </summary>
		/// <param name="subject"></param>
		/// <param name="body"></param>
		public static void send(string subject, string body)
		{
			MailSetting setting = MailSettingIO.read();
			// A setting with no sender counts as not configured; this check runs before the finer
			// checks in the setting overload.
			if (setting == null || setting.from == null || setting.from.Equals("")) {
				throw new InvalidOperationException("メールが設定されていません");
			}
			send(setting, subject, body);
		}

		/// <summary>
		/// settingの「;」「,」区切りでアドレス一覧をString[]でreturnします。
		/// </summary>
		/// <param name="addrList">分割して配列にしたいアドレス文字列</param>
		/// <returns></returns>
		public static string[] splitAddress(string addrList)
		{
			if (addrList == null)
			{
				throw new ArgumentNullException("addrList");
			}
			// Each piece is trimmed but empty pieces are kept, so "a@x;b@y;" gives "a@x", "b@y"
			// and an empty last entry.
			string[] ret = addrList.Split(new char[] { ';', ',' }).Select(x => x.Trim()).ToArray();
			return ret;
		}
	}
}
