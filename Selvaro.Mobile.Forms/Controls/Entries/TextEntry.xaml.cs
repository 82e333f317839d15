using System;
using Xamarin.Forms;

namespace Selvaro.Mobile.Forms.Controls.Entries
{
	/// <summary>
	/// Represents a form entry control with branding.
	/// </summary>
	public partial class TextEntry : Frame
	{
		#region Bindable Properties

		/// <summary>
		/// Text field that binds to the TextProperty.
		/// </summary>
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(
				propertyName: "Text",
				returnType: typeof(string),
				declaringType: typeof(TextEntry),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: TextPropertyChanged);

		/// <summary>
		/// Placeholder field that binds to the PlaceholderProperty.
		/// </summary>
		public static readonly BindableProperty PlaceholderProperty =
			BindableProperty.Create(
				propertyName: "Placeholder",
				returnType: typeof(string),
				declaringType: typeof(TextEntry),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: PlaceholderPropertyChanged);

		/// <summary>
		/// Boolean to determine if a password or not.
		/// </summary>
		public static readonly BindableProperty IsPasswordProperty =
			BindableProperty.Create(
				propertyName: "IsPassword",
				returnType: typeof(bool),
				declaringType: typeof(TextEntry),
				defaultValue: false,
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: IsPasswordPropertyChanged);

		/// <summary>
		/// Sets the border style of the entry.
		/// </summary>
		public static readonly BindableProperty BorderStyleProperty =
			BindableProperty.Create(
				propertyName: "BorderStyle",
				returnType: typeof(Style),
				declaringType: typeof(TextEntry),
				defaultValue: default(Style),
				defaultBindingMode: BindingMode.TwoWay,
				propertyChanged: BorderStylePropertyChanged);

		/// <summary>
		/// Indicates whether the entry is valid.
		/// </summary>
		public static readonly BindableProperty ValidEntryProperty =
			BindableProperty.Create(
				propertyName: "ValidEntry",
				returnType: typeof(bool),
				declaringType: typeof(TextEntry),
				defaultValue: false,
				defaultBindingMode: BindingMode.TwoWay);

		#endregion

		/// <summary>
		/// Represents the default constructor of TextEntry.
		/// </summary>
		public TextEntry()
		{
			// InitializeComponent must run first: it creates txtEntry, which the properties and
			// change callbacks below read and write.
			InitializeComponent();

			// Only on Android is the frame's background cleared. Other platforms keep the
			// background from style.TextEntryBorder.
			if (Xamarin.Forms.Device.RuntimePlatform == "Android")
			{
				BackgroundColor = Color.Transparent;
			}
		}

		/// <summary>
		/// Gets or sets the Text value.
		/// </summary>
		public string Text
		{
			// Text reads the inner Entry, not TextProperty. A bound value reaches it through
			// TextPropertyChanged.
			get => txtEntry.Text;
			set
			{
				// An unchanged value is ignored, so no assignment or change notice is raised. This
				// keeps two-way bindings from echoing.
				if (string.Equals(Text, value, StringComparison.Ordinal))
					return;

				txtEntry.Text = value;
				OnPropertyChanged(nameof(Text));
			}
		}

		/// <summary>
		/// Gets or sets the Entry item used for the various types of keyboards.
		/// </summary>
		public Entry Entry
		{
			get => txtEntry;
			set
			{
				if (object.Equals(txtEntry, value))
					return;

				// Swapping the inner Entry also changes what Text returns, so Text is raised as
				// well as Entry.
				txtEntry = value;
				OnPropertyChanged(nameof(Text));
				OnPropertyChanged(nameof(Entry));
			}
		}

		/// <summary>
		/// Updates the text and goes back to the binding.
		/// </summary>
		/// <param name="bindable">XAML Property Display.</param>
		/// <param name="oldValue">old value of Text.</param>
		/// <param name="newValue">TextProperty Update.</param>
		static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((TextEntry)bindable).txtEntry.Text = newValue?.ToString();
		}

		/// <summary>
		/// Gets or sets the Placeholder value.
		/// </summary>
		public string Placeholder
		{
			get
			{
				return (string)GetValue(TextEntry.PlaceholderProperty);
			}
			set
			{
				if (string.Equals(Placeholder, value, StringComparison.Ordinal))
					return;

				// This goes through SetValue so that PlaceholderPropertyChanged forwards the value
				// to the inner Entry.
				SetValue(TextEntry.PlaceholderProperty, value);
				OnPropertyChanged(nameof(Placeholder));
			}
		}

		/// <summary>
		/// Updates the placeholder and goes back to the binding.
		/// </summary>
		/// <param name="bindable">XAML Property Display.</param>
		/// <param name="oldValue">old value of Placeholder.</param>
		/// <param name="newValue">PlaceholderProperty Update.</param>
		static void PlaceholderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((TextEntry)bindable).txtEntry.Placeholder = newValue?.ToString();
		}

		/// <summary>
		/// Gets or sets if the entry is a password.
		/// </summary>
		public bool IsPassword
		{
			get
			{
				return (bool)GetValue(IsPasswordProperty);
			}
			set
			{
				if (IsPassword == value)
					return;

				SetValue(IsPasswordProperty, value);
				OnPropertyChanged(nameof(IsPassword));
			}
		}

		/// <summary>
		/// PasswordProperty changed.
		/// </summary>
		/// <param name="bindable">Boolean value of password.</param>
		/// <param name="oldValue">old value of Password Value.</param>
		/// <param name="newValue">newValue value of Password.</param>
		static void IsPasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((TextEntry)bindable).txtEntry.IsPassword = (bool)newValue;
		}

		/// <summary>
		/// Gets or sets the border style.
		/// </summary>
		public Style BorderStyle
		{
			get
			{
				return (Style)GetValue(BorderStyleProperty);
			}
			set
			{
				if (object.Equals(BorderStyle, value))
					return;

				// The change callback assigns this to the Frame's own Style, replacing
				// style.TextEntryBorder set in XAML.
				SetValue(BorderStyleProperty, value);
				OnPropertyChanged(nameof(BorderStyle));
			}
		}

		/// <summary>
		/// BorderStyleProperty changed.
		/// </summary>
		/// <param name="bindable">Border Style Value.</param>
		/// <param name="oldValue">old value of Border.</param>
		/// <param name="newValue">newValue value of Border.</param>
		static void BorderStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((TextEntry)bindable).Style = (Style)newValue;
		}

		/// <summary>
		/// Gets or sets if it's a Valid Entry.
		/// </summary>
		public bool ValidEntry
		{
			get
			{
				return (bool)GetValue(ValidEntryProperty);
			}
			set
			{
				if (ValidEntry == value)
					return;

				// ValidEntry has no change callback. It is only stored for bindings and never
				// affects the inner Entry.
				SetValue(ValidEntryProperty, value);
				OnPropertyChanged(nameof(ValidEntry));
			}
		}
	}
}
