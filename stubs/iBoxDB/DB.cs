// Stand-in for the iBoxDB embedded database (iBoxDB.LocalServer): keyed tables of dictionary rows, saved as typed JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace iBoxDB.LocalServer
{
    public class DB
    {
        static string root = "";
        static readonly Dictionary<string, Store> stores = new Dictionary<string, Store>();
        readonly Store store;
        readonly Config config = new Config();

        public static void Root(string folder) { root = folder ?? ""; }

        /// <summary>The store of number n lives in "db&lt;n&gt;.box" under path (the root when empty).</summary>
        public DB(long n, string path)
        {
            string file = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(path) ? root : path, "db" + n + ".box"));
            lock (stores)
            {
                if (!stores.TryGetValue(file, out store)) stores[file] = store = new Store(file);
            }
        }

        public Config GetConfig() { return config; }
        public Config MinConfig() { return config; }

        /// <summary>Reads the file (if any) and declares the configured tables.</summary>
        public AutoBox Open()
        {
            store.Load(config.Keys);
            return new AutoBox(store);
        }

        public class Config
        {
            internal readonly Dictionary<string, string> Keys = new Dictionary<string, string>();
            public readonly DatabaseConfig DBConfig = new DatabaseConfig();

            /// <summary>The key column is the first name given, without its "(size)".</summary>
            public Config EnsureTable<T>(string table, params string[] keys)
            {
                // Only the first key column is kept, so this stub cuts a composite key to its
                // first column, although iBoxDB accepts a key made of several columns.
                string k = keys[0];
                int p = k.IndexOf('(');
                Keys[table] = (p < 0 ? k : k.Substring(0, p)).Trim();
                return this;
            }
        }

        public class DatabaseConfig
        {
            public long FileIncSize;
        }

        public class AutoBox
        {
            readonly Store store;
            internal AutoBox(Store s) { store = s; }

            /// <summary>False, with nothing stored, when a row's key is already there.</summary>
            public bool Insert<T>(string table, params T[] rows) where T : IDictionary<string, object>
            {
                lock (store)
                {
                    var t = store.Table(table);
                    var seen = new HashSet<object>();
                    foreach (var r in rows)
                        if (t.ContainsKey(store.KeyOf(table, r)) || !seen.Add(store.KeyOf(table, r))) return false;
                    foreach (var r in rows) t[store.KeyOf(table, r)] = new Dictionary<string, object>(r);
                    store.Save();
                    return true;
                }
            }

            /// <summary>Replaces stored rows; false, with nothing changed, when a key is missing.</summary>
            public bool Update<T>(string table, params T[] rows) where T : IDictionary<string, object>
            {
                lock (store)
                {
                    var t = store.Table(table);
                    foreach (var r in rows)
                        if (!t.ContainsKey(store.KeyOf(table, r))) return false;
                    foreach (var r in rows) t[store.KeyOf(table, r)] = new Dictionary<string, object>(r);
                    store.Save();
                    return true;
                }
            }

            /// <summary>A fresh copy of the row with that key, or null.</summary>
            public T SelectKey<T>(string table, params object[] key) where T : class, IDictionary<string, object>, new()
            {
                lock (store)
                {
                    // Only key[0] is looked up, and any further key parts are ignored in this
                    // stub.
                    if (!store.Table(table).TryGetValue(key[0], out var row)) return null;
                    var copy = new T();
                    foreach (var kv in row) copy[kv.Key] = kv.Value;
                    return copy;
                }
            }
        }

        internal class Store
        {
            readonly string file;
            readonly Dictionary<string, string> keys = new Dictionary<string, string>();
            readonly Dictionary<string, Dictionary<object, Dictionary<string, object>>> tables =
                new Dictionary<string, Dictionary<object, Dictionary<string, object>>>();

            public Store(string f) { file = f; }

            public Dictionary<object, Dictionary<string, object>> Table(string name)
            {
                if (!tables.TryGetValue(name, out var t)) tables[name] = t = new Dictionary<object, Dictionary<string, object>>();
                return t;
            }

            public object KeyOf(string table, IDictionary<string, object> row)
            {
                return row[keys.TryGetValue(table, out var k) ? k : "ID"];
            }

            public void Load(Dictionary<string, string> declared)
            {
                lock (this)
                {
                    foreach (var kv in declared) keys[kv.Key] = kv.Value;
                    tables.Clear();
                    if (!File.Exists(file)) return;
                    using var doc = JsonDocument.Parse(File.ReadAllBytes(file));
                    foreach (var table in doc.RootElement.EnumerateObject())
                        foreach (var r in table.Value.EnumerateArray())
                        {
                            var row = new Dictionary<string, object>();
                            foreach (var col in r.EnumerateObject())
                                row[col.Name] = Decode(col.Value[0].GetString(), col.Value[1].GetString());
                            Table(table.Name)[KeyOf(table.Name, row)] = row;
                        }
                }
            }

            /// <summary>Rewrites the whole file: {table: [{column: [typeTag, text]}]}.</summary>
            public void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using var ms = new MemoryStream();
                using (var w = new Utf8JsonWriter(ms))
                {
                    w.WriteStartObject();
                    foreach (var t in tables)
                    {
                        w.WriteStartArray(t.Key);
                        foreach (var row in t.Value.Values)
                        {
                            w.WriteStartObject();
                            foreach (var col in row)
                            {
                                w.WriteStartArray(col.Key);
                                var (tag, text) = Encode(col.Value);
                                w.WriteStringValue(tag);
                                w.WriteStringValue(text);
                                w.WriteEndArray();
                            }
                            w.WriteEndObject();
                        }
                        w.WriteEndArray();
                    }
                    w.WriteEndObject();
                }
                File.WriteAllBytes(file, ms.ToArray());
            }

            static (string, string) Encode(object v)
            {
                var c = CultureInfo.InvariantCulture;
                switch (v)
                {
                    case null: return ("null", null);
                    case int i: return ("int", i.ToString(c));
                    case long l: return ("long", l.ToString(c));
                    case float f: return ("float", f.ToString("R", c));
                    case double d: return ("double", d.ToString("R", c));
                    case bool b: return ("bool", b ? "true" : "false");
                    case DateTime t: return ("DateTime", t.ToString("o", c));
                    // This stub stores any other type as text and returns it as a string, whereas
                    // iBoxDB keeps column types such as decimal or Guid.
                    default: return ("string", Convert.ToString(v, c));
                }
            }

            static object Decode(string tag, string text)
            {
                var c = CultureInfo.InvariantCulture;
                switch (tag)
                {
                    case "null": return null;
                    case "int": return int.Parse(text, c);
                    case "long": return long.Parse(text, c);
                    case "float": return float.Parse(text, c);
                    case "double": return double.Parse(text, c);
                    case "bool": return text == "true";
                    case "DateTime": return DateTime.Parse(text, c, DateTimeStyles.RoundtripKind);
                    default: return text;
                }
            }
        }
    }
}
