/*
 * Resolve<T> returns a T, limited to reference types by the class constraint.
 */
namespace Selvaro.Mobile.Forms.Configuration
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
    }
}
