// ReSharper disable once CheckNamespace
namespace Selvaro.Mobile.Forms.Configuration
{
	/// <summary>
	/// Holds the shared IBoardState; the public setter lets callers swap in another one.
	/// </summary>
	public class AppState : IAppState
	{
		public AppState(IBoardState boardState)
		{
			BoardState = boardState;
		}

		public IBoardState BoardState { get; set; }
	}
}
