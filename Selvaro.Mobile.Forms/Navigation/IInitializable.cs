/*
 * Lets a view model take a typed parameter and return itself as T.
 */
namespace Selvaro.Mobile.Forms.Navigation
{
    public interface IInitializable<T, P>
    {
        T Initialize(P parameter);
    }    
}
