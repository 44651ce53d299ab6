/*
 * Stores command-line arguments as an ordered list of ConsoleParam entries, and also provides a
 * generic merge sort. AddAll turns a raw argument array into key/value entries. The Get family
 * finds an entry by testing each ConsoleParam against a string with ConsoleParam's own Equals.
 * GetOrDefault and isExist are built on Get and catch its KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Common {

    public static class MergeSort {

        /// <summary>
        /// Splits the input at Count()/2, sorts each half recursively and merges the two. For
        /// [3,1,2] the halves are [3] and [1,2], and they merge to [1,2,3]. An input of zero or one
        /// item is returned as the same sequence, not as a new list.
        /// </summary>
        public static IEnumerable<T> Sort<T>(IEnumerable<T> items, Comparison<T> compare) {
            if (items.Count() > 1) {
                int len = items.Count() / 2;
                T[] a1 = items.Take(len).ToArray();
                T[] a2 = items.Skip(len).ToArray();
                return Merge(Sort(a1, compare), Sort(a2, compare), compare);
            } else {
                return items;
            }
        }
        /// <summary>
        /// Takes from a1 only when its item compares strictly lower, so on a tie the a2 item goes
        /// first and equal items lose their input order. Both inputs are non-empty when called from
        /// Sort.
        /// </summary>
        private static IEnumerable<T> Merge<T>(IEnumerable<T> a1, IEnumerable<T> a2, Comparison<T> compare) {
            IEnumerator<T> e1 = a1.GetEnumerator();
            IEnumerator<T> e2 = a2.GetEnumerator();
            bool e1mv = e1.MoveNext();
            bool e2mv = e2.MoveNext();
            T et1 = e1.Current;
            T et2 = e2.Current;
            List<T> ret = new List<T>();
            while (e1mv || e2mv) {
                if (!e2mv || e1mv && compare(et1, et2) < 0) {
                    ret.Add(et1);
                    if ((e1mv = e1.MoveNext()) == true) {
                        et1 = e1.Current;
                    }
                } else {
                    ret.Add(et2);
                    if ((e2mv = e2.MoveNext()) == true) {
                        et2 = e2.Current;
                    }
                }
            }
            return ret;
        }
    }


    public class ConsoleParamList:IEnumerable<ConsoleParam> {
        private List<ConsoleParam> list;

        public int Count {
            get { return list.Count; }
        }

        public ConsoleParamList() {
            this.list = new List<ConsoleParam>();

        }

        public void Add(ConsoleParam obj) {
            list.Add(obj);
        }

        /// <summary>
        /// A token starting with "-" becomes a key, and the next token becomes its value unless
        /// that token also starts with "-". Any other token becomes a value with a null key. For
        /// "-v -o out.txt in.txt" this adds -v with no value, -o with out.txt, and in.txt with no
        /// key.
        /// </summary>
        public void AddAll(string[] args) {
            for (int i = 0; i < args.Length; ) {
                var obj = new ConsoleParam();
                String p1 = args[i++];
                if (p1.StartsWith("-")) {
                    obj.Key = p1;
                    if (i < args.Length && !args[i].StartsWith("-")) {
                        obj.Value = args[i++];
                    }
                } else {
                    obj.Value = p1;
                }
                list.Add(obj);
            }
        }

        public ConsoleParam Get(String para) {

            return Get(para, null);
        }

        /// <summary>
        /// paraStr only labels the KeyNotFoundException message and falls back to a default word
        /// when it is null or empty. The first matching entry wins. A null para throws
        /// ArgumentException, which GetOrDefault and isExist do not catch.
        /// </summary>
        public ConsoleParam Get(String para, String paraStr) {
            if (para == null) {
                throw new ArgumentException(para);
            }
            if (string.IsNullOrEmpty(paraStr)) {
                paraStr = "パラメータ";
            }
            var ret = list.Find((x) => x.Equals(para));
            if (ret == null) {
                throw new KeyNotFoundException(paraStr + ":" + para);
            }

            return ret;
        }

        public ConsoleParam GetOrDefault(String para, ConsoleParam def) {
            try {
                return Get(para);
            } catch (KeyNotFoundException) {
                return def;
            }
        }

        /// <summary>
        /// When nothing matches, builds a fresh entry from para and def without adding it to the
        /// list.
        /// </summary>
        public ConsoleParam GetOrDefault(String para, String def) {
            try {
                return Get(para);
            } catch (KeyNotFoundException) {
                var ret = new ConsoleParam();
                ret.Key = para;
                ret.Value = def;
                return ret;
            }
        }

        public Boolean isExist(String para) {
            try {
                Get(para);
                return true;
            } catch (KeyNotFoundException) {
                return false;
            }
        }

        public List<ConsoleParam> GetAll(String para) {
            return list.FindAll((x) => x.Equals(para));
        }

        /// <summary>
        /// These are the tokens AddAll stored without a preceding "-" key.
        /// </summary>
        public List<ConsoleParam> GetNullKeys() {
            return list.FindAll((x) => x.Key == null);
        }

        public ConsoleParam this[int index]
        {
            get {
                return list[index];
            }
            set {
                list[index] = value;
            }
        }

        /// <summary>
        /// Writes each entry as [entry], back to back; an empty list falls back to object's
        /// ToString.
        /// </summary>
        public override String ToString() {
            StringBuilder sb = new StringBuilder();
            list.ForEach((x) => sb.Append("[").Append(x.ToString()).Append("]"));
            if (sb.Length == 0) {
                return base.ToString();
            }
            return sb.ToString();
        }

        public IEnumerator<ConsoleParam> GetEnumerator() {
            return this.list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

    }
}
