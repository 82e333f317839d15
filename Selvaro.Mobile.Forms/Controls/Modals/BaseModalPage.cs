/*
 * Content page that also acts as an IPageBlocker, exposing the page's own Id and BindingContext
 * through explicit interface members.
 */
using System;
using Selvaro.Mobile.Forms.Navigation;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Controls.Modals
{
    public class BaseModalPage : ContentPage, IPageBlocker
    {
        public BaseModalPage()
        {
        }

        Guid IPageBlocker.Id => base.Id;

        object IPageBlocker.BindingContext
        {
            get => base.BindingContext;
            set => base.BindingContext = value;
        }
    }
}
