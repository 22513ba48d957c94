/*
 * Declares the contract for an exempt IVA record on an entry line: amount and Div amount, type,
 * rates and quotas, SII data and settlement numbers. Company, invoice, entry, entry date, Guid id
 * and _DatosSII are read-only. _Save takes no arguments, while _Delete carries the same two
 * false-defaulting flags as the IVA record interface.
 */
using brinoria.cliente;
using System;

namespace brinoria.interficies
{
    public interface IAsientosDatosIvaExento
    {
        string _Empresa { get; }
        string _Cuenta { get; set; }
        string _Factura { get; }
        string _Asi { get; }
        decimal _Importe { get; set; }
        decimal _ImporteDiv { get; set; }
        int _Tipo { get; set; }
        DateTime _Fecha { get; set; }
        string _TipoIva { get; set; }
        decimal _PorcenIVA { get; set; }
        decimal _IVA { get; set; }
        decimal _PorcenRec { get; set; }
        decimal _Recargo { get; set; }

        IAsientosSII _DatosSII { get; }
        DateTime? _FechaRegistro { get; set; }
        DateTime _FechaAsi { get; }
        DateTime? _FechaOper { get; set; }

        /// <summary>
        /// _TipoCuenta is a plain settable int here, where IAsientosDatosIva exposes a read-only
        /// eTipoCuenta.
        /// </summary>
        int _TipoCuenta { get; set; }

        string _SIIFraMod { get; set; }

        string _Guid_Id { get; }

        int _EjerLiq { get; set; }
        int _Liquidacion { get; set; }
        int _EjerliqOp { get; set; }
        int _LiqOp { get; set; }

        bool _TrasEjAnt { get; set; }
        bool _AsiEjePost { get; set; }

        bool _Save();
        void _Clonar(IAsientosDatosIvaExento toIIvaExento);
        bool _Delete(bool tlBorrarLinea = false, bool tlDesdeBorrarAsiento = false);
    }
}
