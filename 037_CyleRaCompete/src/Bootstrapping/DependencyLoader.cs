using System;

namespace CyleRa.Compete.Bootstrapping
{
	public class DependencyLoader
	{
		/// <summary>
		/// LoadSuccess
		/// Sets Action to execute when Dependencies are successfully
		/// loaded
		/// </summary>
		public Action LoadSuccess { get; set; }

		/// <summary>
		/// LoadError
		/// Sets Action to execute when there is an error
		/// loading dependencies
		/// </summary>
		public Action<Exception> LoadError { get; set; }

		public RegisterDependencies RegisterCommon { get; set; }

		public RegisterDependencies RegisterPlatform { get; set; }

		public Action PostRegister { get; set; }

		public delegate void RegisterDependencies();

		/// <summary>
		/// Platform registrations run before common ones, then PostRegister. IsReady becomes true
		/// only after all three succeed, and ready listeners fire before LoadSuccess. On an
		/// exception, IsReady stays false and LoadError receives it.
		/// </summary>
		public void LoadAllModulesSync()
		{
			try
			{
				var locator = Locator.Instance;
				locator.IsReady = false;
				RegisterPlatform?.Invoke();
				RegisterCommon?.Invoke();
				PostRegister?.Invoke();
				locator.IsReady = true;
				LoadSuccess?.Invoke();
			}
			catch (Exception ex)
			{
				LoadError?.Invoke(ex);
				Console.WriteLine(ex);
			}
		}
	}
}
