using System;
using System.IO;
using System.Linq;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Host;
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
            Assert.Equal(new[] { "192.168.123.1", "5100" }, Phone.Views<Entry>(screen).Select(e => e.Text));
            var settings = new AppSettings();
            Assert.True(settings.IsConfigured);
            Assert.Contains($"[analytics] started with key {settings.AppCenterApiKey}", output.ToString());
            Assert.Equal("placeholder-analytics-key", settings.AppCenterApiKey);
        }
    }
}
