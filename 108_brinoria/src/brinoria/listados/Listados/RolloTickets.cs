/*
 * Builds a receipt-roll listing of point-of-sale tickets and prints each matching ticket
 * individually. _Valid runs first: it normalises the ticket-number filters and maps the chosen
 * output option to a listing type, rejecting options it does not handle. _Process then calls
 * _DataTable, which queries ticket headers and sums their line amounts. Before returning,
 * _DataTable appends total rows. _Process prints every real ticket row through the sales-document
 * class. The shared option "nFormatoresumeninf" drives validation, the extra count total and the
 * report file choice, so all three must agree on its values.
 */
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.ewbase;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listing for point-of-sale tickets that overrides the base listing's validation, data,
    /// column, navigation and printing hooks.
    /// </summary>
    public class RolloTickets : Clases.Listados
    {

        #region PROCESO
        /// <summary>
        /// Returns false with _Error_Message set when the output option is not 0, 1 or 2, so
        /// processing should not go on.
        /// </summary>
        public override bool _Valid()
        {
            bool lbValid = true;

            // The three ticket-number filters are normalised before the query, because _DataTable
            // applies them through _Filtros.
            _FormatearNumeroTicket("AlbaranUnico");
            _FormatearNumeroTicket("AlbaranDesde");
            _FormatearNumeroTicket("AlbaranHasta");

            // A missing option defaults to 0, which is treated as the report.
            switch (_Opcion_Entero("nFormatoresumeninf", 0)) // Opcion_Informe
            {
                case 0: // "Informe"
                case 1: // "Generar tickets"
                    // The report and ticket-generation options share listing type 1; they differ
                    // only in _ReportFile and in the extra count total.
                    _PropiedadesListado["tipo"] = 1;
                    break;
                case 2:
                    _PropiedadesListado["tipo"] = 2;
                    break;
                default:
                    _Error_Message = "La opción seleccionada no está implementada";
                    lbValid = false;
                    break;
            }


            return lbValid;
        }
        public override bool _Process()
        {
            DataTable ldtData = _DataTable();

            // Tickets are printed only when the query returned rows; the base processing still
            // runs either way.
            if (ldtData != null && ldtData.Rows.Count > 0)
            {
                _ImpresionTicketsIndividuales(ldtData);
            }
            // Prints each matching ticket and then defers to the base processing.
            ldtData = null;

            return base._Process();
        }
        #endregion

        #region DAT
        public override DataTable _DataTable()
        {
            // Ticket headers from the TPV database are joined to the GESTION header, lines,
            // customer and currency tables, giving one row per ticket.
            DataTable poRawData = new DataTable();

            string lcSqlSelect = string.Empty;
            string lcSqlImporte = string.Empty;
            string lcSqlDivImporte = string.Empty;

            // Si aplica IVA esta puesto los datos tendran que ser la suma de los lineas de impueto
            if (_AplicarIVAIncluido)
            {
                lcSqlImporte = "D.IMPORTEIVA";
                lcSqlDivImporte = "D.IMPDIVIVA";
            }
            else
            {
                lcSqlImporte = "D.IMPORTE";
                lcSqlDivImporte = "D.IMPORTEDIV";
            }

            // COALESCE turns missing line amounts into zero, so a ticket with no lines still
            // appears with importe 0 instead of null. Only documents of type 1 from the current
            // financial year are read, and the date, number, series and currency filters are
            // appended as extra AND clauses.
            DB.SQLExec("SELECT c.fecha, t.letra, t.numero, c.importe AS importeCab, " +
                        string.Format("SUM(COALESCE( {0} ,000000000.0000)) as importe, ", lcSqlImporte) +
                        string.Format("SUM(COALESCE( {0} ,000000000.0000)) as divisa_importe, ", lcSqlDivImporte) +
                    " MAX(" + Divisa._ObtenerSqlDivisa("m", "") + ") as divisa " +
                    " FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " as t" +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " as c ON c.numero=t.numero AND c.EMPRESA=t.EMPRESA AND c.Letra=t.Letra" +
                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " as d ON d.numero=t.numero AND d.EMPRESA=t.EMPRESA AND d.Letra=t.Letra" +
                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " as cli ON c.cliente=cli.codigo" +
                    " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " m ON m.codigo = c.divisa" +
                    " WHERE " + EW_GLOBAL._Consolida("t.empresa") +
                    "  AND t.ejercicio = " + EW_GLOBAL._GetVariable("wc_any")?.ToString() + " AND t.Tipo_Doc=1 " +
                        _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha") +
                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Albaran, "t", "numero") +
                        _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "t", "letra") +
                        _DivisaConfig.ObtenerFiltroDivisa("divisa", "c") +
                    " GROUP BY t.Letra, t.numero, t.empresa, c.fecha, c.importe " +
                    " ORDER BY t.letra, t.numero "
                , ref poRawData, 0, false);


            var loColumnasTotalizar = new List<string>();
            loColumnasTotalizar.Add("importe");
            // The foreign-currency column is only totalled when one currency other than the main
            // currency is selected; with all currencies, amounts in different currencies would be
            // added together.
            if (!_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo)
            { // No moneda principal y moneda seleccionada
                loColumnasTotalizar.Add("divisa_importe");
            }

            // Aplicamos totales para los campos seleccionados
            poRawData = poRawData.__Totalizar(loColumnasTotalizar, 2, "Total importe", _Operacion_Calculo.Suma, "");

            // In ticket-generation mode a second total row counts the tickets, and only rows with
            // a non-empty series are counted.
            if (_Opcion_Entero("nFormatoresumeninf", 0) == 1)
            {
                poRawData = poRawData.__Totalizar(loColumnasTotalizar, 2, "Total tickets", _Operacion_Calculo.Count, "letra <> ''");
            }

            return poRawData;
        }
        /// <summary>
        /// Each read rebuilds _dicDefEntidades; numero is defined with a relation to letra, so a
        /// document number is resolved together with its series.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("letra", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("numero", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });

                return new List<string>
                {
		                "fecha",
		                "letra",
		                "numero",
                        "divisa",
		                "importe",
                        "divisa_importe"
                    };
            }
        }


        /// <summary>
        /// Any dictionary passed in is ignored and replaced, so only the series and document
        /// captions are set here.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
            {
                {"letra", "Serie"},
                {"numero", "Documento"},
            };

            base._SetColumnCaptions(tldTranslate);
        }
        /// <summary>
        /// Expects toControlsFiltros to hold both the date-range and the delivery-note range
        /// controls under these keys; the casts and the indexer fail otherwise.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null,
            Dictionary<string, object> toControlsOpciones = null)
        {
            txtFechaDesdeHasta loxtFecha = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // Both ends of the date range default to today, in the application's custom date
            // format.
            loxtFecha._Desde = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));
            loxtFecha._Hasta = Convert.ToString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate));

            txtNumeroALBDesdeHasta loxtAlbTicket = (txtNumeroALBDesdeHasta)toControlsFiltros["txtNumeroALBDesdeHasta"];
            // The series sub-filter is switched off on both ends, and each end is reconfigured so
            // the change takes effect.
            loxtAlbTicket._oFiltroDesde.FiltroSerie = false;
            loxtAlbTicket._oFiltroDesde._ConfigurarControles();
            loxtAlbTicket._oFiltroHasta.FiltroSerie = false;
            loxtAlbTicket._oFiltroHasta._ConfigurarControles();
            loxtAlbTicket._TituloFiltro = "Números";
        }

        public override string _ReportFile
        {
            get
            {
                // Option 2 has no report file and yields an empty string.
                switch (_Opcion_Entero("nFormatoresumeninf", 0)) 
                {
                    case 0: // "Informe"
                        return "rollo_tickets.informe.report";
                    case 1: // "Generar tickets"
                        return "rollo_tickets.ticket.report";
                    default:
                        return "";
                }
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The key "Ticket" must match the key tested in _Navigate.
                return new Dictionary<string, string>
                {
                    { "Ticket", "&Ver documento" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
        {
            // Rows without a number, such as total rows, or a missing company stop navigation.
            if (trRowList == null)
            {
                return;
            }

            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            

            if (tcKeyNavigate == "Ticket")
            {
                string numero = Convert.ToString(trRowList["numero"]);
                string letra = Convert.ToString(trRowList["letra"]);

                if (string.IsNullOrWhiteSpace(empresa) || string.IsNullOrWhiteSpace(numero))
                {
                    return;
                }

                // Opens the ticket screen with company, number and series in that order.
                _Navegar(Pantalla.Ticket, new List<string> { empresa, numero, letra }, null);
                return;
            }
        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        /// Loads every ticket row from GESTION and prints it as a priced document. It sets
        /// _Error_Message when nothing was printed, although _Process still continues to the base
        /// call.
        /// </summary>
        private void _ImpresionTicketsIndividuales(DataTable tdtDataTableListado)
        {
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // Si hay resultados imprimimos
            bool lbResultadosImprimidos = false;
            if (tdtDataTableListado != null && tdtDataTableListado.Rows.Count > 0)
            {

                foreach (DataRow ldaRowCab in tdtDataTableListado.Rows)
                {
                    // Si el documento coincide con los filtros
                    if (!string.IsNullOrWhiteSpace(ldaRowCab["numero"].ToString()) && ldaRowCab["numero"].ToString() != "TOTAL IMPORTE")
                    {
                        brinoria.docventatpv.obveVanTPV loDocVentaTPV = new brinoria.docventatpv.obveVanTPV();

                        loDocVentaTPV._Load(lcEmpresa, ldaRowCab["numero"].ToString(), ldaRowCab["letra"].ToString(), "GESTION");
                        // Printing is valued, so amounts appear on each printed ticket.
                        loDocVentaTPV._DocPrint._Valorado = true;
                        loDocVentaTPV._Print();
                        lbResultadosImprimidos = true;
                    }
                }
            }

            if (!lbResultadosImprimidos)
            {
                _Error_Message = "No existen resultados para los filtros especificados";
            }
        }

        #region Utilidad para normalizar el número de ticket con el sufijo "T"
        /// <summary>
        /// Makes a ticket-number filter end in an uppercase "T", for example "125t" becomes "125T"
        /// and "125T" stays unchanged. A filter that is absent, null or empty is left as it is.
        /// </summary>
        private void _FormatearNumeroTicket(string lcFiltro)
        {
            object valor;
            _Filtros.TryGetValue(lcFiltro, out valor);
            if (valor != null)
            {
                string lcValor = Convert.ToString(valor);
                if (!string.IsNullOrEmpty(lcValor))
                {
                    int iLonValor = lcValor.Length;
                    if (lcValor.Substring(iLonValor - 1) == "t")
                        _Filtros[lcFiltro] = lcValor.Substring(0, iLonValor - 1) + "T";
                    else if (lcValor.Substring(iLonValor - 1) != "T")
                        _Filtros[lcFiltro] = lcValor.Substring(1) + "T";
                }
            }
        }
        #endregion
        
        #endregion
    }
}
