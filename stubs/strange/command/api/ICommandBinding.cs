// Stand-in for StrangeIoC's strange.extensions.command.api.ICommandBinding: the commands one signal runs.
namespace strange.extensions.command.api
{
	public interface ICommandBinding
	{
		/// <summary>
		/// Adds a command type; each dispatch runs the bound commands in the order they were added.
		/// </summary>
		ICommandBinding To<T>();
	}
}
