/*
 * Element identifiers for the create-account page. Id is "CreateAccountPage" with a capital C,
 * unlike the lower-case-first Ids of the other pages.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class CreateAccountPage
    {
        public const string Id = "CreateAccountPage";
        public const string Email = "txtEmail";
        public const string Password = "txtPassword";
        public const string ConfirmPassword = "txtConfirmPassword";
        public const string CreateAccount = "btnCreateAccount";
        public const string ActivationCodePopup = "activationCodePopup";
    }
}
