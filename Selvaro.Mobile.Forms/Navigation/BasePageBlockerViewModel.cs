/*
 * Base for view models of pages shown through the page-blocker services. The constructor wraps the
 * subclass's ExecuteClose and ExecuteCloseWithData in AsyncCommands, exposed as CloseCommand and
 * CloseWithDataCommand for binding, and keeps the app manager for subclasses.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using Selvaro.Mobile.Forms.Configuration;

namespace Selvaro.Mobile.Forms.Navigation
{
	public abstract class BasePageBlockerViewModel : INotifyPropertyChanged
	{
		protected readonly IAppManager AppManager;

		public BasePageBlockerViewModel(IAppManager appManager)
		{
			AppManager = appManager;
			CloseCommand = new AsyncCommand(ExecuteClose);
			CloseWithDataCommand = new AsyncCommand(ExecuteCloseWithData);
		}

		public ICommand CloseCommand { get; }
		public ICommand CloseWithDataCommand { get; }

		protected abstract Task ExecuteClose();

		protected abstract Task ExecuteCloseWithData();

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
