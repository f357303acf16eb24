/// <summary>
/// The three photos of the cover shoot, in the order they are taken.
/// </summary>
public enum CoverPhotoID
{
    CS_Cover_01,
    CS_Cover_02,
    CS_Cover_03
}
