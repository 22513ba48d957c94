/*
 * Lists column types, from Button 0 to Entero 6, each labelled through Description.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    public enum TipoColumnaModelos
    {
        [Description("Botón")]
        Button,
        [Description("Texto")]
        Text,
        [Description("Combo")]
        Combo,
        [Description("Fecha")]
        Date,
        [Description("Booleano")]
        Booleano,
        [Description("Numérica")]
        Numerica,
        [Description("Entero")]
        Entero,
        // Written from their callers in 024 (Negocio/ModelosFiscalLibros/LibroFactucertBase.cs, LibroEmitidasIngresosSinFactura.cs)
        SubTabla,
        /// <summary>
        /// SubTabla (7) and ModeloAgenciaTributaria (8) have no Description attribute.
        /// </summary>
        ModeloAgenciaTributaria
    }
}
