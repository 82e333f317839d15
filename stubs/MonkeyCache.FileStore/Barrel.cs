// Stand-in for MonkeyCache.FileStore: a file store, one JSON file a key under the local data folder
// named by Barrel.ApplicationId, each entry with its expiry.
using System;
using System.IO;
using Newtonsoft.Json;

namespace MonkeyCache.FileStore
{
    public class Barrel
    {
        static readonly Lazy<Barrel> current = new Lazy<Barrel>(() => new Barrel());

        public static string ApplicationId { get; set; }

        public static Barrel Current => current.Value;

        string Folder
        {
            get
            {
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationId);
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            var entry = new Entry { ExpiresUtc = DateTime.UtcNow + expireIn, Data = JsonConvert.SerializeObject(data) };
            File.WriteAllText(PathOf(key), JsonConvert.SerializeObject(entry));
        }

        /// <summary>
        /// An entry past its expiry reads as default.
        /// </summary>
        public T Get<T>(string key)
        {
            var path = PathOf(key);
            if (!File.Exists(path))
            {
                return default;
            }

            var entry = JsonConvert.DeserializeObject<Entry>(File.ReadAllText(path));
            // Once its expiry has passed, an entry gives default here, whereas MonkeyCache's Get
            // still returns it and leaves IsExpired to report the expiry.
            return entry.ExpiresUtc < DateTime.UtcNow ? default : JsonConvert.DeserializeObject<T>(entry.Data);
        }

        public bool Exists(string key) => File.Exists(PathOf(key));

        public void Empty(params string[] keys)
        {
            foreach (var key in keys)
            {
                File.Delete(PathOf(key));
            }
        }

        string PathOf(string key) => Path.Combine(Folder, Uri.EscapeDataString(key) + ".json");

        class Entry
        {
            public DateTime ExpiresUtc { get; set; }

            public string Data { get; set; }
        }
    }
}
