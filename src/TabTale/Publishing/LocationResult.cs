/*
 * Location result fields: the location, source assigned, success and plays music.
 */
using TabTale;

namespace TabTale.Publishing{
	
	public struct LocationResult
	{
		public ApplicationLocation location;
		public bool sourceAssigned;
		public bool success;
		public bool playsMusic;
	}

}
