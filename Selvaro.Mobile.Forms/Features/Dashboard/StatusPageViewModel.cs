/*
 * Presents a snapshot of the board state held by the app manager as ready-made display strings for
 * a status page. Each text property stores its string and raises a change notification only when
 * the new value differs by ordinal comparison. OnNavigating fills all of them on the first
 * navigation and then sets Initialized, so later navigations keep that first snapshot, while the
 * base navigation step runs every time. Temperatures go through GetTempString to show Celsius
 * alongside a Fahrenheit figure.
 */
using System;
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;

namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    public class StatusPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Kept so OnNavigating can read AppState.BoardState. The same instance is also handed to
        /// the base view model.
        /// </summary>
        readonly IAppManager appManager;

        string rfidStatus;
        /// <summary>
        /// Like the text properties below, this holds a finished label-plus-value string, set only
        /// from OnNavigating. Equal strings are ignored, so bindings are not refreshed needlessly.
        /// </summary>
        public string RFIDStatus
        {
            get => rfidStatus;
            set
            {
                if (string.Equals(rfidStatus, value, StringComparison.Ordinal))
                    return;

                rfidStatus = value;
                OnPropertyChanged();
            }
        }

        string radioStatus;
        public string RadioStatus
        {
            get => radioStatus;
            set
            {
                if (string.Equals(radioStatus, value, StringComparison.Ordinal))
                    return;

                radioStatus = value;
                OnPropertyChanged();
            }
        }

        string radioType;
        public string RadioType
        {
            get => radioType;
            set
            {
                if (string.Equals(radioType, value, StringComparison.Ordinal))
                    return;

                radioType = value;
                OnPropertyChanged();
            }
        }

        string radioTemperature;
        public string RadioTemperature
        {
            get => radioTemperature;
            set
            {
                if (string.Equals(radioTemperature, value, StringComparison.Ordinal))
                    return;

                radioTemperature = value;
                OnPropertyChanged();
            }
        }

        string boardTemperature;
        public string BoardTemperature
        {
            get => boardTemperature;
            set
            {
                if (string.Equals(boardTemperature, value, StringComparison.Ordinal))
                    return;

                boardTemperature = value;
                OnPropertyChanged();
            }
        }

        string iPAvailable;
        public string IPAvailable
        {
            get => iPAvailable;
            set
            {
                if (string.Equals(iPAvailable, value, StringComparison.Ordinal))
                    return;

                iPAvailable = value;
                OnPropertyChanged();
            }
        }

        string radioMaxTemp;
        public string RadioMaxTemp
        {
            get => radioMaxTemp;
            set
            {
                if (string.Equals(radioMaxTemp, value, StringComparison.Ordinal))
                    return;

                radioMaxTemp = value;
                OnPropertyChanged();
            }
        }

        string ambientTemperature;
        public string AmbientTemperature
        {
            get => ambientTemperature;
            set
            {
                if (string.Equals(ambientTemperature, value, StringComparison.Ordinal))
                    return;

                ambientTemperature = value;
                OnPropertyChanged();
            }
        }

        string power;
        public string Power
        {
            get => power;
            set
            {
                if (string.Equals(power, value, StringComparison.Ordinal))
                    return;

                power = value;
                OnPropertyChanged();
            }
        }

        string readTiming;
        public string ReadTiming
        {
            get => readTiming;
            set
            {
                if (string.Equals(readTiming, value, StringComparison.Ordinal))
                    return;

                readTiming = value;
                OnPropertyChanged();
            }
        }

        string reconnectionAttempts;
        public string ReconnectionAttempts
        {
            get => reconnectionAttempts;
            set
            {
                if (string.Equals(reconnectionAttempts, value, StringComparison.Ordinal))
                    return;

                reconnectionAttempts = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Guards OnNavigating so the strings are built once. While it is false, each navigation
        /// rebuilds them from the current board state.
        /// </summary>
        bool initialized;
        public bool Initialized
        {
            get => initialized;
            set
            {
                if (initialized == value)
                    return;

                initialized = value;
                OnPropertyChanged();
            }
        }


        public StatusPageViewModel(IAppManager appManager)
            : base(appManager)
        {
            this.appManager = appManager;
        }

        public override Task OnNavigating()
        {
            // Only a navigation made while Initialized is false reads the board state. Later
            // visits show the values captured then, even if the board state has since changed.
            if(!Initialized)
            {
                RFIDStatus = $"Radio: {appManager.AppState.BoardState.RFIDStatus}";
                RadioStatus = $"Status: {appManager.AppState.BoardState.RadioStatus}";
                RadioType = $"RFID Processor: {appManager.AppState.BoardState.RadioType}";
                RadioTemperature = $"RFID Temperature: {GetTempString(appManager.AppState.BoardState.RadioTemperature)}";
                BoardTemperature = $"Board Temperature: {GetTempString(appManager.AppState.BoardState.BoardTemperature)}";
                // IPAvailable is numeric: zero reads as No, and any other value, including a
                // negative one, reads as Yes.
                IPAvailable = appManager.AppState.BoardState.IPAvailable == 0 ? "IP Available: No" : "IP Available: Yes";
                RadioMaxTemp = $"Radio Max Temp: {GetTempString(appManager.AppState.BoardState.RadioMaxTemp)}";
                AmbientTemperature = $"Ambient Temperature: {GetTempString(appManager.AppState.BoardState.AmbientTemperature)}";
                Power = $"Power: {appManager.AppState.BoardState.Power} dBM";
                ReadTiming = $"Read Timing: {appManager.AppState.BoardState.ReadTiming} S";
                ReconnectionAttempts = $"Reconnection Attempts: {appManager.AppState.BoardState.ReconnectionAttempts}";

                // Set only after every string is built, so an exception while reading the board
                // state leaves it false and the next navigation tries again.
                Initialized = true;
            }

            // Runs the base implementation and returns its task whether or not the strings were
            // rebuilt.
            return base.OnNavigating();
        }

        /// <summary>
        /// Formats a whole-degree Celsius reading with its Fahrenheit equivalent, both shown as
        /// integers.
        /// </summary>
        string GetTempString(int celsius)
        {
            // Integer arithmetic multiplies before dividing, and the division truncates toward
            // zero. For example, 37 gives 333 / 5 = 66, plus 32 = 98 rather than 98.6, while -40
            // gives -72 + 32 = -40.
            var fahrenheit = celsius * 9 / 5 + 32;
            return $"{celsius}°C ({fahrenheit}°F)";
        }
    }
}
