namespace strange.extensions.command.api
{

	/// These Exceptions are thrown as a result of failures in the Command cycle.
	public enum CommandExceptionType
	{
		/// <summary>
		/// The values follow declaration order: 0, 1 and 2.
		/// </summary>
		EXECUTE_OVERRIDE, //Commands must have an execute() entry point. They do not yet...
		NULL_BINDING, //You've tried to instantiate a Command which has no binding in the system
		BAD_CONSTRUCTOR, //You've tried to construct a Command with a non-zero constructor
	}
}
