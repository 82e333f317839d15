/*
 * Reads the Status tab of a connected board whose flag bits and radio temperature are set per
 * test, and compares its label texts. StatusLines does the connect, tab switch, wait and
 * disconnect, so each case starts and ends on the connect screen.
 */
using System.Linq;
using PhonePlatform;
using ReaderBoard;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Host;
using Xamarin.Forms;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class StatusTests
    {
        [Fact]
        public void StatusTabShowsTheKeepaliveReply()
        {
            // Fahrenheit values match C*9/5+32 in integer arithmetic. For example, 52 gives 468/5
            // = 93 and so 125, and -7 gives -63/5 = -12 and so 20.
            Assert.Equal(
                new[] { "Radio: Connected", "Status: Active", "RFID Processor: RED5", "RFID Temperature: 45°C (113°F)", "Board Temperature: 38°C (100°F)", "IP Available: No", "Temperature History", "Radio Max Temp: 52°C (125°F)", "Ambient Temperature: 24°C (75°F)", "Power: 27 dBM", "Read Timing: 1 S", "RED5 Health", "Reconnection Attempts: 0" },
                StatusLines(1 | 512, 45));
        }

        [Theory]
        [InlineData(512, -7, "Radio: Not Connected", "Status: Unknown", "RFID Temperature: -7°C (20°F)")]
        [InlineData(1 | 2048, 45, "Radio: Temperature Warning", "Status: Unknown", "RFID Temperature: 45°C (113°F)")]
        [InlineData(1 | 512 | 2048 | 4096, 45, "Radio: Over Temperature", "Status: Active", "RFID Temperature: 45°C (113°F)")]
        public void StatusFollowsTheFlagBitsAndTemperature(int flags, int radioTemperature, string radio, string status, string temperature)
        {
            var lines = StatusLines(flags, radioTemperature);

            // Index 2 is the processor line, so index 3 is the RFID temperature.
            Assert.Equal((radio, status, temperature), (lines[0], lines[1], lines[3]));
        }

        /// <summary>
        /// Connects to a board with these flags and radio temperature, selects the Status tab and reads
        /// its lines.
        /// </summary>
        static string[] StatusLines(int flags, int radioTemperature)
        {
            Program.Start();
            using (var board = new Board(0) { Flags = flags })
            {
                board.Temperatures[0] = radioTemperature;
                var tabs = Phone.Connect(board);
                var status = tabs.Children.OfType<StatusPage>().Single();

                Platform.Invoke(() => tabs.CurrentPage = status);

                // A non-null first label is taken as the sign that the reply has been shown.
                Assert.True(Phone.Until(() => Phone.Views<Label>(status).First().Text != null));
                var lines = Platform.Invoke(() => Phone.Views<Label>(status).Select(label => label.Text).ToArray());
                Phone.Disconnect(tabs);
                return lines;
            }
        }
    }
}
