/*
 * Starts the app from a clean preferences file and checks the connect screen, the bundled settings
 * and the analytics start line written to the console. A second test builds a ContentLoader
 * directly. It moves the working folder and the packaged file around to show the order in which
 * the loader looks for appsettings.json.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Forms.Helpers;
using Selvaro.Mobile.Forms.PlatformServices;
using Selvaro.Mobile.Host;
using SimpleInjector;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsConnectScreenAndLoadsBundledSettings()
        {
            File.Delete(Path.Combine(FileSystem.AppDataDirectory, "preferences.json"));
            // Console output is redirected so the analytics line can be read. It is restored in
            // finally so a failing start does not leave later tests writing into this
            // StringWriter.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Start();
            }
            finally
            {
                Console.SetOut(console);
            }

            var screen = Assert.IsType<DashboardPage>(Phone.Screen());
            // The two entries hold the address and port the connect screen starts with.
            Assert.Equal(new[] { "192.168.123.1", "5100" }, Phone.Views<Entry>(screen).Select(e => e.Text));
            var settings = new AppSettings();
            Assert.True(settings.IsConfigured);
            Assert.Contains($"[analytics] started with key {settings.AppCenterApiKey}", output.ToString());
            Assert.Equal("placeholder-analytics-key", settings.AppCenterApiKey);
        }

        [Fact]
        public void ContentIsLoadedFromTheWorkingFolderElseThePackageElseTheEmbeddedResource()
        {
            var container = new Container();
            container.RegisterInstance(new NativeAssembly(typeof(Program).Assembly));
            var loader = new ContentLoader(new FileOpener(), new Resolver(container));
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var emptyFolder = Directory.CreateDirectory(Path.Combine(folder, "empty")).FullName;
            var package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "appsettings.json");
            var workingFolder = Environment.CurrentDirectory;
            File.WriteAllText(Path.Combine(folder, "appsettings.json"), "{ \"ApiUrl\": \"https://working.folder/\" }");
            try
            {
                // Step one: a file in the current folder wins over the packaged one.
                Environment.CurrentDirectory = folder;
                var fromFolder = loader.LoadContent<Dictionary<string, string>>("appsettings.json");
                // Step two: with an empty current folder, the file beside the test binaries is
                // used.
                Environment.CurrentDirectory = emptyFolder;
                var fromPackage = loader.LoadContent<Dictionary<string, string>>("appsettings.json");
                // Step three: moving the packaged file into the temp folder leaves only the
                // embedded resource.
                File.Move(package, Path.Combine(folder, "package.json"));
                var fromResource = loader.LoadContent<Dictionary<string, string>>("appsettings.json");

                Assert.Equal(("https://working.folder/", "https://localhost/", "https://localhost/"), (fromFolder["ApiUrl"], fromPackage["ApiUrl"], fromResource["ApiUrl"]));
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
                // Restores the packaged file only if it was moved, so a failure before the move
                // does not make finally throw.
                if (!File.Exists(package))
                {
                    File.Move(Path.Combine(folder, "package.json"), package);
                }
            }
        }
    }
}
