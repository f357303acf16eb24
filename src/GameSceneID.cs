/// <summary>
/// Every scene of the game; None means no scene. Dress_Default, Photo and COVER have no scene name of their own.
/// </summary>
public enum GameSceneID
{
    None,
    CoverPage,
    Map,
    Clinic,
    Spa,
    Singroom,
    HomePlay,
    Dress,
    Feed,
    Party,
    CoverShoot,
    Contest,
    MakeUpEye,
    MakeUpFace,
    HairSalon,
    PersonalShopper,
    Photo,
    COVER,
    Dress_Default,
    Dress_Designer,
    Dress_Leisure_A,
    Dress_Leisure_B,
    Dress_Nightclub,
    Dress_Sports,
    Dress_Summer
}
