/*
 * Exposes the cache and app data directory paths, and opens package files or assembly resources
 * either as raw streams or as typed text content.
 */
using System.IO;
using System.Reflection;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public interface IFileOpener
    {
        string CacheDirectory { get; }

        string AppDataDirectory { get; }

        Stream OpenAppPackageFile(string filename);

        T OpenAppPackageTextFile<T>(string filename);

        T OpenTextFileFromResource<T>(Assembly assembly, string filename);
    }
}
