/*
 * Creates one shared instance lazily on first read of Instance; holds nothing else.
 */
namespace Selvaro.Mobile.Forms.Helpers
{
	public class GenericMessageCenterSubscriber
	{
		private static GenericMessageCenterSubscriber instance;
		public static GenericMessageCenterSubscriber Instance => instance ?? (instance = new GenericMessageCenterSubscriber());
	}
}
