/*
 * Loads all content and returns a success flag, or loads one JSON file as T.
 */
namespace Selvaro.Mobile.Forms.PlatformServices
{
    public interface IContentLoader
    {
        bool LoadAllContent();

        T LoadContent<T>(string jsonFileName);
    }
}
