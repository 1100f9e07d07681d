namespace Cylera.Mobile.Services.IoC
{
	/// <summary>
	/// Service locator, this class should never be used from within a service class
	/// </summary>
	public sealed class ServiceLocator
	{
		public ServiceLocator() { }

		private static readonly ServiceLocator instance = new ServiceLocator();

		private IServiceIoCLocator locator;

		/// <summary>
		/// Initializes the specified service locator.
		/// </summary>
		/// <param name="serviceLocator">The service locator.</param>
		public static void Initialize(IServiceIoCLocator serviceLocator)
		{
			// Only the first non-null locator sticks; later calls are ignored, so the locator
			// cannot be swapped once set.
			instance.locator = instance.locator ?? serviceLocator;
		}

		/// <summary>
		/// Gets the specified reference to the From.
		/// </summary>
		/// <typeparam name="TFrom">The type of the from.</typeparam>
		/// <returns>an instantiated object</returns>
		public static TFrom Get<TFrom>() where TFrom : class
		{
			// Resolution is serialized on the shared instance; calling Get before Initialize
			// throws a null reference.
			lock (instance)
			{
				return instance.locator.Resolve<TFrom>();
			}
		}
	}
}
