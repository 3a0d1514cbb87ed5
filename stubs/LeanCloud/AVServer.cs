// Stand-in for the LeanCloud backend service: the in-process server (object store, users, clock).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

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

        static AVServer()
        {
            string path = Environment.GetEnvironmentVariable("GAME_BACKEND_DATA");
            if (!string.IsNullOrEmpty(path)) Load(path);
        }

        /// <summary>Empties the store and signs the client out.</summary>
        public static void Reset()
        {
            lock (Gate) classes.Clear();
            AVUser.current = null;
        }

        // Data file (setting GAME_BACKEND_DATA, or Load(path)): {"ClassName": [{"objectId": "..", "createdAt": "..",
        // "updatedAt": "..", "field": value, ...}, ...], ...}. Dates are ISO-8601 text; objectId is made when absent.
        // "_User" rows are users and hold "username" and "password". Values: string, bool, null, whole numbers (int,
        // or long when too big), other numbers (double), {"__type":"File","name":"..","url":".."} (an AVFile).
        public static void Load(string path)
        {
            Reset();
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            lock (Gate)
                foreach (JsonProperty cls in doc.RootElement.EnumerateObject())
                    foreach (JsonElement row in cls.Value.EnumerateArray())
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
                                case "password" when cls.Name == "_User": r.Password = f.Value.GetString(); break;
                                default: r.Fields[f.Name] = FromJson(f.Value); break;
                            }
                        }
                        Table(cls.Name).Add(r);
                    }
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
        internal static Record Save(string className, string id, Dictionary<string, object> values)
        {
            Record r = id == null ? null : Find(className, id);
            if (id != null && r == null) throw new AVException("Object not found.");
            if (r == null)
            {
                r = new Record { Id = NewId(), CreatedAt = DateTime.Now };
                Table(className).Add(r);
            }
            foreach (var kv in values) r.Fields[kv.Key] = kv.Value;
            r.UpdatedAt = DateTime.Now;
            return r;
        }
    }
}
