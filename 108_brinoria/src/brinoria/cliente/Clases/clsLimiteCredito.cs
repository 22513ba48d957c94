/*
 * Holds the settings and results for a customer credit-limit check. Construction reads the date
 * range, currency, flags and risk days from the global variable store. The public totals and
 * DataTables hold one amount or table per kind of pending document (orders, delivery notes,
 * forecasts, remittances, unpaid items and so on). Dispose and the finalizer both free those
 * tables once. `_Clonar` copies part of the configuration into a new instance, and
 * `AgruparPedidosPendientesServirPorDocumento` merges order rows by document.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.empresa;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {

        // Clases
        private Empresa _oEmpresa;
        private Cliente _oCliente;

        // Esta es la empresa activa.
        private Empresa _Empresa
        {
            // Lazily resolves the company once and caches it. It prefers the global `_Empresa`;
            // when that is null, it builds an `Empresa` from the "wc_empresa` variable.
            get
            {
                if (_oEmpresa == null) _oEmpresa = brinoria.global.EW_GLOBAL._Empresa ?? new Empresa(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa")));
                return _oEmpresa;
            }
        }

        // Variables
        private string _lcMoneda = "";
        private string _lcCaja = "";
        private string _lcEmpresaActiva = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lSageContacts = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_sagecontacts"));
        // Offline
        private bool _lComunicacionesOffline = Convert.ToBoolean(global.EW_GLOBAL._ModuloActivo("OFFLINE"));
        /// <summary>
        /// True only when the OFFLINE module is active and "wl_TipoOffline` converts to false.
        /// </summary>
        private bool _lEsSucursalOffline = (Convert.ToBoolean(global.EW_GLOBAL._ModuloActivo("OFFLINE")) && Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_TipoOffline")) == false);

        // Variables para comportamiento
        public _TipoRecalculo _oTipoRecalculo = _TipoRecalculo.Todos;
        private string _cIdioma = string.Empty;

        // Numéricas públicas
        decimal _iTotalEmpresa;
        decimal _iTotalDivisa;
        decimal _iDiasRiesgo;
        public int _Estado { get; set; }
        public decimal _TotalPedidosPendiente;
        public decimal _TotalPedidosPendienteDivisa;
        public DataTable _dtPedidosPendientesServir;
        public decimal _TotalAlbaranesPendiente;
        public decimal _TotalAlbaranesPendienteDivisa;
        public DataTable _dtAlbaranesPendientes;
        public decimal _TotalPrevisiones;
        public decimal _TotalPrevisionesDivisa;
        public DataTable _dtPrevisiones;
        public decimal _TotalFacturasNegociacionCobros;
        public decimal _TotalFacturasNegociacionCobrosDivisa;
        public DataTable _dtFacturasNegociacionCobros;
        public decimal _TotalRemesas;
        public decimal _TotalRemesasDivisa;
        public DataTable _dtRemesa;
        public decimal _TotalImpagados;
        public decimal _TotalImpagadosDivisa;
        public DataTable _dtImpagados;
        public int _NumImpagos;
        public decimal _TotalEfectos;
        public DataTable _dtEfectos;
        public int _MediaDiasPago;
        public decimal _TotalFacturasPendientesContabilizar;
        public decimal _TotalFacturasPendientesContabilizarDivisa;
        public DataTable _dtFacturasPendientesContabilizar;

        //Lógicas
        bool _lFPagDias;
        bool _lpeso;
        bool _lDivisa;
        bool _lPVerde;
        bool _llTorbetro;

        // Date
        DateTime _dFechaSistema;
        DateTime _dperiodoini;
        DateTime _dperiodoFin;

        // Caracteres
        string _cCodigoCliente;
        string _cCodigoClienteERP;

        /// <summary>
        /// Field initializers have already read their globals before this body runs, so every
        /// global-derived field is set once construction ends.
        /// </summary>
        public clsLimiteCredito()
        {
            _Leer_Variables_Publicas();
        }

        /// <summary>
        /// Frees the tables only if Dispose has not already done so; Dispose suppresses
        /// finalization, so the tables are not freed twice.
        /// </summary>
        ~clsLimiteCredito() // destructor
        {
            if (!disposed)
            {
                liberarRecursos();
                disposed = true;
            }
        }
        private void _Leer_Variables_Publicas()
        {
            // `DateTime.Today` has no time part, so the system date is the calendar day at
            // construction, not at calculation time.
            _dFechaSistema = DateTime.Today;
            _dperiodoini = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodoini"));
            _dperiodoFin = Convert.ToDateTime(global.EW_GLOBAL._GetVariable("wd_periodofin"));
            _lFPagDias = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_fpagdias"));
            _lpeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_peso"));
            _lDivisa = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisa"));
            _lPVerde = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_PVerde"));
            _lcMoneda = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_Moneda"));
            _iDiasRiesgo = Convert.ToDecimal(global.EW_GLOBAL._GetVariable("wn_diasRiesgo"));
            _lcCaja = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_Caja"));
            _llTorbetro = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_torbetro"));
        }

        public void Dispose()
        {
            if (!disposed)
            {
                liberarRecursos();
                disposed = true;
            }
            // Called even when already disposed, so the finalizer is removed from the queue in
            // every case.
            GC.SuppressFinalize(this);
        }

        private void liberarRecursos()
        {
            FUNCTIONS._DisposeDatatable(_dtPedidosPendientesServir);
            FUNCTIONS._DisposeDatatable(_dtAlbaranesPendientes);
            FUNCTIONS._DisposeDatatable(_dtPrevisiones);
            FUNCTIONS._DisposeDatatable(_dtFacturasNegociacionCobros);
            FUNCTIONS._DisposeDatatable(_dtRemesa);
            FUNCTIONS._DisposeDatatable(_dtImpagados);
            FUNCTIONS._DisposeDatatable(_dtEfectos);
            FUNCTIONS._DisposeDatatable(_dtFacturasPendientesContabilizar);
        }

        public virtual clsLimiteCredito _Clonar()
        {
            // The new instance's constructor re-reads all globals first; the initializer then
            // overwrites only the dates, period, currency, divisa, payment-days and weight flags
            // with this instance's values. Risk days, cash box, the other flags, totals and tables
            // come fresh from globals or stay at their defaults.
            return new clsLimiteCredito()
            {
                _dFechaSistema = this._dFechaSistema,
                _dperiodoFin = this._dperiodoFin,
                _dperiodoini = this._dperiodoini,
                _lcMoneda = this._lcMoneda,
                _lDivisa = this._lDivisa,
                _lFPagDias = this._lFPagDias,
                _lpeso = this._lpeso
            };
        }

        /// <summary>
        /// Agrupa los pedidos por documento (empresa, letra, documento) para evitar duplicados cuando están en VISUALNET ECO
        /// </summary>
        /// <param name="pedidosPendientes">DataTable con los pedidos pendientes</param>
        /// <returns>DataTable con los pedidos agrupados (importes sumados)</returns>
        internal DataTable AgruparPedidosPendientesServirPorDocumento(DataTable pedidosPendientes)
        {
            // For an empty table this returns an empty copy with the same columns; for a null
            // input it returns null.
            if (pedidosPendientes == null || pedidosPendientes.Rows.Count == 0)
                return pedidosPendientes?.Clone();

            // `Field<string>` yields null for DBNull, but `Field<DateTime>` and `Field<decimal>`
            // throw if "fecha" or either amount column holds DBNull.
            var agrupados = pedidosPendientes.AsEnumerable()
                .Select(lorow => new
                {
                    lrEmpresa = lorow.Field<string>("empresa"),
                    lrLetra = lorow.Field<string>("letra"),
                    lrDocumento = lorow.Field<string>("documento"),
                    lrFecha = lorow.Field<DateTime>("fecha"),
                    lrCliente = lorow.Field<string>("cliente"),
                    lrNombreCliente = lorow.Field<string>("nombre_cliente"),
                    lrImportePte = lorow.Field<decimal>("importeivapte"),
                    lrDivisaImportePte = lorow.Field<decimal>("divisa_importeivapte")
                })
                .GroupBy(logrp => new
                {
                    logrp.lrEmpresa,
                    logrp.lrLetra,
                    logrp.lrDocumento,
                    logrp.lrFecha,
                    logrp.lrCliente,
                    logrp.lrNombreCliente
                })
                .Select(logrp => new
                {
                    empresa = logrp.Key.lrEmpresa,
                    letra = logrp.Key.lrLetra,
                    documento = logrp.Key.lrDocumento,
                    fecha = logrp.Key.lrFecha,
                    cliente = logrp.Key.lrCliente,
                    nombre_cliente = logrp.Key.lrNombreCliente,
                    importeivapte = logrp.Sum(rImp => rImp.lrImportePte),
                    divisa_importeivapte = logrp.Sum(rImpDiv => rImpDiv.lrDivisaImportePte)
                });

            // `Clone` copies only the schema. Any column beyond the eight filled below stays
            // DBNull in the grouped rows.
            DataTable dtAgrupado = pedidosPendientes.Clone();
            foreach (var item in agrupados)
            {
                DataRow drNuevo = dtAgrupado.NewRow();
                drNuevo["empresa"] = item.empresa;
                drNuevo["letra"] = item.letra;
                drNuevo["documento"] = item.documento;
                drNuevo["fecha"] = item.fecha;
                drNuevo["cliente"] = item.cliente;
                drNuevo["nombre_cliente"] = item.nombre_cliente;
                drNuevo["importeivapte"] = item.importeivapte;
                drNuevo["divisa_importeivapte"] = item.divisa_importeivapte;
                dtAgrupado.Rows.Add(drNuevo);
            }
            // Row order follows the first appearance of each group in the input, because GroupBy
            // keeps the order in which keys are first seen.
            return dtAgrupado;
        }
    }
}
