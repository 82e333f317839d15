/*
 * Mutable state shared through IAppState.BoardState, whose members are all settable, so any holder
 * of the state can change values that others read.
 */
namespace Selvaro.Mobile.Forms.Configuration
{
    public interface IAppState
    {
        IBoardState BoardState { get; set; }
    }

    public interface IBoardState
    {
        bool Paused { get; set; }

        // settings
        string Log { get; set; } 
        /// <summary>
        /// Reader settings are all strings, even numeric-sounding ones such as RadioPower and
        /// PulseWidth, so any numeric use needs parsing.
        /// </summary>
        string RadioPower { get; set; }
        string ReaderMode { get; set; } 
        string TimedInterval { get; set; }
        string TriggerReadDelay { get; set; }
        string OutputBuffer { get; set; }
        string PulseWidth { get; set; }
        string PulsePeriod { get; set; }
        string LEDHoldTime { get; set; }
        string LEDEnabled { get; set; }
        string AudioEnabled { get; set; }
        string Build { get; set; }

        // dashboard
        string RFIDStatus { get; set; }
        /// <summary>
        /// Dashboard values mix strings for status and type with ints from RadioTemperature onward.
        /// </summary>
        string RadioStatus { get; set; }
        string RadioType { get; set; }
        int RadioTemperature { get; set; }
        int BoardTemperature { get; set; } 
        int IPAvailable { get; set; }
        int RadioMaxTemp { get; set; }
        int AmbientTemperature { get; set; } 
        int Power { get; set; } 
        int ReadTiming { get; set; }
        int ReconnectionAttempts { get; set; }
    }
}
