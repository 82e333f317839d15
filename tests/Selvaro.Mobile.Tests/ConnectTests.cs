/*
 * Drives the connect screen against a local board and against a bare TCP listener, checking the
 * commands a connect sends, the tabs and values that appear, and that failures keep or bring back
 * the connect screen. Each test starts a fresh app with Program.Start. Each successful connect
 * ends with Phone.Disconnect, so the app is back on the connect screen.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ReaderBoard;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Host;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class ConnectTests
    {
        const string ConnectError = "Make sure you are connected to the reader's network, try restarting the app, double check the IP and port and connect again.";

        [Fact]
        public void ConnectReadsTheBoardAndAddsTheTabs()
        {
            Program.Start();
            using (var board = new Board(0))
            {
                // Stored in tenths: the 285 set here is expected to show as "28.5" in the settings
                // view model.
                board.Settings["rf"] = "285";

                var tabs = Phone.Connect(board);

                Assert.Equal(new[] { "Settings", "Log", "Status" }, tabs.Children.Select(c => c.Title));
                // Beep lines are dropped first, leaving the board-info queries, the keepalive and
                // the connect command in the order they were sent.
                Assert.Equal(
                    new[] { "get board_info 1", "get board_info 2", "get board_info 3", "get board_info 4", "get board_info 5", "get keepalive", "set connect 1" },
                    board.Received.Where(line => line != "set do_beep"));
                var settings = (SettingsPageViewModel)tabs.Children[0].BindingContext;
                Assert.Equal(("28.5", "1", "2.1.13"), (settings.RadioPower, settings.ReaderMode, settings.Build));
                Phone.Disconnect(tabs);

                board.Temperatures = new[] { 45 };
                Phone.Disconnect(Phone.Connect(board));
            }
        }

        [Fact]
        public void DisconnectReturnsToConnectScreenAndConnectWorksAgain()
        {
            Program.Start();
            var phone = new Phone();
            using (var board = new Board(0))
            {
                var tabs = Phone.Connect(board);

                Phone.Disconnect(tabs);

                Assert.Contains("Notice: You have been disconnected from the reader.", phone.Alerts);
                Phone.Disconnect(Phone.Connect(board));
            }
        }

        [Fact]
        public void ConnectFailuresKeepOrBringBackTheConnectScreen()
        {
            Program.Start();
            var phone = new Phone();
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // Port 0 lets the OS choose a free port, and stopping at once leaves nothing listening
            // there, so this first attempt is expected to fail.
            var port = ((IPEndPoint)silent.LocalEndpoint).Port;
            silent.Stop();

            Phone.Type(Phone.Screen(), "Port", port.ToString());
            Phone.Tap(Phone.Screen(), "Connect to Reader");
            Phone.Type(Phone.Screen(), "Port", "51OO");
            Phone.Tap(Phone.Screen(), "Connect to Reader");

            Assert.Equal(new[] { ConnectError, ConnectError }, phone.Dialogs);
            Assert.IsType<DashboardPage>(Phone.Screen());

            // This listener is open but never accepted from, so the connection waits in its
            // backlog and never gets a reply; the app is expected to fall back to the connect
            // screen with a notice.
            silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            Phone.Type(Phone.Screen(), "Ip Address", "127.0.0.1");
            Phone.Type(Phone.Screen(), "Port", ((IPEndPoint)silent.LocalEndpoint).Port.ToString());
            Phone.Tap(Phone.Screen(), "Connect to Reader");

            Assert.True(Phone.Until(() => Phone.Screen() is DashboardPage));
            Assert.Contains(phone.Alerts, alert => alert.StartsWith("Notice: Disconnecting other devices"));
            silent.Stop();
        }
    }
}
