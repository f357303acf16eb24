namespace TabTale.Zenmenia
{

    /// <summary>
    /// none is 0, so a default value means no person.
    /// </summary>
    public enum DressPersonType
    {
        /// <summary>
        /// The none.
        /// </summary>
        none = 0,
        /// <summary>
        /// The tallenor.
        /// </summary>
        tallenor = 1,
    }

}
