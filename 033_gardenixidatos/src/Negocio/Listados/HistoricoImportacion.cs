/*
 * Defines the import-history listing. It lists past imports from IDATOS.HISTORIC_C, joined to the
 * guide definitions in PLINTER_C, filtered by date, guide code and result type. _DataTable drives
 * each refresh in a fixed order. The filter and option readers first fill instance fields,
 * ConsultaBase then builds the SQL from those fields, and PintarResult finally replaces the
 * numeric result, type and mode codes with enum descriptions. Row buttons open the imported file
 * from the guide's server folder or show the stored incidence text. Export runs a pre-export
 * check, then uses the base XLSX export or its own CSV exporter.
 */
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using Ionic.Zip;
using gardenix.idatos.Negocio.Clases;
using System.Diagnostics;

namespace gardenix.idatos.Negocio.Listados
{
    public class HistoricoImportacion : brinoria.listados.Clases.Listados
    {
        #region propiedades
        /// <summary>
        /// Set by ObtenerOpciones and read by ConsultaBase. They hold the last values read, so
        /// ConsultaBase must run after ObtenerOpciones on each refresh.
        /// </summary>
        Boolean lCorrecto = false;
        Boolean lIncidencia = false;
        Boolean lError = false;

        /// <summary>
        /// SQL fragments appended after the option clause. ObtenerFiltros rebuilds them from
        /// scratch each time, so filters do not pile up across refreshes.
        /// </summary>
        String _cFiltros = "";
        private string _cMensajeExportar = "";
        #endregion

        #region Constructor
        public HistoricoImportacion()
        {

        }
        #endregion

        #region Funciones y métodos
        /// <summary>
        /// Ticks all three result checkboxes so a new listing shows every outcome.
        /// toControlsOpciones must be non-null despite its default, because ContainsKey is called
        /// on it directly.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chCorrecto"))
            {
                ((brinoria.objetos.ewcheckbox)toControlsOpciones["chCorrecto"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chIncidencia"))
            {
                ((brinoria.objetos.ewcheckbox)toControlsOpciones["chIncidencia"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chError"))
            {
                ((brinoria.objetos.ewcheckbox)toControlsOpciones["chError"]).Checked = true;
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// The keys are the tcKeyNavigate values that _Navigate switches on, and the values are the
        /// button captions. The getter always returns a new dictionary, so a value given to the
        /// setter is passed to the base but never returned by this getter.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    {"Fichero", "Ver fichero" },
                     {"Incidencias", "Ver incidencias" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // With no selected row, neither button does anything.
            if (trRow == null) { return; }

            switch (tcKeyNavigate)
            {
                case "Fichero":
                    string cGuia = Convert.ToString(trRow["guia"]);
                    string cFichero = Convert.ToString(trRow["fichero"]);

                    string cIniServidor = EW_GLOBAL._GetVariable("wc_iniservidor").ToString();
                    String cGrupo = GrupoEmpresa._CodigoGrupoActual().ToString().Trim();
                    // For example, server root S, group 01 and guide G1 give
                    // S\Modulos\idatos\guias\01\G1\Importacion.
                    string cRutaGuia = Path.Combine(cIniServidor, "Modulos", "idatos", "guias", cGrupo, cGuia, "Importacion");

                    // An empty fichero value does nothing without a message. A named but missing
                    // file reports the folder that was searched.
                    if (!string.IsNullOrWhiteSpace(cFichero))
                    {
                        if (!File.Exists(Path.Combine(cRutaGuia, cFichero))) {
                            MessageBox.Show("El fichero " + cFichero + " del histórico seleccionado no existe en la ruta " + cRutaGuia);
                            return;
                        } 
                        else
                        {
                            // UseShellExecute opens the file with the program the system
                            // associates with it, and the bare file name is looked up in
                            // WorkingDirectory.
                            ProcessStartInfo currentProcess = new ProcessStartInfo();
                            currentProcess.FileName = cFichero;
                            currentProcess.UseShellExecute = true;
                            currentProcess.WorkingDirectory = cRutaGuia;

                            try
                            {
                                Process.Start(currentProcess);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Se ha producido un error intentando abrir el archivo " + cFichero + "." + Environment.NewLine + ex.Message);
                            }
                        }
                    }
                    break;
                case "Incidencias":
                    // Shows the row's incidencia text in a read-only modal window. That column is
                    // selected by ConsultaBase but is not in _ReportColumns, so this is the only
                    // place it appears.
                    brinoria.formul.frmInformacion poFormulario = new brinoria.formul.frmInformacion();
                    poFormulario.Text = "Incidencias";
                    poFormulario.Informacion = Convert.ToString(trRow["incidencia"]);
                    poFormulario._ReadOnly = true;
                    poFormulario._ShowDialog();
                    break;
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "historicoImportacion.report";
            }
        }

        public override string _NombreFicheroExportar
        {
            get
            {
                return "Resultados de importación de datos";
            }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> columns = new List<string>();

                // Reading this property also sets _dicDefEntidades, which ties the guia column to
                // the CODIGO field of IDATOS.PLINTER_C.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>()
                    {
                        {"guia", new brinoria.listados.Clases.DefEntidad {_DB = "IDATOS", _Tabla = "PLINTER_C", _Campo="CODIGO", _Relacion = "", _Empresa=false}}
                    };

                // Only these 11 columns are listed. The raw resultado, tipo, modo and incidencia
                // columns from the query stay out of the report.
                columns.Add("nom_resultado");
                columns.Add("usuario");
                columns.Add("fecha");
                columns.Add("guia");
                columns.Add("nombre");
                columns.Add("nom_tipo");
                columns.Add("nom_modo");
                columns.Add("fichero");
                columns.Add("numfilas");
                columns.Add("registrimp");
                columns.Add("registract");

                return columns;
            }

        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary the caller passes is replaced. nombre has no entry here, so this
            // method gives it no caption.
            tldTranslate = new Dictionary<string, string>()
            {
                {"nom_resultado", "@Resultado"},
                {"usuario", "@Usuario"},
                {"fecha", "@Fecha y hora"},
                {"guia", "@Guía"},
                {"nom_tipo", "@Tipo"},
                {"nom_modo", "@Modo de importación"},
                {"fichero", "@Fichero"},
                {"numfilas", "@Nº filas fichero"},
                {"registrimp", "@Nº registros importados"},
                {"registract", "@Nº registros actualizados"}
            };
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            Dictionary<string, int> asSizes = new Dictionary<string, int>();

            // Only fecha gets a width here, 140.
            asSizes.Add("fecha", 140);

            base._SetColumnWidth(asSizes);
        }

        public override void _SetColumnMasks()
        {
            // Before the first query there is no result table, so there is nothing to mask.
            if (base._Resultados == null)
            {
                return;
            }

            foreach (DataColumn col in base._Resultados.Columns)
            {
                switch (col.ColumnName.ToString().Trim())
                {
                    case "fecha":
                        // The column must not already have a Mascara entry, because Add on
                        // ExtendedProperties throws ArgumentException for a duplicate key.
                        col.ExtendedProperties.Add("Mascara", "dd/MM/yyyy HH:mm:ss");
                        break;
                }
            }

            base._SetColumnMasks();
        }

        /// <summary>
        /// Every combination is accepted, including all three result options off. That case returns
        /// no rows because of the 1 = 2 seed in ConsultaBase.
        /// </summary>
        public override Boolean _Valid()
        {
            return true;
        }

        /// <summary>
        /// The order matters. The two Obtener calls fill the fields that ConsultaBase reads, and
        /// PintarResult fills the empty nom_* columns that the query creates.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable poDataTable = new DataTable();

            //Definir condiciones Where Filtros
            ObtenerFiltros();

            //Definir condiciones Where Opciones
            ObtenerOpciones();

            //Definir consulta base
            DB.SQLExec(ConsultaBase(), ref poDataTable);

            //Pintar el resultado con mensajes y enumerados en vez de codigos
            PintarResult(ref poDataTable);

            return poDataTable;
        }

        public override bool _ExportarXLSX(ref string tcNombreFichero)
        {
            ValidacionesAntesExportar();
            return base._ExportarXLSX(ref tcNombreFichero);
        }


        /// <summary>
        /// CSV export builds its own ExportadorCSV over _Resultados, using the definitions from
        /// CrearDefinicionesExportacion, instead of calling the base implementation.
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            ValidacionesAntesExportar();
            List<DefinicionCampoExportable> camposBase = CrearDefinicionesExportacion();
            return new ExportadorCSV(_Resultados, camposBase, tcNombreFichero).Exportar();
        }
        #endregion

        #region Auxiliares
        /// <summary>
        /// Elimina los caracteres especiales de la cadena pasada como argumento
        /// </summary>
        /// <param name="tcTexto">cadena a limpiar</param>
        /// <returns></returns>
        private string RemoveSpecialCharacters(string tcTexto)
        {
            // Keeps ASCII letters, digits, ñ, Ñ, ç, Ç and the other listed symbols, and removes
            // everything else, including accented vowels. For example, "Guía 1/2" becomes "Gua
            // 12".
            return Regex.Replace(tcTexto, "[^a-z\\u00F1çA-Z\\u00D1Ç0-9-_. ]+", "", RegexOptions.None); //From: English + Spanish
        }

        private void ObtenerFiltros()
        {

            _cFiltros = "";
            // The date filter compares CAST(l.fecha AS date), so the time of day plays no part.
            // The guide filter applies to the codigo column of the history alias l.
            _cFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "CAST(l.fecha AS date)");
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "l", "codigo");

        }
        private void ObtenerOpciones()
        {
            // The option keys lCorrecto, lIncidencia and lError differ from the checkbox names
            // chCorrecto, chIncidencia and chError used in _SetDefaultValues.
            lCorrecto = _Opcion_Logico("lCorrecto",false);
            lIncidencia = _Opcion_Logico("lIncidencia", false);
            lError = _Opcion_Logico("lError", false);
        }
        /// <summary>
        /// Devuelve la consulta compuesta tomando en cuenta los filtros seleccionados por el usuario
        /// </summary>
        /// <returns></returns>
        private string ConsultaBase()
        {
            // Starts with the always-false 1 = 2 so that each ticked option can be added as an OR,
            // and with nothing ticked no row passes. For example, Correcto and Error ticked give (
            // 1 = 2 OR l.resultado = 0 OR l.resultado = 2 ).
            string cWhereOpciones = " WHERE ( 1 = 2 ";
            if (lCorrecto) //si es correcto que rellene con las correctas
            {
                cWhereOpciones += " OR l.resultado = 0 ";
            }
            if (lIncidencia) //si es incidencia que rellene con las incidencias
            {
                cWhereOpciones += " OR l.resultado = 1 ";
            }
            if (lError) //si es error que rellene con los resultados
            {
                cWhereOpciones += " OR l.resultado = 2 ";
            }
            cWhereOpciones += " ) ";

            // The three empty nom_* columns are placeholders that PintarResult fills in. The INNER
            // JOIN drops any history row whose guide code has no PLINTER_C row.
            string cConsultaBase = "SELECT l.resultado, l.usuario, l.fecha, l.codigo as guia, p.nombre, p.tipo, l.modo, l.fichero, l.numfilas, l.registrimp, l.registract, l.incidencia, " +
                                   " '' as nom_tipo, '' as nom_modo, '' as nom_resultado " +
                                   "FROM " + DB.SQLDatabase("IDATOS", "HISTORIC_C") + " l " +
                                   "INNER JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_C") + " p on l.codigo = p.codigo " +
                                   cWhereOpciones + _cFiltros +
                                   " ORDER BY l.fecha ";

            return cConsultaBase;
        }
        /// <summary>
        /// Sustituye los códigos de resultado, tipo y modo por sus descripciones
        /// </summary>
        private void PintarResult(ref DataTable ldtResult)
        {

            foreach (DataRow row in ldtResult.Rows)
            {
                // A NULL code becomes an empty string, and Convert.ToInt32 then throws
                // FormatException. The tipo and modo columns behave the same way.
                row["nom_resultado"] = FUNCTIONS._GetEnumDescription((ResultadoImportacion)Convert.ToInt32(row["resultado"].ToString()));
                row["nom_tipo"] = FUNCTIONS._GetEnumDescription((TipoPlantilla)Convert.ToInt32(row["tipo"].ToString()));
                row["nom_modo"] = FUNCTIONS._GetEnumDescription((ModoPlantilla)Convert.ToInt32(row["modo"].ToString()));
            }
        }

        private bool ValidacionesAntesExportar()
        {
            _cMensajeExportar = "";
            if (!string.IsNullOrWhiteSpace(_cMensajeExportar))
            {
                FUNCTIONS._MessageBox(_cMensajeExportar, _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return true;
        }
        #endregion
    }
}
