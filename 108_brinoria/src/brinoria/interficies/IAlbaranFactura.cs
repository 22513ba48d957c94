/*
 * Describes a delivery note or invoice by number, date, amount, _Asi, currency amount and exchange
 * rate.
 */
using System;

#pragma warning disable 1591

namespace brinoria.interficies
{
    /// <summary>
    /// Representación gráfica de clase IAlbaranFactura
    /// </summary>
    public interface IAlbaranFactura
    {
        string _Numero { get; set; }

        DateTime _Fecha { get; set; }

        decimal _Importe { get; set; }

        string _Asi { get; set; }

        decimal _ImporteDivisa { get; set; }

        decimal _Cambio { get; set; }
    }

    /// <summary>
    /// Adds only a _Letra string for the sales variant.
    /// </summary>
    public interface IAlbaranFacturaVenta : IAlbaranFactura
    {
        string _Letra { get; set; }
    }
}
#pragma warning restore 1591
