#pragma warning disable 1591

namespace brinoria.functions
{
    using System.ComponentModel;

    /// <summary>
    /// Frecuencias de sincronización disponibles.
    /// </summary>
    public enum FrecSincroDatos
    {
        /// <summary>
        /// 15 minutos.
        /// </summary>
        [Description("15 minutos")]
        minutos15 = 0,

        /// <summary>
        /// 30 minutos
        /// </summary>
        [Description("30 minutos")]
        minutos30 = 1,

        /// <summary>
        /// 1 hora
        /// </summary>
        [Description("1 hora")]
        hora1 = 2,

        /// <summary>
        /// 2 horas
        /// </summary>
        [Description("2 horas")]
        horas2 = 3,

        /// <summary>
        /// 4 horas
        /// </summary>
        [Description("4 horas")]
        horas4 = 4
    }
}
#pragma warning restore 1591
