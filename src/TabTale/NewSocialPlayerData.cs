/*
 * Serializable struct with a player's id, name, level and social network.
 */
namespace TabTale
{
    [System.Serializable]
    public struct NewSocialPlayerData
    {
        public string id;
        public string name;
        public int level;
        public SocialNetwork socialType;
    }
}
