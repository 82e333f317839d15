// Stand-in for the phone platform that hosts a Xamarin.Forms application (what the Android activity
// and its renderers do, without drawing): the main thread, pages made live and sent Appearing and
// Disappearing as they are shown and hidden, and alerts written to the console and answered as a
// tap on their button.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhonePlatform
{
    public static class Platform
    {
        static readonly object AlertSubscriber = new object();
        static readonly ConditionalWeakTable<Page, object> Hooked = new ConditionalWeakTable<Page, object>();
        static MainLoop mainLoop;

        /// <summary>
        /// Starts the main thread and sets up Xamarin.Forms for it; later calls do nothing.
        /// </summary>
        public static void Init()
        {
            if (mainLoop != null)
            {
                return;
            }

            mainLoop = new MainLoop();
            Device.PlatformServices = new PlatformServices(mainLoop);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            MessagingCenter.Subscribe<Page, AlertArguments>(AlertSubscriber, Page.AlertSignalName, (page, alert) =>
            {
                var button = alert.Accept ?? alert.Cancel;
                Console.WriteLine($"[alert] {alert.Title}: {alert.Message} [{button}]");
                alert.SetResult(alert.Accept != null);
            });
        }

        /// <summary>
        /// Shows the application's main page and starts the application. Call it on the main thread.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            application.PropertyChanging += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    application.MainPage?.SendDisappearing();
                }
            };
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Show(application.MainPage);
                }
            };
            Show(application.MainPage);
            application.SendStart();
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it.
        /// </summary>
        public static void Invoke(Action action) => mainLoop.Invoke(action);

        public static T Invoke<T>(Func<T> func)
        {
            var result = default(T);
            mainLoop.Invoke(() => result = func());
            return result;
        }

        /// <summary>
        /// Lets the main thread run until the condition, checked on it, holds; false once the time-out
        /// has passed first.
        /// </summary>
        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (!Invoke(condition))
            {
                if (timeout != Timeout.InfiniteTimeSpan && DateTime.UtcNow > deadline)
                {
                    return false;
                }

                Thread.Sleep(50);
            }

            return true;
        }

        static void Show(Page page)
        {
            if (page == null)
            {
                return;
            }

            for (var shown = page; shown != null; shown = CurrentPage(shown))
            {
                shown.IsPlatformEnabled = true;
                if (shown is IPageContainer<Page> && !Hooked.TryGetValue(shown, out _))
                {
                    Hooked.Add(shown, null);
                    shown.PropertyChanging += OnCurrentPageChanging;
                    shown.PropertyChanged += OnCurrentPageChanged;
                }
            }

            page.SendAppearing();
        }

        static Page CurrentPage(Page page) => (page as IPageContainer<Page>)?.CurrentPage;

        static void OnCurrentPageChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == nameof(IPageContainer<Page>.CurrentPage))
            {
                CurrentPage((Page)sender)?.SendDisappearing();
            }
        }

        static void OnCurrentPageChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IPageContainer<Page>.CurrentPage))
            {
                Show(CurrentPage((Page)sender));
            }
        }
    }
}
