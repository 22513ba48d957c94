/*
 * Declares the contract for an IVA record on an entry line: base, rates, quotas and recargo with
 * their Div counterparts, settlement numbers, dates, linked Cliente or Proveedor objects and SII
 * data. Type, company, invoice, entry, currency, entry date, Guid id and the _Fra totals are
 * read-only, so callers can set only the per-record figures. _Save, _Delete and _Clonar follow the
 * other record interfaces, with extra optional flags.
 */
using System;
using System.Data;

namespace brinoria.interficies
{
    public interface IAsientosDatosIva
    {
        /// <summary>
        /// Typed with the eTipoCuenta enum from brinoria.contabilidad and read-only, so the
        /// implementation fixes the kind of record.
        /// </summary>
        brinoria.contabilidad.eTipoCuenta _eTipoIVA { get; }

        string _Empresa { get; }
        string _Factura { get; }
        string _Asi { get; }
        string _Divisa { get; }

        string _Cuenta { get; set; }
        DateTime _Fecha { get; set; }
                
        decimal _Bimpo { get; set; }
        string _TipoIva { get; set; }
        decimal _PorcenIVA { get; set; }
        decimal _IVA { get; set; }
        decimal _PorcenRec { get; set; }
        decimal _Recargo { get; set; }

        int _Liquidacion { get; set; }
        bool _Comunitari { get; set; } // Solo para compras
        decimal _BimpoDiv { get; set; }
        decimal _IVADiv { get; set; }
        decimal _RecargoDiv { get; set; }
        string _Cif { get; set; }
        string _Nombre { get; set; }

        int _EjerLiq { get; set; }
        DateTime? _FechaOper { get; set; }
        int _RegTrans { get; set; }
        bool _Vencim { get; set; }
        bool _CritCaja { get; set; }

        int _LiqOp { get; set; }
        int _EjerliqOp { get; set; }
        bool _TotCob { get; set; }
        DateTime? _FechaMax { get; set; }

        decimal _Liquido { get; set; }
        decimal _Finan { get; set; }
        decimal _Finandi { get; set; }
        int _Tipo { get; set; }
        int _Orden { get; set; }

        DateTime _FechaAsi { get; }
        decimal _Cambio { get; set; }

        brinoria.cliente.Cliente _oCliente { get; set; }
        brinoria.docscompra.Proveedor _oProveedor { get; set; }

        int _FacturaCEE { get; set; }
        string _ConceptoFacturaCEE { get; set; }

        string _SerieContadorOrdenSoportado { get; set; }

        bool _ProrrataAplicar { get; set; }
        bool _ProrrataNoDeducible { get; set; }

        /// <summary>
        /// The _Fra values have getters only, so whatever they report comes from the implementation
        /// and cannot be assigned here.
        /// </summary>
        decimal _FraBaseImponible { get; }
        decimal _FraCuotaSoportada { get; }
        decimal _FraCuotaRepercutida { get; }
        decimal _FraCuotaRecargo { get; }
        decimal _FraCuotaRetencion { get; }
        decimal _FraCuotaDeducible { get; }
        decimal _FraRecargoFinanciero { get; }
        decimal _FraTotal { get; }

        /// <summary>
        /// _DatosSII cannot be replaced, but IAsientosSII exposes setters, so its values can still
        /// be changed through the returned object.
        /// </summary>
        IAsientosSII _DatosSII { get; }
        DateTime? _FechaRegistro { get; set; }
        string _SIIFraMod { get; set; }

        string _Guid_Id { get; }

        bool _TrasEjAnt { get; set; }
        bool _AsiEjePost { get; set; }

        /// <summary>
        /// Calling _Save() with no argument passes tlRevisarTodaFactura as true.
        /// </summary>
        bool _Save(bool tlRevisarTodaFactura = true);
        void _Clonar(IAsientosDatosIva toIIva);
        bool _Delete(bool tlBorrarLinea = false, bool tlDesdeBorrarAsiento = false);

        void _RestaNumeroOrdenSoportado(int tnOrden = 0);
        DataTable _ObtenerCausasExencionSII();
    }
}
