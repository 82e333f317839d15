using System;
using System.Threading;
using PhonePlatform;
using Selvaro.Mobile.Forms;
using Selvaro.Mobile.Forms.PlatformServices;
using SimpleInjector;
using Xamarin.Forms;

namespace Selvaro.Mobile.Host
{
	/// <summary>
	/// The app's head on this machine, doing what the platform head does on a phone: it registers the
	/// platform's services, creates the app and starts it, then keeps the main thread running.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Start();
			Platform.RunUntil(() => false, Timeout.InfiniteTimeSpan);
		}

		/// <summary>
		/// Starts the app on the platform's main thread; each screen shown is written to the console.
		/// Returns the app's container.
		/// </summary>
		public static Container Start()
		{
			Platform.Init();
			return Platform.Invoke(() =>
			{
				var container = new Container();
				container.RegisterInstance<IFileOpener>(new FileOpener());
				container.RegisterInstance(new NativeAssembly(typeof(Program).Assembly));

				var app = new App(container);
				app.PageAppearing += (sender, page) =>
				{
					if (!(page is NavigationPage))
					{
						Console.WriteLine($"[screen] {page.Title ?? page.GetType().Name}");
					}
				};
				Platform.LoadApplication(app);
				return container;
			});
		}
	}
}
