namespace Cylera.Mobile.Services.IoC
{
	public interface IServiceIoCLocator
	{
		T Resolve<T>() where T : class;
	}
}
