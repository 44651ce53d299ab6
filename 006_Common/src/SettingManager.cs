/*
 * Caches application settings by name, each tied to an XML file that XMLIO<T> reads and writes.
 * loadSettingFile registers a setting, reading the file or starting from new T() when the file is
 * missing or empty. The getters, reloadSetting and the save overloads without a path all need that
 * registration; the name defaults to the type's full name. saveSettingFile writes the object and
 * records the time, while updateOnlyCache replaces only the cached object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace Common {
    /// <summary>
    /// One registered setting: its file path, its cached object, and the time of its last save,
    /// which stays DateTime.MinValue until a save happens.
    /// </summary>
    class SettingIO {
        public String path;
        public IManagedSetting Data { get; set; }

        public DateTime lastSaveDate { get; internal set; }

        public SettingIO() {
            lastSaveDate = DateTime.MinValue;
        }



    }

    [Serializable]
    public class XMLKeyValue<TKey, TValue> {
        public TKey Key;
        public TValue Value;


        public XMLKeyValue() { }
        public XMLKeyValue(TKey key, TValue value) {
            Key = key;
            Value = value;
        }
    }

    [Serializable]
    public class XMLDictionary<TKey, TValue> {
        public List<XMLKeyValue<TKey, TValue>> list;

        public XMLDictionary() {
            list = new List<XMLKeyValue<TKey, TValue>>();
        }

        /// <summary>
        /// Both the getter and the setter throw KeyNotFoundException for an absent key; the setter
        /// only changes existing entries, so new keys go through Add.
        /// </summary>
        public TValue this[TKey key]
        {
            get {
                var index = getIndex(key);
                if (index < 0) throw new KeyNotFoundException();

                return list[index].Value;
            }
            set {
                var index = getIndex(key);
                if (index < 0) throw new KeyNotFoundException();

                list[index].Value = value;

            }
        }

        /// <summary>
        /// Does not check for an existing key; with duplicates, lookups and Remove see only the
        /// first entry in list order.
        /// </summary>
        public void Add(TKey key, TValue value) {
            list.Add(new XMLKeyValue<TKey, TValue>() { Key=key, Value=value });
        }

        public void Remove(TKey key) {
            var index=getIndex(key);
            if (index < 0) return;

            list.RemoveAt(index);
        }

        private int getIndex(TKey key) {
            // Compares keys with Equals, while a null key matches only entries whose key is null;
            // gives -1 when nothing matches.
            return list.FindIndex(kv=>key!=null ? key.Equals(kv.Key) : kv.Key==null);
        }
    }


    public class SettingManager {
        static SettingManager mgr;

        Dictionary<String, SettingIO> settingFiles;

        private SettingManager() {
            settingFiles = new Dictionary<string, SettingIO>();
        }

        /// <summary>
        /// Creates the instance on the first call, and every later caller shares it.
        /// </summary>
        public static SettingManager getInstance() {
            if (mgr == null) {
                mgr = new SettingManager();
            }
            return mgr;
        }


        /// <summary>
        /// An unregistered name needs a filePath, or ArgumentNullException is thrown. A registered
        /// name reuses its stored path unless filePath is given, which then replaces that path. The
        /// default name comes from the runtime type of bean, which differs from the typeof(T) used
        /// by getSetting&lt;T&gt; when bean is a subclass. The cache keeps bean itself, and
        /// lastSaveDate is set only after Write returns.
        /// </summary>
        public void saveSettingFile<T>(String settingName, string filePath, T bean) where T : IManagedSetting, new() {
            SettingIO io = null;

            if (settingName == null) {
                settingName = bean.GetType().ToString();
            }

            try {
                io = settingFiles[settingName];
            } catch (KeyNotFoundException) {
                if (string.IsNullOrEmpty(filePath)) throw new ArgumentNullException("filePath");
                io = new SettingIO() { path = filePath };
                settingFiles.Add(settingName, io);
            }
            io.Data = bean;

            if (!string.IsNullOrEmpty(filePath)) {
                io.path = filePath;
            }

            var xIO = new XMLIO<T>(io.path);
            xIO.Write(bean);


            io.lastSaveDate = DateTime.Now;
        }

        /// <summary>
        /// Turns the ArgumentNullException for an unregistered setting without a path into an
        /// InvalidProgramException.
        /// </summary>
        public void saveSettingFile<T>(string filePath, T bean) where T : IManagedSetting, new() {
            try {
                saveSettingFile<T>(null, filePath, bean);
            } catch (ArgumentNullException) {
                throw new InvalidProgramException("loadSettingFileを実行していない状態でこのメソッドは呼び出せません：" + bean.GetType().ToString());
            }
        }

        public void saveSettingFile<T>(T bean) where T : IManagedSetting, new() {
            try {
                saveSettingFile<T>(null, null, bean);
            } catch (ArgumentNullException) {
                throw new InvalidProgramException("loadSettingFileを実行していない状態でこのメソッドは呼び出せません：" + bean.GetType().ToString());
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue for a setting loaded but not yet saved, because each load
        /// replaces the entry with a fresh SettingIO.
        /// </summary>
        public DateTime getLastSaveTime<T>() where T : IManagedSetting {
            var settingName = typeof(T).ToString();
            try {
                return settingFiles[settingName].lastSaveDate;
            } catch (KeyNotFoundException) {
                throw new InvalidOperationException("loadSettingFileを実行していない状態でこのメソッドは呼び出せません：" + settingName);
            }
        }

        public T loadSettingFile<T>(string filePath) where T : IManagedSetting, new() {
            return loadSettingFile<T>(null, filePath);
        }

        public T loadSettingFile<T>(string settingName, string filePath) where T : IManagedSetting, new() {
            var file = new FileInfo(filePath);

            T setting=default(T);
            // A missing or zero-length file gives new T() and writes nothing; the file is created
            // by a later save.
            if (file.Exists && file.Length > 0) {
                var IO = new XMLIO<T>(filePath);
                setting = IO.Read();
            } else {
                setting = new T();
            }

            var io = new SettingIO();
            io.path = filePath;
            io.Data = setting;

            if (settingName == null) {
                settingName = typeof(T).ToString();
            }

            // Replaces any earlier entry under this name, so lastSaveDate starts over. The caller
            // receives copyObj's result, not the cached reference.
            settingFiles[settingName] = io;
            return (T)io.Data.copyObj();
        }

        public T getSetting<T>(String settingName) where T : IManagedSetting, new() {
            try {
                var IOSet = settingFiles[settingName];

                // A null cached object, which updateOnlyCache can store, makes it read the file
                // again from the stored path.
                if (IOSet.Data == null) {
                    return loadSettingFile<T>(settingName, IOSet.path);
                } else {
                    return (T)IOSet.Data.copyObj();
                }
            } catch (KeyNotFoundException) {
                throw new InvalidProgramException("設定が読み込まれていません。まずはload又はsaveSettingFileを実行して下さい：" + settingName);
            }
        }

        public T getSetting<T>() where T : IManagedSetting, new() {
            var settingName = typeof(T).ToString();
            return getSetting<T>(settingName);
        }

        public String getSettingFilePath(String settingName) {
            try {
                return settingFiles[settingName].path;
            } catch (KeyNotFoundException) {
                throw new InvalidProgramException("設定が読み込まれていません。まずはload又はsaveSettingFileを実行して下さい：" + settingName);
            }

        }

        public String getSettingFilePath<T>() where T : IManagedSetting, new() {
            var settingName = typeof(T).ToString();
            return getSettingFilePath(settingName);
        }

        public void updateOnlyCache<T>(T setting) where T : IManagedSetting {
            updateOnlyCache<T>(typeof(T).ToString(), setting);
        }

        /// <summary>
        /// An unknown name throws KeyNotFoundException here rather than InvalidProgramException;
        /// the file and lastSaveDate stay unchanged.
        /// </summary>
        public void updateOnlyCache<T>(String settingName, T setting) where T : IManagedSetting {
            settingFiles[settingName].Data = setting;

        }

        public T reloadSetting<T>(String settingName) where T : IManagedSetting, new() {
            try {
                var IOSet = settingFiles[settingName];

                return loadSettingFile<T>(settingName, IOSet.path);

            } catch (KeyNotFoundException) {
                throw new InvalidProgramException("設定が読み込まれていません。まずはload又はsaveSettingFileを実行して下さい：" + settingName);
            }

        }

        public T reloadSetting<T>() where T : IManagedSetting, new() {
            var settingName = typeof(T).ToString();
            return reloadSetting<T>(settingName);
        }

        /// <summary>
        /// Keys are file paths, not setting names, so two names sharing a path make Add throw
        /// ArgumentException; the values are the cached objects themselves.
        /// </summary>
        public Dictionary<String, IManagedSetting> getSettingList() {
            var ret = new Dictionary<String, IManagedSetting>(settingFiles.Count);
            foreach (var set in settingFiles.Values) {
                ret.Add(set.path, set.Data);
            }
            return ret;
        }
    }
}
