/// <summary>
/// What a CCButton does when clicked; scenes and popups switch on it. None means no special role.
/// </summary>
public enum GameButtonID
{
    None,
    Scene_Back,
    Scene_Next,
    Next_Screen,
    GoStore,
    Prompt,
    Popup_Close,
    Popup_Sure,
    Store_Gostore,
    Store_Ministore,
    Store_God,
    Store_Reset,
    Store_Restore,
    Photo_Photoshot,
    Photo_ScreenShot,
    Photo_SavePhoto,
    Photo_PopupClose,
    CS_Result_OK,
    CS_Result_Save,
    CS_Result_Close,
    Contest_Vote_A,
    Contest_Vote_B
}
