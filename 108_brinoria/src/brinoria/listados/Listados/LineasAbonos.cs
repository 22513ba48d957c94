/*
 * Lists the document lines with a negative currency amount from tickets whose TPV header has
 * tipo_doc 1, then totals them by operator or by till. The TPV header table is joined to the
 * management header and line tables, and the operator, till and currency tables are joined for
 * extra columns. The integer option "nOperarioCajacombo" chooses the grouping, sort order, report
 * file, column list, entity map, captions and widths, so every member reading it must keep the
 * same two branches. _DataTable builds its SQL in strict order: SELECT, JOINs, the company WHERE,
 * the AND-prefixed filters and ORDER BY last. Each row can open its delivery note through its
 * "documento" and "letra" columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.listados.Listados
{
    public class LineasAbonos : brinoria.listados.Clases.Listados
    {       
        /// <summary>
        /// When this or _AplicarIVAIncluido is true, the query reads the VAT-inclusive price and
        /// amount columns; the aliases stay the same, so the report columns don't change.
        /// </summary>
        public bool _lIvaIncluido = false;
        /// <summary>
        /// Evento que carga los datos y los guarda en un datatable. Devuelve el datatable cargado
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable rdtTable = new DataTable();
            string lcSQL = string.Empty, lcWhere = string.Empty;

            // The four conditional columns switch together on the same test, so price and amount
            // are always both net or both VAT-inclusive.
            lcSQL = "SELECT gc.operario, op.nombre as nombreoperario, gc.letra, gc.numero as documento, gc.fecha, tc.caja, gd.articulo, gd.definicion, gd.talla, gd.color, gd.peso, " +
                    "gd.cajas, gd.unidades, " + Divisa._ObtenerSqlDivisa("m", "divisa") + "," +
                    (_AplicarIVAIncluido || _lIvaIncluido ? "gd.precioiva" : "gd.precio") + " as precio, " +
                    (_AplicarIVAIncluido || _lIvaIncluido ? "gd.prediviva" : "gd.preciodiv") + " as divisa_precio,  gd.dto1, gd.dto2, " +
                    (_AplicarIVAIncluido || _lIvaIncluido ? "gd.importeiva" : "gd.importe") + " as importe, " +
                    (_AplicarIVAIncluido || _lIvaIncluido ? "gd.impdiviva" : "gd.importediv ") + " as divisa_importe " +
                    "FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tc " +
                    "INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " gc On tc.Empresa=gc.Empresa And tc.Numero=gc.Numero And tc.Letra=gc.Letra ";
            // This text is appended before the next INNER JOIN, so it becomes part of the ON
            // clause for the TPV header and limits it to the year in "wc_any". It is left out only
            // when _llejercicioautomatico is true.
            if (!_llejercicioautomatico)
                lcSQL += "And tc.ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + " ";
            lcSQL +=
                    "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " gd On gc.Empresa=gd.Empresa And gc.Numero=gd.Numero And gc.Letra=gd.Letra " +
                    "LEFT JOIN " + DB.SQLDatabase("TPV", "CAJAS") + " caj On tc.caja=caj.codigo " +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPERARIO") + " op On gc.operario=op.codigo " +
                    "LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = Gc.divisa " +

                    "WHERE " + EW_GLOBAL._Consolida("gc.Empresa", false, false, "");
            // If _FiltroArqueo reports that it already bounded the data by cash count and date,
            // the date-range filter on gc.fecha is skipped. Otherwise both may apply.
            if (!_FiltroArqueo(ref lcSQL))
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "gc", "fecha", _Operador_Condicional.And);

            lcSQL += _DivisaConfig.ObtenerFiltroDivisa("divisa", "Gc");

            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Numero, "gc", "numero", _Operador_Condicional.And);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "gc", "letra", _Operador_Condicional.And);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "gc", "cliente", _Operador_Condicional.And);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Caja, "tc", "caja", _Operador_Condicional.And);
            lcSQL += _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "gc", "operario", _Operador_Condicional.And);           

            lcSQL += " AND  tc.tipo_doc = 1 ";
            // This test always uses the currency amount column, even when the listed amount is the
            // VAT-inclusive one.
            lcSQL += " AND  gd.importediv < 0 ";

            if (_Opcion_Entero("nOperarioCajacombo") == 0)
            {
                lcSQL += "ORDER BY gc.operario, tc.caja, gc.fecha, gc.letra, gc.numero";
            }
            else
            {
                lcSQL += "ORDER BY tc.caja, gc.operario, gc.fecha, gc.letra, gc.numero";
            }

            // When specific years are given, the query runs through SQLExecEjer over those years
            // instead of once.
            if (_Ejercicios != null && _Ejercicios.Length > 0)
            {
                DB.SQLExecEjer(lcSQL, ref rdtTable, _Ejercicios);
            }
            else
            {
                DB.SQLExec(lcSQL, ref rdtTable);
            }
            // These are the columns that get totals. divisa_importe is totalled only when one
            // currency is selected and it differs from the company currency. If all currencies are
            // shown, only importe is summed.
            List<string> lou = new List<string> { "importe" };
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            {
                lou.Add("divisa_importe");
            }
            // Option 0 groups by operator code and name; any other value groups by till.
            if (_Opcion_Entero("nOperarioCajacombo") == 0)
                rdtTable = rdtTable.__Agrupar(new List<string> { "operario", "nombreoperario" }, "", lou);
            else
                rdtTable = rdtTable.__Agrupar(new List<string> { "caja" }, "", lou);

            return rdtTable;
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // The map is rebuilt on every read, so it always matches the current option. It
                // links report columns to their source table and field, and "documento" is tied to
                // "letra".
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("letra", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new brinoria.listados.Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                if (_Opcion_Entero("nOperarioCajacombo") == 0)
                {
                    _dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("caja", new brinoria.listados.Clases.DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    // Here "titulo" is mapped to the operator entity and "caja" to the till. In
                    // the other branch "titulo" is the till, which matches the captions set in
                    // _SetColumnCaptions.
                    return new List<string> { "titulo", "titulo1", "caja", "fecha", "letra", "documento", "unidades", "divisa", "precio", "divisa_precio", "importe", "divisa_importe" };
                }
                else
                {
                    _dicDefEntidades.Add("titulo", new brinoria.listados.Clases.DefEntidad { _DB = "TPV", _Tabla = "CAJAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("operario", new brinoria.listados.Clases.DefEntidad { _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    return new List<string> { "titulo", "operario", "nombreoperario", "fecha", "letra", "documento", "unidades", "divisa", "precio", "divisa_precio", "importe", "divisa_importe" };
                }
            }
        }
        /// <summary>
        /// Devuelve el nombre del report correspondiente al listado
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Each grouping has its own report layout. Option 0 uses opc1, and any other value
                // uses opc2.
                if (_Opcion_Entero("nOperarioCajacombo") == 0)
                    return "list_abono.opc1.report";
                else
                    return "list_abono.opc2.report";
            }
        }
        /// <summary>
        /// Evento que se ejecuta antes de mostrar los datos en el reporting.
        /// Permite personalizar las columnas del reporting, su título y su tamaño
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any tldTranslate passed in is replaced, so the captions depend only on the option.
            if (_Opcion_Entero("nOperarioCajacombo") == 0)
                tldTranslate = new Dictionary<string, string>() { { "titulo", "Operario" }, { "titulo1", "Nombre Operario" }, { "letra", "Serie" }, { "caja", "Caja" } };
            else
                tldTranslate = new Dictionary<string, string>() { { "titulo", "Caja" }, { "operario", "Operario" }, { "nombreoperario", "Nombre Operario" }, { "letra", "Serie" } };

            base._SetColumnCaptions(tldTranslate);
        }
        /// <summary>
        /// Evento que se ejecuta al principio del listado para establecer los controles que se mostrarán en el formulario de filtros y opciones del listado
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="toControlsOpciones"></param>
        public override void _SetDefaultValues(Dictionary<string, Object> toControlsFiltros = null,
         Dictionary<string, Object> toControlsOpciones = null)
        {
            // Requires toControlsFiltros to hold a "txtFechaDesdeHasta" entry. A missing key makes
            // the indexer throw. Both ends of the range are set to today, so by default the
            // listing covers a single day.
            txtFechaDesdeHasta ldtpFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            ldtpFecha._Desde = Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            ldtpFecha._Hasta = Convert.ToString(System.DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
        }
        /// <summary>
        /// Evento que se ejecuta al final del listado para establecer el ancho de las columnas del reporting
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only the column that is not the group title gets a fixed width: the till under
            // option 0, and the operator otherwise.
            if (_Opcion_Entero("nOperarioCajacombo") == 0)
                tldTranslate = new Dictionary<string, int>() { { "caja", 50 } };
            else
                tldTranslate = new Dictionary<string, int>() { { "operario", 50 } };

            base._SetColumnWidth(tldTranslate);
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter always returns this single "Albaven" entry, whatever was assigned
                // through the setter. _Navigate compares against that key.
                return new Dictionary<string, string>() { { "Albaven", "&Ver documento" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            // The company comes from the global "wc_empresa", not from the row. Navigation needs a
            // non-blank company and document number, but the series may be blank.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (tcKeyNavigate == "Albaven")
            {
                string numero = Convert.ToString(trRow["documento"]);
                string serie = Convert.ToString(trRow["letra"]);
                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
                    _Navegar(Pantalla.AlbaVen, new List<string> { empresa, numero, serie });
            }
        }

        /// <summary>
        /// Adds a cash-count filter to tcFiltros and returns true when it also bounded the date, so
        /// the caller skips the date range. When _nArqueos has entries, their Tc.arqueo filter is
        /// added and it returns true. When _nArqueo is 0, "Tc.arqueo = 0" is added. With a
        /// non-blank "FechaUnico" filter it then adds "Gc.fecha &lt;= date" and returns true;
        /// without one it returns false, so the date range still applies. Any other _nArqueo adds
        /// nothing. Example: _nArqueo 0 and FechaUnico set → arqueo 0 rows up to that date.
        /// </summary>
        private bool _FiltroArqueo(ref string tcFiltros)
        {
            if (_nArqueos.Count() > 0)
            {
                tcFiltros = tcFiltros + _Filtro_String(_nArqueos, _Tipo_Filtro_String.Arqueo, "Tc", "arqueo", _Operador_Condicional.And);
                return true;
            }
            else
            {
                if (_nArqueo == 0)
                {
                    tcFiltros = tcFiltros + " AND Tc.arqueo = " + _nArqueo;
                    object oFecha = null;
                    _Filtros.TryGetValue("FechaUnico", out oFecha);
                    if (oFecha != null && !string.IsNullOrWhiteSpace(oFecha.ToString()))
                    {
                        tcFiltros = tcFiltros + " AND Gc.fecha <= " + DB.SQLString(Convert.ToDateTime(oFecha)) + " ";
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// The default of -1 matches no branch in _FiltroArqueo, so no cash-count filter is added
        /// unless this field or _nArqueos is set.
        /// </summary>
        public int _nArqueo = -1;
        public Dictionary<string, object> _nArqueos = new Dictionary<string, object>();
        /// <summary>
        /// Evaluated once per instance from global variables. It is true only when both "wl_Torbetro"
        /// and "wl_ejercicioautomatico" are set.
        /// </summary>
        private bool _llejercicioautomatico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico"));
    }
}
