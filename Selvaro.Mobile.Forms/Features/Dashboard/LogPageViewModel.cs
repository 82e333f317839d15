/*
 * Shows the board's log text and refreshes it from shared board state once a second. The Pause and
 * Clear commands write back to that same state. Log and CanClear raise change notifications only
 * when their values actually differ.
 */
using System;

using Selvaro.Mobile.Forms.Configuration;

using Xamarin.Forms;



namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    public class LogPageViewModel : BaseViewModel
    {
        private readonly IAppManager appManager;

        public LogPageViewModel(IAppManager appManager, IReaderService readerService) : base(appManager)
        {
            this.appManager = appManager;

            PauseText = "Pause";
            PauseCommand = new Command(ExecutePause);
            ClearCommand = new Command(ExecuteClear);
            // Returning true keeps the timer running. Once the reader reports it is disconnected,
            // polling stops and Log is never refreshed again.
            Device.StartTimer(TimeSpan.FromSeconds(1), () => 
            {
                this.Log = appManager.AppState.BoardState.Log;
                // Clearing is disabled whenever the placeholder text appears anywhere in the log.
                this.CanClear = !this.Log.Contains("Nothing logged yet.");
                return readerService.IsConnected();
            });
        }

        public Command PauseCommand { get; }
        public Command ClearCommand { get; }

        private string log;
        public string Log
        {
            get => log;
            set
            {
                // An unchanged value is skipped, so the once-a-second poll does not fire redundant
                // notifications.
                if (string.Equals(log, value, StringComparison.Ordinal))
                {
                    return;
                }

                log = value;
                this.OnPropertyChanged(nameof(Log));
            }
        }

        private string pauseText;
        public string PauseText
        {
            get => pauseText;
            set
            {
                if (string.Equals(pauseText, value, StringComparison.Ordinal))
                {
                    return;
                }

                pauseText = value;
                this.OnPropertyChanged(nameof(PauseText));
            }
        }

        private bool canClear;
        public bool CanClear
        {
            get => canClear;
            set
            {
                if (canClear == value)
                {
                    return;
                }

                canClear = value;
                this.OnPropertyChanged(nameof(CanClear));
            }
        }

        private void ExecutePause(object obj)
        {
            // Toggling the shared flag drives the label. For example, false becomes true, and the
            // button then reads "Unpause".
            this.appManager.AppState.BoardState.Paused = !this.appManager.AppState.BoardState.Paused;
            PauseText = this.appManager.AppState.BoardState.Paused ? "Unpause" : "Pause";
        }

        private void ExecuteClear(object obj)
        {
            // Resetting the shared state as well stops the next timer tick from restoring the old
            // log.
            this.appManager.AppState.BoardState.Log = "Nothing logged yet.";
            this.Log = "Nothing logged yet.";
            this.CanClear = false;
        }
    }
}
