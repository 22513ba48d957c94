/*
 * Produces the exchange-rate differences report for supplier payments. The constructor reads
 * currency settings from global variables. _ReportColumns declares the report columns and the
 * entity definitions behind them. _DataTable first calls _InicializarVariables, because the
 * filters and subtotal option it sets feed the SQL built later. It then builds one query over the
 * PREVIS entries, joined to supplier, payment form, account, currency and a latest-quotation
 * subquery, and runs it. When rows come back it rounds the differences, keeps an ungrouped copy
 * and groups the rows with totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.enumerations;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Listado Diferencias de Cambio pagos
    /// </summary>
    public class DiferenciasCambioPagos : DiferenciasCambio
    {
        /// <summary>
        /// Passes TipoDiferenciaCambio.Pagos to the base, which later decides whether bank columns
        /// are added.
        /// </summary>
        public DiferenciasCambioPagos() : base(TipoDiferenciaCambio.Pagos)
        {
            // Whether a currency is used on purchases comes from the global variable
            // wl_divisacompra, read through Convert.ToBoolean.
            _lUsarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            _cDivisaEmpresa = EW_GLOBAL._GetVariable("wc_moneda").ToString();
            _cNombreControlCombo = "cmbFechaProveedorBan";
            _cClienteProveedor = "proveedor";
        }

        /// <summary>
        /// Fichero de impresion.
        /// </summary>        
        public override string _ReportFile
        {
            get { return "diferenciascambiopago.report"; }
        }

        /// <summary>
        /// Columnas del listado
        /// </summary>        
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lCampos = new List<string>();
                // Each read of the getter replaces _dicDefEntidades with a new dictionary. The
                // supplier entry is a chain: PREVIS.PROVEEDOR related to the factura entity, then
                // PROVEED.CODIGO.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "factura", new DefEntidad {_DB = "COMUNES", _Tabla = "PREVIS", _Campo = "LTRIM(FACTURA)", _Relacion = "", _Empresa = true}},
                    { "proveedor", new DefEntidad
                    {
                        _lisEntidades = new List<IDefEntidad>
                        {
							new DefEntidad{_DB = "COMUNES", _Tabla = "PREVIS", _Campo = "PROVEEDOR", _Relacion = "factura", _Empresa = true},
							new DefEntidad{_DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false}
                        }
                    }}
                };
                _dicDefEntidades.Add("tipopag", new DefEntidad { _DB = "GESTION", _Tabla = "FPAG", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("empresa", new DefEntidad { _DB = "GESTION", _Tabla = "EMPRESA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                lCampos.Add("factura");
                lCampos.Add("referencia");
                lCampos.Add("emision");
                lCampos.Add("vencim");
                lCampos.Add("divisa");
                lCampos.Add("importe");
                lCampos.Add("divisa_importe");
                lCampos.Add("cambio");
                lCampos.Add("cotiza");
                lCampos.Add("diferencia");
                lCampos.Add("codigo");
                lCampos.Add("proveedor");
                lCampos.Add("num_pag");
                // The constructor sets the type to Pagos, so the bank code and bank name normally
                // land here, between num_pag and tipopag.
                if (_TipoDiferenciaCambio == TipoDiferenciaCambio.Pagos)
                {
                    _dicDefEntidades.Add("banco", new DefEntidad { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    lCampos.Add("banco");
                    lCampos.Add("nombanc");
                }

                lCampos.Add("tipopag");
                lCampos.Add("nomfpag");
                return lCampos;
            }
        }

        /// <summary>
        /// Obtiene el DataTable para el listado
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            _InicializarVariables();
            string nQuery = obtenerQueryObtencionDatos();
            // Post-processing only runs when the query succeeds and returns at least one row.
            // Otherwise _dtResult is returned as it stands.
            if (DB.SQLExec(nQuery, ref _dtResult, 0, false) && _dtResult.Rows.Count > 0)
            {
                _RedondearImporteDeLasDiferencias();
                // The copy is taken after rounding but before grouping, so the ungrouped rows keep
                // the rounded differences.
                _ResultadosSinTotalizar = _dtResult.Copy();
                agruparResultadosConTotales();
            }
            return _dtResult;
        }

        /// <summary>
        /// Inicializa variables propias de la clase
        /// </summary>
        protected override void _InicializarVariables()
        {
            base._InicializarVariables();
            // The supplier list filter is added only when a process date is set and at least one
            // account was chosen.
            if (_FechaProceso is DateTime && (_Cuentas != null && _Cuentas.Count > 0))
            {
                _Filtros.Add("ProveedorLista", _Cuentas);
            }
            if (_Opciones.ContainsKey("nFechaProveedorBan"))
            {
                // The subtotal mode is read only when the option exists, with 0 passed as the
                // default.
                _nSubtotalesPor = _Opcion_Entero("nFechaProveedorBan", 0);
            }
        }

        /// <summary>
        /// Devuelve el string de la query completa que se ejecuta para la generación del listado
        /// </summary>
        /// <returns>La query completa de obtención de datos</returns>
        private string obtenerQueryObtencionDatos()
        {
            string nQuery = string.Empty;
            // Both expressions are built against the alias prov, the PROVEED join below. The
            // difference expression is kept as text because SQL cannot use a SELECT alias inside
            // WHERE.
            string nQueryCampoCotiza = queryCalculoCampoCotiza("prov");
            string nQueryCampoDiferencia = queryCalculoCampoDiferencia("prov");
            // The supplier name falls back to the account name through SQLNvl when no PROVEED row
            // matches. p.emision is selected twice, as fecha and as emision.
            nQuery = " SELECT p.empresa, p.vencim, p.proveedor, " + DB.SQLNvl("RTRIM(prov.nombre)", "RTRIM(CUENTASPR.nombre)") + " as nomprov, p.banco, RTRIM(c.nombre) as nombanc, p.tipopag, f.nombre as nomfpag, p.importe, p.factura as factura, p.emision as fecha, p.numereb, p.num_pag, p.divisa, p.importediv AS divisa_importe, p.cambio, p.pendiente, " + ewbase.Divisa._ObtenerSqlDivisa("MONEDA", "simbolo") + ", p.emision, p.periodo, '' AS siiframod, p.referencia";
            nQuery += ",prov.IDIOMA as divisaProv, prov.CAMBIO as cambioprov, prov.FEC_CAM as fechacambioprov, " + nQueryCampoCotiza + " AS cotiza, " + nQueryCampoDiferencia + " AS diferencia ";
            nQuery += "FROM " + DB.SQLDatabase("comunes", "previs") + " p " +
				" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "proveed") + " prov ON p.proveedor=prov.codigo " +
				" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "fpag") + " f ON p.tipopag=f.codigo " +
				" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " CUENTASPR ON p.proveedor = CUENTASPR.codigo " +
				" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " c ON p.banco=c.codigo " +
				" LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "moneda") + " MONEDA ON p.divisa= MONEDA.codigo ";
            // The quotation subquery is joined on the entry's currency code. Because it is a LEFT
            // JOIN, entries with no quotation are kept.
            nQuery += " LEFT OUTER JOIN (" + obtenerQueryCotizacionMaximaPorFecha() + ") AS LASTCOTIZA ON LASTCOTIZA.CODIGO = p.DIVISA ";
            // Only entries of the consolidated companies are included, and only those with a
            // non-zero amount that are not marked as paid with 'S'.
            nQuery += "WHERE " + EW_GLOBAL._Consolida("p.Empresa", false, false, "") + " AND p.importe != 0 AND p.pagada !='S' ";
            if (!_lVerDiferenciasCambioCero)
            {
                // This repeats the full difference expression so that zero differences are dropped
                // unless _lVerDiferenciasCambioCero is set.
                nQuery += "AND " + nQueryCampoDiferencia + " <> 0 ";
            }

            nQuery += obtenerCriteriosFiltradoSql();
            // ORDER BY has to come last, after every filter condition has been appended.
            nQuery += obtenerClausulaOrderBy();
            return nQuery;
        }


        /// <summary>
        /// Devuelve el string de la clausula SQL Where aplicando los criterios de filtrado según los filtros establecidos.
        /// </summary>
        /// <returns>El string de la clausula Where aplicando los filtros</returns>
        private string obtenerCriteriosFiltradoSql()
        {
            string nClausulaWhere = "";
            // The date filter uses vencim when _nTipoFecha is 0 and emision for any other value.
            // Each helper adds its condition with AND, and the currency filter from _DivisaConfig
            // goes at the end.
            nClausulaWhere += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "p", _nTipoFecha == 0 ? "vencim" : "emision", Listados._Operador_Condicional.And)
                         + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, "p", "proveedor", Listados._Operador_Condicional.And, false)
                         + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Banco, "p", "banco", Listados._Operador_Condicional.And, false)
                         + _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.FPago, "p", "tipopag", Listados._Operador_Condicional.And, false)
                         + _DivisaConfig.ObtenerFiltroDivisa("divisa", "p");
            return nClausulaWhere;
        }
    }
}
