/*
 * Wraps biometric authentication: it checks availability, authenticates with either a reason
 * string or a full request configuration, and reports whether fingerprint or face is used. Both
 * authenticate calls can be cancelled. The enums list availability states, result statuses and
 * authentication kinds.
 */
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace Selvaro.Mobile.Forms.PlatformServices
{
    public interface IBiometric
    {
        Task<FingerprintAvailability> GetAvailabilityAsync(bool allowAlternativeAuthentication = false);

        /// <summary>
        /// Gives availability as a plain boolean. allowAlternativeAuthentication defaults to false
        /// in both availability queries.
        /// </summary>
        Task<bool> IsAvailableAsync(bool allowAlternativeAuthentication = false);

        Task<BiometricAuthenticationResult> AuthenticateAsync(string reason, CancellationToken cancellationToken = default);

        Task<BiometricAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig, CancellationToken cancellationToken = default);

        Task<AuthenticationType> GetAuthenticationTypeAsync();
    }

    public enum FingerprintAuthenticationResultStatus
    {
        Unknown,

        Succeeded,

        FallbackRequested,

        Failed,

        Canceled,

        TooManyAttempts,

        UnknownError,

        NotAvailable,

        Denied
    }

    public enum FingerprintAvailability
    {
        Available,
        NoImplementation,
        NoApi,
        NoPermission,
        NoSensor,
        NoFingerprint,
        Unknown,
        Denied
    }

    public enum AuthenticationType
    {
        /// <summary>
        /// None is the first member, so it is the default value of AuthenticationType.
        /// </summary>
        None,

        Fingerprint,

        Face
    }
}
