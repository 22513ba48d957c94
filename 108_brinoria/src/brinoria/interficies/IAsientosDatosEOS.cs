/*
 * Declares the contract for an EOS record tied to an entry line. Company, entry keys, invoice and
 * entry date are read-only. Amounts, codes, flags, the other dates and settlement numbers can be
 * set. _Save and _Delete report success as bool, and _Clonar takes another instance of the same
 * interface.
 */
using System;
using System.Data;

namespace brinoria.interficies
{
    public interface IAsientosDatosEOS
    {
        string _Empresa { get; }
        string _Asi { get; }
        string _AsiIVA { get; }
        int _Linea { get; set; }
        string _Factura { get; }
        decimal _BaseImponible { get; set; }
        string _Concepto { get; set; }
        string _NombreConcepto { get; set; }
        decimal _BaseImponibleDeducible { get; set; }
        decimal _BaseImponibleNoDeducible { get; set; }
        string _Cuenta { get; set; }
        string _NombreCuenta { get; set; }
        string _CodigoIVA { get; set; }
        decimal _TpcIVA { get; set; }
        decimal _CuotaIVA { get; set; }
        decimal _TpcRecargo { get; set; }
        decimal _CuotaRecargo { get; set; }
        int _TipoEOS { get; set; }
        bool _DeleteEOS { get; set; }
        bool _Excluir { get; set; }
        bool _ProNoDedu { get; set; }
        bool _Propuesta { get; set; }
        string _ClaveIdentificacionBien { get; set; }
        DataRow _drLineaCopia { get; set; }

        /// <summary>
        /// _FechaAsi is read-only and non-nullable, while _Fecha and _FechaOper are nullable and
        /// can be left without a value.
        /// </summary>
        DateTime _FechaAsi { get; }
        DateTime? _Fecha { get; set; }
        DateTime? _FechaOper { get; set; }

        int _Liquidacion { get; set; }
        int _EjerLiq { get; set; }
        int _LiqOp { get; set; }
        int _EjerliqOp { get; set; }

        bool _Save();
        void _Clonar(IAsientosDatosEOS toIEOS);
        bool _Delete();
    }
}
