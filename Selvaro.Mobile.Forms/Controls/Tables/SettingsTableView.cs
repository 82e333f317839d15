/*
 * Extends TableView with a bindable group header color that defaults to white and binds one way.
 * The CLR property wraps the bindable property's stored value.
 */
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Controls.Tables
{
    public class SettingsTableView : TableView
    {
        public static BindableProperty GroupHeaderColorProperty = BindableProperty.Create(nameof(GroupHeaderColor), typeof(Color), typeof(SettingsTableView), Color.White, BindingMode.OneWay);

        public Color GroupHeaderColor
        {
            get => (Color)GetValue(GroupHeaderColorProperty);
            set
            {
                // An equal color returns early, so reassigning the current value raises no extra
                // notification.
                if (this.GroupHeaderColor == value)
                    return;
                SetValue(GroupHeaderColorProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
