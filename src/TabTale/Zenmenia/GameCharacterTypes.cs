namespace TabTale.Zenmenia
{
	/// <summary>
	/// Only Ada has an explicit value; the rest count on from it, so Bella is 2, Kelly 3 and Regina
	/// 4. Inserting a member renumbers those after it.
	/// </summary>
	public enum GameCharacterTypes
	{
		/// <summary>
		/// not select
		/// </summary>
		None = 0,
		/// <summary>
		/// ada
		/// </summary>
		Ada = 1,
		/// <summary>
		/// bella
		/// </summary>
		Bella,
		/// <summary>
		/// kelly
		/// </summary>
		Kelly,
		/// <summary>
		/// regina
		/// </summary>
		Regina,		
	}
}
