using UnityEngine;

/// <summary>
/// A scene item that a drag tool stands for: its item ID and the transform that carries it.
/// </summary>
public interface IGameItem
{
    GameItemID ItemID { get; }

    Transform ItemTrans { get; }
}
