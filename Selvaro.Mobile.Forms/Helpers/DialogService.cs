/*
 * Static wrappers over the shared Acr.UserDialogs instance for loading spinners, confirmations,
 * alerts and toasts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;

namespace Selvaro.Mobile.Forms.Helpers
{
	public static class DialogService
	{
		public static void ShowLoading()
		{
			UserDialogs.Instance.ShowLoading();
		}

		public static void ShowLoading(string loadingMessage)
		{
			UserDialogs.Instance.ShowLoading(loadingMessage);
		}

		public static void HideLoading()
		{
			UserDialogs.Instance.HideLoading();
		}

		/// <summary>
		/// Takes the title before the message, the reverse of ConfirmAsync; the result is true when
		/// the OK button is chosen.
		/// </summary>
		public static async Task<bool> ShowConfirm(string title, string message, string okText = "OK", string cancelText = "Cancel")
		{
			return await UserDialogs.Instance.ConfirmAsync(message, title, okText, cancelText);
		}

		public static void ShowError(string errorMessage, string title = "Error", string okText = "Close")
		{
			UserDialogs.Instance.Alert(errorMessage, title, okText);
		}

		public static void ShowErrors(IEnumerable<string> errorMessages, string title = "Error", string okText = "Close")
		{
			// Two or more messages become one bulleted alert, e.g. A and B give "• A", a blank
			// line, then "• B"; one message, or none (giving null text), goes to ShowError.
			if (errorMessages.Count() > 1)
			{
				UserDialogs.Instance.Alert(string.Join("\n \n", errorMessages.Select(x => "• " + x)), title, okText);
			}
			else
			{
				ShowError(errorMessages.FirstOrDefault(), title, okText);
			}
		}

		public static void ShowSuccess(string successMessage)
		{
			UserDialogs.Instance.Alert(successMessage);
		}

		public static void ShowToastMessage(string message)
		{
			UserDialogs.Instance.Toast(message);
		}

		public static void ShowToastMessage(string message, int timeOut)
		{
			// timeOut is in seconds.
			UserDialogs.Instance.Toast(message, System.TimeSpan.FromSeconds(timeOut));
		}
	}
}
