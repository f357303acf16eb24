// Stand-in for StrangeIoC's strange.extensions.command.api.ICommand: a unit of work run by the command binder.
namespace strange.extensions.command.api
{
	public interface ICommand
	{
		void Execute();

		/// <summary>
		/// Keeps the command referenced after Execute returns, until Release.
		/// </summary>
		void Retain();

		void Release();

		bool retain { get; }
	}
}
