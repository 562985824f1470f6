namespace QuanelinInput
{
    /// <summary>Types of Buttons; These can be moments as well or integrated into the button definition.</summary>
    /// <remarks> Where applicable, these named can be mapped onto control commands through the operator
    /// settings.  Additional operator interface action can take place based on operator action.</remarks>
    public enum ButtonType
    {
        /// <summary>
        /// Values are not consecutive; keep them as defined.
        /// </summary>
        Unknown = 0x00,

        Button = 0x03,
        PushButton = 0x07,
        ToggleButton = 0x09
    };
}
