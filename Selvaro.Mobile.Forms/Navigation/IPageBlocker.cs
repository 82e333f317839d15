/*
 * Describes pages that block the screen, each with a Guid identity and a settable binding context.
 * It also declares one generic show-and-dismiss contract that modal and popup services share
 * through the TBase type argument. Show returns a tuple of a success flag and the page typed as
 * TBase. ShowWithResult instead awaits data from a page that implements IReturnWithData.
 */
using System;
using System.Threading.Tasks;

using Selvaro.Mobile.Forms.Controls.Modals;
using Selvaro.Mobile.Forms.Controls.Popups;

namespace Selvaro.Mobile.Forms.Navigation
{
    public interface IPageBlocker
    {
        Guid Id { get; }
        
        object BindingContext { get; set; }
    }

    public interface IPageBlockerNavigationService<TBase>
    {
        Task<(bool successful, TBase page)> Show<T>()
            where T : class, TBase;

        Task<(bool successful, TBase page)> Show<TPage, TViewModel, TParameter>(TParameter parameter)
            where TPage : class, TBase
            where TViewModel : BasePageBlockerViewModel, IInitializable<TViewModel, TParameter>;

        Task<TReturnType> ShowWithResult<TPage, TReturnType>()
            where TPage : class, TBase, IReturnWithData<TReturnType>;

        Task<TReturnType> ShowWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
            where TPage : class, TBase, IReturnWithData<TReturnType>
            where TViewModel : BasePageBlockerViewModel, IInitializable<TViewModel, TParameter>;

        Task Dismiss(bool hasData = false);
    }
    
    /// <summary>
    /// Shows and dismisses modal pages.
    /// </summary>
    public interface IModalNavigationService : IPageBlockerNavigationService<BaseModalPage>
    {
    }

    /// <summary>
    /// Shows and dismisses popup pages.
    /// </summary>
    public interface IPopupNavigationService : IPageBlockerNavigationService<BasePopupPage>
    {
    }

    /// <summary>
    /// Implemented by pages that hand a value back, and its GetReturnData call supplies the value
    /// that the WithResult methods return.
    /// </summary>
    public interface IReturnWithData<T>
    {
        T GetReturnData();
    }
}
