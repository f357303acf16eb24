// Stand-in for the TabTale SDK's TabTale.GameView: a View that, once injected, runs OnRegister (which adds its listeners) and on destroy runs OnUnRegister (which removes them).
using System.Runtime.CompilerServices;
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
		private class RegistrationState
		{
			public bool registered;
			public bool listenersAdded;
		}

		// Kept by object identity outside the view's fields (like View's registration), so a copy
		// made by Instantiate starts unregistered and adds its own listeners.
		private static readonly ConditionalWeakTable<GameView, RegistrationState> s_States = new ConditionalWeakTable<GameView, RegistrationState>();

		private RegistrationState State
		{
			get { return s_States.GetOrCreateValue(this); }
		}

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
			if (State.registered)
			{
				State.registered = false;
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
			if (!State.listenersAdded)
			{
				State.listenersAdded = true;
				AddListeners();
			}
		}

		/// <summary>
		/// Runs when the view is destroyed. Overrides call base.OnUnRegister(), which removes the
		/// listeners.
		/// </summary>
		protected virtual void OnUnRegister()
		{
			if (State.listenersAdded)
			{
				State.listenersAdded = false;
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
			if (registeredWithContext && !State.registered)
			{
				State.registered = true;
				OnRegister();
			}
		}
	}
}
