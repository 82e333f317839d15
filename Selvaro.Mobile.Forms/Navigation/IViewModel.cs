/*
 * Gives a view model hooks for when it is navigated to and navigated away from.
 */
using System.Threading.Tasks;

namespace Selvaro.Mobile.Forms.Navigation
{
    public interface IViewModel
    {
        Task OnNavigating();

        Task OnNavigatingAway();
    }
}
