/*
 * Shows pages that block the caller until dismissed. Each shown page is resolved, may have its
 * view model initialized, is pushed, and gets a TaskCompletionSource that Dismiss completes with
 * (hasData, page) after popping it. ShowWithResult awaits that pair and reads the page's return
 * data. Subclasses supply the push, pop and stack of a concrete navigation host, while the list of
 * pending pages is state shared by Show and Dismiss.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Selvaro.Mobile.Forms.Configuration;

namespace Selvaro.Mobile.Forms.Navigation
{
	public abstract class BasePageBlockerNavigationService<TBase, TParent> : IPageBlockerNavigationService<TBase>
		where TBase : class, IPageBlocker
		where TParent : Xamarin.Forms.Element
	{
		private readonly IResolver resolver;
		/// <summary>
		/// One entry for each page shown and not yet dismissed, in show order.
		/// </summary>
		protected readonly List<(IPageBlocker, TaskCompletionSource<(bool, TBase)>)> pageTaskCompletionSources = new List<(IPageBlocker, TaskCompletionSource<(bool, TBase)>)>();

		public BasePageBlockerNavigationService(IResolver resolver)
		{
			this.resolver = resolver;
		}

		public Task<(bool, TBase)> Show<T>() where T : class, TBase
		{
			return ShowInternal<T>(null);
		}

		public Task<(bool, TBase)> Show<TPage, TViewModel, TParameter>(TParameter data)
			where TPage : class, TBase
			where TViewModel : BasePageBlockerViewModel, IInitializable<TViewModel, TParameter>
		{
			return ShowInternal<TPage>(page =>
			{
				var viewModel = page?.BindingContext as TViewModel;
				// Initialization is skipped when the page's BindingContext is not TViewModel or
				// data is null.
				if (viewModel != null && data != null)
				{
					viewModel.Initialize(data);
				}
			});
		}

		private Task<(bool result, TBase page)> ShowInternal<T>(Action<TBase> action) where T : class, TBase
		{
			var page = resolver.Resolve<T>();
			var tcs = new TaskCompletionSource<(bool, TBase)>();

			// The action runs before the push, so the view model is initialized before the page
			// appears.
			action?.Invoke(page);

			pageTaskCompletionSources.Add((page, tcs));
			// The push is not awaited; the returned task completes only on Dismiss, not when the
			// page appears.
			PushAsync(page);
			return tcs.Task;
		}

		public Task<TReturnType> ShowWithResult<TPage, TReturnType>()
			where TPage : class, TBase, IReturnWithData<TReturnType>
		{
			return ShowWithResultInternal<TPage, TReturnType>(() => Show<TPage>());
		}

		public Task<TReturnType> ShowWithResult<TPage, TReturnType, TViewModel, TParameter>(TParameter parameter)
			where TPage : class, TBase, IReturnWithData<TReturnType>
			where TViewModel : BasePageBlockerViewModel, IInitializable<TViewModel, TParameter>
		{
			return ShowWithResultInternal<TPage, TReturnType>(() => Show<TPage, TViewModel, TParameter>(parameter));
		}

		private async Task<TReturnType> ShowWithResultInternal<TPage, TReturnType>(Func<Task<(bool, TBase)>> show)
			  where TPage : class, TBase, IReturnWithData<TReturnType>
		{
			(bool result, TBase page) = await show();

			// Example: Dismiss(true) on a page implementing IReturnWithData<int> returns its
			// GetReturnData(); Dismiss(false) returns 0.
			if (result)
			{
				if (page is IReturnWithData<TReturnType> a)
				{
					return a.GetReturnData();
				}
			}

			return default;
		}

		/// <summary>
		/// Closes the top page of the stack when this service showed it. The entry is matched by
		/// Id and removed before the pop, so a page pushed outside this service, or a second
		/// dismiss while the first pops, finds no entry and closes nothing.
		/// </summary>
		public virtual async Task Dismiss(bool hasData = false)
		{
			if (Stack.Any())
			{
				var page = Stack.LastOrDefault() as TBase;
				var taskCompletionSource = pageTaskCompletionSources
					.SingleOrDefault(x => x.Item1.Id == page?.Id);

				if (!pageTaskCompletionSources.Remove(taskCompletionSource))
				{
					return;
				}

				await PopAsync();

				// The result is set after the pop, so awaiting callers resume once the page is off
				// the stack.
				taskCompletionSource.Item2.SetResult((hasData, page));
			}
		}

		protected abstract Task PushAsync(TBase page);

		protected abstract Task PopAsync();

		protected abstract IReadOnlyList<TParent> Stack { get; }
	}
}
