/*
 * Element identifiers for the change-email page; Password has the same value, "txtPassword", as
 * CreateAccountPage.Password.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class ChangeEmailPage
    {
        public const string Id = "changeEmailPage";
        public const string OldEmail = "txtCurrentEmail";
        public const string NewEmail = "txtNewEmail";
        public const string Password = "txtPassword";
        public const string ChangeButton = "btnChangeEmail";
        public const string Warning = "lblEmailWarning";
    }
}
