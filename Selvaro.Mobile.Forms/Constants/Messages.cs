/*
 * Message name constants, each value identical to its member name.
 */
namespace Selvaro.Mobile.Forms.Constants
{
    public struct Messages
    {
        public const string RefreshPage = "RefreshPage";
        public const string GoToSettings ="GoToSettings";
    }
}
