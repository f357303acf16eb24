/*
 * Asset categories coded in numeric blocks: basic body and head at one and two, then each group
 * set by its hundreds, with slots numbered in tens.
 */
namespace TabTale.Zenmenia
{

    public enum AssetCategoryType
    {
        None = 0,
        Basic_Body = 1,
        Basic_Head = 2,
        /// <summary>
        /// Dressup clothing runs from 110 to 119, one value per slot.
        /// </summary>
        Dressup_Dress = 110,
        Dressup_Hair = 111,
        Dressup_Bottoms = 112,
        Dressup_Shoes = 113,
        Dressup_Socks = 114,
        Dressup_Tops = 115,
        Dressup_Earring = 116,
        Dressup_Glasses = 117,
        Dressup_Necklace = 118,
        Dressup_Gloves = 119,
        /// <summary>
        /// Haute keeps the same slot order, offset by 20, so it runs from 130 to 139.
        /// </summary>
        Haute_Dress = 130,
        Haute_Hair = 131,
        Haute_Bottoms = 132,
        Haute_Shoes = 133,
        Haute_Socks = 134,
        Haute_Tops = 135,
        Haute_Earring = 136,
        Haute_Glasses = 137,
        Haute_Necklace = 138,
        Haute_Gloves = 139,
        /// <summary>
        /// Mall repeats that slot order again at 150 to 159.
        /// </summary>
        Mall_Dress = 150,
        Mall_Hair = 151,
        Mall_Bottoms = 152,
        Mall_Shoes = 153,
        Mall_Socks = 154,
        Mall_Tops = 155,
        Mall_Earring = 156,
        Mall_Glasses = 157,
        Mall_Necklace = 158,
        Mall_Gloves = 159,
        /// <summary>
        /// Makeup runs from 210 to 218.
        /// </summary>
        Makeup_Eyebrow = 210,
        Makeup_Eyecolor = 211,
        Makeup_Eyelash = 212,
        Makeup_Eyeline = 213,
        Makeup_EyeShadow = 214,
        Makeup_Lipstick = 215,
        Makeup_Lipgloss = 216,
        Makeup_Cheek = 217,
        Makeup_Painting = 218,
        /// <summary>
        /// Photo uses 310 and 311; spa runs from 410 to 419, with Towel at 419 declared before
        /// PimpleSwab at 418.
        /// </summary>
        Photo_BgTxture = 310,
        Photo_AlbumImage = 311,
        Spa_Cleanser = 410,
        Spa_Mask = 411,
        Spa_Pimple = 412,
        Spa_Nosestrip = 413,
        Spa_Steam = 414,
        Spa_Pouch = 415,
        Spa_Concealer = 416,
        Spa_Perfume = 417,
        Spa_Towel = 419,
        Spa_PimpleSwab = 418,
    }
}
