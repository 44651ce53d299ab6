/*
 * Holds one command-line argument as a Key/Value pair. It compares equal to a bare string with the
 * same key for lookups, and prints back in key=value form.
 */
using System;

namespace Common {
    /// <summary>
    /// コマンドライン引数の一つ。Keyは"-"付きのまま、キーの無い値はKeyがnull
    /// </summary>
    public class ConsoleParam {
        public String Key { get; set; }
        public String Value { get; set; }

        /// <summary>
        /// 文字列はKeyと比較する（ConsoleParamListの検索用）
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is String) {
                // For example, a param with Key "-f" equals "-f"; when Key is null, no string
                // matches.
                return obj.Equals(Key);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// With Key "-f" and Value "a" this gives "-f=a", and a key alone gives "-f".
        /// </summary>
        public override String ToString() {
            if (Key == null) {
                return Value;
            }
            if (Value == null) {
                return Key;
            }
            return Key + "=" + Value;
        }
    }
}
