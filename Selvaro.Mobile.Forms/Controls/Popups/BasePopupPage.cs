/*
 * Popup page, built on PopupPage, that also acts as an IPageBlocker, exposing its own Id and
 * BindingContext through explicit interface members.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Selvaro.Mobile.Forms.Navigation;

namespace Selvaro.Mobile.Forms.Controls.Popups
{
    public class BasePopupPage : PopupPage, IPageBlocker
    {
        public BasePopupPage()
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
