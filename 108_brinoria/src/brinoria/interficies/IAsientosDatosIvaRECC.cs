/*
 * Declares the contract for a RECC record that links an invoice and order to two entries through
 * _AsiIva and _AsiRecc. It also carries amounts, Div amounts, settlement numbers, a payment key
 * and SII status. Unlike the other record interfaces here, _Factura is settable and every date is
 * a non-nullable DateTime, so none of them can report a missing date as null.
 */
using System;

namespace brinoria.interficies
{
    public interface IAsientosDatosIvaRECC
    {
        string _Empresa { get; }
        string _Asi { get; }
        string _Factura { get; set; }
        int _Orden { get; set; }
        int _Impagado { get; set; }
        int _Pendiente { get; set; }
        DateTime _Vencim { get; set; }
        int _Linea { get; set; }
        /// <summary>
        /// _Cliente and _Proveedor are both plain strings on the same record, unlike the object
        /// references in IAsientosDatosIva.
        /// </summary>
        string _Cliente { get; set; }
        string _Proveedor { get; set; }

        string _Cuenta { get; set; }
        DateTime _FechaCobro { get; set; }
        DateTime _FechaPago { get; set; }
        string _TipoIva { get; set; }
        string _AsiIva { get; set; }
        string _AsiRecc { get; set; }
        decimal _PorcenIva { get; set; }
        decimal _PorcenRec { get; set; }
        decimal _Bimpo { get; set; }
        decimal _IVA { get; set; }
        decimal _Recargo { get; set; }
        decimal _BimpoDiv { get; set; }
        decimal _IVADiv { get; set; }
        decimal _RecargoDiv { get; set; }
        int _Liquidacion { get; set; }
        int _EjerLiq { get; set; }
        int _LiqOp { get; set; }
        int _EjerLiqOp { get; set; }
        int _EjerCJLiq { get; set; }
        DateTime _FechaMax { get; set; }

        string _ClavePago { get; set; }
        string _NomClavepg { get; set; }

        int _SIIEstado { get; set; }
        int _SIITipEnv { get; set; }

        string _SIIFraMod { get; set; }

        bool _Save();
        void _Clonar(IAsientosDatosIvaRECC toIDatosRECC);
        bool _Delete(bool tlBorrarLinea = false, bool tlDesdeBorrarAsiento = false);
    }
}
