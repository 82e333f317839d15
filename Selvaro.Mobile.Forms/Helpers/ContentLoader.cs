/*
 * Loads a JSON object by trying three sources in turn: a file at the given path, the app package,
 * then an embedded resource of the resolved NativeAssembly. Each exception falls through to the
 * next source, and default is returned when all fail. LoadAllContent reads appsettings.json and
 * reports whether that threw.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.PlatformServices;

namespace Selvaro.Mobile.Forms.Helpers
{
	public class ContentLoader : IContentLoader
	{
		private readonly IFileOpener fileOpener;
		private readonly IResolver resolver;

		public ContentLoader(IFileOpener fileOpener, IResolver resolver)
		{
			this.fileOpener = fileOpener;
			this.resolver = resolver;
		}

		public bool LoadAllContent()
		{
			try
			{
				LoadContent<AppSettings>("appsettings.json");
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public T LoadContent<T>(string jsonFileName)
		{
			T content = default;
			if (string.IsNullOrWhiteSpace(jsonFileName))
			{
				return content;
			}

			if (File.Exists(jsonFileName))
			{
				try
				{
					return JsonConvert.DeserializeObject<T>(File.ReadAllText(jsonFileName));
				}
				catch (Exception)
				{
				}
			}

			try
			{
				// A result that comes back without throwing, even null, is returned at once and
				// skips the resource lookup.
				return content = fileOpener.OpenAppPackageTextFile<T>(jsonFileName);
			}
			catch (Exception)
			{
			}

			try
			{
				var nativeAssembly = resolver.Resolve<NativeAssembly>();
				return content = fileOpener.OpenTextFileFromResource<T>(nativeAssembly.Assembly, jsonFileName);
			}
			catch (Exception)
			{
			}

			return content;
		}
	}
}
