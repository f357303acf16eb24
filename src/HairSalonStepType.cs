/// <summary>
/// The hair salon steps in the order the salon runs them; after Dye the player switches between
/// Dye and Comb.
/// </summary>
public enum HairSalonStepType
{
    Shampoo,
    Shower,
    Direr,
    Bacteria_comb,
    Dye,
    Comb
}
