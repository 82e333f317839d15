/*
 * Wraps the Xamarin.Essentials connectivity API behind IConnectivity. CanConnect reports whether
 * internet access is available right now. Each platform change event is converted into this
 * namespace's ConnectivityChangedEventArgs and raised again. The constructor subscribes to the
 * platform event and the finalizer unsubscribes.
 */
namespace Selvaro.Mobile.Forms.Network
{
    using System;
    using Xamarin.Essentials;

    public class Connectivity : IConnectivity
    {
        public Connectivity()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged += Current_ConnectivityChanged;
        }


        public bool CanConnect()
        {
            return Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        public event ConnectivityChangedEventHandler ConnectivityChanged;

        private void Current_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // The implicit operator below does the conversion. IsConnected is true only for full
            // internet access, not for local or constrained access.
            var args = (ConnectivityChangedEventArgs) e;
            ConnectivityChanged?.Invoke(sender, args);
        }

        ~Connectivity()
        {
            Xamarin.Essentials.Connectivity.ConnectivityChanged -= Current_ConnectivityChanged;
        }
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }

        public static implicit operator ConnectivityChangedEventArgs(Xamarin.Essentials.ConnectivityChangedEventArgs args)
        {
            return new ConnectivityChangedEventArgs
            {
                IsConnected = args.NetworkAccess == NetworkAccess.Internet
            };
        }
    }
}
