/*
 * Long constants: zero for no source, one for an existing source and two for playing music.
 */
namespace TabTale.Plugins.PSDK{
public static class	LocationMgrAttributes  {
		public const long LOCATION_MGR_ATTR_NO_SOURCE 		= 0;
		public const long LOCATION_MGR_ATTR_SOURCE_EXIST 	= 1;
		public const long LOCATION_MGR_ATTR_PLAYING_MUSIC 	= 2;
	}
}
