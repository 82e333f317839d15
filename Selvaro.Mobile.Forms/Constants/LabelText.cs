/*
 * Holds the password-rules message: 8 to 20 characters, lower and upper case letters, a number and
 * a special character.
 */
namespace Selvaro.Mobile.Forms.Constants
{
    public struct LabelText
    {
        public const string PasswordComplexity = "Password complexity requirements are not met. It must be at between 8 and 20 characters, have a lower and uppercase character, a number, and a special character.";
    }
}
