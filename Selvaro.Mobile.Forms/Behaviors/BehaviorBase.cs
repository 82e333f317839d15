using System;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace Selvaro.Mobile.Forms.Behaviors
{
	/// <summary>
	/// Uses the new dynamics of BindableObject in XF 3.x
	/// to connect the XAML behavior with the AssociatedObject,
	/// (i.e. the view we're attaching it to, in XAML).
	///
	/// For this to work properly, make sure they are
	/// the exact same type, (i.e. VisualElement, Grid, etc...).
	/// </summary>
	/// <typeparam name="T">Represents any BindableObject view.</typeparam>
	public class BehaviorBase<T> : Behavior<T> where T : BindableObject
	{
		#region Properties

		/// <summary>
		/// Represents the BindableObject we're attaching the XAML behavior to (i.e. <see cref="AssociatedObject"/>).
		/// </summary>
		T associatedObject;
		/// <summary>
		/// Null when detached. OnBindingContextChanged reads it.
		/// </summary>
		public T AssociatedObject
		{
			get => associatedObject;
			private set
			{
				if (object.Equals(associatedObject, value))
					return;

				associatedObject = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region Methods

		protected override void OnAttachedTo(T bindable)
		{
			base.OnAttachedTo(bindable);

			AssociatedObject = bindable;

			// Copies an existing context at attach time, since no change event will fire for it.
			if (bindable.BindingContext != null)
			{
				BindingContext = bindable.BindingContext;
			}

			// Must be removed in OnDetachingFrom, or the view keeps calling into this behavior.
			bindable.BindingContextChanged += OnBindingContextChanged;
		}

		protected override void OnDetachingFrom(T bindable)
		{
			base.OnDetachingFrom(bindable);

			// Unsubscribe before clearing AssociatedObject, because the handler dereferences it.
			bindable.BindingContextChanged -= OnBindingContextChanged;
			AssociatedObject = null;
		}

		void OnBindingContextChanged(object sender, EventArgs e)
		{
			OnBindingContextChanged();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Keeps the behavior's context following the attached view's context.
			BindingContext = AssociatedObject.BindingContext;
		}

		#endregion
	}
}
