// Stand-in for StrangeIoC's strange.extensions.injector.InjectionException: thrown when a requested type cannot be supplied.
using System;

namespace strange.extensions.injector
{
	public class InjectionException : Exception
	{
		public InjectionException(string message) : base(message)
		{
		}

		public InjectionException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
