/*
 * Read-only settings made of four strings plus IsConfigured; the interface declares no setters.
 */
namespace Selvaro.Mobile.Forms.Configuration
{
    public interface IAppSettings
    {
        string ApiUrl { get; }
        string DefaultPublicKey { get; }
        string AppCenterApiKey { get; }
        string BiometricAuthName { get; }
        bool IsConfigured { get; }
    }
}
