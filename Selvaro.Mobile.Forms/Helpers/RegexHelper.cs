using System.Text.RegularExpressions;

namespace Selvaro.Mobile.Forms.Helpers
{
	public static class RegexHelper
	{
		/// <summary>
		/// Text, an @, and a domain with at least one dot, all without spaces.
		/// </summary>
		public const string Email = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

		/// <summary>
		/// The rule that LabelText.PasswordComplexity words: 8 to 20 characters with a lowercase and an
		/// uppercase letter, a digit and a special character.
		/// </summary>
		public const string Password = @"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)(?=.*[^a-zA-Z\d]).{8,20}$";

		/// <summary>
		/// Null or empty text matches no pattern.
		/// </summary>
		public static bool IsMatch(string pattern, string text)
		{
			return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, pattern);
		}
	}
}
