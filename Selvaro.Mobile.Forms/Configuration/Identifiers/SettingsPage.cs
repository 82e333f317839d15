/*
 * Settings page identifiers. KeepLoggedIn is "swKeepLoggedInSettings", so it never collides with
 * LoginPage.KeepLoggedIn even though the member names match.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class SettingsPage
    {
        public const string Id = "settingsPage";
        public const string ChangeEmail = "tblCellChangeEmail";
        public const string ChangePassword = "tblCellChangePassword";
        public const string KeepLoggedIn = "swKeepLoggedInSettings";
        public const string UseTouchId = "swTouchId";
        public const string Logout = "tblCellLogout";
    }
}
