using Rg.Plugins.Popup.Pages;

// ReSharper disable once CheckNamespace
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
	/// <summary>
	/// Contains information to display a success popup in the app.
	/// </summary>
	public class SuccessPopup : BasePopup
	{
		/// <summary>
		/// Id names a popup, and Dismiss is the shared button label.
		/// </summary>
		public const string Id = "successPopup";
	}

	/// <summary>
	/// Contains information to display an error popup in the app.
	/// </summary>
	public class ErrorPopup : BasePopup
	{
		public const string Id = "errorPopupOops";
		public const string Oops = "Oops";
	}

	/// <summary>
	/// Holds only the constants shared by every popup.
	/// </summary>
	public abstract class BasePopup
	{
		public const string Dismiss = "Dismiss";
	}
}
