/// <summary>
/// The map: each walker gets a model of its own, and assigning it as the walker's role starts its
/// walk. Music, back, the store and the scene buttons are the base scene's.
/// </summary>
public class GameMapSceneManager : CCSceneBase
{
    protected override void PlayStart()
    {
        base.PlayStart();

        NPCController[] walkers = GetComponentsInChildren<NPCController>();
        for (int i = 0; i < walkers.Length; i++)
        {
            // Walkers take the character models in turn.
            GameCharacterID id = (GameCharacterID)(i % System.Enum.GetValues(typeof(GameCharacterID)).Length);
            walkers[i].role = CCCharacterControl.CreateCharacter(id, walkers[i].transform);
        }
    }
}
