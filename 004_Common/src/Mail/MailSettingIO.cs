using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Security;
using System.DirectoryServices;

namespace Common.Mail
{
	/// <summary>
	/// メール設定の読み書きクラス
	/// Singletonで設計されているが、管理しているメール設定はUserであろうとRootであろうと同一である。
	/// なので、切り替えが必要になった場合はコントロールクラス側でしていただければと思います。
	/// </summary>
	public class MailSettingIO
	{
		// ロガー
		private static readonly ILogger logger = LogManager.GetLogger();

		// ファイル名
		public static readonly string filename = "Mail.conf";

		//設定ファイルのパス
		private static string filePath = "";
		
		//保持しているメール設定
		private static MailSetting setting = null;

		/// <summary>
		///		メール設定ファイルをセットする（ディレクトリのセットはなし）
		/// </summary>
		public static void setDir(string dirpath)
		{
			// Checks that the file can be opened, creating an empty one if needed, before the path
			// is stored; on failure the previous path stays in use.
			DirectoryInfo dir = new DirectoryInfo(dirpath);
			if (!dir.Exists)
			{
				throw new DirectoryNotFoundException(dirpath);
			}
			string path = dir.FullName + Path.DirectorySeparatorChar + filename;

			try
			{
				if (File.Exists(path))
				{
					File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read).Dispose();
				}
				else
				{
					// A newly created file is empty; read treats that as a blank setting instead
					// of an error.
					File.Create(path).Dispose();
				}
			}
			catch (IOException err)
			{
				logger.Error("メール設定ファイルのアクセスに失敗", err);
				throw;
			}
			catch (Exception err)
			{
				logger.Error("メール設定ファイルのアクセスに失敗", err);
				throw new IOException("メール設定ファイルのアクセスに失敗", err);
			}

			filePath = path;           
		}

		/// <summary>
		///		メール設定ファイルを書き込む
		/// </summary>
		/// <param name="data"></param>
		public static void write(MailSetting data)
		{
			write(data, null, null);
		}

		/// <summary>
		///		メール設定ファイルを書き込む
		/// path指定ありだとnull以外でFilePathは上書きしない。
		/// </summary>
		/// <param name="data"></param>
		/// <param name="path"></param>
		/// <param name="password"></param>
		public static void write(MailSetting data, string path, string password)
		{
			if (path == null)
			{
				path = filePath;
			}
			if (path == null || path.Equals(""))
			{
				throw new InvalidOperationException("設定ファイルのパスがセットされていません");
			}

			XmlSerializer xs = new XmlSerializer(typeof(MailSetting));

			// FileMode.Create empties an existing file first, so a failed serialize leaves a
			// truncated file.
			Stream outFile = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);

			try
			{
				if (password != null)
				{
					// The encrypting stream wraps the file stream, so disposing it also closes the
					// file.
					outFile = CryptUtil.getEncryptStream(outFile, password);
				}

				xs.Serialize(outFile, data);
			}
			finally
			{
				outFile.Dispose();
			}

			// Only a write to the registered path refreshes the cache; writes to other paths leave
			// the cached setting alone.
			if (path.Equals(filePath))
			{
				// Locks on the path string, so the lock is only shared with other code holding the
				// same string instance.
				lock (filePath)
				{
					setting = data.copyObj();
				}
			}
		}

		/// <summary>
		///		メール設定を読み込む
		/// </summary>
		public static MailSetting read()
		{
			return read(null, null, false);
		}

		/// <summary>
		///		メール設定を読み込む
		///		path指定ありだとnull以外でFilePathは上書きしない。
		/// </summary>
		/// <param name="path">読み込むファイルのパス（nullの場合はセット済みのパス）</param>
		/// <returns></returns>
		public static MailSetting read(string path, string password)
		{
			return read(path, password, true);
		}

		private static MailSetting read(string path, string password, bool force)
		{
			MailSetting setting = null;

			try
			{
				if (path == null)
				{
					path = filePath;
				}

				XmlSerializer xs = null;
				Stream inFile = null;
				// Without force the cached setting is used, so changes made to the file by others
				// are not seen until reRead.
				if (MailSettingIO.setting == null || force)
				{
					if (path == null || path.Equals(""))
					{
						throw new InvalidOperationException("設定ファイルのパスがセットされていません");
					}

					xs = new XmlSerializer(typeof(MailSetting));
					inFile = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);

					try
					{
						if (password != null)
						{
							inFile = CryptUtil.getDecryptStream(inFile, password);
						}

						setting = (MailSetting)xs.Deserialize(inFile);

						if (path.Equals(filePath))
						{
							lock (filePath)
							{
								// The cache keeps its own copy, so changes to the returned object do
								// not reach it.
								MailSettingIO.setting = setting.copyObj();
							}
						}
					}
					catch (InvalidOperationException ex)
					{
						logger.Warn("メール設定の読み込みでエラーが発生しました", ex);
						// XmlSerializer wraps parse errors in InvalidOperationException; an XML
						// error in an empty file gives a blank setting, and any other is rethrown.
						if (ex.InnerException is XmlException && new FileInfo(path).Length == 0)
						{
							/// 空ファイルでなければパースした結果エラーになるパターンなので処理う休止
							/// 空ファイルの場合は新ファイル扱い
							setting = new MailSetting();
							// Only a read of the registered path touches the cached setting.
							if (path.Equals(filePath))
							{
								lock (filePath)
								{
									MailSettingIO.setting = new MailSetting();
								}
							}
						}
						else
						{
							throw;
						}
					}
					finally
					{
						inFile.Dispose();
					}
				}
				else
				{
					lock (filePath)
					{
						// Returns a copy so that callers cannot change the cached setting.
						setting = MailSettingIO.setting.copyObj();
					}
				}
			}
			catch (Exception ex)
			{
				logger.Error("メール設定の読み込みでエラーが発生しました", ex);
				throw;
			}

			return setting;
		}

		/// <summary>
		///		強制的にメール設定ファイルを再読み込み
		///		（内部で設定済みのメール設定は無視される）
		/// </summary>
		public static MailSetting reRead()
		{
			return read(null, null, true);
		}
	}
}
