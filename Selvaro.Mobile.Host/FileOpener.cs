using System.IO;
using Selvaro.Mobile.Forms.PlatformServices;
using Xamarin.Essentials;

namespace Selvaro.Mobile.Host
{
	/// <summary>
	/// Opens the app's files; the app package is the program's own folder.
	/// </summary>
	public class FileOpener : FileOpenerBase, IFileOpener
	{
		public string CacheDirectory => FileSystem.CacheDirectory;

		public string AppDataDirectory => FileSystem.AppDataDirectory;

		public override Stream OpenAppPackageFile(string filename)
		{
			return FileSystem.OpenAppPackageFileAsync(filename).Result;
		}
	}
}
