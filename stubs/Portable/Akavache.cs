// Stand-in for Akavache (BlobCache, IBlobCache and the object, bulk and bitmap helpers the app calls).
// Entries are kept in one SQLite file per application name, with created-at and optional expiry.
// The file lives in $QUATERIO_DATA/<app>/blobs.db, or under LocalApplicationData when that is unset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Akavache.Sqlite3;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Splat;

namespace Akavache
{
    public interface IBlobCache
    {
        IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null);
        IObservable<Unit> InsertObject<T>(string key, T value, TimeSpan expiration);
        IObservable<T> GetObject<T>(string key);
        IObservable<T> GetOrFetchObject<T>(string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null);
        IObservable<DateTimeOffset?> GetCreatedAt(string key);
        IObservable<IDictionary<string, DateTimeOffset?>> GetCreatedAt(IEnumerable<string> keys);
        IObservable<Unit> Invalidate(string key);
        IObservable<Unit> InvalidateAll();
        IObservable<IBitmap> LoadImageFromUrl(string key, string url, bool fetchAlways = false);
    }

    public static class BlobCache
    {
        private static readonly object gate = new object();
        private static IBlobCache userAccount;

        public static string ApplicationName { get; set; } = "Akavache";

        public static IBlobCache UserAccount
        {
            get
            {
                lock (gate)
                {
                    if (userAccount == null)
                    {
                        var root = Environment.GetEnvironmentVariable("QUATERIO_DATA");
                        if (string.IsNullOrEmpty(root))
                        {
                            root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        }
                        userAccount = new SQLitePersistentBlobCache(Path.Combine(root, ApplicationName, "blobs.db"));
                    }
                    return userAccount;
                }
            }
        }
    }

    public static class Registrations
    {
        public static void Start(string applicationName)
        {
            // Only records the name; the real method also registers Akavache's services with
            // Splat.
            BlobCache.ApplicationName = applicationName;
        }
    }
}

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string connectionString;
        private readonly object gate = new object();

        public SQLitePersistentBlobCache(string databaseFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(databaseFile)));
            connectionString = new SqliteConnectionStringBuilder { DataSource = databaseFile }.ToString();
            Run("CREATE TABLE IF NOT EXISTS CacheElement (Key TEXT PRIMARY KEY, Value BLOB, CreatedAt INTEGER, Expiration INTEGER)",
                c => c.ExecuteNonQuery());
        }

        private T Run<T>(string sql, Func<SqliteCommand, T> action, params (string, object)[] parameters)
        {
            lock (gate)
            {
                using (var connection = new SqliteConnection(connectionString))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        foreach (var (name, value) in parameters)
                        {
                            command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                        }
                        return action(command);
                    }
                }
            }
        }

        private void Insert(string key, byte[] value, DateTimeOffset? absoluteExpiration)
        {
            Run("INSERT OR REPLACE INTO CacheElement (Key, Value, CreatedAt, Expiration) VALUES ($k, $v, $c, $e)",
                c => c.ExecuteNonQuery(),
                ("$k", key), ("$v", value), ("$c", DateTimeOffset.UtcNow.UtcTicks), ("$e", absoluteExpiration?.UtcTicks));
        }

        /// <summary>Value and created-at of a live entry, or null when the key is missing or expired.</summary>
        private Tuple<byte[], DateTimeOffset> Read(string key)
        {
            return Run("SELECT Value, CreatedAt FROM CacheElement WHERE Key = $k AND (Expiration IS NULL OR Expiration > $now)",
                c =>
                {
                    using (var reader = c.ExecuteReader())
                    {
                        return reader.Read()
                            ? Tuple.Create((byte[])reader[0], new DateTimeOffset(reader.GetInt64(1), TimeSpan.Zero))
                            : null;
                    }
                },
                ("$k", key), ("$now", DateTimeOffset.UtcNow.UtcTicks));
        }

        private static byte[] Serialize<T>(T value) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null) =>
            Observable.Defer(() =>
            {
                // Nothing is written until the result is subscribed to, where Akavache starts the
                // write at once.
                Insert(key, Serialize(value), absoluteExpiration);
                return Observable.Return(Unit.Default);
            });

        public IObservable<Unit> InsertObject<T>(string key, T value, TimeSpan expiration) =>
            InsertObject(key, value, DateTimeOffset.UtcNow + expiration);

        public IObservable<T> GetObject<T>(string key) =>
            Observable.Defer(() =>
            {
                var entry = Read(key);
                return entry == null
                    ? Observable.Throw<T>(new KeyNotFoundException(key))
                    : Observable.Return(JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(entry.Item1)));
            });

        public IObservable<T> GetOrFetchObject<T>(string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null) =>
            GetObject<T>(key).Catch<T, KeyNotFoundException>(_ => Observable.FromAsync(async () =>
            {
                var value = await fetchFunc();
                Insert(key, Serialize(value), absoluteExpiration);
                return value;
            }));

        public IObservable<DateTimeOffset?> GetCreatedAt(string key) =>
            Observable.Defer(() => Observable.Return(Read(key)?.Item2));

        public IObservable<IDictionary<string, DateTimeOffset?>> GetCreatedAt(IEnumerable<string> keys) =>
            Observable.Defer(() => Observable.Return<IDictionary<string, DateTimeOffset?>>(
                keys.Distinct().ToDictionary(k => k, k => Read(k)?.Item2)));

        public IObservable<Unit> Invalidate(string key) =>
            Observable.Defer(() =>
            {
                Run("DELETE FROM CacheElement WHERE Key = $k", c => c.ExecuteNonQuery(), ("$k", key));
                return Observable.Return(Unit.Default);
            });

        public IObservable<Unit> InvalidateAll() =>
            Observable.Defer(() =>
            {
                Run("DELETE FROM CacheElement", c => c.ExecuteNonQuery());
                return Observable.Return(Unit.Default);
            });

        public IObservable<IBitmap> LoadImageFromUrl(string key, string url, bool fetchAlways = false) =>
            Observable.FromAsync(async () =>
            {
                var bytes = fetchAlways ? null : Read(key)?.Item1;
                if (bytes == null)
                {
                    bytes = await http.GetByteArrayAsync(url);
                    Insert(key, bytes, null);
                }
                using (var stream = new MemoryStream(bytes))
                {
                    return await BitmapLoader.Current.Load(stream, null, null);
                }
            });
    }

    /// <summary>Named by the app only; entries are stored as in SQLitePersistentBlobCache, unencrypted.</summary>
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache
    {
        public SQLiteEncryptedBlobCache(string databaseFile) : base(databaseFile)
        {
        }
    }
}
