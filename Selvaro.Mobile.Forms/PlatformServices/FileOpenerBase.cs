/*
 * Reads text files from an assembly's embedded resources or from the app package, and can
 * deserialize the text as JSON into a requested type. The package stream comes from a platform
 * subclass through OpenAppPackageFile.
 */
using System.IO;
using Newtonsoft.Json;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public abstract class FileOpenerBase
    {
        public abstract Stream OpenAppPackageFile(string filename);

        public T OpenTextFileFromResource<T>(System.Reflection.Assembly assembly, string filename)
        {
            try
            {
                // Resource names are prefixed with the assembly name, so for assembly App and
                // filename data.json the lookup is "App.data.json".
                var stream = assembly.GetManifestResourceStream($"{assembly.GetName().Name}.{filename}");
                var v = "";
                using (var reader = new StreamReader(stream))
                {
                    v = reader.ReadToEnd();
                }
            
                return JsonConvert.DeserializeObject<T>(v);
            }
            catch
            {
                // Any failure, including a missing resource or invalid JSON, returns default(T)
                // instead of throwing.
                return default(T);
            }
        }
        
        public string OpenAppPackageTextFile(string filename)
        {
            string v = "";
            using (var stream = OpenAppPackageFile(filename))
            using (var reader = new StreamReader(stream))
            {
                v = reader.ReadToEnd();
            }

            return v;
        }
        
        public T OpenAppPackageTextFile<T>(string filename)
        {
            var v = OpenAppPackageTextFile(filename);
            // Unlike the resource overload, nothing is caught here, so a missing file or bad JSON
            // reaches the caller.
            return JsonConvert.DeserializeObject<T>(v);
        }
    }
}
