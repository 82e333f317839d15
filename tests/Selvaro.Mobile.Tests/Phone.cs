using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using PhonePlatform;
using ReaderBoard;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selvaro.Mobile.Tests
{
    /// <summary>
    /// What a user sees and does on the phone: the screen shown, its views, taps, and the dialogs and
    /// alerts shown.
    /// </summary>
    public sealed class Phone : IUserDialogs
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

        public Phone()
        {
            UserDialogs.Instance = this;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => Alerts.Add(alert.Title + ": " + alert.Message));
        }

        public List<string> Dialogs { get; } = new List<string>();

        public List<string> Alerts { get; } = new List<string>();

        /// <summary>
        /// The page the user looks at: the innermost current page of the main page.
        /// </summary>
        public static Page Screen() => Platform.Invoke(() =>
        {
            var page = Application.Current.MainPage;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
            {
                page = container.CurrentPage;
            }

            return page;
        });

        public static IEnumerable<T> Views<T>(Element root) where T : Element
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is T view)
                {
                    yield return view;
                }

                foreach (var descendant in Views<T>(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// Taps the button once it is enabled, as a user would.
        /// </summary>
        public static void Tap(Page page, string text)
        {
            var button = Platform.Invoke(() => Views<Button>(page).Single(b => b.Text == text));
            Assert.True(Until(() => button.IsEnabled));
            Platform.Invoke(button.SendClicked);
        }

        public static void Type(Page page, string placeholder, string text) => Platform.Invoke(() => Views<Entry>(page).Single(e => e.Placeholder == placeholder).Text = text);

        public static bool Until(Func<bool> condition) => Platform.RunUntil(condition, Wait);

        /// <summary>
        /// Types the board's address on the connect screen and taps Connect; waits for the three tabs
        /// and for the board to stream tag reads.
        /// </summary>
        public static DashboardTabbedPage Connect(Board board)
        {
            var dashboard = Screen();
            Type(dashboard, "Ip Address", "127.0.0.1");
            Type(dashboard, "Port", board.Port.ToString());
            Tap(dashboard, "Connect to Reader");
            Assert.True(Until(() => Application.Current.MainPage is NavigationPage navigation
                && navigation.CurrentPage is DashboardTabbedPage tabs && tabs.Children.Count == 3
                && board.Received.Contains("set connect 1")));
            return (DashboardTabbedPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
        }

        /// <summary>
        /// Taps Disconnect on the Settings tab; waits for the connect screen.
        /// </summary>
        public static void Disconnect(DashboardTabbedPage tabs)
        {
            Tap(tabs.Children.OfType<SettingsPage>().Single(), "Disconnect from Wi-Fi Module");
            Assert.True(Until(() => Screen() is DashboardPage));
        }

        public void Alert(string message, string title = null, string okText = null) => Dialogs.Add(message);

        public System.Threading.Tasks.Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null) => throw new NotSupportedException();

        public void ShowLoading(string title = null)
        {
        }

        public void HideLoading()
        {
        }

        public void Toast(string message, TimeSpan? dismissTimer = null) => Dialogs.Add(message);
    }
}
