// Stand-in for Xamarin.Essentials.FileSystem: the app's folders under the user's local data folder,
// and the app package as the program's own folder.
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        static readonly string AppName = Assembly.GetEntryAssembly()?.GetName().Name ?? AppDomain.CurrentDomain.FriendlyName;

        public static string AppDataDirectory => Folder("data");

        public static string CacheDirectory => Folder("cache");

        public static Task<Stream> OpenAppPackageFileAsync(string filename)
        {
            return Task.FromResult<Stream>(File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename)));
        }

        static string Folder(string name)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppName, name);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
