/*
 * Builds and fills two read-only log grids in an admin console dialog, prints the users grid, and
 * reconnects companies with cloud services. The update log grid has fixed columns bound to data
 * fields by name. It paints rows not marked correct in red, and it copies the selected row's
 * Mensaje into a text box. The users log is configured first and then loaded on a
 * BackgroundWorker. That worker switches the shared DB alias, queries usrlog, and unpacks each
 * row's Adicional JSON into Version and Terminal. The completion handler, back on the UI thread,
 * then binds the shared Log_UsuariosDataTable. Reconnection walks the connected companies one at a
 * time, each behind a confirming message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario;
using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.DataAccess;
using static brinoria.objetos.UserControls.Mantegrid;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : FormDialog
    {
        /// <summary>
        /// Rebuilds the update grid's columns from scratch. Each column binds through
        /// DataPropertyName to a column of whatever DataTable is later set as DataSource. Both
        /// event handlers are attached with += at the end, so every call adds one more subscription
        /// of each.
        /// </summary>
        private void ConfigurarGridLog_Actualizacion()
        {
            ewgridActualizacion.Columns.Clear();
            ewgridActualizacion.AllowUserToAddRows = false;
            ewgridActualizacion.AllowUserToDeleteRows = false;
            // With auto-generation off, only the columns added below are shown. Other data columns
            // such as Mensaje stay reachable through DataBoundItem without appearing in the grid.
            ewgridActualizacion.AutoGenerateColumns = false;
            // No grid-wide autosizing, so each column keeps its explicit Width. The one column set
            // to Fill still stretches into the space left over.
            ewgridActualizacion.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridActualizacion.AllowUserToResizeColumns = true;
            ewgridActualizacion.AllowUserToResizeRows = false;
            //Columna Masreal
            ewDataGridViewTextBoxColumn ewcColumnMasreal = new ewDataGridViewTextBoxColumn();
            ewcColumnMasreal.Name = "Masreal";
            ewcColumnMasreal.DataPropertyName = "masreal";
            ewcColumnMasreal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnMasreal.HeaderText = "Tipo";
            ewcColumnMasreal.ValueType = typeof(string);
            ewcColumnMasreal.Visible = true;
            ewcColumnMasreal.ReadOnly = true;
            ewcColumnMasreal.Width = 60;
            this.ewgridActualizacion.Columns.Add(ewcColumnMasreal);
            //Columna Verorigen

            ewDataGridViewTextBoxColumn ewcColumnverorigen = new ewDataGridViewTextBoxColumn();
            ewcColumnverorigen.Name = "Verorigen";
            ewcColumnverorigen.DataPropertyName = "version";
            ewcColumnverorigen.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnverorigen.HeaderText = "Versión origen";
            ewcColumnverorigen.ValueType = typeof(string);
            ewcColumnverorigen.Visible = true;
            ewcColumnverorigen.ReadOnly = true;
            ewcColumnverorigen.Width = 120;
            this.ewgridActualizacion.Columns.Add(ewcColumnverorigen);
            //Columna Verdestino
            ewDataGridViewTextBoxColumn ewverdestino = new ewDataGridViewTextBoxColumn();
            ewverdestino.Name = "Verdestino";
            ewverdestino.DataPropertyName = "verdestino";
            ewverdestino.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewverdestino.HeaderText = "Versión destino";
            ewverdestino.ValueType = typeof(string);
            ewverdestino.Visible = true;
            ewverdestino.ReadOnly = true;
            ewverdestino.Width = 130;
            this.ewgridActualizacion.Columns.Add(ewverdestino);
            //Columna FechaIni
            var ewFechaini = new ewDataGridViewTextBoxColumn();
            ewFechaini.Name = "FechaIni";
            ewFechaini.DataPropertyName = "Created";
            ewFechaini.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewFechaini.HeaderText = "Fecha inicial";
            ewFechaini.ValueType = typeof(DateTime);
            ewFechaini.Visible = true;
            ewFechaini.ReadOnly = true;
            ewFechaini.Width = 120;
            // The format applies only when the bound value is a DateTime. It shows day, month,
            // four-digit year and then 24-hour time with seconds.
            ewFechaini.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";


            //Columna FechaFin
            var ewcolumnFinal = new ewDataGridViewTextBoxColumn();
            ewcolumnFinal.Name = "FechaFin";
            ewcolumnFinal.DataPropertyName = "Modified";
            ewcolumnFinal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewcolumnFinal.HeaderText = "Fecha final";
            ewcolumnFinal.ValueType = typeof(DateTime);
            ewcolumnFinal.Visible = true;
            ewcolumnFinal.ReadOnly = true;
            ewcolumnFinal.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            ewcolumnFinal.Width = 120;

            // Columns appear in the order they are added, so both date columns sit after
            // Verdestino even though the end-date column was built second.
            this.ewgridActualizacion.Columns.Add(ewFechaini);
            this.ewgridActualizacion.Columns.Add(ewcolumnFinal);
            //Columna tipoact
            ewDataGridViewTextBoxColumn ewcColumntipoact = new ewDataGridViewTextBoxColumn();
            ewcColumntipoact.Name = "tipoact";
            ewcColumntipoact.DataPropertyName = "tipoact";
            ewcColumntipoact.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumntipoact.HeaderText = "Sistema";
            ewcColumntipoact.ValueType = typeof(string);
            ewcColumntipoact.Visible = true;
            ewcColumntipoact.ReadOnly = true;
            ewcColumntipoact.Width = 80;
            this.ewgridActualizacion.Columns.Add(ewcColumntipoact);
            //Columna Terminal
            ewDataGridViewTextBoxColumn ewcColumnTerminal = new ewDataGridViewTextBoxColumn();
            ewcColumnTerminal.Name = "Terminal";
            ewcColumnTerminal.DataPropertyName = "Terminal";
            ewcColumnTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnTerminal.HeaderText = "Terminal";
            ewcColumnTerminal.ValueType = typeof(string);
            ewcColumnTerminal.Visible = true;
            ewcColumnTerminal.ReadOnly = true;
            ewcColumnTerminal.Width = 95;
            this.ewgridActualizacion.Columns.Add(ewcColumnTerminal);
            //Columna userwin
            ewDataGridViewTextBoxColumn ewcColumnUsuarioW = new ewDataGridViewTextBoxColumn();
            ewcColumnUsuarioW.Name = "userwin";
            ewcColumnUsuarioW.DataPropertyName = "userwin";
            ewcColumnUsuarioW.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnUsuarioW.HeaderText = "Usuario Windows";
            ewcColumnUsuarioW.ValueType = typeof(string);
            ewcColumnUsuarioW.Visible = true;
            ewcColumnUsuarioW.ReadOnly = true;
            // The Windows user column absorbs the width left after the fixed-width columns,
            // including the Intentos column added after it.
            ewcColumnUsuarioW.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridActualizacion.Columns.Add(ewcColumnUsuarioW);
            //Columna intentos
            ewDataGridViewTextBoxColumn ewcColumnintentos = new ewDataGridViewTextBoxColumn();
            ewcColumnintentos.Name = "intentos";
            ewcColumnintentos.DataPropertyName = "intentos";
            ewcColumnintentos.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnintentos.HeaderText = "Intentos";
            ewcColumnintentos.ValueType = typeof(string);
            ewcColumnintentos.Visible = true;
            ewcColumnintentos.ReadOnly = true;
            ewcColumnintentos.Width = 90;
            this.ewgridActualizacion.Columns.Add(ewcColumnintentos);

            //Columna Correcta
            var ewcolumCorrecta = new ewDataGridViewCheckBoxColumn();
            ewcolumCorrecta.Name = "Correcta";
            ewcolumCorrecta.DataPropertyName = "Correcta";
            ewcolumCorrecta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewcolumCorrecta.HeaderText = "Correcta";
            ewcolumCorrecta.ValueType = typeof(bool);
            ewcolumCorrecta.Visible = false;
            ewcolumCorrecta.ReadOnly = true;
            this.ewgridActualizacion.Columns.Add(ewcolumCorrecta);
            ewgridActualizacion.CurrentCellChanged += EwgridActualizacion_CurrentCellChanged;
            ewgridActualizacion.RowPrePaint += EwgridActualizacion_RowPrePaint;
        }

        /// <summary>
        /// Runs before each row is painted. The colour is only ever set to red here and nothing
        /// sets it back, so a row that once painted red keeps that style.
        /// </summary>
        private void EwgridActualizacion_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (sender == null)
                return;

            // Negative row indexes are skipped, so only data rows are styled.
            if (e.RowIndex < 0)
                return;

            //Dependiendo de la fila se cambiará el color.
            var grid = (ewgrid)sender;

            // Column-name lookup in DataGridView is case-insensitive, so "correcta" finds the
            // Correcta column. Convert.ToBoolean turns a null value into false, so such a row is
            // painted red as well.
            if (Convert.ToBoolean(grid.Rows[e.RowIndex].Cells["correcta"].Value) == false)
                grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }

        /// <summary>
        /// Cuando se cambia la celda actual, si está definida la columna "Mensaje", se mostrará en el textBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwgridActualizacion_CurrentCellChanged(object sender, EventArgs e)
        {
            ewtextboxActualizacion.ReadOnly = true;

            // CurrentRow is null when the grid has no rows or no current cell, for example while
            // the source is being replaced.
            if (ewgridActualizacion.CurrentRow == null)
                return;

            string texto = "";
            DataRow tabla = ((DataRowView)this.ewgridActualizacion.CurrentRow.DataBoundItem).Row;

            // Field<string> returns null for DBNull, so a row with no Mensaje shows empty text. The
            // bound source must be a DataTable, because DataBoundItem is cast to DataRowView.
            texto = tabla.Field<string>("Mensaje")?.Trim() ?? "";
            ewtextboxActualizacion.Text = texto;
        }

        #region "Log_Usuarios"
        /// <summary>
        /// Carga la información de la ultima entrada desde Usrlog y el mensaje de la entrada seleccionada
        /// </summary>
        private void CargarLog_Usuarios()
        {
            //Configurar los datagrid
            ConfigurarLog_Usuarios();
            //Cargar la tabla Log_Usuarios y mostrar la información en los datagrid.
             LeerLog_UsuariosAsync();
        }
        /// <summary>
        /// Configura el control textbox donde se mostrará la información de la columna "adicional"
        /// </summary>
        private void ConfigurarLog_Usuarios()
        {
            ewtextboxUsuarios.ReadOnly = true;

            //Configurar la apariencia y el comportamiento del datagridview
            ConfigurarGridLog_Usuarios();
        }


       

        /// <summary>
        /// Inicia el proceso de leer la información de Log_Usuarios mediante un background worker
        /// </summary>
        private void LeerLog_UsuariosAsync()
        {
            // A new worker is created on every load and replaces the one held in the field. The
            // DoWork and completion handlers communicate only through the Log_UsuariosDataTable
            // field.
            Log_UsuariosWorker = new BackgroundWorker
            {
                WorkerSupportsCancellation = false,
                WorkerReportsProgress = false
            };

            Log_UsuariosWorker.DoWork += LeerLog_UsuariosWorker; ;
            Log_UsuariosWorker.RunWorkerCompleted += LeerLog_UsuariosWorkerCompleted; ;

            // Returns at once. DoWork runs on a pool thread, and the completion handler binds the
            // result later on the thread that started the worker.
            Log_UsuariosWorker.RunWorkerAsync();
        }


        [ExcludeFromCodeCoverage]
        /// <summary>
        /// Lee los datos de Log_usuarios en el datatable
        /// </summary>
        private void LeerLog_UsuariosWorker(object sender, DoWorkEventArgs e)
        {
            // A fresh table is assigned before the query. SQLExec receives it by ref and may
            // replace it, which is why it is checked for null below.
            Log_UsuariosDataTable = new DataTable();
            // The current alias is captured here so the final step can restore it after the
            // temporary switch.
            string connalias = DB.CurrentAlias;
            // The shared connection is switched to "zallavia" on the background thread and restored
            // only at the end of this method. Any database call made by the UI thread in the
            // meantime runs against this alias. If the query or Substring throws, the previous
            // alias stays switched.
            DB.SQLChangeConnection("zallavia", false); 
            // Takes the four characters starting at index 4 of the trimmed DbComunes value. A
            // trimmed value of exactly eight characters yields its last four.
            string empresa = DB.DbComunes.Trim().Substring(4, 4);
            // Looks up the nombre in gruposemp whose codigo equals that four-character value in
            // the ZALLAVIASYS database. Convert.ToString turns a null result into an empty string.
            var grupo = Convert.ToString(DB.SQLValor("gruposemp", "codigo", empresa, "nombre", "ZALLAVIASYS"));
            // Every row gets the same group name as a literal column. Version and Terminal start
            // empty and are filled from the JSON below. CONVERT to date drops the time, so entries
            // from one day share a Fecha value. Under SQL Server padding rules, the usuario filter
            // also drops empty user names. Rows come newest first.
            DB.SQLExec("Select Usuario, CONVERT(date, fecha) as Fecha, " + DB.SQLString(grupo, 0, ' ', false) + " as Grupo, Adicional, '' as Version, '' as Terminal From " + DB.SQLDatabase("comunes", "usrlog") +
                " where usuario!=' ' Order by fecha desc", ref Log_UsuariosDataTable, 0, false);

            if (Log_UsuariosDataTable != null && Log_UsuariosDataTable.Rows.Count > 0)
            {
                // One serializer instance is reused for every row of the loop.
                JavaScriptSerializer jss = new JavaScriptSerializer();
                foreach (DataRow row in Log_UsuariosDataTable.Rows)
                {
                    // Convert.ToString turns a DBNull Adicional into an empty string, so such rows
                    // are skipped and keep their empty Version and Terminal.
                    string adicionalSerializado = Convert.ToString(row["Adicional"]).Trim();
                    if (!string.IsNullOrWhiteSpace(adicionalSerializado))
                    {
                        try
                        {
                            // Deserializar la cadena JSON a un objeto
                            Usuario.InfoAdicional infoAdicional = jss.Deserialize<Usuario.InfoAdicional>(adicionalSerializado);
                            if (infoAdicional != null)
                            {
                                // Asignar los valores deserializados
                                row["Version"] = !string.IsNullOrWhiteSpace(infoAdicional.Version) ? infoAdicional.Version : "";
                                row["Terminal"] = !string.IsNullOrWhiteSpace(infoAdicional.Terminal) ? infoAdicional.Terminal : "";
                            }
                        }
                        catch (Exception ex)
                        {
                            DB.Registrar_Error(ex);
                        }

                    }

                }
            }
            // This restores the alias captured before the switch. It must stay the last step, so
            // that every read above runs against "zallavia".
            DB.SQLChangeConnection(connalias, false); 
        }

        /// <summary>
        /// Al terminar de leer los datos, asociar el datatable al datagrid.
        /// </summary>
        private void LeerLog_UsuariosWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs even when DoWork threw. The exception would be in e.Error, which is not read
            // here, so whatever table the field holds at that point is bound.
            ewgridUsuarios.DataSource = Log_UsuariosDataTable;
            ewtextboxUsuarios.ReadOnly = true;
            // Clears the detail box so no text from a previously selected row stays visible after
            // the reload.
            ewtextboxUsuarios.Text = "";
        }

        [ExcludeFromCodeCoverage]
        /// <summary>
        /// Configura la forma en la que se muestra el datagrid columna por columna.
        /// </summary>
        private void ConfigurarGridLog_Usuarios()
        {
            // Same rebuild pattern as the update grid. Only the four columns below are shown,
            // while Grupo and Adicional remain in the data.
            ewgridUsuarios.Columns.Clear();
            ewgridUsuarios.AllowUserToAddRows = false;
            ewgridUsuarios.AllowUserToDeleteRows = false;
            ewgridUsuarios.AutoGenerateColumns = false;
            ewgridUsuarios.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridUsuarios.AllowUserToResizeColumns = true;
            ewgridUsuarios.AllowUserToResizeRows = false;

            //Columna  Usuario
            ewDataGridViewTextBoxColumn ewcColumnUsuario = new ewDataGridViewTextBoxColumn();
            ewcColumnUsuario.Name = "Usuario";
            // Binds to the Usuario column returned by the query.
            ewcColumnUsuario.DataPropertyName = "usuario";
            ewcColumnUsuario.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnUsuario.HeaderText = "Usuario";
            ewcColumnUsuario.ValueType = typeof(string);
            ewcColumnUsuario.Visible = true;
            ewcColumnUsuario.ReadOnly = true;
            ewcColumnUsuario.Width = 200;
            this.ewgridUsuarios.Columns.Add(ewcColumnUsuario);
            //Columna Fecha
            ewDataGridViewTextBoxColumn ewcColumnFecha = new ewDataGridViewTextBoxColumn();
            ewcColumnFecha.Name = "Fecha";
            // Fecha holds a date without time from the query. No format string is set, so the cell
            // shows the default DateTime formatting.
            ewcColumnFecha.DataPropertyName = "Fecha";
            ewcColumnFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnFecha.HeaderText = "Fecha";
            ewcColumnFecha.ValueType = typeof(DateTime);
            ewcColumnFecha.Visible = true;
            ewcColumnFecha.ReadOnly = true;
            ewcColumnFecha.Width = 100;
            this.ewgridUsuarios.Columns.Add(ewcColumnFecha);
            //Columna  Version
            ewDataGridViewTextBoxColumn ewcColumnVersion = new ewDataGridViewTextBoxColumn();
            // The column is named with an accent, while the bound data column is named without
            // one, as produced by the query.
            ewcColumnVersion.Name = "Versión";
            ewcColumnVersion.DataPropertyName = "Version";
            ewcColumnVersion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnVersion.HeaderText = "Versión";
            ewcColumnVersion.ValueType = typeof(string);
            ewcColumnVersion.Visible = true;
            ewcColumnVersion.ReadOnly = true;
            ewcColumnVersion.Width = 100;
            this.ewgridUsuarios.Columns.Add(ewcColumnVersion);
            //Columna  terminal
            ewDataGridViewTextBoxColumn ewcColumnTerminal = new ewDataGridViewTextBoxColumn();
            ewcColumnTerminal.Name = "Terminal";
            ewcColumnTerminal.DataPropertyName = "Terminal";
            ewcColumnTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewcColumnTerminal.HeaderText = "Terminal";
            ewcColumnTerminal.ValueType = typeof(string);
            ewcColumnTerminal.Visible = true;
            ewcColumnTerminal.ReadOnly = true;
            // Terminal fills the width left after the three fixed-width columns.
            ewcColumnTerminal.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewgridUsuarios.Columns.Add(ewcColumnTerminal);
            // Attached with +=, so every call to this method adds another subscription of the
            // handler.
            ewgridUsuarios.CurrentCellChanged += EwgridUsuarios_CurrentCellChanged;
        }

       

        /// <summary>
        /// Al cambiar de celda, si hay mensaje en la columna "Adicional", se muestra en la caja de texto
        /// </summary>
        private void EwgridUsuarios_CurrentCellChanged(object sender, EventArgs e)
        {
            ewtextboxUsuarios.ReadOnly = true;

            if (ewgridUsuarios.CurrentRow == null)
                return;

            string texto = "";
            // The cast requires the grid to be bound to a DataTable or DataView, which holds after
            // LeerLog_UsuariosWorkerCompleted has bound the table.
            DataRow tabla = ((DataRowView)this.ewgridUsuarios.CurrentRow.DataBoundItem).Row;

            // Field<string> returns null for DBNull, so a row with no Adicional value shows empty
            // text.
            texto = tabla.Field<string>("adicional")?.Trim() ?? "";
            ewtextboxUsuarios.Text = texto;
        }
        #endregion

        /// <summary>
        /// Evento que pide ejecutar la impresión del datagrid de usuarios
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewImprimirLogUsuarios_Click(object sender, EventArgs e)
        {
            // The text is passed as-is to the grid's print routine.
            string IDIORPT = "Accesos de usuarios";

            ewgridUsuarios._ShowPrint(IDIORPT); 
        }


        /// <summary>
        /// Reconnects every company reported as connected, one after another on the UI thread.
        /// </summary>
        private void btnReconectarEmpresas_Click(object sender, EventArgs e)
        {
            var repEmp = new SXPOnboardingDA(); 
            List<string> empresasConectadas = repEmp.GetEmpresasConectadas();

            // si no hay empresas conectadas no se hace nada.
            if (empresasConectadas.Count > 0)
            {
                SXPOnboardingBU onBoardingBusiness = new SXPOnboardingBU();
                // The handler receives a message and an icon from the business object. With the
                // Asterisk icon the message is shown as given. With any other icon, for example
                // Error, a fixed retry text is shown instead, but the received icon is kept.
                onBoardingBusiness.OnMostrarMensajeReconexion += (mensaje, icono) =>
                {
                    string mensajeMostrar = icono == MessageBoxIcon.Asterisk ? mensaje : "No se ha podido reconectar la empresa, vuelve a intentarlo más tarde.";
                    FUNCTIONS._MessageBox(mensajeMostrar, "Reconexión empresa", MessageBoxButtons.OK, icono, null);
                };
                

                // Companies are processed in the order returned. The single handler subscription
                // above serves every company in the loop.
                foreach (string codigoEmpresa in empresasConectadas)
                {
                    // The company name is read from the empresa table of the GESTION database.
                    // Convert.ToString makes a null name an empty string before Trim is called.
                    string nombreEmp = Convert.ToString(DB.SQLValor("empresa", "codigo", codigoEmpresa, "nombre", "GESTION"));
                    // This modal box offers only OK, so it cannot cancel anything. It makes each
                    // reconnection wait until the user has read the notice.
                    FUNCTIONS._MessageBox($"Se va a reconectar la empresa {codigoEmpresa} - {nombreEmp.Trim()} con Servicios cloud. Durante el proceso puede ser necesario que se introduzca las credenciales del usuario que conectó la empresa. Pulsa aceptar para que se inicie la reconexión de la empresa.", "Reconexión empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, (FormBase)null);
                    onBoardingBusiness.ReconectarEmpresa(codigoEmpresa, TipoOrigenReconexionServicios.Otros);
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose and only if the
            // container was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
