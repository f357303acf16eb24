/*
 * Scene categories numbered zero to four, from technical through testing.
 */
namespace TabTale.SceneManager {
    public enum SceneType
    {
        Technical = 0,
        Menu = 1,
        Gameplay = 2,
        Advertising = 3,
        Testing = 4
    }
}
