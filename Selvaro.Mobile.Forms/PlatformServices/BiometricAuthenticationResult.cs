/*
 * Carries the outcome of a biometric check; Authenticated is derived from Status and is true only
 * for Succeeded.
 */
namespace Selvaro.Mobile.Forms.PlatformServices
{
    public class BiometricAuthenticationResult
    {
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;

        public FingerprintAuthenticationResultStatus Status { get; set; }

        public string ErrorMessage { get; set; }
    }
}
