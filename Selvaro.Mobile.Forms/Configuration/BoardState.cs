/*
 * Holds the mutable state of a connected reader board as plain properties; because it is
 * registered as a singleton, one instance is shared through AppState.
 */
namespace Selvaro.Mobile.Forms.Configuration
{
	public class BoardState : IBoardState
	{
		public BoardState()
		{
		}

		/// <summary>
		/// When true, SendCommand stops adding sent commands to Log.
		/// </summary>
		public bool Paused { get; set; }
		/// <summary>
		/// Text log of sent commands; SendCommand replaces it while it contains the placeholder
		/// text and appends to it otherwise.
		/// </summary>
		public string Log { get; set; }
		public string RadioPower { get; set; }
		public string ReaderMode { get; set; }
		public string TimedInterval { get; set; }
		public string TriggerReadDelay { get; set; }
		public string OutputBuffer { get; set; }
		public string PulseWidth { get; set; }
		public string PulsePeriod { get; set; }
		public string LEDHoldTime { get; set; }
		public string LEDEnabled { get; set; }
		public string AudioEnabled { get; set; }
		public string Build { get; set; }
		public string RFIDStatus { get; set; }
		public string RadioStatus { get; set; }
		public string RadioType { get; set; }
		public int RadioTemperature { get; set; }
		public int BoardTemperature { get; set; }
		public int IPAvailable { get; set; }
		public int RadioMaxTemp { get; set; }
		public int AmbientTemperature { get; set; }
		public int Power { get; set; }
		public int ReadTiming { get; set; }
		public int ReconnectionAttempts { get; set; }
	}
}
