/*
 * Holds fixed user-facing text for an invalid email, mismatched passwords and the password
 * complexity rule.
 */
namespace Selvaro.Mobile.Forms.Helpers
{
    public static class ValidationMessages
    {
        public static string EmailInvalid => "Email is invalid";

        public static string PasswordMatching => "Passwords do not match";

        public static string PasswordComplexity => "At least eight (8) characters and at least one (1): Upper and lowercase letter, digit, and special character";
    }
}
