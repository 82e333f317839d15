/*
 * Dashboard identifiers: each tab has an id plus a separate Text constant, such as "homeTab" with
 * "Home".
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
    public static class DashboardPage
    {
        public const string Id = "dashboardPage";
        public const string HomeTab = "homeTab";
        public const string HomeTabText = "Home";
        public const string SettingsTab = "settingsTab";
        public const string SettingsTabText = "Settings";
    }
}
