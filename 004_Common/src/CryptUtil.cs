/*
 * Encrypts with AES under a key derived from a password by PBKDF2, using 10000 iterations and a
 * fresh random 16-byte salt. The stream layout is salt, then IV, then ciphertext. getEncryptStream
 * writes the first two before returning and getDecryptStream reads them back, so the two must be
 * used as a pair. The string methods wrap them with UTF-8 and Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
	/// <summary>
	/// パスワードから作った鍵によるAES暗号化。
	/// 毎回ランダムなソルトとIVを作り、暗号文の前に付ける
	/// </summary>
	public static class CryptUtil
	{
		private const int SALT_SIZE = 16;
		private const int ITERATIONS = 10000;

		/// <summary>
		/// 文字列を暗号化してBase64（XMLにそのまま書ける文字列）で返す
		/// </summary>
		public static string encryptString(string text, string key)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				using (Stream cs = getEncryptStream(ms, key))
				{
					byte[] data = Encoding.UTF8.GetBytes(text);
					cs.Write(data, 0, data.Length);
				}
				// ToArray runs after the CryptoStream was disposed, which wrote the padded final
				// block and closed ms; MemoryStream still allows ToArray when closed. A 5-byte
				// text gives 16 salt + 16 IV + 16 ciphertext = 48 bytes, which is 64 Base64
				// characters.
				return Convert.ToBase64String(ms.ToArray());
			}
		}

		/// <summary>
		/// encryptStringで暗号化した文字列を戻す。鍵が違えばCryptographicException
		/// </summary>
		public static string decryptString(string text, string key)
		{
			using (Stream cs = getDecryptStream(new MemoryStream(Convert.FromBase64String(text)), key))
			using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// 書き込んだ内容を暗号化してstreamに書くストリーム。Disposeで最後のブロックを書き、streamも閉じる
		/// </summary>
		public static Stream getEncryptStream(Stream stream, string pw)
		{
			byte[] salt = new byte[SALT_SIZE];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(salt);
			}
			using (Aes aes = createAes(pw, salt))
			{
				aes.GenerateIV();
				// Salt and IV are written unencrypted ahead of the ciphertext because decryption
				// needs both to rebuild the key and start the chain.
				stream.Write(salt, 0, salt.Length);
				stream.Write(aes.IV, 0, aes.IV.Length);
				return new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write);
			}
		}

		/// <summary>
		/// getEncryptStreamで書いたstreamを復号して読むストリーム。Disposeでstreamも閉じる
		/// </summary>
		public static Stream getDecryptStream(Stream stream, string pw)
		{
			byte[] salt = readFully(stream, SALT_SIZE);
			using (Aes aes = createAes(pw, salt))
			{
				// AES has a 128-bit block size, so this reads 16 bytes.
				aes.IV = readFully(stream, aes.BlockSize / 8);
				return new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read);
			}
		}

		private static Aes createAes(string pw, byte[] salt)
		{
			Aes aes = Aes.Create();
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(pw, salt, ITERATIONS))
			{
				// Aes.Create defaults to a 256-bit key, so 32 bytes are derived. The same password
				// and salt always give the same key.
				aes.Key = derive.GetBytes(aes.KeySize / 8);
			}
			return aes;
		}

		private static byte[] readFully(Stream stream, int size)
		{
			byte[] buf = new byte[size];
			int read = 0;
			while (read < size)
			{
				int n = stream.Read(buf, read, size - read);
				// A stream shorter than the salt and IV ends here with a CryptographicException
				// instead of yielding a partial header.
				if (n <= 0)
				{
					throw new CryptographicException("暗号化されたデータではありません");
				}
				read += n;
			}
			return buf;
		}
	}
}
