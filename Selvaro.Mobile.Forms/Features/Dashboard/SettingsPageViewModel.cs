using System;

using SimpleInjector;
using Xamarin.Forms;

using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Helpers;

namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    /// <summary>
    /// View model for settings page.
    /// </summary>
    public class SettingsPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The board state's radio power.
        /// </summary>
        private string radioPower;

        /// <summary>
        /// The board state's reader mode.
        /// </summary>
        private string readerMode;

        /// <summary>
        /// The board state's timed interval.
        /// </summary>
        private string timedInterval;

        /// <summary>
        /// The board state's trigger read delay.
        /// </summary>
        private string triggerReadDelay;

        /// <summary>
        /// The board state's output buffer.
        /// </summary>
        private string outputBuffer;

        /// <summary>
        /// The board state's pulse width.
        /// </summary>
        private string pulseWidth;

        /// <summary>
        /// The board state's pulse period.
        /// </summary>
        private string pulsePeriod;

        /// <summary>
        /// The board state's LED hold time.
        /// </summary>
        private string ledHoldTime;

        /// <summary>
        /// The board state's LED enabled.
        /// </summary>
        private string ledEnabled;

        /// <summary>
        /// The board state's audio enabled.
        /// </summary>
        private string audioEnabled;

        /// <summary>
        /// The board state's build.
        /// </summary>
        private string build;

        /// <summary>
        /// The reader service.
        /// </summary>
        private readonly IReaderService readerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsPageViewModel"/> class.
        /// </summary>
        /// <param name="appManager">Application manager.</param>
        /// <param name="readerService">Reader service.</param>
        public SettingsPageViewModel(IAppManager appManager, IReaderService readerService)
            : base(appManager)
        {
            this.readerService = readerService;

            // Set commands.
            this.SetRadioPowerCommand = new Command(this.ExecuteSetRadioPowerCommand);
            // The commands are get-only, so they must be created here in the constructor.
            this.SetReaderModeCommand = new Command(this.ExecuteSetReaderModeCommand);
            this.SetTimedIntervalCommand = new Command(this.ExecuteSetTimedIntervalCommand);
            this.SetTriggerReadDelayCommand = new Command(this.ExecuteSetTriggerReadDelayCommand);
            this.SetOutputBufferCommand = new Command(this.ExecuteSetOutputBufferCommand);
            this.SetPulseWidthCommand = new Command(this.ExecuteSetPulseWidthCommand);
            this.SetPulsePeriodCommand = new Command(this.ExecuteSetPulsePeriodCommand);
            this.SetLEDHoldTimeCommand = new Command(this.ExecuteSetLEDHoldTimeCommand);
            this.SetLEDStatusCommand = new Command(this.ExecuteSetLEDStatusCommand);
            this.SetAudioStatusCommand = new Command(this.ExecuteSetAudioStatusCommand);
            this.DisconnectCommand = new Command(this.ExecuteDisconnectCommand);

            // Set values from app state.
            var state = appManager.AppState.BoardState;

            // These assignments go through the property setters, so each one that differs from the
            // null field raises a change notification.
            this.RadioPower = state.RadioPower;
            this.ReaderMode = state.ReaderMode;
            this.TimedInterval = state.TimedInterval;
            this.TriggerReadDelay = state.TriggerReadDelay;
            this.OutputBuffer = state.OutputBuffer;
            this.PulseWidth = state.PulseWidth;
            this.PulsePeriod = state.PulsePeriod;
            this.LEDHoldTime = state.LEDHoldTime;
            this.LEDEnabled = state.LEDEnabled;
            this.AudioEnabled = state.AudioEnabled;
            // The build is kept because the output buffer command uses it to choose which command
            // name to send.
            this.Build = state.Build;
        }

        /// <summary>
        /// Gets the set RFID tab's RFID power level command.
        /// </summary>
        /// <value>The set RFID tab's set RFID power level command.</value>
        public Command SetRadioPowerCommand { get; }

        /// <summary>
        /// Gets the set RFID tab's set reader mode command.
        /// </summary>
        /// <value>The set RFID tab's set reader mode command.</value>
        public Command SetReaderModeCommand { get; }

        /// <summary>
        /// Gets the set RFID tab's set RFID timed interval command.
        /// </summary>
        /// <value>The set RFID tab's set RFID timed interval command.</value>
        public Command SetTimedIntervalCommand { get; }

        /// <summary>
        /// Gets the set RFID tab's set RFID trigger read delay command.
        /// </summary>
        /// <value>The set RFID tab's set RFID trigger read delay command.</value>
        public Command SetTriggerReadDelayCommand { get; }

        /// <summary>
        /// Gets the set RFID tab's set output buffer command.
        /// </summary>
        /// <value>The set RFID tab's set output buffer command.</value>
        public Command SetOutputBufferCommand { get; }

        /// <summary>
        /// Gets the set weigand tab's set weigand pulse width command.
        /// </summary>
        /// <value>The set weigand tab's set weigand pulse width command.</value>
        public Command SetPulseWidthCommand { get; }

        /// <summary>
        /// Gets the set weigand tab's set weigand pulse period command.
        /// </summary>
        /// <value>The set weigand tab's set weigand pulse period command.</value>
        public Command SetPulsePeriodCommand { get; }

        /// <summary>
        /// Gets the set the LED hold time command.
        /// </summary>
        /// <value>The set the LED hold time command.</value>
        public Command SetLEDHoldTimeCommand { get; }

        /// <summary>
        /// Gets the set the LED status command.
        /// </summary>
        /// <value>The set the LED status command.</value>
        public Command SetLEDStatusCommand { get; }

        /// <summary>
        /// Gets the set the audio status command.
        /// </summary>
        /// <value>The set the audio status command.</value>
        public Command SetAudioStatusCommand { get; }


        /// <summary>
        /// Gets the disconnect board command.
        /// </summary>
        /// <value>The disconnect board command.</value>
        public Command DisconnectCommand { get; }

        /// <summary>
        /// Gets or sets the RFID power level.
        /// </summary>
        /// <value>The RFID power level.</value>
        public string RadioPower
        {
            get { return this.radioPower; }
            set
            {
                // Ordinal comparison skips the notification when the text is unchanged, which
                // avoids redundant binding updates. Assigning null to a null field is also a
                // no-op.
                if (string.Equals(this.radioPower, value, StringComparison.Ordinal))
                    return;

                this.radioPower = value;
                this.OnPropertyChanged(Fields.RadioPower);
            }
        }

        /// <summary>
        /// Gets or sets the RFID mode.
        /// </summary>
        /// <value>The RFID mode.</value>
        public string ReaderMode
        {
            get { return this.readerMode; }
            set
            {
                if (string.Equals(this.readerMode, value, StringComparison.Ordinal))
                    return;

                this.readerMode = value;
                this.OnPropertyChanged(Fields.ReaderMode);
            }
        }

        /// <summary>
        /// Gets or sets the timed interval.
        /// </summary>
        /// <value>The timed interval.</value>
        public string TimedInterval
        {
            get { return this.timedInterval; }
            set
            {
                if (string.Equals(this.timedInterval, value, StringComparison.Ordinal))
                    return;

                this.timedInterval = value;
                this.OnPropertyChanged(Fields.TimedInterval);
            }
        }

        /// <summary>
        /// Gets or sets the trigger read delay.
        /// </summary>
        /// <value>The trigger read delay.</value>
        public string TriggerReadDelay
        {
            get { return this.triggerReadDelay; }
            set
            {
                if (string.Equals(this.triggerReadDelay, value, StringComparison.Ordinal))
                    return;

                this.triggerReadDelay = value;
                this.OnPropertyChanged(Fields.TriggerReadDelay);
            }
        }

        /// <summary>
        /// Gets or sets the output buffer.
        /// </summary>
        /// <value>The output buffer.</value>
        public string OutputBuffer
        {
            get { return this.outputBuffer; }
            set
            {
                if (string.Equals(this.outputBuffer, value, StringComparison.Ordinal))
                    return;

                this.outputBuffer = value;
                this.OnPropertyChanged(Fields.OutputBuffer);
            }
        }

        /// <summary>
        /// Gets or sets the tab's weigand pulse width.
        /// </summary>
        /// <value>The pulse width.</value>
        public string PulseWidth
        {
            get { return this.pulseWidth; }
            set
            {
                if (string.Equals(this.pulseWidth, value, StringComparison.Ordinal))
                    return;

                this.pulseWidth = value;
                this.OnPropertyChanged(Fields.PulseWidth);
            }
        }

        /// <summary>
        /// Gets or sets the tab's weigand pulse period.
        /// </summary>
        /// <value>The pulse period.</value>
        public string PulsePeriod
        {
            get { return this.pulsePeriod; }
            set
            {
                if (string.Equals(this.pulsePeriod, value, StringComparison.Ordinal))
                    return;

                this.pulsePeriod = value;
                this.OnPropertyChanged(Fields.PulsePeriod);
            }
        }

        /// <summary>
        /// Gets or sets the tab's led hold time.
        /// </summary>
        /// <value>The LED hold time.</value>
        public string LEDHoldTime
        {
            get { return this.ledHoldTime; }
            set
            {
                if (string.Equals(this.ledHoldTime, value, StringComparison.Ordinal))
                    return;

                this.ledHoldTime = value;
                this.OnPropertyChanged(Fields.LEDHoldTime);
            }
        }

        /// <summary>
        /// Gets or sets the tab's LED status.
        /// </summary>
        /// <value>The LED status.</value>
        public string LEDEnabled
        {
            get { return this.ledEnabled; }
            set
            {
                if (string.Equals(this.ledEnabled, value, StringComparison.Ordinal))
                    return;

                this.ledEnabled = value;
                this.OnPropertyChanged(Fields.LEDEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the tab's audio status.
        /// </summary>
        /// <value>The audio status.</value>
        public string AudioEnabled
        {
            get { return this.audioEnabled; }
            set
            {
                if (string.Equals(this.audioEnabled, value, StringComparison.Ordinal))
                    return;

                this.audioEnabled = value;
                this.OnPropertyChanged(Fields.AudioEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the board's build.
        /// </summary>
        /// <value>The build.</value>
        public string Build
        {
            get { return this.build; }
            set
            {
                if (string.Equals(this.build, value, StringComparison.Ordinal))
                    return;

                this.build = value;
                this.OnPropertyChanged(Fields.Build);
            }
        }

        private void ExecuteSetRadioPowerCommand(object obj)
        {
            if (this.CheckValue(this.RadioPower))
            {
                // The entry is multiplied by ten before sending, for example "27.5" is sent as
                // "set rf 275". This field is checked only for being non-empty, not for being
                // numeric or within a range.
                var radioPower = Convert.ToDouble(RadioPower) * 10;
                this.readerService.SendCommand($"set rf {radioPower}", true, true, true);
            }
        }

        private void ExecuteSetReaderModeCommand(object obj)
        {
            if (this.CheckValue(this.ReaderMode))
            {
                // The selected mode text is appended unchanged to the command.
                this.readerService.SendCommand("set reader_mode " + ReaderMode, true, true, true);
            }
        }

        private void ExecuteSetTimedIntervalCommand(object obj)
        {
            if (this.CheckValue(this.TimedInterval, true, 1, 5))
            {
                // The interval is entered in seconds within 1 to 5 and sent in milliseconds, for
                // example 1.5 becomes "set timing_interval 1500".
                var interval = Convert.ToDouble(TimedInterval) * 1000;
                this.readerService.SendCommand($"set timing_interval {interval}", true, true, true);
            }
        }

        private void ExecuteSetTriggerReadDelayCommand(object obj)
        {
            if (this.CheckValue(this.TriggerReadDelay, true, 0, 30))
            {
                // The delay is entered in seconds within 0 to 30 and sent in milliseconds, for
                // example 12 becomes 12000.
                var trd = Convert.ToDouble(TriggerReadDelay) * 1000;
                this.readerService.SendCommand($"set trigger_read_delay {trd}", true, true, true);
            }
        }

        private void ExecuteSetOutputBufferCommand(object obj)
        {
            if (this.CheckValue(this.OutputBuffer, true, 0, 60))
            {
                // The entry is in seconds and is sent in milliseconds, for example 2.5 becomes
                // 2500.
                var buffer = Convert.ToDouble(OutputBuffer) * 1000;

                // The build string is expected to have dot-separated integer parts, such as
                // "2.1.13", and is compared as an ordered version: "2.1.13", "2.0.20" and "1.5.0"
                // send wiegand_buffer, while "2.1.14" sends wiegand_delay.
                if (new Version(Build) <= new Version(2, 1, 13))
                {
                    this.readerService.SendCommand($"set wiegand_buffer {buffer}", true, true, true);
                    // Returning here keeps the buffer value from also being sent as wiegand_delay.
                    return;
                }

                this.readerService.SendCommand($"set wiegand_delay {buffer}", true, true, true);
            }
        }

        private void ExecuteSetPulseWidthCommand(object obj)
        {
            // The width is sent exactly as typed, with no scaling, so "50" and "50.0" both pass
            // the 20 to 100 check and are sent verbatim.
            if (this.CheckValue(this.PulseWidth, true, 20, 100))
                this.readerService.SendCommand($"set weigand_pulse_width " + PulseWidth, true, true, true);
        }

        private void ExecuteSetPulsePeriodCommand(object obj)
        {
            // The period is sent as typed after the 200 to 20000 range check, with no unit
            // conversion.
            if (this.CheckValue(this.PulsePeriod, true, 200, 20000))
                this.readerService.SendCommand($"set weigand_pulse_period " + PulsePeriod, true, true, true);
        }

        private void ExecuteSetLEDHoldTimeCommand(object obj)
        {
            if (this.CheckValue(this.LEDHoldTime, true, 0, 60))
            {
                // The hold time is entered in seconds within 0 to 60 and sent in milliseconds, for
                // example 0.25 becomes 250.
                var hold = Convert.ToDouble(LEDHoldTime) * 1000;
                this.readerService.SendCommand($"set led_hold {hold}", true, true, true);
            }
        }

        private void ExecuteSetLEDStatusCommand(object obj)
        {
            // The value comes from a dropdown, so only its presence is checked before it is
            // appended.
            if (this.CheckValue(this.LEDEnabled))
                this.readerService.SendCommand($"set led " + LEDEnabled, true, true, true);
        }

        private void ExecuteSetAudioStatusCommand(object obj)
        {
            // Like the LED status, the audio value is checked only for being non-empty.
            if (this.CheckValue(this.AudioEnabled))
                this.readerService.SendCommand($"set audio " + AudioEnabled, true, true, true);
        }

        private void ExecuteDisconnectCommand(object obj)
        {
            // This disconnects the board through the reader service and does not clear the values
            // shown on this page.
            this.readerService.ShutdownClient();
        }

        /// <summary>
        /// Validates a field before a command is sent and shows its own error dialog on failure, so
        /// callers only need to skip sending. The order of checks matters. A non-numeric value
        /// needs only to be non-empty. An empty numeric value gets the range message. An empty
        /// non-numeric value gets the dropdown message. Only numeric values reach the parse and
        /// range check.
        /// </summary>
        private bool CheckValue(string value, bool isNumeric = false, double? min = null, double? max = null)
        {
            // A non-empty dropdown value is accepted here without any parsing or range check.
            if (!string.IsNullOrEmpty(value) && !isNumeric)
                return true;

            // This must run before the generic empty check so that numeric fields report their
            // range instead of the dropdown message.
            if (string.IsNullOrEmpty(value) && isNumeric)
            {
                DialogService.ShowError($"Enter a value between {min} and {max}", "Error", "Close");
                return false;
            }

            if (string.IsNullOrEmpty(value))
            {
                DialogService.ShowError("Select an option in the dropdown above.", "Error", "Close");
                return false;
            }

            // Parses with the current culture. Null bounds make both comparisons false, so the
            // range check only applies when min and max are given. For example, with min 1 and max
            // 5, "0.5" and "6" are rejected and "5" passes.
            if (!double.TryParse(value, out var number) || (number < min || number > max))
            {
                DialogService.ShowError($"Enter a value between {min} and {max}", "Error", "Close");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The names of the bound properties, as their change notices give them.
        /// </summary>
        private static class Fields
        {
            /// <summary>
            /// The Radio Power property's name.
            /// </summary>
            public const string RadioPower = nameof(SettingsPageViewModel.RadioPower);

            /// <summary>
            /// The Reader Mode property's name.
            /// </summary>
            public const string ReaderMode = nameof(SettingsPageViewModel.ReaderMode);

            /// <summary>
            /// The Timed Interval property's name.
            /// </summary>
            public const string TimedInterval = nameof(SettingsPageViewModel.TimedInterval);

            /// <summary>
            /// The Trigger Read Delay property's name.
            /// </summary>
            public const string TriggerReadDelay = nameof(SettingsPageViewModel.TriggerReadDelay);

            /// <summary>
            /// The Output Buffer property's name.
            /// </summary>
            public const string OutputBuffer = nameof(SettingsPageViewModel.OutputBuffer);

            /// <summary>
            /// The Pulse Width property's name.
            /// </summary>
            public const string PulseWidth = nameof(SettingsPageViewModel.PulseWidth);

            /// <summary>
            /// The Pulse Period property's name.
            /// </summary>
            public const string PulsePeriod = nameof(SettingsPageViewModel.PulsePeriod);

            /// <summary>
            /// The LEDHold Time property's name.
            /// </summary>
            public const string LEDHoldTime = nameof(SettingsPageViewModel.LEDHoldTime);

            /// <summary>
            /// The LEDEnabled property's name.
            /// </summary>
            public const string LEDEnabled = nameof(SettingsPageViewModel.LEDEnabled);

            /// <summary>
            /// The Audio Enabled property's name.
            /// </summary>
            public const string AudioEnabled = nameof(SettingsPageViewModel.AudioEnabled);

            /// <summary>
            /// The Build property's name.
            /// </summary>
            public const string Build = nameof(SettingsPageViewModel.Build);
        }
    }
}
