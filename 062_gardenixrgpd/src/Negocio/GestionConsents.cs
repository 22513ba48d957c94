/*
 * Lists the records of the chosen entity together with their consent row in the RGPD TRATAENT
 * table. The rows are filtered by the stage set in the nSingestionardatos option, and bulk actions
 * are applied to the rows the user ticks. _DataTable builds and runs the query and numbers every
 * row in _ids50 so that grid rows can be mapped back to _ResultadoOriginal. _NavigateButtonsCheck
 * offers the actions valid for the current stage, and _NavigateChecks runs the chosen one, reports
 * any failures and rebuilds the result. In stage 3 the grid is rebuilt when the results form is
 * shown so that three authorization columns become editable checkboxes, and editing any of them
 * ticks the row's CheckSelec in both the grid and _ResultadoOriginal.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.rgpd.Negocio
{
    /// <summary>
    /// Listing whose stage option nSingestionardatos (0 to 4) drives the query filter, the report
    /// columns, the action buttons and the grid editing together, so all four must agree on the
    /// same stage numbers.
    /// </summary>
    public class GestionConsents : RGPDListadoBase
    {
        /// <summary>
        /// Nombre del fichero rpt.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // The report file name is fixed and does not depend on the stage.
                return "gestionconsents.report";
            }
        }

        /// <summary>
        /// Colunmas a mostrar en el informe.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // The three _CheckSelec flags exist in the data only for stage 3, because only
                // that stage adds them to the query. flimcon is selected in every stage but is
                // reported only in stage 3. Every other stage reports only the code, the name and
                // the two status texts.
                if (this._Opcion_Entero("nSingestionardatos", 0) != 3)
                {
                    return new List<string>() { "codigo", "nombre", "estado", "auttrata" };
                }
                else
                {
                    return new List<string>() { "codigo", "nombre", "estado", "auttrata", "flimcon", "publicid_CheckSelec", "cesidat_CheckSelec", "internac_CheckSelec" };
                }
            }
        }

        /// <summary>
        /// Obtiene una columna con el estado de las entidad.
        /// </summary>
        public override DataTable _DataTable()
        {
            // Each stage adds an " And ..." condition to this string, and the string is appended
            // after the WHERE clause of the query.
            string _sqlFiltros = "";
            string SQLEstadoDatos = "";
            string columnaConsetimiento = "";
            string error = "";
            ewtxtcodlabel wuc_tablePerBase = null;

            DataTable dt = new DataTable();
            Clases.EntidadInfo info = Clases.EntidadInfo.ObtenerEntidad(this._Entidad);

            // With no entity info the query is skipped, and the method returns an empty table that
            // holds only the _ids50 column added below.
            if (info != null)
            {
                wuc_tablePerBase = info.InstanciarFiltro();

                //Estado posible a mostrar
                SQLEstadoDatos = DB.SQLIif("tra.fconsent is null", DB.SQLIif("tra.fsolicit is null", "'" + "No enviada" + "'", "'" + "Enviada" + "'"), "'" + "Recibida" + "'");
                // A null fauttrat gives 'No autorizada' and any date gives 'Autorizada'. The
                // estado expression above gives 'Recibida' once fconsent is set, otherwise
                // 'Enviada' if fsolicit is set, and otherwise 'No enviada'.
                string SQLEstadoAutorizacion = DB.SQLIif("tra.fauttrat is NULL ", "'" + "No autorizada" + "'", "'" + "Autorizada" + "'");

                // An unset option reads as 0, so the default listing is stage 0.
                int opcion = this._Opcion_Entero("nSingestionardatos", 0);

                // Each case narrows the listing to one stage, and a value outside 0 to 4 adds no
                // stage filter at all.
                switch (opcion)
                {
                    case 0: //No se han marcado para gestionar datos personales
                        // Entities with no TRATAENT row get a null tratamie from the LEFT JOIN, so
                        // they also fall into this stage.
                        _sqlFiltros += " And (tra.tratamie = 0  OR tra.tratamie is null )";
                        break;

                    case 1: //Marcadas para enviar solicitud (marcadas pero no enviada).
                        _sqlFiltros += " And tra.tratamie = 1 And tra.fsolicit is null ";
                        break;

                    case 2:    //Marcadas para envio recepción (solicitud enviada)
                        _sqlFiltros += " And tra.tratamie = 1 And tra.fsolicit is not null And tra.fconsent is null ";
                        break;

                    case 3:    //Marcadas para envio autorización (recepción marcada pero no autorizada)
                        _sqlFiltros += " And tra.tratamie = 1 And tra.fsolicit is not null And tra.fconsent is not null And tra.fauttrat is null ";
                        // The flags are aliased with the _CheckSelec suffix because
                        // ActivarColumnasCheckSelec, _ReportColumns and _NavigateChecks all look
                        // them up by these exact names.
                        columnaConsetimiento += ", tra.publicid AS publicid_CheckSelec, tra.cesidat AS cesidat_CheckSelec, tra.internac AS internac_CheckSelec";
                        break;

                    case 4://Consentimientos pendientes de recepcionar (flimcon <= hoy)
                        // Today's date is formatted with _CustomFormatDate.
                        // MarcarRecepcionConsentimiento clears a flimcon that is today or earlier,
                        // and that takes the row out of this stage.
                        _sqlFiltros += " And tra.tratamie = 1 And tra.flimcon <= " + DB.SQLString(DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate));
                        break;
                }

                // Adds the code condition built from the entidadvalor filter on ent.CODIGO.
                _sqlFiltros += _Filtro_String(_Filtros, "entidadvalor", "ent", "CODIGO");

                // A row passes when blqenvco is 0, or when it is 1 with a fbloqini start date
                // still later than the server's getdate(). In stage 0 a null blqenvco also passes,
                // which keeps entities without a TRATAENT row. The other stages require tratamie =
                // 1, so they need a row anyway.
                _sqlFiltros += String.Format(opcion == 0 ? " And ({0} OR tra.blqenvco is null)" : "And {0}", "(tra.blqenvco = 0 or (tra.blqenvco = 1 And tra.fbloqini is not null And tra.fbloqini > getdate()))");

                //Crear consulta
                error = string.Format("SELECT ent.codigo, " +
                    "ent.nombre , {4} as 'estado', {7} as auttrata, tra.flimcon {5}, tra.tratamie " +
                    " FROM {0} ent " +
                    "LEFT JOIN {1} tra ON ent.codigo = tra.codigo AND tra.codent = {2} AND tra.empresa = {6} " +
                    "WHERE (tra.codent = {2}  OR tra.codent is null) {3}",
                    DB.SQLDatabase(wuc_tablePerBase._Database, wuc_tablePerBase._Tabla), DB.SQLDatabase("RGPD", "TRATAENT"), DB.SQLString(info._Codigo), _sqlFiltros, SQLEstadoDatos, columnaConsetimiento, DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")), SQLEstadoAutorizacion);

                // The query text in error LEFT JOINs TRATAENT on code, entity code and the current
                // company wc_empresa, so entities without a treatment row still appear with null
                // tra columns. Placeholders {4} and {7} are the two status expressions and {5}
                // holds the stage-3 flag columns. tratamie is selected so that _NavigateChecks can
                // choose between insert and update.
                DB.SQLExec(error, ref dt);

                // Records the database and table the CODIGO column comes from, and this is set
                // only when entity info was found.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>()
                {
                    {
                        "CODIGO", new DefEntidad()
                        {
                            _DB = wuc_tablePerBase._Database,
                            _Tabla = wuc_tablePerBase._Tabla
                        }
                    }
                };
            }

            // Adds the column only if it is absent, so the numbering below works whether or not
            // the query ran.
            if (!dt.Columns.Contains("_ids50"))
            {
                dt.Columns.Add(new DataColumn("_ids50", typeof(int)));
            }

            var _ids50 = 0;
            foreach (DataRow R in dt.Rows)
            {
                // Numbers the rows from 0 in table order, so the third row gets 2. That value
                // equals the row's position, which logrid_CellValueChanged uses to index
                // _ResultadoOriginal.Rows.
                R["_ids50"] = _ids50++;
            }

            return dt;
        }

        /// <summary>
        /// The tldTranslate argument is not used, and the base always receives this fixed map of
        /// captions for the computed and stage-3 columns.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> tempTranslate = new Dictionary<string, string>()
            {
                {"estado", "Estado consentimiento" },
                {"auttrata", "Estado autorización" },
                {"flimcon", "Fecha límite consentimiento" },
                {"publicid_CheckSelec", "Envío publicidad" },
                {"cesidat_CheckSelec", "Cesión de datos" },
                {"internac_CheckSelec", "Transferencia internacional" }
            };

            base._SetColumnCaptions(tempTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // As with captions, the argument is ignored and only these five columns get an
            // explicit width.
            Dictionary<string, int> tempTranslate = new Dictionary<string, int>()
            {
                {"flimcon", 140 },
                {"auttrata", 100 },
                {"publicid_CheckSelec", 100 },
                {"cesidat_CheckSelec", 100 },
                {"internac_CheckSelec", 100 }
            };

            base._SetColumnWidth(tempTranslate);
        }

        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {                
                this._Opcion_Logico("lSinsolicituddecons", true);
                Dictionary<string, string> returnButtons = new Dictionary<string, string>();
                // This call passes no default argument. Stage 4 offers both generating requests
                // and marking receipt, and any other value returns an empty set of buttons.
                switch (this._Opcion_Entero("nSingestionardatos"))
                {
                    case 0:
                        returnButtons.Add("MarcarGestionarDatosPersonales", "Marcar Gestionar datos personales");
                        break;
                    case 1:
                        returnButtons.Add("GenerarSolicitud", "Generar Solicitud de Consentimiento / Recogida de datos");
                        break;
                    case 2:
                        returnButtons.Add("MarcarRecepcionConsentimiento", "Marcar Recepción de consentimiento");
                        break;
                    case 3:
                        returnButtons.Add("MarcarAutorizacion", "Marcar Autorizaciones");
                        break;
                    case 4:
                        returnButtons.Add("GenerarSolicitud", "Generar Solicitud de Consentimiento / Recogida de datos");
                        returnButtons.Add("MarcarRecepcionConsentimiento", "Marcar Recepción de consentimiento");
                        break;
                }

                return returnButtons;
            }
        }

        /// <summary>
        /// Acciones a realizar para las entidades marcadas
        /// </summary>
        /// <param name="tcKeyNavigate">key del parametro configurado en ConfiguracionGGeneralListado</param>
        /// <param name="trRowList">lista de registros</param>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            string SqlAction = string.Empty;

            string stringid = string.Empty;

            string finalMessages = string.Empty;

            // The grid is fetched first because it is rebound to the refreshed data once the
            // actions finish.
            gridViewList DataGridResultados = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");
            List<string> ids = new List<string>();
            
            // Rows are processed one at a time, and a failed row adds a message but does not stop
            // the loop.
            foreach (DataRow row in trRowList)
            {
                string codigo = Convert.ToString(row["codigo"]);

                // stringid is the WHERE key that identifies one TRATAENT row by company, entity
                // and code.
                stringid = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " And codent = " + DB.SQLString(_Entidad) + " And codigo = " + DB.SQLString(codigo);

                switch (tcKeyNavigate)
                {
                    case "MarcarGestionarDatosPersonales":
                        //Si no esta el true marcado lo marco con la entidad.
                        if (row.IsNull("tratamie"))
                        {
                            // A null tratamie leads to an INSERT of a new row with tratamie true
                            // and the entity name stored in interesa. Any other value updates the
                            // existing row.
                            SqlAction = string.Format("INSERT INTO {0} (CODENT, CODIGO, EMPRESA, TRATAMIE, INTERESA) VALUES ({1}, {2}, {3}, {4}, {5})",
                                DB.SQLDatabase("RGPD", "TRATAENT"), DB.SQLString(_Entidad), DB.SQLString(row["CODIGO"]), DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")), DB.SQLString(true), DB.SQLString(row.Field<string>("nombre")));
                        }
                        else
                        {
                            SqlAction = "Update " + DB.SQLDatabase("RGPD", "TRATAENT") + " Set tratamie = " + DB.SQLString(true) + ", interesa = " + DB.SQLString(row.Field<string>("nombre")) + " Where " + stringid;
                        }

                        if (!DB.SQLExec(SqlAction))
                        {
                            finalMessages += "No se ha podido marcar gestionar datos personales a la entidad " + DB.SQLString(codigo) + Environment.NewLine;
                        }
                        break;
                    case "GenerarSolicitud":
                        // Codes are only collected here and are sent later in a single bulk call
                        // after the loop.
                        ids.Add(codigo);
                        break;
                    case "MarcarRecepcionConsentimiento":
                        // Example: a flimcon of yesterday is cleared along with the receipt, while
                        // a flimcon of next week is kept. A null or DBNull flimcon is left
                        // untouched.
                        string skipFlimcon = "";
                        //Si el fecha limite de get consentimiento es menor que hoy, hay que limpiarlo ya que se ha recibido el consentimiento
                        if (row["flimcon"] != null && row["flimcon"] != DBNull.Value && Convert.ToDateTime(row["flimcon"]) <= DateTime.Today)
                        {
                            skipFlimcon = ", flimcon = null";
                        }

                        // The receipt date fconsent is set to today in _CustomFormatDate format.
                        SqlAction = "Update " + DB.SQLDatabase("RGPD", "TRATAENT") + " Set fconsent = " + DB.SQLString(DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate)) + skipFlimcon + " Where " + stringid;

                        if (!DB.SQLExec(SqlAction))
                        {
                            finalMessages += "No se ha podido actualizar la recepción del consentimiento de la entidad " + DB.SQLString(codigo) + Environment.NewLine;
                        }
                        break;
                    case "MarcarAutorizacion":

                        // These values come from the editable stage-3 checkbox columns, so this
                        // action depends on the columns that only the stage-3 query adds.
                        bool publicid = Convert.ToBoolean(row["publicid_CheckSelec"]);
                        bool cesidat = Convert.ToBoolean(row["cesidat_CheckSelec"]);
                        bool internac = Convert.ToBoolean(row["internac_CheckSelec"]);

                        SqlAction = "Update " + DB.SQLDatabase("RGPD", "TRATAENT") + " Set fauttrat = " + DB.SQLString(DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate)) + ", publicid = " + DB.SQLString(publicid) + ", cesidat = " + DB.SQLString(cesidat) + ", internac = " + DB.SQLString(internac) + " Where " + stringid;

                        if (!DB.SQLExec(SqlAction))
                        {
                            finalMessages += "No se ha podido actualizar las autorizaciones de la entidad " + DB.SQLString(codigo) + Environment.NewLine;
                        }
                        break;
                }

            }

            // All gathered codes go in one call, and whatever _DetallesDelProceso returns is
            // appended to the messages. Any non-blank detail therefore turns the final dialog into
            // a warning.
            if (tcKeyNavigate == "GenerarSolicitud" && ids.Count > 0)
            {
                Interficies.IRespuestaProceso proceso = RgpdComunicadosOperation._ComunicadoMasivoSolicitudConsentimiento(this._Entidad, ids);

                finalMessages += proceso._DetallesDelProceso;
            }

            // Only an empty or whitespace message list is reported as success.
            if (!string.IsNullOrWhiteSpace(finalMessages))
            {
                _FormListadoResultados._MessageBox("Se han producido incidencias en el proceso:" + Environment.NewLine + Environment.NewLine + finalMessages, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                _FormListadoResultados._MessageBox("Proceso finalizado con éxito.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //forzar refresh
            _ResultadoOriginal = this._DataTable();
            _Resultados = _ResultadoOriginal;

            DataGridResultados.AutoGenerateColumns = false;
            DataGridResultados.DataSource = _Resultados;
            DataGridResultados.Columns["CheckSelec"].Tag = null;
        }

        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }

            // The setter hooks Shown so that the stage-3 column rebuild runs only once the form
            // and its grid exist.
            set
            {
                base._FormListadoResultados = value;
                if (this._FormListadoResultados != null)
                {
                    this._FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        void _FormListadoResultados_Shown(object sender, EventArgs e)
        {
            ActivarColumnasCheckSelec();
        }

        private void ActivarColumnasCheckSelec()
        {
            // Nothing is done until _ResultadoOriginal has been loaded, because the handlers
            // attached below write into it.
            if (this._ResultadoOriginal != null)
            {
                gridViewList DataGridResultados = (gridViewList)this._FormListadoResultados._FindControl("gridViewList1");
                if (DataGridResultados != null)
                {
                    // Only stage 3 has authorizations to edit, so the other stages keep the grid
                    // as it was generated.
                    if (this._Opcion_Entero("nSingestionardatos") == 3)
                    {
                        //Borramos columnas que no se van a editar pero que hay que borrar para luego añadirlas
                        DataGridResultados.Columns.Remove("publicid_CheckSelec");
                        DataGridResultados.Columns.Remove("cesidat_CheckSelec");
                        DataGridResultados.Columns.Remove("internac_CheckSelec");

                        //Habilitamos readonly para dejar editar el tipo checkbox mas abajo
                        DataGridResultados.ReadOnly = false;

                        // Every remaining column is locked so that, with the grid itself editable,
                        // only the three checkbox columns added below accept input.
                        foreach (var temp in DataGridResultados.Columns)
                        {
                            DataGridViewColumn columna = (DataGridViewColumn)temp;
                            columna.ReadOnly = true;
                        }

                        //Columna publicid
                        using (ewDataGridViewCheckBoxColumn checkboxColumn = new ewDataGridViewCheckBoxColumn())
                        {
                            checkboxColumn.Name = "publicid_CheckSelec";
                            checkboxColumn.HeaderText = "    Envío publicidad";
                            checkboxColumn.Width = 100;
                            checkboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                            //Para los checkbox si no se lo ponemos este error. No se puede obtener el valor del Checkbox cuando Datagridview.ReadOnly = true
                            checkboxColumn.ReadOnly = false;

                            // Binding to the query alias lets ticks flow into the bound DataTable
                            // and back into the row values that _NavigateChecks reads.
                            checkboxColumn.DataPropertyName = "publicid_CheckSelec";

                            checkboxColumn._ColumnHeaderImageAlign = HorizontalAlignment.Left;

                            DataGridResultados.Columns.Add(checkboxColumn);
                        }
                        //Columna cesidat
                        using (ewDataGridViewCheckBoxColumn checkboxColumn = new ewDataGridViewCheckBoxColumn())
                        {
                            checkboxColumn.Name = "cesidat_CheckSelec";
                            checkboxColumn.HeaderText = "    Cesión de datos";
                            checkboxColumn.Width = 100;
                            checkboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                            //Para los checkbox si no se lo ponemos este error. No se puede obtener el valor del Checkbox cuando Datagridview.ReadOnly = true
                            checkboxColumn.ReadOnly = false;

                            checkboxColumn.DataPropertyName = "cesidat_CheckSelec";

                            checkboxColumn._ColumnHeaderImageAlign = HorizontalAlignment.Left;

                            DataGridResultados.Columns.Add(checkboxColumn);
                        }
                        //Columna internac
                        using (ewDataGridViewCheckBoxColumn checkboxColumn = new ewDataGridViewCheckBoxColumn())
                        {
                            checkboxColumn.Name = "internac_CheckSelec";
                            checkboxColumn.HeaderText = "    Transferencia internacional";
                            checkboxColumn.Width = 100;
                            checkboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                            //Para los checkbox si no se lo ponemos este error. No se puede obtener el valor del Checkbox cuando Datagridview.ReadOnly = true
                            checkboxColumn.ReadOnly = false;

                            checkboxColumn.DataPropertyName = "internac_CheckSelec";

                            checkboxColumn._ColumnHeaderImageAlign = HorizontalAlignment.Left;

                            DataGridResultados.Columns.Add(checkboxColumn);
                        }

                        // Together these handlers commit each click at once, tick the row
                        // selection on change, and draw the custom header images.
                        DataGridResultados.CellValueChanged += logrid_CellValueChanged;
                        DataGridResultados.CurrentCellDirtyStateChanged += logrid_CurrentCellDirtyStateChanged;
                        DataGridResultados.CellPainting += logrid_CellPainting;
                    }

                }
            }
        }

        void logrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A negative column index is the row-header column, which has nothing to paint here.
            if (e.ColumnIndex < 0)
            {
                return;
            }
            DataGridViewColumn col = ((DataGridView)sender).Columns[e.ColumnIndex];
            if (col.Name == "publicid_CheckSelec" || col.Name == "cesidat_CheckSelec" || col.Name == "internac_CheckSelec")
            {
                // Only the header cell gets special painting. A Tag of null or "unchecked" shows
                // the unchecked image, and any other Tag shows the checked one.
                if (e.RowIndex == -1)
                {
                    System.Drawing.Bitmap img;
                    if (col.Tag == null || Convert.ToString(col.Tag) == "unchecked")
                    {
                        img = brinoria.images.Properties.Resources._unchecked;
                    }
                    else
                    {
                        img = brinoria.images.Properties.Resources._checked;

                    }

                    if (col is ewDataGridViewCheckBoxColumn)
                    {
                        ((ewDataGridViewCheckBoxColumn)col)._ColumnHeaderImage = img;
                    }

                    // Marking the paint as handled skips the grid's default drawing of these
                    // header cells.
                    e.Handled = true;
                }
            }
        }

        void logrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            gridViewList DataGridResultados = (gridViewList)sender;
            if (DataGridResultados.IsCurrentCellDirty)
            {
                // A checkbox edit otherwise stays pending until the cell loses focus. Committing
                // here makes CellValueChanged fire on the click itself.
                DataGridResultados.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void logrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //Cuando cambia el valor de una celda necesitamos marcar/desmarcar el check de seleccion de linea
            DataGridView DataGridResultados = (DataGridView)sender;

            // Changes to CheckSelec itself are ignored, so setting it below does not re-enter this
            // logic, and header-row events are also skipped.
            if (DataGridResultados.Columns[e.ColumnIndex].Name != "CheckSelec" && e.RowIndex >= 0)
            {
                //Marcamos el checkbox de la linea
                ((DataGridViewCheckBoxCell)DataGridResultados.Rows[e.RowIndex].Cells["CheckSelec"]).Value = true;
                //También marcamos el check del dataTable
                int idOriginal = Convert.ToInt32(((DataRowView)DataGridResultados.Rows[e.RowIndex].DataBoundItem)["_ids50"]);
                // The grid row index need not equal the row's position in _ResultadoOriginal, so
                // the bound row's _ids50 is used instead. For example, grid row 0 bound to a row
                // with _ids50 = 5 marks _ResultadoOriginal.Rows[5].
                this._ResultadoOriginal.Rows[idOriginal]["CheckSelec"] = true;
            }
        }
    }
}
