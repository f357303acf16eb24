// Stand-in for the TabTale SDK's TabTale.GameView: a View that, once injected, runs OnRegister (which adds its listeners) and on destroy runs OnUnRegister (which removes them).
using strange.extensions.mediation.impl;

namespace TabTale
{
	/// <summary>
	/// Order: Awake registers with the context, which injects the [Inject] properties and runs
	/// [PostConstruct]; then OnRegister runs and (in its base body) AddListeners, all inside
	/// base.Awake(), so before Start. A view that found no context in Awake does the same in
	/// base.Start(). OnDestroy runs OnUnRegister, whose base body calls RemoveListeners. A view
	/// registers, adds and removes its listeners at most once each.
	/// </summary>
	public class GameView : View
	{
		// Hold the view they belong to, like View's registration, so an Instantiate copy starts
		// unregistered and adds its own listeners.
		private object m_RegisteredOwner;
		private object m_ListenersOwner;

		protected override void Awake()
		{
			base.Awake();
			RegisterIfInjected();
		}

		protected override void Start()
		{
			base.Start();
			RegisterIfInjected();
		}

		protected virtual void OnEnable()
		{
		}

		protected virtual void OnDisable()
		{
		}

		protected override void OnDestroy()
		{
			if (ReferenceEquals(m_RegisteredOwner, this))
			{
				m_RegisteredOwner = null;
				OnUnRegister();
			}
			base.OnDestroy();
		}

		/// <summary>
		/// Runs once the view is injected. Overrides call base.OnRegister(), which adds the
		/// listeners.
		/// </summary>
		protected virtual void OnRegister()
		{
			if (!ReferenceEquals(m_ListenersOwner, this))
			{
				m_ListenersOwner = this;
				AddListeners();
			}
		}

		/// <summary>
		/// Runs when the view is destroyed. Overrides call base.OnUnRegister(), which removes the
		/// listeners.
		/// </summary>
		protected virtual void OnUnRegister()
		{
			if (ReferenceEquals(m_ListenersOwner, this))
			{
				m_ListenersOwner = null;
				RemoveListeners();
			}
		}

		protected virtual void AddListeners()
		{
		}

		protected virtual void RemoveListeners()
		{
		}

		private void RegisterIfInjected()
		{
			if (registeredWithContext && !ReferenceEquals(m_RegisteredOwner, this))
			{
				m_RegisteredOwner = this;
				OnRegister();
			}
		}
	}
}
