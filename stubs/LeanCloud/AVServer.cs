// Stand-in for the LeanCloud backend service: the in-process server (object store, users, clock), kept in a data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace LeanCloud
{
    public static class AVServer
    {
        internal class Record
        {
            public string Id;
            public DateTime CreatedAt, UpdatedAt;
            public string Password;
            public Dictionary<string, object> Fields = new Dictionary<string, object>();
        }

        internal static readonly object Gate = new object();
        static readonly Dictionary<string, List<Record>> classes = new Dictionary<string, List<Record>>();
        static string storePath;   // the data file the store is kept in this launch (null: not read yet)

        // The server keeps its objects in backend.json in the data folder, written back after each change. A launch
        // starts from it, or while there is none, from the file the setting GAME_BACKEND_DATA names.
        static string StorePath => Path.Combine(Application.persistentDataPath, "backend.json");

        /// <summary>A request on a worker thread; it fails, as the real client's, while the device is offline.</summary>
        internal static Task<T> Request<T>(Func<T> call) => Task.Run(() =>
        {
            if (Application.internetReachability == NetworkReachability.NotReachable) throw new AVException("The network is unreachable.");
            lock (Gate)
            {
                string path = StorePath;
                if (storePath != path) Open(File.Exists(path) ? path : Environment.GetEnvironmentVariable("GAME_BACKEND_DATA"));
                return call();
            }
        });

        internal static Task Request(Action call) => Request<object>(() => { call(); return null; });

        // Data file (backend.json, GAME_BACKEND_DATA, or Load(path)): {"ClassName": [{"objectId": "..", "createdAt": "..",
        // "updatedAt": "..", "field": value, ...}, ...], ...}. Dates are ISO-8601 text; objectId is made when absent.
        // "_User" rows are users and hold "username" and "password". Values: string, bool, null, whole numbers (int,
        // or long when too big), other numbers (double), {"__type":"File","name":"..","url":".."} (an AVFile).
        /// <summary>Replaces the store with the objects of a data file.</summary>
        public static void Load(string path)
        {
            lock (Gate)
            {
                Open(path);
                Write();
            }
        }

        // Callers hold Gate. The store holds the objects of the data file at path (none: empty), kept in StorePath.
        static void Open(string path)
        {
            classes.Clear();
            if (!string.IsNullOrEmpty(path))
            {
                using var doc = JsonDocument.Parse(File.ReadAllText(path));
                foreach (JsonProperty cls in doc.RootElement.EnumerateObject())
                    foreach (JsonElement row in cls.Value.EnumerateArray()) Table(cls.Name).Add(ReadRecord(row, cls.Name == "_User"));
            }
            storePath = StorePath;
        }

        internal static Record ReadRecord(JsonElement row, bool user)
        {
            var r = new Record { Id = NewId(), CreatedAt = DateTime.Now };
            r.UpdatedAt = r.CreatedAt;
            foreach (JsonProperty f in row.EnumerateObject())
            {
                switch (f.Name)
                {
                    case "objectId": r.Id = f.Value.GetString(); break;
                    case "createdAt": r.CreatedAt = DateTime.Parse(f.Value.GetString(), CultureInfo.InvariantCulture); break;
                    case "updatedAt": r.UpdatedAt = DateTime.Parse(f.Value.GetString(), CultureInfo.InvariantCulture); break;
                    case "password" when user: r.Password = f.Value.GetString(); break;
                    default: r.Fields[f.Name] = FromJson(f.Value); break;
                }
            }
            return r;
        }

        // Callers hold Gate.
        static void Write()
        {
            using var file = File.Create(storePath);
            using var w = new Utf8JsonWriter(file, new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            w.WriteStartObject();
            foreach (var cls in classes)
            {
                w.WriteStartArray(cls.Key);
                foreach (Record r in cls.Value) WriteRecord(w, r, r.Password);
                w.WriteEndArray();
            }
            w.WriteEndObject();
        }

        internal static void WriteRecord(Utf8JsonWriter w, Record r, string password)
        {
            w.WriteStartObject();
            w.WriteString("objectId", r.Id);
            w.WriteString("createdAt", r.CreatedAt.ToString("o"));
            w.WriteString("updatedAt", r.UpdatedAt.ToString("o"));
            if (password != null) w.WriteString("password", password);
            foreach (var kv in r.Fields)
            {
                w.WritePropertyName(kv.Key);
                if (kv.Value is AVFile f)
                {
                    w.WriteStartObject();
                    w.WriteString("__type", "File");
                    w.WriteString("name", f.Name);
                    w.WriteString("url", f.Url);
                    w.WriteEndObject();
                }
                else JsonSerializer.Serialize(w, kv.Value);
            }
            w.WriteEndObject();
        }

        static object FromJson(JsonElement v)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.String: return v.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Null: return null;
                case JsonValueKind.Number:
                    if (v.TryGetInt32(out int i)) return i;
                    if (v.TryGetInt64(out long l)) return l;
                    return v.GetDouble();
                case JsonValueKind.Object when v.TryGetProperty("__type", out var t) && t.GetString() == "File":
                    return new AVFile(v.GetProperty("name").GetString(), v.GetProperty("url").GetString());
            }
            throw new FormatException("Backend data: unsupported value " + v.GetRawText());
        }

        internal static string NewId() => Guid.NewGuid().ToString("N").Substring(0, 24);

        // Callers hold Gate.
        internal static List<Record> Table(string className)
        {
            if (!classes.TryGetValue(className, out var list)) classes[className] = list = new List<Record>();
            return list;
        }

        internal static Record Find(string className, string id) => Table(className).FirstOrDefault(r => r.Id == id);

        /// <summary>Creates or updates the record with the given values; returns it.</summary>
        internal static Record Save(string className, string id, Dictionary<string, object> values, string password = null)
        {
            Record r = id == null ? null : Find(className, id);
            if (id != null && r == null) throw new AVException("Object not found.");
            if (r == null)
            {
                r = new Record { Id = NewId(), CreatedAt = DateTime.Now };
                Table(className).Add(r);
            }
            foreach (var kv in values) r.Fields[kv.Key] = kv.Value;
            r.Password ??= password;
            r.UpdatedAt = DateTime.Now;
            Write();
            return r;
        }
    }
}
