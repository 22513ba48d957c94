/*
 * Listing of export runs recorded by the add-on. It reads the REG_PROCESO records of JSON exports
 * joined to the company table, turns each run's numeric state plus its sent and error flags into a
 * readable status text, and colors rows whose error flag is set. Four navigation buttons act on
 * the selected row: they show the stored configuration or log text in a read-only dialog, open the
 * export folder in Explorer, or list the accounting entries linked to the run. The export folder
 * path is taken from a new ExportacionPortalcli and cached.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;

namespace gardenix.portalcli.Negocio.Listados
{
    public class ListadoRegistroExpPortalcli : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Cache for _RutaExportacion; it stays empty until the first read.
        /// </summary>
        private string _cRutaExportacion = string.Empty;

        private string _RutaExportacion
        {
            get
            {
                // On first access the path comes from a fresh ExportacionPortalcli; if that gives
                // a blank path, the next access asks again.
                if (string.IsNullOrWhiteSpace(_cRutaExportacion))
                {
                    ExportacionPortalcli aoExport = new ExportacionPortalcli();
                    _cRutaExportacion = aoExport._RutaExportacion;
                }
                return _cRutaExportacion;
            }
        }

        public ListadoRegistroExpPortalcli() { }

        public override string _ReportFile
        {
            get
            {
                return "registroexpportalcli.report";
            }
        }
       
        public override List<string> _ReportColumns
        {
            get
            {
                // Builds a new column list on each read and, as a side effect, resets
                // _dicDefEntidades to one entity, cliente, resolved against CODIGO of the CLIENTES
                // table in GESTION with _Empresa false.
                List<string> vlCols = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    {
                        "cliente", new DefEntidad
                        {
                            _DB = "GESTION",
                            _Tabla = "CLIENTES",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        }
                    }
                };

                // The error column is listed so it is in the data, but _SetVisibilityColumns hides
                // it and AnalisisResultados uses it to color rows.
                List<String> cols = new List<string>
                {
                    "fecha",
                    "ejercicio",
                    "usuario",
                    "empresa",
                    "fichero",
                    "enviado",
                    "estado",
                    "error"
                };

                vlCols.AddRange(cols);
                return vlCols;
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get { 
                // The keys here must match the case labels in _Navigate; a key without a case does
                // nothing.
                return new Dictionary<string, string> 
                {
                    { "ConfigExp" , "Configuración exportación" },
                    { "DetalleExp", "Detalle de exportación" },
                    { "FicheroExp", "Ver fichero exportación" },
                    { "AsientosExp", "Ver asientos exportados" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing to act on without a selected row.
            if (trRow == null)
                return;

            string lcMensaje = string.Empty;
            switch (tcKeyNavigate)
            {
                case "ConfigExp":
                    // Convert.ToString turns a DBNull into an empty string, so a run without
                    // stored text opens an empty dialog.
                    lcMensaje = Convert.ToString(trRow["configura"]);
                    MostrarTexto("Configuración exportación", lcMensaje); 
                    break;                    
                case "DetalleExp":
                    lcMensaje = Convert.ToString(trRow["log"]);
                    MostrarTexto("Detalle de exportación", lcMensaje);
                    break;
                case "FicheroExp":
                    // This button ignores the row and opens the single export folder.
                    MostrarCarpetaExp();
                    break;
                case "AsientosExp":
                    // The run id is trimmed so padding does not end up inside the quoted SQL
                    // value.
                    lcMensaje = Convert.ToString(trRow["id_pro"]).Trim();
                    MostrarAsientos(lcMensaje);
                    break;
                default:
                    break;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The error column gets no caption here; it is hidden from view.
            Dictionary<string, string> dicTranslate = new Dictionary<string, string>
            {
                { "fecha", "Fecha" },
                { "ejercicio", "Ejercicio" },
                { "usuario", "Usuario" },
                { "empresa", "Empresa" },
                { "fichero", "Nombre del fichero" },
                { "enviado", "Enviado al Portal del Cliente" },
                { "estado", "Estado del proceso de exportación" }
            };
            
            base._SetColumnCaptions(dicTranslate);
        }
        
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Only these three columns get a width from this override.
            Dictionary<string, int> dicTranslate = new Dictionary<string, int>();
            dicTranslate.Add("empresa", 40);
            dicTranslate.Add("fichero", 50);
            dicTranslate.Add("estado", 300);
            
            base._SetColumnWidth(dicTranslate);
        }

        public override DataTable _DataTable()
        {
            string lcSql = string.Empty;

            DataTable ldtDatatable = new DataTable();

            // estado is selected as 50 blanks to reserve a column that AsignarEstado fills, while
            // the numeric state comes through as codestado. empresa becomes code, dash and name,
            // and the bare code stays in codigo_empresa. Rows are limited to the consolidated
            // companies, to export runs in JSON format, and to the date range filter.
            lcSql = $@"
                       SELECT id_pro, fecha, ejercicio, usuario, empresa as codigo_empresa, empresa + ' - ' + emp.nombre as empresa , 
                       fichero, enviado, error, estado as codestado, space(50) as estado, log, configura 
                       FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "REG_PROCESO")} as reg 
                       INNER JOIN {DB.SQLDatabase("GESTION", "EMPRESA")} as emp on reg.empresa = emp.codigo
                       WHERE {EW_GLOBAL._Consolida("empresa", false)} and reg.tipo = {(int)PORTALCLI._Tipo.Exportacion} and reg.formato = {(int)PORTALCLI._Formato.Json} 
                       {_Filtro_Fecha(_Filtros, "Rango", "reg", "fecha")}";

            // Wraps reg.fecha in a cast to DATE so the range filter compares whole days; a run
            // logged late on the range's last day still falls inside. The literal SQL above names
            // reg.fecha nowhere else, so only the filter text changes.
            lcSql = lcSql.Replace("reg.fecha", "CAST(reg.fecha AS DATE)");

            // With no exercises selected, no exercise condition is added; with exercises 1 and 2
            // the query gains AND EJERCICIO IN (1,2).
            if (_Ejercicios.Count() > 0)
                lcSql += string.Format($@"AND EJERCICIO IN ({string.Join(",", _Ejercicios)}) ");

            DB.SQLExec(lcSql, ref ldtDatatable, 0, false);

            // Status text is filled row by row, only when the query returned rows.
            if (ldtDatatable != null && ldtDatatable.Rows.Count > 0)
            {
                ldtDatatable.AsEnumerable().ToList().ForEach(x => { AsignarEstado(x); });
            }

            return ldtDatatable;
        }

        /// <summary>
        /// Maps codestado to a status text that is set only when the sent and error flags fit that
        /// state; otherwise estado is left blank. Example: ProcesoSftp with enviado and error both
        /// true gives the send-error text, while the same state with error false gives an empty
        /// status. State codes that are not listed also give a blank. A DBNull in enviado, error or
        /// codestado makes these Convert calls throw.
        /// </summary>
        private void AsignarEstado(DataRow dtRow)
        {
            bool lbEnviado = Convert.ToBoolean(dtRow["enviado"]);
            bool lbError = Convert.ToBoolean(dtRow["error"]);
            int lnEstado = Convert.ToInt32(dtRow["codestado"]);
            string lcTextoEstado = string.Empty;

            switch (lnEstado)
            {
                case (int)PORTALCLI._Estado.ErrorFichero:
                    // A file-creation error is reported whether or not the run is marked as sent.
                    lcTextoEstado = lbError ? "Error creando fichero de exportación. Exportación no realizada." : "";
                    break;

                case (int)PORTALCLI._Estado.ErrorPingSftp:
                case (int)PORTALCLI._Estado.ConectandoSftp:
                case (int)PORTALCLI._Estado.ProcesoSftp:
                    lcTextoEstado = (lbEnviado && lbError) ? "Error al enviar el fichero al portal del cliente. Exportación no realizada." : "";
                    break;

                case (int)PORTALCLI._Estado.FinProcesoSftp:
                case (int)PORTALCLI._Estado.Procesado:
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero subido al portal del cliente." : "";
                    break;

                case (int)PORTALCLI._Estado.ErrorDescarga:
                    lcTextoEstado = (lbEnviado && lbError) ? "El despacho ha tenido problemas al descargar el fichero. Proceso finalizado." : "";
                    break;

                case (int)PORTALCLI._Estado.Descargado:
                case (int)PORTALCLI._Estado.Cargando:
                    // Descargado and Cargando share the pending-import text.
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero pendiente de importación por el despacho." : "";
                    break;

                case (int)PORTALCLI._Estado.IncorporacionCorrecta:
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero importado correctamente por el despacho. Proceso finalizado." : "";
                    break;

                case (int)PORTALCLI._Estado.IncorporadoInconsistencias:
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero importado con incidencias por el despacho. Proceso finalizado." : "";
                    break;

                case (int)PORTALCLI._Estado.Incorporado:
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero importado por el despacho. Proceso finalizado." : "";
                    break;

                case (int)PORTALCLI._Estado.IncorporadoAntes:
                    lcTextoEstado = (lbEnviado && !lbError) ? "Fichero ya procesado. Proceso finalizado." : "";
                    break;
                default:
                    break;
            }

            // Overwrites the 50-blank placeholder from the query.
            dtRow["estado"] = lcTextoEstado;
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // After the base defaults, this rewrites the option label's text when that control is
            // present; the control is cast to ewlabel.
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("ewlabelElprocesodeex"))
                ((ewlabel)toControlsOpciones["ewlabelElprocesodeex"]).Text = "El proceso de exportación actualizará " + Environment.NewLine +
                                                            "el histórico de exportación" + Environment.NewLine +
                                                            "manteniendo las exportaciones" + Environment.NewLine +
                                                            "realizadas en los últimos 365 días.";
        }

        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // Hides the error column; any list passed in is replaced by this one.
            base._SetVisibilityColumns(new List<string>
            {
                "error"
            });
        }

        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados {
            get {
                // Any row whose error flag is true is drawn with red text on a white background;
                // the getter builds a new rule set on each read.
                return new Dictionary<string, Dictionary<string, object>>
                {
                    { "[error] = true", new Dictionary<string, Object> { 
                                                { "forecolor", Color.FromArgb(205, 56, 75) },
                                                { "backcolor", Color.White } }
                    }
                };
            }
            set
            {
                base.AnalisisResultados = value;
            }
        }

        private void MostrarTexto(string tcTitulo, string tcObserva)
        {
            // The same true value makes the dialog read-only through both its constructor and
            // _ReadOnly; using disposes the dialog once the modal call returns.
            bool lbFin = true;
            using (frmObserv form = new frmObserv(lbFin))
            {
                form._ReadOnly = lbFin;
                form._Titulo = tcTitulo;
                form._Text = tcObserva;
                form._ShowDialog();
            }
        }

        private void MostrarCarpetaExp()
        {
            // When the folder does not exist, nothing happens and no message is shown.
            if (System.IO.Directory.Exists(_RutaExportacion))
            {
                Process.Start(@"explorer.exe", _RutaExportacion);
            }
        }

        private void MostrarAsientos(string tcIdpro)
        {
            DataTable ldtTabla = new DataTable();
            // Lists the accounting entries linked to a run through ASI_PROCESO. The subquery picks
            // each entry's lowest line per company and number, so each entry appears once with
            // that line's concept, date and reference, ordered by entry number. The run id goes in
            // through DB.SQLString.
            string lcSqlAsientos = $@"
                            select a.numero as asiento, a.definicion as concepto, a.fecha as fecha, a.referencia as referencia
                            FROM {DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_PROCESO")} as asiproc
                            inner join {DB.SQLDatabase("", "ASIENTOS")} as a on asiproc.asi = a.guid
                            inner join
	                            (select  empresa, numero, min(linea) as linea from {DB.SQLDatabase("", "ASIENTOS")} group by empresa, numero) as a2
	                            on a.empresa = a2.empresa and a.numero = a2.numero and a.linea = a2.linea
                            where {EW_GLOBAL._Consolida("a.empresa")} and 
                                   asiproc.id_pro =  {DB.SQLString(tcIdpro)}
                            order by 1";

            // Executed with the listing's selected exercises.
            DB.SQLExecEjer(lcSqlAsientos, ref ldtTabla, _Ejercicios);

            List<gardenix.portalcli.Negocio.Clases.AsientoModificado> ltsAsientosMostrar = new List<gardenix.portalcli.Negocio.Clases.AsientoModificado>();
            // A null result gives an empty list, and the dialog still opens.
            if (ldtTabla != null)
            {
                foreach (DataRow dr in ldtTabla.Rows)
                {
                    ltsAsientosMostrar.Add(new gardenix.portalcli.Negocio.Clases.AsientoModificado(dr));
                }
            }

            // The dialog is titled for exported entries and is disposed after it closes.
            using (var form = new gardenix.portalcli.Visual.Forms.FormAsientosModificados(ltsAsientosMostrar, "Asientos exportados"))
            {
                form._ShowDialog();
            }
        }
    }
}
