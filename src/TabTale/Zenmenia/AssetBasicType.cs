/*
 * Asset tiers: basic is zero and normal is one.
 */
namespace TabTale.Zenmenia
{

    public enum AssetBasicType
    {
        Basic = 0,
        Normal = 1,
    }
    
}
