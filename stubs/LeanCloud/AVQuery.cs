// Stand-in for the LeanCloud backend service: queries, computed over the server's stored objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LeanCloud
{
    /// <summary>Immutable like the real client's: each call returns a new query. Default limit 100, as the service's.</summary>
    public class AVQuery<T> where T : AVObject
    {
        readonly string className;
        readonly List<Func<AVServer.Record, bool>> filters = new List<Func<AVServer.Record, bool>>();
        string orderKey;
        bool descending;
        int limit = 100;

        public AVQuery(string className) { this.className = className; }

        AVQuery<T> With(Action<AVQuery<T>> change)
        {
            var q = new AVQuery<T>(className) { orderKey = orderKey, descending = descending, limit = limit };
            q.filters.AddRange(filters);
            change(q);
            return q;
        }

        public AVQuery<T> OrderBy(string key) => With(q => { q.orderKey = key; q.descending = false; });
        public AVQuery<T> OrderByDescending(string key) => With(q => { q.orderKey = key; q.descending = true; });
        /// <summary>
        /// This stub accepts any count, including zero or more than 1000, while the LeanCloud
        /// service only allows limits from 1 to 1000.
        /// </summary>
        public AVQuery<T> Limit(int count) => With(q => q.limit = count);
        public AVQuery<T> WhereEqualTo(string key, object value) => With(q => q.filters.Add(r => Has(r, key) && Compare(Value(r, key), value) == 0));
        public AVQuery<T> WhereGreaterThan(string key, object value) => With(q => q.filters.Add(r => Has(r, key) && Compare(Value(r, key), value) > 0));

        public Task<T> GetAsync(string objectId)
        {
            return AVServer.Request(() =>
            {
                AVServer.Record r = AVServer.Find(className, objectId);
                if (r == null) throw new AVException("Object not found.");
                return (T)AVObject.FromRecord(className, r);
            });
        }

        public Task<IEnumerable<T>> FindAsync()
        {
            return AVServer.Request(() =>
            {
                IEnumerable<AVServer.Record> rows = Matching();
                if (orderKey != null)
                    rows = descending ? rows.OrderByDescending(r => Value(r, orderKey), Comparer<object>.Create(Compare))
                                      : rows.OrderBy(r => Value(r, orderKey), Comparer<object>.Create(Compare));
                return (IEnumerable<T>)rows.Take(limit).Select(r => (T)AVObject.FromRecord(className, r)).ToList();
            });
        }

        public Task<int> CountAsync()
        {
            return AVServer.Request(() => Matching().Count());
        }

        // Callers hold AVServer.Gate (inside a request).
        IEnumerable<AVServer.Record> Matching() => AVServer.Table(className).Where(r => filters.All(f => f(r)));

        static bool Has(AVServer.Record r, string key) => key == "objectId" || key == "createdAt" || key == "updatedAt" || r.Fields.ContainsKey(key);

        static object Value(AVServer.Record r, string key)
        {
            switch (key)
            {
                case "objectId": return r.Id;
                case "createdAt": return r.CreatedAt;
                case "updatedAt": return r.UpdatedAt;
            }
            return r.Fields.TryGetValue(key, out var v) ? v : null;
        }

        // Numbers compare by value whatever their type; missing values sort first; other kinds by type name.
        static int Compare(object a, object b)
        {
            if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a.GetType() == b.GetType() && a is IComparable c) return c is string s ? string.CompareOrdinal(s, (string)b) : c.CompareTo(b);
            return string.CompareOrdinal(a.GetType().Name, b.GetType().Name);
        }

        static bool IsNumber(object v) => v is int || v is long || v is double || v is float || v is short || v is byte || v is decimal;
    }
}
