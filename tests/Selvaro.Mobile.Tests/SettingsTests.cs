/*
 * Covers the Settings tab at three depths: through a connected board and the real page, through
 * SettingsPageViewModel with a reader that only records commands, and through the entry behaviors
 * on bare entries. The view model tests build their own AppState so the board's build can be
 * chosen. They set a property and then execute its command directly. Creating a Phone routes user
 * dialogs into its Dialogs list, which is how messages are checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using PhonePlatform;
using ReaderBoard;
using Selvaro.Mobile.Forms.Behaviors;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Host;
using Xamarin.Forms;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsTabShowsTheBoardsValuesAndSetsThem()
        {
            Program.Start();
            var phone = new Phone();
            using (var board = new Board(0))
            {
                var tabs = Phone.Connect(board);
                var settings = tabs.Children.OfType<SettingsPage>().Single();
                var pickers = Phone.Views<Picker>(settings).ToList();
                var entries = Phone.Views<Entry>(settings).ToList();
                // The first picker holds text items such as "27.5", so it is compared by selected
                // item; the others are compared by index.
                Assert.Equal(("27.5", 1, 1, 1), ((string)pickers[0].SelectedItem, pickers[1].SelectedIndex, pickers[2].SelectedIndex, pickers[3].SelectedIndex));
                Assert.Equal(new[] { "1.5", "0", "2", "50", "2000", "0.5" }, entries.Select(e => e.Text));

                // Cleared so that only the messages from the two set commands below are compared.
                phone.Dialogs.Clear();
                Platform.Invoke(() => pickers[0].SelectedIndex = pickers[0].Items.IndexOf("28.5"));
                Phone.Tap(settings, "Set Radio Power");
                // DecimalEntryBehavior rounds the typed 2.46 to 2.5, which entries[0] then shows
                // and which is sent as 2500.
                Phone.Type(settings, "Timed Interval (S)", "2.46");
                Phone.Tap(settings, "Set Timed Interval");

                Assert.Equal("2.5", entries[0].Text);
                // Skip keeps the last four lines received; each set command is followed by a set
                // do_beep line.
                Assert.True(Phone.Until(() => board.Received.Skip(board.Received.Count - 4).SequenceEqual(new[] { "set rf 285", "set do_beep", "set timing_interval 2500", "set do_beep" })));
                Assert.Equal(("285", "2500"), (board.Settings["rf"], board.Settings["timing_interval"]));
                Assert.Equal(new[] { "Command sent successfully.", "Command sent successfully." }, phone.Dialogs);
                Platform.Invoke(() => tabs.CurrentPage = tabs.Children.OfType<LogPage>().Single());
                // The Log tab lists the sent commands, each followed by a blank line, as it does
                // for tag reads.
                Assert.True(Phone.Until(() => Phone.Views<Label>(Phone.Screen()).Last().Text?.EndsWith("set rf 285\r\n\r\nset timing_interval 2500\r\n\r\n") == true));
                Phone.Disconnect(tabs);
            }
        }

        [Fact]
        public void SetCommandsConvertToTheBoardsUnits()
        {
            var reader = new RecordingReader();
            var viewModel = ViewModel(reader, "2.1.13");

            // Worked units: power 27.5 becomes 275 tenths. Seconds such as 2.5 and 12 become 2500
            // and 12000 milliseconds, and LED hold 0.25 becomes 250. Pulse width and period go out
            // unchanged.
            Send(() => viewModel.RadioPower = "27.5", viewModel.SetRadioPowerCommand);
            Send(() => viewModel.ReaderMode = "0", viewModel.SetReaderModeCommand);
            Send(() => viewModel.TimedInterval = "2.5", viewModel.SetTimedIntervalCommand);
            Send(() => viewModel.TriggerReadDelay = "12", viewModel.SetTriggerReadDelayCommand);
            Send(() => viewModel.PulseWidth = "50", viewModel.SetPulseWidthCommand);
            Send(() => viewModel.PulsePeriod = "2000", viewModel.SetPulsePeriodCommand);
            Send(() => viewModel.LEDHoldTime = "0.25", viewModel.SetLEDHoldTimeCommand);
            Send(() => viewModel.LEDEnabled = "0", viewModel.SetLEDStatusCommand);
            Send(() => viewModel.AudioEnabled = "1", viewModel.SetAudioStatusCommand);

            // No do_beep lines appear because RecordingReader ignores doBeep.
            Assert.Equal(
                new[] { "set rf 275", "set reader_mode 0", "set timing_interval 2500", "set trigger_read_delay 12000", "set weigand_pulse_width 50", "set weigand_pulse_period 2000", "set led_hold 250", "set led 0", "set audio 1" },
                reader.Sent);
        }

        /// <summary>
        /// The 2.0.20 row expects the buffer command although 20 is above 14, so the build is not
        /// judged by its last number alone.
        /// </summary>
        [Theory]
        [InlineData("2.1.13", "set wiegand_buffer 2500")]
        [InlineData("2.1.14", "set wiegand_delay 2500")]
        [InlineData("2.0.20", "set wiegand_buffer 2500")]
        public void OutputBufferCommandFollowsTheBoardsBuild(string build, string command)
        {
            var reader = new RecordingReader();
            var viewModel = ViewModel(reader, build);

            Send(() => viewModel.OutputBuffer = "2.5", viewModel.SetOutputBufferCommand);

            Assert.Equal(new[] { command }, reader.Sent);
        }

        [Fact]
        public void InvalidValuesShowTheirMessageAndSendNothing()
        {
            var phone = new Phone();
            var reader = new RecordingReader();
            var viewModel = ViewModel(reader, "2.1.13");

            // Empty, above-range and non-numeric input all get the same range message. 19 is below
            // the pulse width minimum of 20, and a null mode asks for a picker choice.
            Send(() => viewModel.TimedInterval = string.Empty, viewModel.SetTimedIntervalCommand);
            Send(() => viewModel.TimedInterval = "5.5", viewModel.SetTimedIntervalCommand);
            Send(() => viewModel.TimedInterval = "abc", viewModel.SetTimedIntervalCommand);
            Send(() => viewModel.PulseWidth = "19", viewModel.SetPulseWidthCommand);
            Send(() => viewModel.ReaderMode = null, viewModel.SetReaderModeCommand);

            Assert.Empty(reader.Sent);
            Assert.Equal(
                new[] { "Enter a value between 1 and 5", "Enter a value between 1 and 5", "Enter a value between 1 and 5", "Enter a value between 20 and 100", "Select an option in the dropdown above." },
                phone.Dialogs);
        }

        [Fact]
        public void DecimalEntriesRoundAndWholeNumberEntriesRefuseNonIntegers()
        {
            Platform.Init();
            var typed = Platform.Invoke(() =>
            {
                var decimalEntry = new Entry { Behaviors = { new DecimalEntryBehavior() } };
                var wholeEntry = new Entry { Behaviors = { new WholeNumberEntryBehavior() } };
                // LINQ is lazy, so ToList sets each text and reads it back before the next one,
                // capturing what the behavior left after every assignment.
                return new[] { "2.46", "3.", "0.04" }.Select(text => decimalEntry.Text = text).Select(_ => decimalEntry.Text)
                    .Concat(new[] { "12", "12a", string.Empty, "-" }.Select(text => wholeEntry.Text = text).Select(_ => wholeEntry.Text))
                    .ToList();
            });

            // Rounding gives 2.5 and 0, and a trailing point is kept while typing. Whole-number
            // input rejects 12a and - and keeps the previous text, so - leaves the empty string
            // set just before it.
            Assert.Equal(new[] { "2.5", "3.", "0", "12", "12", string.Empty, string.Empty }, typed);
        }

        static SettingsPageViewModel ViewModel(IReaderService reader, string build)
        {
            // The other AppManager arguments are null; the view model sees the chosen build
            // through AppState.
            var appState = new AppState(new BoardState { Build = build });
            return new SettingsPageViewModel(new AppManager(null, null, appState, null, null, null), reader);
        }

        static void Send(Action setValue, Command command)
        {
            setValue();
            // Executes the command directly, with no button or enabled state in between.
            command.Execute(null);
        }

        /// <summary>
        /// A reader service that records the commands sent.
        /// </summary>
        sealed class RecordingReader : IReaderService
        {
            public List<string> Sent { get; } = new List<string>();

            public void SendCommand(string command, bool doBeep = true, bool shouldLog = true, bool shouldAlert = true) => Sent.Add(command);

            /// <summary>
            /// Every member except SendCommand throws, so a view model that tried to connect or use
            /// the socket would fail the test.
            /// </summary>
            public bool Connect(string ip, string port) => throw new NotSupportedException();

            public bool IsConnected() => throw new NotSupportedException();

            public NetworkStream GetStream() => throw new NotSupportedException();

            public Socket GetSocket() => throw new NotSupportedException();

            public void NullClient() => throw new NotSupportedException();

            public void ShutdownClient() => throw new NotSupportedException();
        }
    }
}
