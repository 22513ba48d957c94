/*
 * Describes one line of a forecast grouping. It holds the company, number, invoice and order that
 * locate the line, and payment-method and account codes, each paired with a display name. It also
 * carries three optional dates, a currency with its rate and amounts, and a bank number.
 * Fila_Plena reports whether the row is complete.
 */
using System;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase IAgrupacionPrevisionesLinea
    /// </summary>
    public interface IAgrupacionPrevisionesLinea
    {
        #region Atributos
        string _Empresa
        {
            get;
            set;
        }
        string _Numero
        {
            get;
            set;
        }
        string _Factura
        {
            get;
            set;
        }
        int _Orden
        {
            get;
            set;
        }
        string _Fpag
        {
            get;
            set;
        }
        string _NombreFpag
        {
            get;
            set;
        }
        string _Cuenta
        {
            get;
            set;
        }
        string _NombreCuenta
        {
            get;
            set;
        }
        /// <summary>
        /// The three dates are nullable, so an unset date is null and callers must test HasValue
        /// before reading it.
        /// </summary>
        DateTime? _Fecha_Emision
        {
            get;
            set;
        }
        DateTime? _Fecha_Operacion
        {
            get;
            set;
        }
        DateTime? _Fecha_Vencim
        {
            get;
            set;
        }
        string _Divisa
        {
            get;
            set;
        }
        /// <summary>
        /// The rate is stored next to both amounts, but nothing in this contract links _Importe,
        /// _ImporteDiv and _Cambio, so an implementation sets each one.
        /// </summary>
        decimal _Cambio
        {
            get;
            set;
        }
        decimal _Importe
        {
            get;
            set;
        }
        decimal _ImporteDiv
        {
            get;
            set;
        }
        int _Num_Banco
        {
            get;
            set;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Método que indica si la fila esta completa o no.
        /// </summary>
        bool Fila_Plena();
        #endregion
    }
    #pragma warning restore 1591
}
