/*
 * Loads a till-closing record from the tpv arqueos table, along with all the cash-operation and
 * ticket data that goes with it, and separately loads that record's observation text. _Load runs
 * in one of two modes. With no selected Cajas or Numeros it reads a single record by company, year
 * and number. With a selection it sums the amounts over the chosen records. Either way it gathers
 * twelve data sets in parallel, copies them into the instance fields, shows any collected
 * messages, and then derives the typed, withdrawn and difference amounts. Add-on hooks run before
 * and after the load, and the result is reported through _Error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using brinoria.db;
using System.Windows.Forms;
using brinoria.docventatpv;

namespace brinoria.tpv
{
    public partial class ArqueoTpv : brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IAddons, brinoria.interficies.IArqueoTpv
    {
        /// <summary>
        /// Returns true unless _Error was set during the load. _Error is cleared near the start, so
        /// only errors raised by this call and the methods it triggers count.
        /// </summary>
        public bool _Load()
        {
            _Addons_Load(brinoria.interficies.TipoExecute.Before);
            DB._Persist = false;

            DataTable ldtDatos = new DataTable();
            // New dictionaries on every load, so data from a previous record never carries over.
            _nDocsVenta = new Dictionary<string, obveVanTPV>();
            _nDocsIva = new Dictionary<string, ewDocIva>();
            _Error = false;
            _Mensaje_Error = "";

            // Consultation mode is on when any caja or number is selected. It swaps the
            // single-record query for aggregated sums and skips the caja and date lookup below.
            bool llConsulta = _Cajas.Count > 0 || _Numeros.Count > 0;
            string lcSql;

            // EXECUCIO NORMAL
            if (!llConsulta)
            {
                // In automatic-year mode the record is matched by company and number only.
                // Otherwise the year is right-padded to 15 characters before comparing.
                if (_llejercicioautomatico)
                {
                    lcSql = "select * from " + DB.SQLDatabase("tpv", "arqueos") + " where empresa=" + DB.SQLString(this._lcEmpresaActiva) + " and numero=" + DB.SQLString(_nNumero);
                }
                else
                {
                    lcSql = "select * from " + DB.SQLDatabase("tpv", "arqueos") + " where empresa=" + DB.SQLString(this._lcEmpresaActiva) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and numero=" + DB.SQLString(_nNumero);
                }
            }
            else if (_llejercicioautomatico)
            { //CONSULTA
                // The record filter comes from _makeId over the number column. It is joined to the
                // company condition with AND.
                lcSql = string.Format("SELECT SUM(tecleado) as tecleado, SUM(repencaja) as repencaja, SUM(tecleado) as repencaja FROM {0} WHERE empresa = {1} AND {2}", DB.SQLDatabase("tpv", "arqueos"), DB.SQLString(this._lcEmpresaActiva), _makeId("", " and numero=" + DB.SQLString(_nNumero), "numero"));
            }
            else
            { //CONSULTA
                lcSql = string.Format("SELECT SUM(tecleado) as tecleado, SUM(repencaja) as repencaja, SUM(tecleado) as repencaja FROM {0} WHERE empresa = {1} AND ejercicio = {2} AND {3}", DB.SQLDatabase("tpv", "arqueos"), DB.SQLString(this._lcEmpresaActiva), DB.SQLString(this._lcEjercicioActivo), _makeId("", " and numero=" + DB.SQLString(_nNumero), "numero"));
            }

            // The block runs when the query succeeds, and always in consultation mode, even if the
            // query failed.
            if (DB.SQLExec(lcSql, ref ldtDatos) | llConsulta)
            {
                if (!llConsulta)
                {
                    // For an existing number with a stored row, the caja and date come from that
                    // row. For a new record (number 0) or a number with no row, the active caja is
                    // used and _dFecha is left as it was.
                    if (_nNumero != 0 && ldtDatos.Rows.Count > 0)
                    {
                        _cCaja = Convert.ToString(ldtDatos.Rows[0]["caja"]);
                        _dFecha = Convert.ToDateTime(ldtDatos.Rows[0]["fecha"]);

                    }
                    else
                    {
                        _cCaja = this._lcCajaActiva;
                    }
                }

                #region Nuevos datos arqueo

                decimal lnTotalRepo = 0;
                decimal lnTotalTickets = 0;
                decimal lnTotalVales = 0;
                decimal lnTotalEntAlb = 0;
                decimal lnTotalEntPed = 0;
                decimal lnTotalCFac = 0;
                decimal lnTotalCVar = 0;
                decimal lnTotalPFac = 0;
                decimal lnTotalPVar = 0;
                decimal lnTotalRet = 0;
                string msgNumTickets = "";
                string msgImpTickets = "";
                string msgRepo = "";
                string msgTickets = "";
                string msgVales = "";
                string msgEntAlb = "";
                string msgEntPed = "";
                string msgCFas = "";
                string msgCVar = "";
                string msgPFac = "";
                string msgPVar = "";
                string msgRet = "";


                DataTable ldReposiciones = new DataTable();
                DataTable ldCobrosTiquets = new DataTable();
                DataTable ldVales = new DataTable();
                DataTable ldEntAlbaran = new DataTable();
                DataTable ldEntPedido = new DataTable();
                DataTable ldCobrosFac = new DataTable();
                DataTable ldCobrosVarios = new DataTable();
                DataTable ldPagosFacturas = new DataTable();
                DataTable ldPagosVarios = new DataTable();
                DataTable ldRetiros = new DataTable();
                // Parallel.Invoke runs all twelve loaders at once and returns only when every one
                // has finished. Each lambda writes to its own local table, total and message, or
                // to its own ref fields, so no two tasks assign the same variable.
                Parallel.Invoke(
                    () => _nNumero_Tiquets = _Obtener_Numero_Tiquets(ref _nNumero_Tiquet_Inicial, ref _nNumero_Tiquet_Final, ref msgNumTickets, ref _nLetra_Tiquet_Inicial, ref _nLetra_Tiquet_Final),
                    () => _Obtener_DataTables_Importe_Tiquets_Albaranes_Facturas(ref _dFecha_Inicial, ref _dFecha_Final, ref msgImpTickets),
                    () => ldReposiciones= _Obtener_DataTable_OperCaja_Reposiciones(ref lnTotalRepo, ref msgRepo),
                    () => ldCobrosTiquets = _Obtener_DataTable_OperCaja_Cobros_Tiquets(ref lnTotalTickets, ref msgTickets),
                    () => ldVales = _Obtener_DataTable_OperCaja_Vales_Efectuados(ref lnTotalVales, ref msgVales),
                    () => ldEntAlbaran = _Obtener_DataTable_OperCaja_Entregas_Cuenta_Albaranes(ref lnTotalEntAlb, ref msgEntAlb),
                    () => ldEntPedido = _Obtener_DataTable_OperCaja_Entregas_Cuenta_Pedidos(ref lnTotalEntPed, ref msgEntPed),
                    () => ldCobrosFac = _Obtener_DataTable_OperCaja_Cobros_Facturas(ref lnTotalCFac, ref msgCFas),
                    () => ldCobrosVarios = _Obtener_DataTable_OperCaja_Cobros_Varios(ref lnTotalCVar, ref msgCVar),
                    () => ldPagosFacturas = _Obtener_DataTable_OperCaja_Pagos_Facturas(ref lnTotalPFac, ref msgPFac),
                    () => ldPagosVarios = _Obtener_DataTable_OperCaja_Pagos_Varios(ref lnTotalPVar, ref msgPVar),
                    () => ldRetiros = _Obtener_DataTable_OperCaja_Retiros(ref lnTotalRet, ref msgRet)
                    );

                // The grand total is the plain sum of the ten per-type totals, for example 100 +
                // 250 - 40 = 310. Any sign convention for payments or withdrawals comes from the
                // loaders.
                this._nImporteTotalOperCaja = lnTotalRepo + lnTotalTickets + lnTotalVales + lnTotalEntAlb + lnTotalEntPed + lnTotalCFac + lnTotalCVar + lnTotalPFac + lnTotalPVar + lnTotalRet;

                // Fields are assigned only after Invoke returns, so every table is complete before
                // anything else reads them.
                _dtOperCaja_Reposiciones = ldReposiciones;
                _dtOperCaja_Cobros_Tiquets = ldCobrosTiquets;
                _dtOperCaja_Vales_Efectuados = ldVales;
                _dtOperCaja_Entregas_Cuenta_Albaranes = ldEntAlbaran;
                _dtOperCaja_Entregas_Cuenta_Pedidos = ldEntPedido;
                _dtOperCaja_Cobros_Facturas = ldCobrosFac;
                _dtOperCaja_Cobros_Varios = ldCobrosVarios;
                _dtOperCaja_Pagos_Facturas = ldPagosFacturas;
                _dtOperCaja_Pagos_Varios = ldPagosVarios;
                _dtOperCaja_Retiradas = ldRetiros;

                // Messages are shown here, one after another, on the calling thread rather than
                // inside the parallel tasks. This keeps the dialogs off worker threads.
                _MessageBox(msgNumTickets, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgImpTickets, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgRepo, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgTickets, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgVales, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgEntAlb, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgEntPed, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgCFas, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgCVar, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgPFac, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgPVar, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _MessageBox(msgRet, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                #endregion


                if (_nNumero != 0 | (this._Cajas.Count > 0 || this._Numeros.Count > 0) && ldtDatos.Rows.Count > 0)
                {
                    // A DBNull column leaves the previous field value untouched. This can happen
                    // on a SUM over no rows.
                    if (ldtDatos.Rows[0]["tecleado"] != System.DBNull.Value)
                    {
                        _nImporteTecleado = Convert.ToDecimal(ldtDatos.Rows[0]["tecleado"]);
                    }
                    if (ldtDatos.Rows[0]["repencaja"] != System.DBNull.Value)
                    {
                        _nImporteRepEnCaja = Convert.ToDecimal(ldtDatos.Rows[0]["repencaja"]);
                    }
                    // The withdrawn amount is typed minus still-in-drawer, and only when both are
                    // present. For example, tecleado 500 and repencaja 150 give 350.
                    if (ldtDatos.Rows[0]["tecleado"] != System.DBNull.Value && ldtDatos.Rows[0]["repencaja"] != System.DBNull.Value) 
                    {
                        _nImporteRetirado = Convert.ToDecimal(ldtDatos.Rows[0]["tecleado"]) - Convert.ToDecimal(ldtDatos.Rows[0]["repencaja"]);
                    }
                }

                // The difference on the next line reads _nImporteEfectivoArqueo, so this call has
                // to come first.
                _Obtener_DataTable_Arqueo_Caja();
                // The difference is the counted cash minus the typed amount. For example, 480
                // counted against 500 typed gives -20, a shortfall.
                _nImporteDiferencia = _nImporteEfectivoArqueo - _nImporteTecleado;
                _nImporteDesgFamilias = _Obtener_DataTable_Desg_Familias();
                _Obtener_DataTable_Desg_Iva_Tiquets();
                // Set only when the data block ran. A failed single-record query leaves this flag
                // unchanged.
                _lArqueoCargado = true;
            }
            DB._Persist = false;     
            // The After hook runs even when the query failed, so add-ons see the final state
            // either way.
            _Addons_Load(brinoria.interficies.TipoExecute.After);

            return !_Error;
        }

        /// <summary>
        /// Fills _cObservaciones from the record's observacio column. If the query fails or returns
        /// no rows, the previous text is kept.
        /// </summary>
        public void _Load_Observaciones()
        {
            DataTable ldtDatos = new DataTable();
            // With no single number and more than one selected, there is no one record whose text
            // applies. The text is cleared instead.
            if (_nNumero == 0 && this._Numeros.Count > 1)
            {
                _cObservaciones = "";
                return;
            }
            // A set number filters directly. Otherwise the same _makeId filter as the consultation
            // query is used.
            string filtro = _nNumero != 0 ? " numero=" + DB.SQLString(_nNumero) : _makeId("", " and numero=" + DB.SQLString(_nNumero), "numero");
            // Unlike _Load, this query always filters by year and compares it without padding.
            if (DB.SQLExec("select observacio FROM " + DB.SQLDatabase("tpv", "arqueos") + " WHERE empresa = " + DB.SQLString(this._lcEmpresaActiva) + " AND ejercicio = " + DB.SQLString(this._lcEjercicioActivo) + " and " + filtro, ref ldtDatos))
            {
                if (ldtDatos.Rows.Count > 0)
                {
                    // Only the first row is used, even if the filter matches several records.
                    _cObservaciones = Convert.ToString(ldtDatos.Rows[0]["observacio"]);
                }
            }
        }
    }
}
