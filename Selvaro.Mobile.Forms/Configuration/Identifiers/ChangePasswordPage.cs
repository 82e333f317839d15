/*
 * Element identifiers for the change-password page. ConfirmPassword equals
 * CreateAccountPage.ConfirmPassword, both "txtConfirmPassword", so the value alone does not tell
 * the two pages apart.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class ChangePasswordPage
    {
        public const string Id = "changePasswordPage";
        public const string OldPassword = "txtOldPassword";
        public const string NewPassword = "txtNewPassword";
        public const string ConfirmPassword = "txtConfirmPassword";
        public const string ChangeButton = "btnChangePassword";
        public const string Warning = "lblConfirmPasswordWarning";
    }
}
