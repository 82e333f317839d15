/*
 * Exercises INavigationService from a started app: pushes and pops, a page whose constructor
 * throws, a modal and a popup that hand back data, and message sending. Small page and view model
 * types nested here give the service something to create. Run invokes a navigation on the UI
 * thread and blocks until its task ends.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PhonePlatform;
using Rg.Plugins.Popup.Services;
using Selvaro.Mobile.Forms.Configuration;
using Selvaro.Mobile.Forms.Controls.Modals;
using Selvaro.Mobile.Forms.Controls.Popups;
using Selvaro.Mobile.Forms.Features;
using Selvaro.Mobile.Forms.Features.Dashboard;
using Selvaro.Mobile.Forms.Navigation;
using Selvaro.Mobile.Host;
using Xamarin.Forms;
using Xunit;

namespace Selvaro.Mobile.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void NavigationServiceMovesBetweenPagesAndReturnsTheirData()
        {
            var navigation = Program.Start().GetInstance<INavigationService>();

            Run(() => navigation.NavigateToPage<PlainPage>());
            Assert.IsType<PlainPage>(Phone.Screen());
            Run(() => navigation.NavigateBack());
            Assert.IsType<DashboardPage>(Phone.Screen());
            Run(() => navigation.NavigateToPage<PlainPage>(false));
            Run(() => navigation.NavigateToPage<PlainPage>(false));
            // Two pages were pushed, so landing on the connect page shows NavigateToRoot pops more
            // than one level.
            Run(() => navigation.NavigateToRoot());
            Assert.IsType<DashboardPage>(Phone.Screen());
            // Task.Wait wraps the constructor's exception in an AggregateException, hence
            // ThrowsAny; the later push shows a failed navigation leaves the service usable.
            Assert.ThrowsAny<Exception>(() => Run(() => navigation.NavigateToPage<FailingPage>(false)));
            Assert.ThrowsAny<Exception>(() => Platform.Invoke(() => navigation.NavigateToAndClearStack<FailingPage>()));
            Run(() => navigation.NavigateToPage<PlainPage>(false));
            Assert.IsType<PlainPage>(Phone.Screen());

            var note = Platform.Invoke(() => navigation.ShowModalWithResult<NoteModal, string, NoteViewModel, string>("Triggered"));
            var modal = Platform.Invoke(() => Application.Current.MainPage.Navigation.ModalStack.Last());
            Platform.Invoke(() => ((NoteViewModel)modal.BindingContext).CloseWithDataCommand.Execute(null));
            // Note is set only by Initialize, so this result shows the modal got the parameter
            // passed to ShowModalWithResult.
            Assert.Equal("Triggered", note.Result);
            Assert.Empty(Platform.Invoke(() => Application.Current.MainPage.Navigation.ModalStack));

            var choice = Platform.Invoke(() => navigation.ShowPopupWithResult<ChoicePopup, int>());
            Assert.IsType<ChoicePopup>(PopupNavigation.Instance.PopupStack.Single());
            Run(() => navigation.DismissPopup(false));
            // Dismissing completes the result with 0 instead of the 42 that GetReturnData gives.
            Assert.Equal(0, choice.Result);

            object received = null;
            MessagingCenter.Subscribe<object, object>(this, "Note", (sender, parameter) => received = parameter);
            navigation.SendMessage("Note", "Triggered");
            // MessagingCenter delivers during the send, so the value can be checked on the very
            // next line.
            Assert.Equal("Triggered", received);
        }

        static void Run(Func<Task> navigate) => Platform.Invoke(navigate).Wait();

        public class PlainPage : BaseContentPage
        {
        }

        public class FailingPage : BaseContentPage
        {
            public FailingPage()
            {
                throw new InvalidOperationException("The page's data could not be loaded.");
            }
        }

        public class NoteViewModel : BaseModalViewModel, IInitializable<NoteViewModel, string>
        {
            public NoteViewModel(IAppManager appManager)
                : base(appManager)
            {
            }

            public string Note { get; private set; }

            /// <summary>
            /// Stores the parameter and returns the same instance, so the call can be chained.
            /// </summary>
            public NoteViewModel Initialize(string parameter)
            {
                Note = parameter;
                return this;
            }
        }

        public class NoteModal : BaseModalPage, IReturnWithData<string>
        {
            public NoteModal(NoteViewModel viewModel)
            {
                BindingContext = viewModel;
            }

            /// <summary>
            /// Hands back the note the view model got from Initialize.
            /// </summary>
            public string GetReturnData() => ((NoteViewModel)BindingContext).Note;
        }

        public class ChoicePopup : BasePopupPage, IReturnWithData<int>
        {
            public int GetReturnData() => 42;
        }
    }
}
