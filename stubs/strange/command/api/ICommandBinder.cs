// Stand-in for StrangeIoC's strange.extensions.command.api.ICommandBinder: binds a signal to the commands its dispatch runs.
namespace strange.extensions.command.api
{
	public interface ICommandBinder
	{
		/// <summary>
		/// Binds the signal type T (the instance the injection binder hands out for T, bound as a
		/// singleton if it is not bound yet).
		/// </summary>
		ICommandBinding Bind<T>();
	}
}
