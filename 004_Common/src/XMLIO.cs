/*
 * Reads and writes one XML file as a T through XmlSerializer. Write serialises to a randomly named
 * file in the same directory and only then swaps it into place, keeping the previous file as a .bk
 * backup. A failed serialisation therefore leaves the existing file untouched.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// XMLファイルをやりとりするためのクラス
    /// </summary>
    /// <typeparam name="T">XMLFileクラスを継承したクラス</typeparam>
    public class XMLIO<T> where T : XMLFile
    {
        string filePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="filePath">読み書きするファイルパス</param>
        public XMLIO(string filePath)
        {
            // Only null and empty paths are rejected here; whether the file exists is checked on
            // each Read.
            if(filePath==null || filePath.Equals(""))throw new ArgumentNullException("filePath");

            this.filePath = filePath;
        }

        /// <summary>
        /// XMLファイルを読み込み、Tにデシリアライズして返す。
        /// </summary>
        /// <returns></returns>
        public T Read()
        {
            // A missing file raises ArgumentException rather than FileNotFoundException.
            if (!File.Exists(filePath))
            {
                throw new ArgumentException("指定されたファイルは存在しません。" + this.filePath);
            }

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // ファイルストリームからXMLを読み込み
                XmlSerializer xs = new XmlSerializer(typeof(T));
                return (T)xs.Deserialize(fs);
            }
        }

        /// <summary>
        /// XmlSeriarizableなクラス（通常はこのプロジェクトのSetting）を受け取り、XMLの書式で書き出します。
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public void Write(T setting)
        {
            if (filePath == null)
            {
                throw new ArgumentException("filePathがnull");
            }
            if (setting == null)
            {
                throw new ArgumentException("settingがnull");
            }

            /// 念の為
            string dirPath = Path.GetDirectoryName(Path.GetFullPath(filePath));
            // The directory is created if it is absent, which keeps the temporary file beside the
            // target so File.Replace and File.Move stay within one volume.
            Directory.CreateDirectory(dirPath);

            // 一時的なファイル名を取得
            String tempFile = null;
            do
            {
                tempFile = Path.Combine(dirPath, Path.GetRandomFileName());
            } while (File.Exists(tempFile));

            try
            {
                // 可能なら、バックアップをとりたい
                {
                    // WriteThrough asks the system to write through to disk before the swap.
                    using (FileStream fs = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 8192, FileOptions.WriteThrough))
                    {
                        // ファイルストリームにフォルダ設定をシリアライズ
                        XmlSerializer xs = new XmlSerializer(setting.GetType());
                        // Serialising with setting.GetType() rather than typeof(T) writes the
                        // runtime type of the object.
                        xs.Serialize(fs, setting);
                        fs.Close();
                    }

                    // 正常終了したら一時ファイルで置き換え、元のファイルは.bkとして残す
                    String backUpFile = Path.Combine(dirPath, Path.GetFileNameWithoutExtension(filePath) + ".bk");
                    // Any old .bk file is deleted first, because File.Replace stores the displaced
                    // original under that name, so "settings.xml" leaves "settings.bk".
                    if (File.Exists(backUpFile))
                    {
                        File.Delete(backUpFile);
                    }
                    if (File.Exists(filePath))
                    {
                        File.Replace(tempFile, filePath, backUpFile);
                    }
                    else
                    {
                        File.Move(tempFile, filePath);
                    }
                }
            }
            finally
            {
                // This runs on success too, but after Replace or Move the temporary file is
                // already gone, so only a failed step leaves one here to delete.
                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }
    }
}
