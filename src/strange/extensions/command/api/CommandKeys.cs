/*
 * Holds a single key, COMMAND_POOL.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
