/*
 * Login page identifiers. CreateAccount here is "lblCreateAccount", distinct from
 * CreateAccountPage.CreateAccount ("btnCreateAccount"). KeepLoggedIn is "chKeepLoggedIn", distinct
 * from SettingsPage.KeepLoggedIn.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class LoginPage
    {
        public const string Id = "loginPage";
        public const string CreateAccount = "lblCreateAccount";
        public const string ForgotPassword = "lblForgotPassword";
        public const string ForgotEmail = "lblForgotEmail";
        public const string Username = "txtLoginEmail";
        public const string Password = "txtLoginPassword";
        public const string Login = "btnLogin";
        public const string KeepLoggedIn = "chKeepLoggedIn";
        public const string VersionNumber = "lblVersionNumber";
    }
}
