/*
 * Holds the settings for a biometric authentication prompt: a fixed reason, optional button
 * titles, help texts for individual scan problems, and flags for alternative authentication and
 * dialog use.
 */
namespace Selvaro.Mobile.Forms.PlatformServices
{
    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string reason)
        {
            Reason = reason;
            // HelpTexts has no setter, so callers fill in the properties of this instance rather
            // than replacing it.
            HelpTexts = new AuthenticationHelpTexts();
        }

        public string Reason { get; }
        public string CancelTitle { get; set; }
        public string FallbackTitle { get; set; }

        public AuthenticationHelpTexts HelpTexts { get; }
        public bool AllowAlternativeAuthentication { get; set; }

        /// <summary>
        /// Defaults to true unless a caller sets it to false.
        /// </summary>
        public bool UseDialog { get; set; } = true;
    }

    public class AuthenticationHelpTexts
    {
        public string MovedTooFast { get; set; }
        public string MovedTooSlow { get; set; }
        public string Partial { get; set; }
        public string Insufficient { get; set; }
        public string Dirty { get; set; }
    }
}
