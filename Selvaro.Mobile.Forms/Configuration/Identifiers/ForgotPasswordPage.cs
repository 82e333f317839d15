/*
 * Forgot-password identifiers; the Id is "forgotPasswordEmail" rather than a name ending in
 * "Page".
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class ForgotPasswordPage
    {
        public const string Id = "forgotPasswordEmail";
        public const string Email = "lblForgotPasswordEmail";
        public const string ForgotButton = "btnForgotPassword";
    }
}
