/*
 * Gives callers typed lookups from the SimpleInjector container without handing out the container
 * itself.
 */
using SimpleInjector;

namespace Selvaro.Mobile.Forms.Configuration
{
	public class Resolver : IResolver
	{
		readonly Container container;

		public Resolver(Container container)
		{
			this.container = container;
		}

		public T Resolve<T>() where T : class
		{
			return container.GetInstance<T>();
		}
	}
}
