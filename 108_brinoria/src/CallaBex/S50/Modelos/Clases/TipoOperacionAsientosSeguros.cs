namespace CallaBex.S50.Modelos.Clases
{
    using System.ComponentModel;

    /// <summary>
    /// Enumerado del tipo de operación de los asientos de los seguros.
    /// </summary>
    public enum TipoOperacionAsientosSeguros
    {
        /// <summary>
        /// The values are gaps rather than a sequence, so members cannot be iterated by counting;
        /// Op0 has an empty description and stands for no operation.
        /// </summary>
        [Description("")]
        Op0 = 0,
        [Description("Primas de seguros")]
        PrimasSeguros = 5,
        [Description("Indemnizaciones")]
        ContraprestacionesRecibidas = 14,
    }
}
