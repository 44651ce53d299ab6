/*
 * Static helpers shared across the program: version parsing and comparison, value clamping and
 * size formatting, splitting of user names and paths, reflection-based property setting, and JSON
 * conversion. The only shared state is the JSON settings object built in the static constructor,
 * so objToJson and jsonToObj write and read dates in the same format.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace Common
{
	public static class Utility
	{
		// JSON関連
		private static DataContractJsonSerializerSettings dcjss;

		static Utility()
		{
			dcjss = new DataContractJsonSerializerSettings();
			// Seven fraction digits match tick precision, so a DateTime round trip through
			// objToJson and jsonToObj keeps its ticks.
			dcjss.DateTimeFormat = new DateTimeFormat("yyyy-MM-dd HH:mm:ss.fffffff");
		}

		/// <summary>
		/// 文字列をint3のバージョンにする（"a.b.c"の形式）
		/// </summary>
		/// <param name="verStr"></param>
		/// <returns></returns>
		public static int[] convStrToVer(string verStr)
		{
			int[] ret = new int[3];

			string[] tmpAry = verStr.Trim().Split('.');

			if (tmpAry.Length < 3)
			{
				throw new ArgumentException("バージョン表記が不正です：" + verStr.Trim());
			}

			ret[0] = int.Parse(tmpAry[0]);
			ret[1] = int.Parse(tmpAry[1]);
			ret[2] = int.Parse(tmpAry[2]);

			return ret;
		}

		/// <summary>
		/// 配列の比較
		/// </summary>
		/// <param name="i1"></param>
		/// <param name="i2"></param>
		/// <returns></returns>
		public static int Compare(int[] i1, params int[] i2)
		{
			if (i1 == null || i1.Length == 0)
			{
				throw new ArgumentNullException("i1");
			}
			if (i2 == null || i2.Length == 0)
			{
				throw new ArgumentNullException("i2");
			}

			// Only the shared prefix is compared, so {1,2} and {1,2,5} give 0. Otherwise the sign
			// comes from the first differing element, as with {1,3} against {1,2} giving a
			// positive result.
			int len = (i1.Length < i2.Length ? i1.Length : i2.Length);
			int ret = 0;
			for (int i = 0; i < len; i++) {
				decimal d = i1[i];
				ret = d.CompareTo(i2[i]);
				if (ret != 0) break;
			}

			return ret;
		}

		/// <summary>
		/// 配列の比較
		/// </summary>
		/// <param name="i1"></param>
		/// <param name="i2"></param>
		/// <returns></returns>
		public static bool BinaryEquals(byte[] b1, byte[] b2)
		{
			if (b1 == null)
			{
				throw new ArgumentNullException("i1");
			}
			if (b2 == null)
			{
				throw new ArgumentNullException("i2");
			}

			if (b1.Length != b2.Length)
			{
				return false;
			}
			for (int i = 0; i < b1.Length; i++) 
			{
				if (b1[i] != b2[i])
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 一の位を切り上げて10単位にする
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		public static double ceilFunc(double x)
		{
			// Rounds up to a multiple of ten: 41 gives 50, 40 stays 40, and -41 gives -40.
			return Math.Ceiling(x / 10) * 10;
		}
		
		/// <summary>
		/// 格納領域容量設定の設定値変換
		/// </summary>
		/// <param name="capa_input">設定値</param>
		/// <param name="storage_size">格納媒体容量</param>
		/// <returns>格納領域の有効になる設定値</returns>
		public static long getNewCapacity(long capa_input, long storage_size) {
			// The limits are 10% and 90% of the storage size, truncated. With a size of 1000,
			// input 0 gives 100 and 950 gives 900, but 50 stays 50, because only zero or negative
			// input is raised to the minimum.
			long minCapa = (long)(storage_size * 0.1);
			long maxCapa = (long)(storage_size * 0.9);
			long capa_new = capa_input;
			if (capa_input <= 0) { capa_new = minCapa; }
			if (capa_input > maxCapa) { capa_new = maxCapa; }
			return capa_new;
		}

		/// <summary>
		/// ディクショナリを値でソートしたリストを返す
		/// </summary>
		/// <typeparam name="TKey"></typeparam>
		/// <typeparam name="TValue"></typeparam>
		/// <param name="dict"></param>
		/// <returns></returns>
		public static List<KeyValuePair<TKey, TValue>> sortByValue<TKey, TValue>(IDictionary<TKey, TValue> dict) where TValue : IComparable<TValue>
		{
			List<KeyValuePair<TKey, TValue>> ret = new List<KeyValuePair<TKey,TValue>>(dict);
			// The comparer swaps its arguments, so the list comes out in descending value order.
			ret.Sort((kvp1, kvp2) => kvp2.Value.CompareTo(kvp1.Value));       // 要素数が大きい順
			return ret;
		}

		/// <summary>
		/// バッファサイズを返却
		/// </summary>
		/// <param name="fileSize"></param>
		/// <returns></returns>
		public static int getBufSize(long fileSize)
		{
			// The result is held between 1024 and 512000: 100 gives 1024, 4096 gives 4096, and
			// anything from 512000 up gives 512000.
			if (Utility.buf_size_min > fileSize){
				return Utility.buf_size_min;
			}else if (Utility.buf_size_max > fileSize) {
				return (int)fileSize;
			}else{
				return Utility.buf_size_max;
			}
		}

		/// <summary>
		/// プロパティ設定
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="propLine"></param>
		/// <returns></returns>
		public static object setProp(object obj, string propLine)
		{
			// Expects "Name=value" and keeps only the text up to a second '=' if there is one. A
			// missing or empty value, or an unknown property name, returns obj unchanged, and a
			// literal backslash-r-backslash-n in the value becomes a newline.
			string[] avp = propLine.Trim().Split('=');
			if (avp.Length < 2 || string.IsNullOrEmpty(avp[1])) {
				return obj;
			}
			avp[1] = avp[1].Trim().Replace("\\r\\n", Environment.NewLine);
			PropertyInfo pi = obj.GetType().GetProperty(avp[0].Trim());
			if (pi == null) {
				return obj;
			}
			// Nullable and enum properties convert the text to their underlying type, so an enum
			// is given by number, such as "2", not by name.
			if (pi.PropertyType.Name.IndexOf("Nullable") >= 0) {
				/// Nullable<>の場合
				pi.SetValue(obj, Convert.ChangeType(avp[1], Nullable.GetUnderlyingType(pi.PropertyType)), null);
			} else if (pi.PropertyType.BaseType.Equals(typeof(Enum))) {
				/// 列挙体の場合
				pi.SetValue(obj, Convert.ChangeType(avp[1], Enum.GetUnderlyingType(pi.PropertyType)), null);
			} else {
				/// それ以外
				pi.SetValue(obj, Convert.ChangeType(avp[1], pi.PropertyType), null);
			}
			return obj;
		}
		
		/// <summary>
		///		与えられた日付型データを指定された桁数で切り捨てる
		/// </summary>
		/// <param name="date"></param>
		/// <param name="digit"></param>
		/// <returns></returns>
		public static DateTime trimTicks(DateTime date, int digit)
		{
			if (digit > 9) {
				throw new ArgumentOutOfRangeException("digitは8桁まで：" + digit);
			}
			// digit is the number of tick places to drop. With digit 7 the factor is 10,000,000
			// ticks, one second, so 12:00:05.9 becomes 12:00:05, and Kind is kept.
			int trim = (int)Math.Pow(10, digit);
			return new DateTime((long)Math.Truncate((decimal)(date.Ticks / trim)) * trim, date.Kind);
		}

		/// <summary>
		///		統一したサイズ表記を示します。
		/// </summary>
		/// <param name="fileSize"></param>
		/// <returns></returns>
		public static string ConvertUniSizetFromFileSize(long fileSize)
		{
			// 戻り値
			string sRet = "";

			/// ===== 判定に使用するサイズ配列
			string[] sSizeFlgAry = { "KB", "MB", "GB", "TB" };

			// Starts in kilobytes and divides by 1024 until the value drops below 1024 or the unit
			// reaches TB. For example, 1536 bytes gives "1.5KB", 5242880 gives "5.0MB", and 512
			// gives "0.5KB".
			double dSize = fileSize / 1024d;

			foreach (string sSizeFlg in sSizeFlgAry) {
				if (1 > (dSize / 1024d)) {
					// 次の単位に満たないので判定を抜ける
					dSize = Math.Round(dSize, 1, MidpointRounding.AwayFromZero);
					sRet = (dSize.ToString("N1") + sSizeFlg);
					break;
				}

				// TBで最大値なので判定を抜ける
				if (sSizeFlg.Equals("TB")) {
					dSize = Math.Round(dSize, 1, MidpointRounding.AwayFromZero);
					sRet = (dSize.ToString("N1") + sSizeFlg);
					break;
				}

				dSize /= 1024d;
			}

			// サイズの詰められた文字列を返す
			return sRet;
		}

		/// <summary>
		/// domain\\user形式またはuser@domain形式の文字列をuser,domainに分解する
		/// </summary>
		/// <param name="udn"></param>
		/// <returns></returns>
		public static string[] splitUserDomain(string udn)
		{
			string uName = null;
			string dName = null;
			if (udn.IndexOf("\\") >= 0) {
				string[] arr = udn.Split('\\');
				uName = arr[1];
				dName = arr[0];
			} else if (udn.IndexOf("@") >= 0) {
				string[] arr = udn.Split('@');
				uName = arr[0];
				dName = arr[1];
			} else {
				uName = udn;
			}

			return new string[] { uName, dName };
		}

		/// <summary>
		/// パスから先頭的なもの（？）のリストを返す
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns></returns>
		public static List<string> getPathHierarchyList(string path)
		{
			if (string.IsNullOrEmpty(path)) {
				return new List<string>() { "" };
			}

			// Trailing backslashes are removed, then the path is cut back at each earlier
			// backslash, so C:\a\b\ gives C:\a\b, C:\a and C:. An empty path gives one empty
			// string.
			path = path.TrimEnd(new char[] { '\\' });
			List<string> ret = new List<string>();
			int pos = path.Length;
			do {
				ret.Add(path.Substring(0, pos));
				pos = path.LastIndexOf('\\', pos - 1);
			} while (pos > 0);

			return ret;
		}        

		/// <summary>
		///		現在のバージョンを取得する
		/// </summary>
		/// <returns>Int32[] ただし{一般リリース.マイナーバージョンアップ.フィックス.新規開発or内部使用}</returns>
		public static Int32[] getCurrentVersion()
		{
			Int32[] nRetInts = new int[4];

			// Read from the entry assembly's file product version, so this reports the running
			// executable.
			System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

			nRetInts[0] = info.ProductMajorPart;	// MAJOR
			nRetInts[1] = info.ProductMinorPart;	// MINOR
			nRetInts[2] = info.ProductBuildPart;	// BUILD
			nRetInts[3] = info.ProductPrivatePart;	// PRIVATE

			return nRetInts;
		}

		/// <summary>
		/// Properties are matched by name alone; a property that is missing on to is skipped.
		/// </summary>
		public static void copyProps(object from, object to)
		{
			Type fromType = from.GetType();
			Type toType = to.GetType();
			foreach (PropertyInfo pi in fromType.GetProperties()) {
				PropertyInfo pi1 = toType.GetProperty(pi.Name);
				if (pi1 != null) {
					pi1.SetValue(to, pi.GetValue(from));
				}
			}
		}


		/// <summary>
		/// オブジェクトのJSON文字列変換
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static string objToJson(object obj)
		{
			MemoryStream ms = new MemoryStream();
			// The stream is rewound after writing so the reader starts at the beginning.
			new DataContractJsonSerializer(obj.GetType(), dcjss).WriteObject(ms, obj);
			ms.Position = 0;
			return new StreamReader(ms).ReadToEnd();
		}

		/// <summary>
		/// JSON文字列からのオブジェクト化
		/// オブジェクトの配列を取得する場合
		/// string json = "[{\"dirname\":\"/dirname\",\"basename\":\"新規テキスト ドキュメント (2) - コピー - コピー - コピー.txt\",\"mtime\":\"2010-09-01 19:51:07.2351529\"},{\"dirname\":\"/dirname\",\"basename\":\"新規テキスト ドキュメント (2) - コピー - コピー.txt\",\"mtime\":\"2010-09-01 19:52:30.65778305\"}]";
		/// Data[] data = Utility.jsonToObj<Data[]>(json);
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="jsonTxt"></param>
		/// <returns></returns>
		public static T jsonToObj<T>(string jsonTxt)
		{            
			DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(T), dcjss);
			MemoryStream ms = new MemoryStream();
			// The writer is flushed before the rewind so the whole text is in the stream when
			// ReadObject reads it.
			StreamWriter sw = new StreamWriter(ms);            
			sw.Write(jsonTxt);
			sw.Flush();           
			ms.Position = 0;            
			return (T)deserializer.ReadObject(ms);
		}        

		private const int buf_size_max = 512000;
		private const int buf_size_min = 1024;
	}
}
