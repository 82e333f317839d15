/*
 * Checks the Log tab while a connected board presents raw tag lines. Decoded reads are appended,
 * pausing drops reads instead of holding them, and Clear empties the log. Only lines that decode
 * as tag reads are kept. All view access goes through Platform.Invoke so it runs on the UI thread.
 */
using System;
using System.Linq;
using PhonePlatform;
using ReaderBoard;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Host;
using Xamarin.Forms;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class LogTests
    {
        [Fact]
        public void LogTabShowsTagReadsPausesAndClears()
        {
            Program.Start();
            using (var board = new Board(0))
            {
                var tabs = Phone.Connect(board);
                var log = tabs.Children.OfType<LogPage>().Single();
                Platform.Invoke(() => tabs.CurrentPage = log);

                board.Present("010000181B005D");
                // Each entry is the raw line, the facility code and the tag ID joined by " | ",
                // then a blank line.
                Assert.True(Platform.RunUntil(() => LogText(log).EndsWith("010000181B005D | Facility Code: 12 | Tag ID: 3456\r\n\r\n"), TimeSpan.FromSeconds(2)));

                Phone.Tap(log, "Pause");
                board.Present("0C0D80");
                Assert.False(Platform.RunUntil(() => LogText(log).Contains("0C0D80"), TimeSpan.FromSeconds(2)));
                Phone.Tap(log, "Unpause");
                board.Present("1A0580018000");
                Assert.True(Phone.Until(() => LogText(log).EndsWith("Tag ID: 3456\r\n\r\n1A0580018000 | Facility Code: 11 | Tag ID: 3\r\n\r\n")));
                Assert.DoesNotContain("0C0D80", LogText(log));

                Phone.Tap(log, "Clear");
                // Read together on the UI thread: after Clear the label shows its empty-log text
                // and the Clear button is disabled.
                Assert.Equal(("Nothing logged yet.", false), Platform.Invoke(() => (LogText(log), Phone.Views<Button>(log).Single(b => b.Text == "Clear").IsEnabled)));
                Phone.Disconnect(tabs);
            }
        }

        [Fact]
        public void TagReadsAreDecodedByLengthAndOtherLinesSkipped()
        {
            Program.Start();
            using (var board = new Board(0))
            {
                var tabs = Phone.Connect(board);
                var log = tabs.Children.OfType<LogPage>().Single();
                Phone.Tap(log, "Clear");

                foreach (var line in new[] { "01ZZ00181B00ZZ", "010000181B005E", "020000181B005E", "0C0D80", "ack0C0", "AT+123456789", "1A0580018000", "01000191FFFEA3" })
                {
                    board.Present(line);
                }

                // Reads are expected in the order they were presented, so waiting for the last one
                // is enough before splitting the whole log.
                Assert.True(Phone.Until(() => LogText(log).Contains("01000191FFFEA3")));
                Assert.Equal(
                    new[] { "0C0D80 | Facility Code: 12 | Tag ID: 3456", "1A0580018000 | Facility Code: 11 | Tag ID: 3", "01000191FFFEA3 | Facility Code: 200 | Tag ID: 65535" },
                    LogText(log).Split(new[] { "\r\n\r\n" }, StringSplitOptions.RemoveEmptyEntries));
                Phone.Disconnect(tabs);
            }
        }

        /// <summary>
        /// The last label holds the log text; null becomes empty so EndsWith and Contains never
        /// throw.
        /// </summary>
        static string LogText(LogPage log) => Platform.Invoke(() => Phone.Views<Label>(log).Last().Text ?? string.Empty);
    }
}
