namespace TabTale.Zenmenia
{
    /// <summary>
    /// Flags enum: each named layer is its own bit, and layers are combined with bitwise OR.
    /// </summary>
    [System.FlagsAttribute]
    public enum ButtonLayerType
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0x01,
        /// <summary>
        /// ui
        /// </summary>
        UI = 0x02,
        /// <summary>
        /// popup
        /// </summary>
        Popup = 0x04,
        /// <summary>
        /// all
        /// </summary>
        All = Popup | UI
    }
}
