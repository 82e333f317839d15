/*
 * Reader connection over System.Net.Sockets: Connect takes ip and port as strings and returns a
 * bool, while GetStream and GetSocket expose the underlying objects.
 */
using System.Net.Sockets;

namespace Selvaro.Mobile.Forms.Configuration
{
    public interface IReaderService
    {
        bool Connect(string ip, string port);
        bool IsConnected();
        NetworkStream GetStream();
        Socket GetSocket();
        void NullClient();
        void ShutdownClient();
        void SendCommand(string command, bool doBeep = true, bool shouldLog = true, bool shouldAlert = true);
    }
}
