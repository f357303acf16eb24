// Stand-in for the TabTale SDK's TabTale.GameApplication and IGameApplication: the application container the game's context keeps a reference to.
namespace TabTale
{
	public interface IGameApplication
	{
	}

	public class GameApplication : IGameApplication
	{
		private static GameApplication s_Instance;

		/// <summary>
		/// Made on first use.
		/// </summary>
		public static GameApplication Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new GameApplication();
				}
				return s_Instance;
			}
		}
	}
}
