/*
 * Reports whether a connection can be made and raises an event when connectivity changes.
 */
namespace Selvaro.Mobile.Forms.Network
{
    public interface IConnectivity
    {
        bool CanConnect();

        event ConnectivityChangedEventHandler ConnectivityChanged;
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);
}
