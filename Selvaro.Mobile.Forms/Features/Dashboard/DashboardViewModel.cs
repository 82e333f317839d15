namespace Selvaro.Mobile.Forms.Features.Dashboard
{
    using System;
    using MvvmHelpers.Commands;
    using Selvaro.Mobile.Forms.Configuration;

    /// <summary>
    /// Dashboard page view model.
    /// </summary>
    public class DashboardViewModel : BaseViewModel
    {
        private readonly IAppManager appManager;
        private readonly IReaderService readerService;

        private string ipAddress;
        private string port;

        /// <summary>
        /// Pass instances of necessary services to the page.
        /// </summary>
        /// <param name="appManager">Dependency injection.</param>
        /// <param name="readerService">Dependency injection.</param>
        public DashboardViewModel(IAppManager appManager, IReaderService readerService)
            : base(appManager)
        {
            this.appManager = appManager;
            this.readerService = readerService;

            this.ConnectCommand = new Command(this.ExecuteConnectCommand);

            // Default reader address and port shown on the connect screen; the user can edit them
            // before connecting.
            this.IpAddress = "192.168.123.1";
            this.Port = "5100";
        }

        /// <summary>
        /// The properties whose changes the page is told of.
        /// </summary>
        private enum ChangedProperty
        {
            IpAddress,
            Port,
        }

        /// <summary>
        /// Create a new command.
        /// </summary>
        public Command ConnectCommand
        {
            get;
        }
        
        /// <summary>
        /// Gets or sets Ip address.
        /// </summary>
        public string IpAddress
        {
            get => this.ipAddress;
            set
            {
                // Setting the same value raises no change notification.
                if (string.Equals(this.ipAddress, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ipAddress = value;
                this.OnNotifyPropertyChanged(ChangedProperty.IpAddress);
            }
        }

        /// <summary>
        /// Gets or sets Port.
        /// </summary>
        public string Port
        {
            get => this.port;
            set
            {
                if (string.Equals(this.port, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.port = value;
                this.OnNotifyPropertyChanged(ChangedProperty.Port);
            }
        }
       
        /// <summary>
        /// Connect to reader.
        /// </summary>
        private void ExecuteConnectCommand()
        {
            try
            {
                // An existing connection is reused, and the tabbed page rereads board info over
                // it.
                if (this.readerService.IsConnected())
                {
                    this.appManager.Navigation.NavigateToAndClearStack<DashboardTabbedPage>();
                }
                else
                {
                    // A false result and an exception show the same message, so the user sees no
                    // difference between a refused connection and an error.
                    if (this.readerService.Connect(this.IpAddress, this.Port))
                    {
                        this.appManager.Navigation.NavigateToAndClearStack<DashboardTabbedPage>();
                    }
                    else
                    {
                        Helpers.DialogService.ShowError("Make sure you are connected to the reader's network, try restarting the app, double check the IP and port and connect again.", "Error", "Close");
                    }
                }
            }
            catch (System.Exception)
            {
                Helpers.DialogService.ShowError("Make sure you are connected to the reader's network, try restarting the app, double check the IP and port and connect again.", "Error", "Close");
            }
        }

        /// <summary>
        /// Tell the page that a property changed.
        /// </summary>
        /// <param name="property">The changed property.</param>
        private void OnNotifyPropertyChanged(ChangedProperty property)
        {
            this.OnPropertyChanged(property.ToString());
        }
    }
}
