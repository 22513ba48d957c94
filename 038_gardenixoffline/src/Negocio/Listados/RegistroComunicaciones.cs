/*
 * Lists entries from the offline communication log (LOG_COMOFF), joined with configuration, branch
 * and data-type tables, as a report that can be exported and drilled into. `_DataTable` drives it
 * in a fixed order: `ObtenerFiltros` builds the SQL condition in `_cFiltros`, `ObtenerOpciones`
 * reads the type and result options into the enum fields, `ConsultaBase` combines both into the
 * query, and `PintarResult` fills the display columns. When `IdLog` is set, the query returns only
 * that log id and ignores filters and options. The "Detalle" navigation opens a dialog for the
 * selected row, and exports go through the base XLSX exporter or a CSV exporter.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using gardenix.offline.Visual.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.formul;

namespace gardenix.offline.Negocio.Listados
{
	public class RegistroComunicaciones : brinoria.listados.Clases.Listados
	{
        private readonly string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        private string _cFiltros = "";
        private enum TipoComunicacion
        {
            [System.ComponentModel.Description("")]
            Todos = 0,
            [System.ComponentModel.Description("Carga inicial")]
            Cargainicial,
            [System.ComponentModel.Description("Envio de datos")]
            Envio,
            [System.ComponentModel.Description("Recepción de datos")]
            Recepcion,
        }
        /// <summary>
        /// Result codes stored in `l.resultado`, handled the same way as `TipoComunicacion`: 0 adds
        /// no condition, and 1 to 3 are matched literally.
        /// </summary>
        private enum ResultadoComunicacion
        {
            [System.ComponentModel.Description("")]
            Todos = 0,
            [System.ComponentModel.Description("Correcto")]
            Correcto,
            [System.ComponentModel.Description("Con avisos")]
            Conavisos,
            [System.ComponentModel.Description("Error")]
            Error,
        }
        /// <summary>
        /// When non-empty, `ConsultaBase` restricts the query to this log id and skips every other
        /// filter and option.
        /// </summary>
        public string IdLog { get; set; } = "";
        private TipoComunicacion eTipoComunicacion;
        private ResultadoComunicacion eResultadoComunicacion;
        private string _cMensajeExportar = "";
        public RegistroComunicaciones() { }
        public RegistroComunicaciones(string toParam)
        {
            IdLog = toParam;
        }
		public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
		{
			// Hides the list button on the date range filter before the base class applies its
			// defaults.
			if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
			{
				((txtFiltroBase)toControlsFiltros["txtFechaDesdeHasta"])._MostrarBotonLista = false;
			}

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
		}
        public override Dictionary<string, string> _NavigateButtons
        {
            // Each read returns a new one-entry map, so "Detalle" is the only key `_Navigate`
            // handles.
            get => new Dictionary<string, string>() { { "Detalle", "Detalle de comunicación" } };
            set => base._NavigateButtons = value;
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // `tipodato` is required to open the dialog; rows with a blank data type do nothing.
            if (trRow == null) return;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            switch (tcKeyNavigate)
            {
                case "Detalle":
                    string lctipodato = Convert.ToString(trRow["tipodato"]).TrimEnd();
                    string lcNomTipodato = Convert.ToString(trRow["nom_tipodato"]).TrimEnd();
                    string lcDetalle = Convert.ToString(trRow["detalle"]).TrimEnd();
                    if (!string.IsNullOrWhiteSpace(lctipodato))
                    {
                        new frmDetalleComunicacion(lctipodato, lcNomTipodato, lcDetalle)._ShowDialog();
                    }
                    break;
                default:
                    break;
            }
        }
        public override string _ReportFile { get => "registrocomunica.report"; }

        public override string _NombreFicheroExportar => "Registro de comunicaciones";

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lcReport = new List<string>();
                // Reading this property also resets `_dicDefEntidades`, mapping the `codigo` key
                // to `LOG_COMOFF.CODIGO` with the company flag set.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "codigo", new DefEntidad { _DB = "OFFLINE", _Tabla = "LOG_COMOFF", _Campo = "CODIGO", _Relacion = "", _Empresa = true } },
                };
                // These seven columns are the visible ones; the helper columns returned by the
                // query (`cod_mult`, `tipocom`, `detalle` and so on) are not listed.
                lcReport.Add("fecha");
                lcReport.Add("multconf");
                lcReport.Add("nom_tipocom");
                lcReport.Add("usuario");
                lcReport.Add("sucursal");
                lcReport.Add("nom_tipodato");
                lcReport.Add("nom_resultado");
                return lcReport;
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The incoming argument is replaced, so captions are always this fixed map.
            tldTranslate = new Dictionary<string, string>
            {
                { "fecha", "@Fecha" },
                { "multconf", "@Configuración" },
                { "nom_tipocom", "@Tipo de comunicación" },
                { "usuario", "@Usuario" },
                { "sucursal", "@Sucursal" },
                { "nom_tipodato", "@Tipo de dato" },
                { "nom_resultado", "@Resultado" },
            };
            base._SetColumnCaptions(tldTranslate);
        }

		public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
		{
			// Only these two columns get explicit widths; the rest are left to the base class.
			Dictionary<string, int> ldTranslate = new Dictionary<string, int>();
            ldTranslate.Add("multconf", 400);
            ldTranslate.Add("nom_resultado", 300);
            base._SetColumnWidth(ldTranslate);
		}
        public override bool _Valid()
        {
            return true;
        }
        public override DataTable _DataTable()
        {
            DataTable ldtResult = new DataTable();
            // Filters and options must be read before `ConsultaBase`, because the query is built
            // from `_cFiltros` and the two enum fields.
            ObtenerFiltros();
            ObtenerOpciones();
            DB.SQLExec(ConsultaBase(), ref ldtResult);
            // Runs after the query because the description columns come back from SQL as empty
            // placeholders.
            PintarResult(ref ldtResult);
            return ldtResult;
        }
        public override bool _ExportarXLSX(ref string tcNombreFichero)
        {
            ValidacionesAntesExportar();
            return base._ExportarXLSX(ref tcNombreFichero);
        }
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            ValidacionesAntesExportar();
            List<DefinicionCampoExportable> lcList = CrearDefinicionesExportacion();
            // Writes the already loaded `_Resultados` rows using the field definitions built
            // below.
            return new ExportadorCSV(_Resultados, lcList, tcNombreFichero).Exportar();
        }

        private List<DefinicionCampoExportable> CrearDefinicionesExportacion()
        {
            List<DefinicionCampoExportable> lisDefiniciones = new List<DefinicionCampoExportable>();
            CrearDefinicionesExportacion(ref lisDefiniciones);
            return lisDefiniciones;
        }

        private void CrearDefinicionesExportacion(ref List<DefinicionCampoExportable> lisDefiniciones)
        {
            return;
        }

        private string RemoveSpecialCharacters(string tcTexto)
        {
            // Removes runs of characters outside an allowed set of letters (including ñ, Ñ, ç and
            // Ç), digits and a few punctuation marks and spaces.
            return System.Text.RegularExpressions.Regex.Replace(tcTexto, @"[^a-z\u00F1çA-Z\u00D1Ç0-9-_. ]+", "");
        }
        private void ObtenerFiltros()
        {
            _cFiltros = "";
            // A single-date filter is turned into a range whose start and end are the same date.
            if (_Filtros.ContainsKey("FechaUnico"))
            {
                _Filtros.Add("FechaDesde", _Filtros["FechaUnico"]);
                _Filtros.Add("FechaHasta", _Filtros["FechaUnico"]);
                _Filtros.Remove("FechaUnico");
            }
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                // Appending the end-of-day time makes the upper bound include every entry on the
                // last day, not just those at midnight.
                _Filtros["FechaHasta"] = _Filtros["FechaHasta"]?.ToString() + " 23:59:59";
            }

            // The date condition starts the string, and each later string filter is wrapped in
            // parentheses and joined with " and " only if something precedes it.
            _cFiltros = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "l", "fecha", _Operador_Condicional.And);
            var lcFiltrodescr = _Filtro_String(_Filtros, "multconf", "l", "multconf", _Operador_Condicional.And, false);
            var lcFiltrosucur = _Filtro_String(_Filtros, "sucursal", "l", "sucursal", _Operador_Condicional.And, false);
            var lcFiltroTipodat = _Filtro_String(_Filtros, "tipodato", "l", "tipodato", _Operador_Condicional.And, false);

            if (!string.IsNullOrWhiteSpace(lcFiltrodescr))
            {
                _cFiltros += ((!string.IsNullOrWhiteSpace(_cFiltros)) ? " and " : "") + " ( " + lcFiltrodescr + " ) ";
            }
            if (!string.IsNullOrWhiteSpace(lcFiltrosucur))
            {
                _cFiltros += ((!string.IsNullOrWhiteSpace(_cFiltros)) ? " and " : "") + " ( " + lcFiltrosucur + " ) ";
            }
            if (!string.IsNullOrWhiteSpace(lcFiltroTipodat))
            {
                _cFiltros += ((!string.IsNullOrWhiteSpace(_cFiltros)) ? " and " : "") + " ( " + lcFiltroTipodat + " ) ";
            }
        }
        private void ObtenerOpciones()
        {
            // Option integers are cast directly to the enums. For example, option value 2 becomes
            // `Envio` and later produces `l.tipocom = 2`.
            eTipoComunicacion = (TipoComunicacion)(_Opcion_Entero("nTodosCargainicial"));
            eResultadoComunicacion = (ResultadoComunicacion)(_Opcion_Entero("nTodosCorrectoCona"));
        }
        private String ConsultaBase()
        {
            string cWWhere = string.Empty;
            if (!string.IsNullOrEmpty(IdLog))
            {
                // The id is quoted via `DB.SQLString` because it is a string, unlike the integer
                // enum values below.
                cWWhere = " WHERE l.idlog = " + DB.SQLString(IdLog);
            }
            else
            {
                if (!string.IsNullOrEmpty(_cFiltros))
                {
                    cWWhere = "WHERE " + _cFiltros;
                }

                // Starts the WHERE clause if the filters left it empty. For example, with no
                // filters, type `Envio` and result `Error`, this yields "WHERE  l.tipocom = 2 AND
                // l.resultado = 3".
                if (eTipoComunicacion != TipoComunicacion.Todos)
                {
                    cWWhere += (!string.IsNullOrEmpty(cWWhere) ? " AND " : "WHERE ") + " l.tipocom = " + ((int)eTipoComunicacion).ToString();
                }
                if (eResultadoComunicacion != ResultadoComunicacion.Todos)
                {
                    cWWhere += (!string.IsNullOrEmpty(cWWhere) ? " AND " : "WHERE ") + " l.resultado = " + ((int)eResultadoComunicacion).ToString();
                }

            }
            // The INNER JOIN drops log rows whose configuration is missing from MULTCONF. The LEFT
            // JOINs with COALESCE keep rows without a branch or data type and return empty strings
            // for them.
            return "SELECT l.fecha, l.multconf, m.codigo as cod_mult, m.nombre as nom_mult, l.tipocom, '' as nom_tipocom, l.usuario, l.sucursal, COALESCE(s.codigo,'') as cod_sucursal, COALESCE(s.nombre,'') as nom_sucursal, l.tipodato, COALESCE(t.tipodato,'') as nom_tipodato, l.resultado, '' as nom_resultado, l.detalle " +
                        "FROM " + DB.SQLDatabase("OFFLINE", "LOG_COMOFF") + " l " +
                        "INNER JOIN " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " m on l.multconf=m.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("OFFLINE", "SUCURSALES") + " s on l.sucursal=s.codigo " +
                        "LEFT JOIN " + DB.SQLDatabase("OFFLINE", "TPDATO_LOG") + " t on l.tipodato=t.codigo " +
                        cWWhere + " ORDER BY l.tipocom, l.idlog, l.tipodato, l.fecha ";
        }
        private void PintarResult(ref DataTable ldtResult)
        {
            foreach (DataRow r in ldtResult.Rows)
            {
                // Replaces the raw codes with "code - name". A row with no branch therefore shows
                // " - ", because both coalesced parts are empty.
                r["multconf"] = r["cod_mult"].ToString() + " - " + r["nom_mult"].ToString();
                r["sucursal"] = r["cod_sucursal"].ToString() + " - " + r["nom_sucursal"].ToString();
                // The stored integer is cast to the enum to look up its Description. For example,
                // `tipocom` 3 gives "Recepción de datos".
                r["nom_tipocom"] = FUNCTIONS._GetEnumDescription((TipoComunicacion)Convert.ToInt32(r["tipocom"].ToString()));
                r["nom_resultado"] = FUNCTIONS._GetEnumDescription((ResultadoComunicacion)Convert.ToInt32(r["resultado"].ToString()));
            }
        }
        private bool ValidacionesAntesExportar()
        {
            // The message is reset on each call, so the information box shows only if something
            // sets the message between these two lines.
            _cMensajeExportar = "";
            if (!string.IsNullOrWhiteSpace(_cMensajeExportar))
            {
                FUNCTIONS._MessageBox(_cMensajeExportar, _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return true;
        }
	}
}
