/*
 * Table cell whose label text, label color, selected background color and tap command are bindable
 * properties with two-way binding by default. Each wrapper property reads through GetValue and
 * skips SetValue when the new value equals the current one. Changes to LabelText and
 * LabelTextColor reach the lblCellText label through static change callbacks, whether they come
 * from a wrapper or a binding. A tap handler runs the bound command. The constructor runs
 * InitializeComponent first, so lblCellText exists before any callback can touch it.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Selvaro.Mobile.Forms.Controls.Tables
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TableViewCell : ViewCell
    {
        /// <summary>
        /// Starts as null, and its change callback copies each new value into lblCellText.Text.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(propertyName: nameof(LabelText),
                                    returnType: typeof(string),
                                    declaringType: typeof(TableViewCell),
                                    defaultValue: null,
                                    propertyChanged: LabelTextChanged,
                                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Starts as Color.Accent; the callback only fires on a change, so the label keeps its own
        /// color until a different value arrives.
        /// </summary>
        public static readonly BindableProperty LabelTextColorProperty =
            BindableProperty.Create(propertyName: nameof(LabelTextColor),
                                    returnType: typeof(Color),
                                    declaringType: typeof(TableViewCell),
                                    defaultValue: Color.Accent,
                                    propertyChanged: LabelTextColorChanged,
                                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Registered without a change callback, so this code only stores the value.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(propertyName: nameof(SelectedBackgroundColor),
                                    returnType: typeof(Color),
                                    declaringType: typeof(TableViewCell),
                                    defaultValue: Color.Default,
                                    defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(propertyName: nameof(TappedCommand),
                                    returnType: typeof(ICommand),
                                    declaringType: typeof(TableViewCell),
                                    defaultValue: null,
                                    defaultBindingMode: BindingMode.TwoWay);

        public TableViewCell()
        {
            InitializeComponent();
        }

        public string LabelText
        {
            get => GetValue(LabelTextProperty) as string;
            set
            {
                // Ordinal comparison, so "Ok" and "OK" count as different, while null compared
                // with null counts as equal and returns early.
                if (string.Equals(LabelText, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetValue(LabelTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Color LabelTextColor
        {
            get => (Color)GetValue(LabelTextColorProperty);
            set
            {
                // Color is a struct compared by its components, so setting an identical color does
                // nothing.
                if (LabelTextColor == value)
                {
                    return;
                }
                SetValue(LabelTextColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color SelectedBackgroundColor
        {
            get => (Color)GetValue(SelectedBackgroundColorProperty);
            set
            {
                if (SelectedBackgroundColor == value)
                {
                    return;
                }
                SetValue(SelectedBackgroundColorProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand TappedCommand
        {
            get => GetValue(TappedCommandProperty) as ICommand;
            set
            {
                // object.Equals handles a null on either side; two nulls count as equal, and
                // otherwise the command's own Equals decides.
                if (object.Equals(TappedCommand, value))
                {
                    return;
                }
                SetValue(TappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The registered callbacks only forward, so BindableProperty.Create can take a static
        /// method reference.
        /// </summary>
        static void LabelTextChanged(BindableObject bindable, object oldValue, object newValue)
            => LabelTextPropertyChanged(bindable, oldValue, newValue);

        static void LabelTextColorChanged(BindableObject bindable, object oldValue, object newValue)
            => LabelTextColorPropertyChanged(bindable, oldValue, newValue);

        /// <summary>
        /// A null new value gives null label text; other values are shown through ToString.
        /// </summary>
        static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TableViewCell)bindable).lblCellText.Text = newValue?.ToString();
        }

        /// <summary>
        /// The cast from object to Color cannot fail, because the property is declared with the
        /// Color type.
        /// </summary>
        static void LabelTextColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TableViewCell)bindable).lblCellText.TextColor = (Color)newValue;
        }

        /// <summary>
        /// Runs the command with a null parameter and does nothing when no command is set;
        /// CanExecute is never checked.
        /// </summary>
        void HandleCellTapped(object sender, EventArgs e)
        {
            TappedCommand?.Execute(default);
        }
    }
}
