/*
 * Handles the admin console dialog: editing startup configuration labels, license actions,
 * diagnostic tests, optional features and the incompatible computers tab. The configuration grid
 * handlers set _lConfigModificado on each edit, new row or confirmed delete, and the accept and
 * cancel buttons confirm before saving or discarding. The modif column of each row in
 * _oConfig._dtConfigTodo marks whether its label is already in the grid: deleting clears it, and
 * entering a label sets it or rejects a repeat. Searching and running diagnostics go through
 * _Diagnostico inside a ProcessBar, and its completion delegates re-enable buttons and show the
 * results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.DiagnosticoAutomatico;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.usuario;
using CallaBex.S50.Features;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : FormDialog
    {
        #region Grid Configuración

        /// <summary>
        /// Runs before a configuration row is removed; setting tlOk to false cancels the delete. A
        /// label with no match in the configuration table is deleted without any check or
        /// confirmation.
        /// </summary>
        private void mantegridConfig__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // Reads the label from the row being deleted and trims it, so it matches the key used
            // by Find below.
            string lcEtiqueta = Convert.ToString(mantegridConfig._Grid["etiqueta", tdgvRowDelete.Index].Value).Trim();
            // Rows.Find needs a primary key on the table, and here that key is the label alone; it
            // returns null when the label is not in the configuration.
            DataRow ldrFilaConfig = _oConfig._dtConfigTodo.Rows.Find(lcEtiqueta);
            if (ldrFilaConfig != null)
            {
                // ¿ Está marcada como requerida ?
                if (Convert.ToBoolean(ldrFilaConfig["requerida"]))
                {
                    // Rows flagged as required can never be removed from the grid.
                    _MessageBox("Etiqueta requerida, no es posible eliminarla.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    tlOk = false;
                }
                else
                {
                    // The default button is Yes, so pressing Enter confirms the delete.
                    if (_MessageBox("¿ Está seguro de eliminar la etiqueta " + lcEtiqueta + " ?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                    {
                        tlOk = false;
                    }
                    else
                    {
                        // Clearing modif marks the label as no longer in the grid, so
                        // _Grid_CellEndEdit will accept it again if the user retypes it.
                        ldrFilaConfig["modif"] = false;
                        _lConfigModificado = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the grid adds a row; tlOk set to false stops it. The check allows at most
        /// one row whose label is still empty.
        /// </summary>
        private void mantegridConfig__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (_oConfig._EtiquetaVacia())
            {
                _MessageBox("Ya existe una etiqueta vacía pendiente de rellenar.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
            else
            {
                // A new row counts as a pending change even before a label is typed into it.
                _lConfigModificado = true;
            }
        }

        /// <summary>
        /// Any cell value change, in any column, marks the configuration as modified.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _lConfigModificado = true;
        }

        /// <summary>
        /// Stores the current value of the label column in the cell's Tag, so _Grid_CellEndEdit can
        /// tell whether the edit changed it.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                mantegridConfig._Grid.CurrentCell.Tag = mantegridConfig._Grid.CurrentCell.Value;
            }
        }

        /// <summary>
        /// Validates a label typed into column 0. A known label is rejected if it is already
        /// present (modif true); otherwise the row is linked to it and locked. An unknown label is
        /// left as typed.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // ¿Estamos en el campo etiqueta?
            if (e.ColumnIndex != 0)
            {
                return;
            }

            if (mantegridConfig._Grid.CurrentCell == null)
            {
                return;
            }

            // ¿ Se ha modificado ?
            if (mantegridConfig._Grid.CurrentCell.Tag == mantegridConfig._Grid.CurrentCell.Value)
            {
                return;
            }

            // Trims the new label before looking it up, matching the trimming done on delete.
            string lcEtiqueta = Convert.ToString(mantegridConfig._Grid.CurrentCell.Value).Trim();
            DataRow ldrFilaConfig = _oConfig._dtConfigTodo.Rows.Find(lcEtiqueta);
            if (ldrFilaConfig != null)
            {
                if (Convert.ToBoolean(ldrFilaConfig["modif"]))
                {
                    // Etiqueta ya escrita, la quitamos
                    _MessageBox("Esta etiqueta ya ha sido introducida.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Blanks both value and Tag before deleting, so the deleted row no longer
                    // carries the repeated label.
                    mantegridConfig._Grid.CurrentCell.Tag = mantegridConfig._Grid.CurrentCell.Value = "";
                    mantegridConfig._Fila_Delete();
                    return;
                }
                // Receives the matching configuration row.
                NuevaFilaGridExistente(ldrFilaConfig);
                // Records the accepted label in Tag so a later CellEndEdit on this cell returns
                // early.
                mantegridConfig._Grid.CurrentCell.Tag = mantegridConfig._Grid.CurrentCell.Value;
                // Once a label is matched, its cell becomes read-only, which keeps the modif flag
                // in step with what the grid shows.
                mantegridConfig._Grid.CurrentCell.ReadOnly = true;
                // Marks the label as present so a second entry of it is rejected above.
                ldrFilaConfig["modif"] = true;
                // Moves focus to the label column of the last grid row.
                mantegridConfig._Grid.CurrentCell = mantegridConfig._Grid[0, mantegridConfig._Grid.RowCount - 1];
            }
        }

        #endregion

        /// <summary>
        /// Switching to tab 0 puts the configuration grid in view before asking. If the user
        /// declines, DialogResult.None keeps the dialog open. If _ActualizarConfig fails, its error
        /// is shown and the dialog still closes.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // With no pending changes the dialog closes straight away, without a prompt.
            if (_lConfigModificado)
            {
                ewtcConsola.SelectedIndex = 0;
                if (_MessageBox("Se van a guardar todos los cambios realizados en el fichero de configuración de arranque. ¿ Está seguro ?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
                {
                    if (!_oConfig._ActualizarConfig())
                    {
                        _MessageBox(_oConfig._MessageError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            Close();
        }

        /// <summary>
        /// Mirrors the accept button: the prompt defaults to the second button (No), and answering
        /// No sets DialogResult.None so the form stays open with the edits intact.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (_lConfigModificado)
            {
                ewtcConsola.SelectedIndex = 0;
                if (_MessageBox("Se van a perder todos los cambios realizados en el fichero de configuración de arranque. ¿ Está seguro ?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            Close();
        }

        #region Pestaña licencia

        /// <summary>
        /// Refreshes the license access data, then validates the subscription. A failed refresh
        /// stops here only when it leaves an error message; if the message is blank, validation
        /// still runs.
        /// </summary>
        private void btLicActualizar_Click(object sender, EventArgs e)
        {
            if (!LICENCIAS._ActualizarAccesolic())
            {
                if (!string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
                {
                    _MessageBox(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            // On successful validation the user is told a restart is needed and _CerrarAplicacion
            // is called.
            if (LICENCIAS._Validar_Licencia_Suscripcion(true))
            {
                _MessageBox("Se ha actualizado la licencia correctamente." + Environment.NewLine + Environment.NewLine +
                    "Es necesario reiniciar la aplicación.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                LICENCIAS._CerrarAplicacion();
            }

            // Whatever message validation left in _MensajeError is shown afterwards.
            if (!string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
            {
                _MessageBox(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Opens the license form; a non-blank return value counts as a successful change.
        /// </summary>
        private void btLicCambiar_Click(object sender, EventArgs e)
        {
            // The previous serial is saved before the form replaces it, because
            // _CambiarPasswordSql needs the old value.
            string oldSerial = LICENCIAS._Licencia;
            bool hasSuccess = !string.IsNullOrWhiteSpace(LICENCIAS._MostrarFormularioLicencia("", true));
            if (hasSuccess)
            {
                // Reloads the license settings shown on this tab.
                ConfigurarLicencias();

                string lcMensajeConfirmacion =
                    "Cambio de número de licencia realizado correctamente." + Environment.NewLine + Environment.NewLine;

                // The password-change line is added to the confirmation only when
                // _CambiarPasswordSql returns true.
                bool hasCambioPassword = FUNCTIONS._CambiarPasswordSql(oldSerial, true);
                if (hasCambioPassword)
                {
                    lcMensajeConfirmacion += "Se ha realizado el cambio de contraseña." + Environment.NewLine + Environment.NewLine;
                }

                _MessageBox(lcMensajeConfirmacion + "Es necesario reiniciar la aplicación.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                LICENCIAS._CerrarAplicacion();
                return;
            }

            // Reached only when the form returned blank; shows any error message it left behind.
            if (!string.IsNullOrWhiteSpace(LICENCIAS._MensajeError))
            {
                _MessageBox(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default. After Yes, the application is closed
        /// whether the uninstall succeeded or not; only the message differs.
        /// </summary>
        private void btLicDesinstalar_Click(object sender, EventArgs e)
        {
            DialogResult ldrRes = _MessageBox(
                "Se procederá a eliminar la licencia actual del sistema, quedando la aplicación en modo evaluación después de su reinicio." +
                Environment.NewLine + Environment.NewLine + "¿Desea desinstalar la licencia actual?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2, DialogResult.No);
            if (ldrRes == DialogResult.Yes)
            {
                if (!LICENCIAS._DesinstalarLicencia(true))
                {
                    _MessageBox(LICENCIAS._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    _MessageBox("Licencia desinstalada correctamente." + Environment.NewLine + Environment.NewLine +
                        "Es necesario reiniciar la aplicación.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                LICENCIAS._CerrarAplicacion();
            }
        }

        /// <summary>
        /// Delegates the whole import, including any messages, to LICENCIAS.
        /// </summary>
        private void btLicImportar_Click(object sender, EventArgs e)
        {
            LICENCIAS._ImportarLicencia();
        }

        #endregion

        #region Pestaña Pruebas Diagnósticas

        /// <summary>
        /// Binds the output combo to the available notifiers with DisplayMember Key and ValueMember
        /// Value, so SelectedValue is the notifier object itself. Also prepares the notifications
        /// view with a custom filter on the usuario column and builds the notifier help address
        /// from a global variable.
        /// </summary>
        private void InicializarDiagnostico()
        {
            var loPruebasDisponibles = _Diagnostico.ObtenerNotificadores();
            CmbSalida.DataSource = new BindingSource(loPruebasDisponibles, null);
            CmbSalida.DisplayMember = "Key";
            CmbSalida.ValueMember = "Value";

            _VistaNotifica = new _Vista("COMUNES", "NOTIFICA")
            {
                _WherePersonalizado = " (usuario = '') "
            };

            btInfoNotificadores._UrlWeb = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/notificadores_ayuda.html";

            // Prueba 
            this.btInfoPrueba._UrlWeb = "https://plugins.example/EjemAddons/EjemAddons/Negocio/Diagnostico/EjemploPrueba.cs";
            this.btInfoPrueba._NavegadorExterno = true;
            this.btInfoPrueba.Visible = false; // Queda eliminado el botón del info ya que debe de ir en las propiedades de la prueba y no es necesario mostrar la infor en este apartado.
        }

        /// <summary>
        /// Starts a test search unless one is already running. The grid is unbound first so it
        /// shows nothing while the search runs. _procesoActivo stays true until
        /// _RunWorkerBusquedaCompleted resets it.
        /// </summary>
        private void BtBuscarPruebas_Click(object sender, EventArgs e)
        {
            if (!_procesoActivo)
            {
                SetEjecutandoProcesoA(true);
                GridPruebas.DataSource = null;
                GridPruebas.Refresh();
                _oProcessBar = new ProcessBar(true, "Buscando pruebas diagnósticas");
                // The work delegate does the search; the completion delegate binds the results and
                // re-enables the buttons.
                _oProcessBar._Delegar_Work += () => { _ExecuteRunWorkerBusqueda(); };
                _oProcessBar._Delegar_OnCompleteWork += () => { _RunWorkerBusquedaCompleted(); };
                // The search cannot be cancelled from the progress bar.
                _oProcessBar._CancelationAllowed = false;
                _oProcessBar._SleepTime = 50;
                _oProcessBar._Start();
            }
        }

        /// <summary>
        /// Runs every selected test through the notifier chosen in CmbSalida. If no test has
        /// Seleccionada set, it shows an error and starts nothing.
        /// </summary>
        private void BtEjecutarDiagnostico_Click(object sender, EventArgs e)
        {
            if (_Diagnostico._PruebasDisponibles.Any(p => p.Seleccionada))
            {
                // The notifier is read from the combo here and captured by the lambda, so the work
                // delegate never reads the control.
                INotificadorDiagnostico loNotificador = (INotificadorDiagnostico) CmbSalida.SelectedValue;
                _oProcessBar = new ProcessBar(true, "Ejecutando pruebas diagnósticas");
                _oProcessBar._Delegar_Work += () => { _ExecuteRunWorkerEjecutarDiagnostico(loNotificador); };
                _oProcessBar._Delegar_OnCompleteWork += () => { _RunWorkerEjecutarDiagnosticoCompleted(); };
                _oProcessBar._CancelationAllowed = false;
                _oProcessBar._SleepTime = 50;
                _oProcessBar._Start();
            }
            else
            {
                this._MessageBox("No hay pruebas seleccionadas para realizar un diagnóstico.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
            }
        }

        /// <summary>
        /// Forwards diagnostic progress to the current progress bar; when _oProcessBar is null, the
        /// update is silently skipped.
        /// </summary>
        private void _oDiagnostico__OnProcessChange(int tnCont, string tcText) => _oProcessBar?.UpdateGauge(tnCont, tcText);

        /// <summary>
        /// Sets the gauge range, with tnCont as the start value, defaulting to 0.
        /// </summary>
        private void _oDiagnostico__OnProcessInitilize(int tnMaxCont, string tcText, int tnCont = 0) => _oProcessBar?.InitGauge(tnCont, tnMaxCont, tcText);

        #region _oProcessBar CreateInitialization

        /// <summary>
        /// Virtual so a derived form can replace how the run is carried out.
        /// </summary>
        public virtual void _ExecuteRunWorkerEjecutarDiagnostico(INotificadorDiagnostico toNotificador)
        {
            _Diagnostico.Ejecutar(toNotificador);
        }

        /// <summary>
        /// Offers to show the result, with No as the default. When the first output (the
        /// notifications window) was used, it finds the notification created today and opens its
        /// detail. Otherwise it opens the full notification list.
        /// </summary>
        private void _RunWorkerEjecutarDiagnosticoCompleted()
        {
            string lcMensaje = "Prueba diagnóstica ejecutada." + Environment.NewLine + Environment.NewLine + "¿Desea ver el resultado?";
            if (this._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Information ,MessageBoxDefaultButton.Button2 ,DialogResult.None) == DialogResult.Yes) 
            {
                if (CmbSalida.SelectedIndex == 0) //La salida es la ventana de notificaciones por lo que obtenemos el id y con el abrimos el detalle de la notificación.
                {
                    // A return of 0 means no matching notification was found; that case gets a
                    // warning instead of the detail.
                    int lnId = obtenerIdNotificacionAgrup();
                    if (lnId != 0)
                    {
                        MostrarResultadosDirecto(lnId);
                    }
                    else
                    {
                        this._MessageBox("No se ha podido obtener los datos de la notificación generada en el proceso de prueba diagnóstica.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    MostrarFormularioNotificaciones();
                }
            }
        }

        /// <summary>
        /// Signature matching a BackgroundWorker DoWork handler; it just forwards to the
        /// parameterless search.
        /// </summary>
        public virtual void _ExecuteRunWorkerBusqueda(object sender, DoWorkEventArgs e)
        {
            _ExecuteRunWorkerBusqueda();
        }

        private void _ExecuteRunWorkerBusqueda()
        {
            _Diagnostico.BuscarPruebasDiagnosticas();
        }

        /// <summary>
        /// Signature matching a BackgroundWorker RunWorkerCompleted handler; it forwards to the
        /// parameterless version.
        /// </summary>
        public virtual void _RunWorkerBusquedaCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _RunWorkerBusquedaCompleted();
        }
        /// <summary>
        /// Must run after the search ends: it clears _procesoActivo and re-enables buttons before
        /// binding the new list.
        /// </summary>
        private void _RunWorkerBusquedaCompleted()
        {
            BtBuscarPruebas.Image = null;
            SetEjecutandoProcesoA(false);
            AsignarDatosAlGrid();
        }
        #endregion

        /// <summary>
        /// Binds the test list, then adjusts columns by name. Each column is checked with Contains
        /// first, because the columns are generated from the bound objects and may not all exist.
        /// </summary>
        private void AsignarDatosAlGrid()
        {
            GridPruebas.DataSource = _Diagnostico._PruebasDisponibles;
            GridPruebas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            GridPruebas._FiltrarPorColumna = true;

            if (GridPruebas.Columns.Contains("Seleccionada"))
                GridPruebas.Columns["Seleccionada"].HeaderText = "Sel.";

            if (GridPruebas.Columns.Contains("Nombre"))
                GridPruebas.Columns["Nombre"].ReadOnly = true;

            if (GridPruebas.Columns.Contains("Descripcion"))
            {
                GridPruebas.Columns["Descripcion"].HeaderText = "Descripción";
                GridPruebas.Columns["Descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                GridPruebas.Columns["Descripcion"].ReadOnly = true;
            }

            if (GridPruebas.Columns.Contains("Categoria"))
            {
                GridPruebas.Columns["Categoria"].HeaderText = "Categoría";
                GridPruebas.Columns["Categoria"].ReadOnly = true;
            }

            // Setting the box to checked fires ChkSelTodas_CheckedChanged, which selects every
            // test and refreshes. If it is already checked no event fires, so only a refresh is
            // done and the existing selection is kept.
            if (!chkSelTodas.Checked) //Porque cuando llamamos desde aqui su onchange seleccionamos todas las pruebas y con ello el refresco del grid.
            {
                chkSelTodas.Checked = true;
            }
            else
            {
                GridPruebas.Refresh();
            }
        }

        /// <summary>
        /// Disables the execute and accept buttons while a search is running, so the dialog cannot
        /// close or start a run mid-search.
        /// </summary>
        private void SetEjecutandoProcesoA(bool estado)
        {
            _procesoActivo = estado;
            this.BtEjecutarDiagnostico.Enabled = !_procesoActivo;
            this.btDocAceptar1.Enabled = !_procesoActivo;
        }
            
        
        /// <summary>
        /// Returns the highest id among today's notifications with category Comprobaciones, or 0 if
        /// there are none. MAX over no rows returns NULL, hence the DBNull check. Example: if
        /// today's matching rows have ids 12 and 15, it returns 15.
        /// </summary>
        private int obtenerIdNotificacionAgrup() 
        {
            int lnId = 0;

            // buscamos en la tabla de notificaciones la última notificación generada hoy de categoría comprobaciones
            DataTable ldtNotificaciones = new DataTable();
            // The date filter compares year, month and day separately against DateTime.Today, so
            // any time of day matches.
            DB.SQLExec("SELECT max(id) as id from " + DB.SQLDatabase("comunes", "notifica") + " where year(fecha)=" + DateTime.Today.Year + " and month(fecha)=" + DateTime.Today.Month + " and day(fecha)=" + DateTime.Today.Day + " and categoria='Comprobaciones'", ref ldtNotificaciones);
            if (ldtNotificaciones.Rows.Count > 0 && ldtNotificaciones.Rows[0]["id"] != DBNull.Value)
            {
                lnId = Convert.ToInt32(ldtNotificaciones.Rows[0]["id"]);
            }
            // The temporary table is released before returning.
            FUNCTIONS._DisposeDatatable(ldtNotificaciones);

            return lnId;
        }

        /// <summary>
        /// Applies the select-all state to every test. It does nothing until the grid is bound and
        /// has rows, so checking the box on an empty grid has no effect.
        /// </summary>
        private void ChkSelTodas_CheckedChanged(object sender, EventArgs e)
        {
            if (sender != null && GridPruebas.DataSource != null && GridPruebas.Rows.Count > 0)
            {
                _Diagnostico.SeleccionarTodasLasPruebas(chkSelTodas.Checked);
                GridPruebas.Refresh();
            }
        }

        #endregion

        private void mantegridConfig_Load(object sender, EventArgs e)
        {
        }

        private void BtNotificaciones_Click(object sender, EventArgs e)
        {
            this.MostrarFormularioNotificaciones();
        }

        /// <summary>
        /// Opens the detail of a single notification by its id.
        /// </summary>
        private void MostrarResultadosDirecto(int tnIdNotificacion) 
        { 
            VisualizadorResultadoProceso loVisualizador = new VisualizadorResultadoProceso();
            loVisualizador._NotifyClick(tnIdNotificacion);
        }

        /// <summary>
        /// Shows the notification list newest first in a modal form, which is disposed when closed.
        /// </summary>
        private void MostrarFormularioNotificaciones()
        {
            using (frmDetalleNotificaciones loFrmNotifica = new frmDetalleNotificaciones())
            {
                // Requeries the view so notifications created by the latest run are included.
                _VistaNotifica._Requery();
                // Works on a copy, so sorting does not change the view's own table.
                DataTable ldtNotificaciones = _VistaNotifica._DataTable.Copy();

                // CopyToDataTable throws on an empty sequence, so an empty table is passed on
                // unsorted.
                if (ldtNotificaciones.Rows.Count > 0)
                {
                    ldtNotificaciones = ldtNotificaciones.AsEnumerable().OrderByDescending(row => row.Field<DateTime>("fecha")).CopyToDataTable();
                }
                loFrmNotifica._Notificador = this.notificador;
                loFrmNotifica._DataTable = ldtNotificaciones;
                loFrmNotifica._Titulo = "Registro de notificaciones";
                loFrmNotifica.ShowDialog();
            }
        }

        /// <summary>
        /// Only the user with code SUPERVISOR keeps the field width tab; for everyone else the tab
        /// is removed instead of being loaded.
        /// </summary>
        private void CargarCambioAnchuras()
        {
            if (Usuario._This._Codigo != "SUPERVISOR")
            {
                this.ewtcConsola.TabPages.Remove(this.tpAmpliacionCampos); //La funcionalidad de cambiar anchura campos es solo para el supervisor.
            }
            else
            {
                ctCambioAnchuraCampos._Load();//Carga los valores del datagreed de los campos.
            }
        }

        #region Nuevas caracteristicas

        /// <summary>
        /// Configura el grid que contiene las nuevas características 
        /// </summary>
        private void ConfigurarGridNuevasCarac()
        {
            // Users cannot add or delete rows, and AutoGenerateColumns is off, so the grid shows
            // only the two columns built here.
            ewGridNuevasCarac.AllowUserToAddRows = false;
            ewGridNuevasCarac.AllowUserToDeleteRows = false;
            ewGridNuevasCarac.AutoGenerateColumns = false;

            using (Mantegrid.ewDataGridViewTextBoxColumn ldgrTextboxColumn = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ldgrTextboxColumn.Name = "NOMBRE";
                // Bound to the _Name property of each feature data item.
                ldgrTextboxColumn.DataPropertyName = "_Name";
                ldgrTextboxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ldgrTextboxColumn.HeaderText = "Nombre";
                ldgrTextboxColumn.ValueType = typeof(string);
                ldgrTextboxColumn.Visible = true;
                ldgrTextboxColumn._NoParar = true;
                ldgrTextboxColumn.ReadOnly = true;
                ldgrTextboxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                ewGridNuevasCarac.Columns.Add(ldgrTextboxColumn);
            }

            using (Mantegrid.ewDataGridViewComboBoxColumn ldgrCmbEstado = new Mantegrid.ewDataGridViewComboBoxColumn())
            {
                ldgrCmbEstado.Name = "Estado";
                ldgrCmbEstado.HeaderText = "Estado";
                // The combo writes to _Enabled; the dictionary maps "Instalado" to true and "No
                // instalado" to false.
                ldgrCmbEstado.DataPropertyName = "_Enabled";
                ldgrCmbEstado.FlatStyle = FlatStyle.Flat;
                ldgrCmbEstado.Width = 100;
                ldgrCmbEstado.ReadOnly = false;

                Dictionary<string, object> loDiccionario = new Dictionary<string, object>();
                loDiccionario.Add("Instalado", true);
                loDiccionario.Add("No instalado", false);
                ldgrCmbEstado.DisplayMember = "Key";
                ldgrCmbEstado.ValueMember = "Value";
                // ToList turns the dictionary into KeyValuePair items, which matches the Key/Value
                // display and value members.
                ldgrCmbEstado.DataSource = loDiccionario.ToList();
                ldgrCmbEstado.Visible = true;

                ewGridNuevasCarac.Columns.Add(ldgrCmbEstado);
            }

            // Datos
            ewGridNuevasCarac.DataSource = FeaturesController.Instance.GetFeaturesDataVersion();

            // Handlers are attached after the data is bound, so the initial binding does not
            // trigger the install checks.
            ewGridNuevasCarac.CellValueChanged += new DataGridViewCellEventHandler(EwGridGridNuevasCarac_CellValueChanged);
            ewGridNuevasCarac.CurrentCellDirtyStateChanged += new EventHandler(EwGridGridNuevasCarac_CurrentCellDirtyStateChanged);
        }

        /// <summary>
        /// Reacts once the combo has written the new _Enabled value, so the value read here is the
        /// user's choice. Each refused, cancelled or failed change flips _Enabled back. Example:
        /// choosing "No instalado" for a feature that cannot be uninstalled makes _Enabled false,
        /// so the first branch warns and sets it back to true.
        /// </summary>
        private void EwGridGridNuevasCarac_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Filtramos por el evento de entrar en la fila
            if (e.RowIndex >= 0 &&
                ewGridNuevasCarac.Rows[e.RowIndex].DataBoundItem is IFeatureData loData)
            {
                // ¿ Existe Feature ?
                string mensaje;
                // Buscamos el obejto para saber los permisos de instalación/desinstalación
                IFeature loFeature = FeaturesController.Instance.GetFeatures().Where(f => f._Id == loData._Id).FirstOrDefault();
                // Rows whose id has no matching feature are left as chosen, with no check.
                if (loFeature != null)
                {
                    // Uninstall is refused when the feature forbids it.
                    if (!loData._Enabled && !loFeature._CanBeUninstalled)
                    {

                        mensaje = $"La característica {loData._Name} no se puede desinstalar.";
                        _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        loData._Enabled = !loData._Enabled;
                    }
                    else if (loData._Enabled && !loFeature._CanBeManuallyInstalled)
                    {
                        mensaje = $"La característica {loData._Name} no se puede instalar.";
                        _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        loData._Enabled = !loData._Enabled;
                    }
                    else
                    {
                        mensaje = $"¿Está seguro de {( loData._Enabled? "instalar": "desinstalar")} la nueva característica {loData._Name}?";
                        // Installing a feature that cannot be uninstalled adds that warning to the
                        // confirmation.
                        if (loData._Enabled && !loFeature._CanBeUninstalled)
                        {
                            mensaje += Environment.NewLine + "Tenga en cuenta que esta característica no se podrá desinstalar.";
                        }
                        if (DialogResult.Yes == this._MessageBox(mensaje, 
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                            MessageBoxDefaultButton.Button1, DialogResult.Yes))
                        {
                            // Persists the change; if it fails, the choice is reverted and the
                            // controller's error message is shown.
                            if (!FeaturesController.Instance.SetEnabledFeatured(loData._Id, loData._Enabled, true))
                            {
                                loData._Enabled = !loData._Enabled;
                                _MessageBox(FeaturesController.Instance._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else
                            {
                                mensaje = $"{loData._Name} se ha { ( loData._Enabled? "instalado" : "desinstalado" )} correctamente.";
                                _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                        } else {
                            // Cambiar cancelar
                            loData._Enabled = !loData._Enabled;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the grid to _Commit as soon as the current cell turns dirty. With a combo column,
        /// CellValueChanged otherwise fires only once the edit is committed, typically when the
        /// cell loses focus.
        /// </summary>
        private void EwGridGridNuevasCarac_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            this._Commit(ewGridNuevasCarac);
        }

        #endregion
        #region Pestaña Terminales no Compatibles

        #region UI
        /// <summary>
        /// When the incompatible computers grid has rows, it sets the caption with the day limit
        /// from ValidaFramework48 and docks the grid into its panel. Otherwise it removes the tab,
        /// checking by name first so a tab already removed is not removed again.
        /// </summary>
        private void ConfigurarGridOrdenadoresNoComp()
        {
            if (ewGridOrdenadoresNoComp._Mantegrid._Grid.Rows.Count > 0) {
                 this.ewInfoOrdenadoresNoComp.Text = $"Ordenadores no compatibles que han accedido a la aplicación en los últimos { ValidaFramework48._DiasMaximoSinAcceder }  Días.";
                this.ewGridOrdenadoresNoComp._Mantegrid.Dock = DockStyle.Fill;
                this.ewpanel7.Controls.Add(this.ewGridOrdenadoresNoComp._Mantegrid);
                
            } else if (this.ewtcConsola.TabPages.ContainsKey(this.tabOrdenadoresNoCompatibles.Name))
            {
                this.ewtcConsola.TabPages.Remove(this.tabOrdenadoresNoCompatibles);
            }
        }
        #endregion

        private void EwGridGridOrdenadoresNoComp_CellValueChanged(object sender, DataGridViewCellEventArgs e) { }
        private void EwGridGridOrdenadoresNoComp_CurrentCellDirtyStateChanged(object sender, EventArgs e) {}

        #endregion
    }
}
