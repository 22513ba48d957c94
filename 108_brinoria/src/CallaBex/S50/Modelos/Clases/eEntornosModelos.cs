namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumerado de los entornos
    /// </summary>
    public enum eEntornosModelos
    {
        /// <summary>
        /// The descriptions PRE and PRO are the short labels for the two environments; numbering
        /// starts at 1.
        /// </summary>
        [Description("PRE")]
        EnvioPre = 1,
        [Description("PRO")]
        EnvioPro = 2,
    }
}
