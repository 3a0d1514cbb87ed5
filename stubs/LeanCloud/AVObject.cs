// Stand-in for the LeanCloud backend service: client objects, users (the signed-in one kept on the device), files and errors.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace LeanCloud
{
    /// <summary>
    /// This stub's exception carries only a message; the LeanCloud SDK's AVException also has an
    /// error Code, so callers of this stub can tell failures apart only by their text.
    /// </summary>
    public class AVException : Exception
    {
        public AVException(string message) : base(message) { }
    }

    /// <summary>
    /// This stub has no public constructor and no upload, unlike the LeanCloud SDK's AVFile, which
    /// can be built from a name and data and then saved.
    /// </summary>
    public class AVFile
    {
        public string Name { get; }
        public string Url { get; }
        internal AVFile(string name, string url) { Name = name; Url = url; }
    }

    public class AVObject
    {
        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        // Keys set on this client since its last save: a save sends only these, as the real client does.
        readonly HashSet<string> changed = new HashSet<string>();

        public string ClassName { get; }
        public string ObjectId { get; internal set; }

        public AVObject(string className) { ClassName = className; }

        public object this[string key]
        {
            get { lock (fields) return fields[key]; }
            set { lock (fields) { fields[key] = value; changed.Add(key); } }
        }

        public void Add(string key, object value) { lock (fields) { fields.Add(key, value); changed.Add(key); } }

        public T Get<T>(string key)
        {
            object v = this[key];
            if (v == null || v is T) return (T)v;
            return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }

        public Task SaveAsync()
        {
            Dictionary<string, object> values = Snapshot(changed);
            return AVServer.Request(() =>
            {
                AVServer.Record r = AVServer.Save(ClassName, ObjectId, values);
                Fill(r);
                if (this == AVUser.current) AVUser.Keep((AVUser)this, r);
            });
        }

        internal Dictionary<string, object> Snapshot(HashSet<string> keys = null)
        {
            lock (fields)
            {
                var values = new Dictionary<string, object>();
                foreach (var kv in fields) if (keys == null || keys.Contains(kv.Key)) values[kv.Key] = kv.Value;
                changed.Clear();
                return values;
            }
        }

        internal void Fill(AVServer.Record r)
        {
            ObjectId = r.Id;
            lock (fields) foreach (var kv in r.Fields) if (!changed.Contains(kv.Key)) fields[kv.Key] = kv.Value;
        }

        internal static AVObject FromRecord(string className, AVServer.Record r)
        {
            AVObject o = className == "_User" ? new AVUser() : new AVObject(className);
            o.Fill(r);
            return o;
        }
    }

    public class AVUser : AVObject
    {
        internal static AVUser current;
        static string cachedIn;   // the data folder current was read from this launch
        static readonly object cacheGate = new object();
        string password;

        public AVUser() : base("_User") { }

        // The SDK keeps the signed-in user on the device (currentUser.json in the data folder), so a launch starts with it.
        static string CacheFile => Path.Combine(Application.persistentDataPath, "currentUser.json");

        public static AVUser CurrentUser
        {
            get
            {
                lock (cacheGate)
                {
                    if (cachedIn != Application.persistentDataPath)
                    {
                        cachedIn = Application.persistentDataPath;
                        if (File.Exists(CacheFile))
                            using (var doc = JsonDocument.Parse(File.ReadAllText(CacheFile)))
                                current = (AVUser)FromRecord("_User", AVServer.ReadRecord(doc.RootElement, true));
                    }
                    return current;
                }
            }
        }

        /// <summary>Signs user in on this device, kept as the server last sent it (r).</summary>
        internal static void Keep(AVUser user, AVServer.Record r)
        {
            lock (cacheGate)
            {
                cachedIn = Application.persistentDataPath;
                current = user;
                using var file = File.Create(CacheFile);
                using var w = new Utf8JsonWriter(file);
                AVServer.WriteRecord(w, r, null);
            }
        }

        public static AVQuery<AVUser> Query => new AVQuery<AVUser>("_User");

        public string Username
        {
            get { lock (fields) return fields.TryGetValue("username", out var v) ? (string)v : null; }
            set { this["username"] = value; }
        }

        public string Password { set { password = value; } }

        public Task SignUpAsync()
        {
            Dictionary<string, object> values = Snapshot();
            string name = Username, pw = password;
            return AVServer.Request(() =>
            {
                if (string.IsNullOrEmpty(name)) throw new AVException("Username is missing or empty");
                if (string.IsNullOrEmpty(pw)) throw new AVException("Password is missing or empty");
                if (AVServer.Table("_User").Any(r => Equals(r.Fields.GetValueOrDefault("username"), name)))
                    throw new AVException("Username has already been taken.");
                AVServer.Record rec = AVServer.Save("_User", null, values, pw);
                Fill(rec);
                Keep(this, rec);
            });
        }

        public static Task<AVUser> LogInAsync(string username, string password)
        {
            return AVServer.Request(() =>
            {
                AVServer.Record rec = AVServer.Table("_User").FirstOrDefault(r => Equals(r.Fields.GetValueOrDefault("username"), username));
                if (rec == null) throw new AVException("Could not find user.");
                if (rec.Password != password) throw new AVException("The username and password mismatch.");
                var user = (AVUser)FromRecord("_User", rec);
                Keep(user, rec);
                return user;
            });
        }
    }
}
