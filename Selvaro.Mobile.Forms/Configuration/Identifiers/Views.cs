/*
 * Declares an empty Views class with only a parameterless constructor.
 */
namespace Selvaro.Mobile.Forms.Configuration.Identifiers
{
	public class Views
	{
		public Views()
		{
		}
	}
}
