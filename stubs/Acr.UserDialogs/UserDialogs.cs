// Stand-in for Acr.UserDialogs: the dialogs that the app shows, written to the console. A test can
// put its own IUserDialogs in UserDialogs.Instance to see what the user was shown.
using System;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null);

        void ShowLoading(string title = null);

        void HideLoading();

        void Toast(string message, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new ConsoleUserDialogs();
    }

    /// <summary>
    /// Shows each dialog as console lines; a confirm is answered as a tap on its OK button.
    /// </summary>
    public class ConsoleUserDialogs : IUserDialogs
    {
        public void Alert(string message, string title = null, string okText = null)
        {
            Console.WriteLine($"[dialog] {title}: {message} [{okText ?? "OK"}]");
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null)
        {
            Console.WriteLine($"[confirm] {title}: {message} [{okText}] [{cancelText}] -> {okText}");
            return Task.FromResult(true);
        }

        public void ShowLoading(string title = null)
        {
            Console.WriteLine($"[loading] {title}");
        }

        public void HideLoading()
        {
            Console.WriteLine("[loading done]");
        }

        public void Toast(string message, TimeSpan? dismissTimer = null)
        {
            Console.WriteLine($"[toast] {message}");
        }
    }
}
