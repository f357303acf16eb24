/*
 * Game view subclass that receives Strange IoC's injection binder as an injected property.
 */
using TabTale;

namespace TabTale.Zenmenia
{
	public class CCGameView : GameView
	{
		[Inject]
		public strange.extensions.injector.api.IInjectionBinder injectionBinder {set;get;}
	}
}
