/*
 * Runs the upload stage of the offline data-sending wizard through the shared business object in
 * _negocioOffline. Ejecutar takes the branch and selection data either from the stored
 * configuration (automatic mode) or from what the earlier step left on the business object (manual
 * mode). It then uploads control files and data files. Afterwards it reads the communications log
 * to set the incident, error and log-id values, and swaps the progress widgets for the log button.
 * While the upload runs, progress comes back through two business-object events, which Enter
 * subscribes to the log textbox and progress bar.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ew = brinoria;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineEnvioPaso3 : UserControl
    {
        /// <summary>
        /// Shared with the other wizard steps and must be assigned before Ejecutar is called; Enter
        /// skips subscribing while it is null.
        /// </summary>
        internal AsistenteOffEnvioDatosBizRule _negocioOffline;
        /// <summary>
        /// Set once, when the control is constructed, and passed as the start time to every log
        /// query, so it marks creation of the control rather than the moment Ejecutar starts.
        /// </summary>
        private DateTime startProces = DateTime.Now;

        public AsistenteOfflineEnvioPaso3()
        {
            InitializeComponent();

            // The log button and progress display stay hidden until Ejecutar shows or swaps them.
            btLog.Visible = false;
            lblProgreso.Visible = false;
            ewProgressBar.Visible = false;
        }

        public void _Binding()
        {
        }


        /// <summary>
        /// Each entry gets a timestamp prefix; moving the caret to the end lets the later
        /// ScrollToCaret show the newest line.
        /// </summary>
        private void AddLogText(string text)
        {
            ewtextLog.AppendText(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + text + Environment.NewLine);
            ewtextLog.SelectionStart = ewtextLog.Text.Length;
            ewtextLog.SelectionLength = 0;
        }

        /// <summary>
        /// Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the even
        /// value, so 42.5 shows as 42 and 43.5 as 44; Refresh repaints at once instead of waiting
        /// for the message loop.
        /// </summary>
        private void AvanceBarraProgreso(decimal porcen, string text)
        {
            lblProgreso.Text = text;
            ewProgressBar.Value = Convert.ToInt32(porcen);
            Refresh();
        }



        protected void _ShowMessage(string message)
        {
            MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// lResult is never changed, so the method always returns true; outcome details are left on
        /// the business object as Incidencias, Error and IdLog.
        /// </summary>
        public bool Ejecutar()
        {
            bool lResult = true;
            decimal num = 0.0M;

            lblProgreso.Visible = true;
            ewProgressBar.Visible = true;
            Refresh();

            Dictionary<int, string> claves = new Dictionary<int, string>();
            Dictionary<int, string> clavesAddons = new Dictionary<int, string>();

            DataTable dt = new DataTable();

            // In automatic mode, CargarDatosEnvio(0) loads the main selections and
            // CargarDatosEnvio(1) the add-on selections; both are stored on the business object
            // and fed to GetPrioridadesEnvioIdConf to build the priority table.
            if (_negocioOffline.IsAutomatica)
            {
                //si es automatica obtenemos coenxión desde los datos de la configuracion
                _negocioOffline.GetSucursalesConf();
                Dictionary<int, string> claveTmp = new Dictionary<int, string>();
                Dictionary<int, string> claveAddonTmp = new Dictionary<int, string>();
                claveTmp = _negocioOffline.CargarDatosEnvio(0);
                claveAddonTmp = _negocioOffline.CargarDatosEnvio(1);
                _negocioOffline.Selecteds = claveTmp;
                _negocioOffline.SelectedsAddons = claveAddonTmp;
                _negocioOffline.PrioridadesEnvio = dt = GetPrioridadesEnvioIdConf(Convert.ToInt32(_negocioOffline.CodigoConfiguracion), claveTmp, claveAddonTmp); ;
            }
            else
            {
                //si es manual obtenemos la conexión del formulario anterior
                _negocioOffline.GetSucursales();
                // In manual mode, the selections and priority table the previous step stored are
                // reused unchanged.
                claves = _negocioOffline.Selecteds;
                clavesAddons = _negocioOffline.SelectedsAddons;
                dt = _negocioOffline.PrioridadesEnvio;
            }


            //PASO1: Actualizar ficheros de control
            num = _negocioOffline.InicializarBarraProgreso(2);
            AddLogText("Iniciando proceso envío de datos");
            AvanceBarraProgreso(0, "Iniciando proceso carga inicial");

            // Control files are uploaded before the data files, and the progress bar is
            // re-initialised between the two stages.
            _negocioOffline.Upload_Control_Files();
            AddLogText("Cargando ficheros de datos");
            num = _negocioOffline.InicializarBarraProgreso(10);
            AvanceBarraProgreso(num, "Cargando ficheros de datos");
            _negocioOffline.Upload_Offline_Files(null, true);

            AddLogText("Finalizado proceso de envío de datos");

            DataTable dtLog = new DataTable();
            // Mode 2 decides whether incidents occurred; only then is the error query run on the
            // same table.
            _negocioOffline.Incidencias = _negocioOffline.Result_LogComunicaciones(ref dtLog, startProces, 2);

            if (_negocioOffline.Incidencias)
            {
                _negocioOffline.Error = _negocioOffline.Result_LogComunicaciones_Error(ref dtLog, startProces);
            }

            // The mode-1 query refills dtLog through the ref parameter, and IdLog is read from its
            // last row, e.g. index 2 when it holds 3 rows.
            _negocioOffline.Result_LogComunicaciones(ref dtLog, startProces, 1);
            if (dtLog.Rows.Count > 0)
            {
                _negocioOffline.IdLog = dtLog.Rows[dtLog.Rows.Count - 1].Field<string>("idlog").ToString();
            }

            // Switches the view from progress to results: the log becomes scrollable and the log
            // button appears.
            ewLabelTitulo.Visible = false;
            lblProgreso.Visible = false;
            ewProgressBar.Visible = false;
            btLog.Visible = true;
            ewtextLog.Enabled = true;
            ewtextLog.ScrollBars = ScrollBars.Vertical;
            ewtextLog.ScrollToCaret();

            return lResult;
        }
        /// <summary>
        /// Passes straight through to the business object, which shows the final outcome.
        /// </summary>
        public void MostrarResultado(string mensaje, int nResult, string tcIdlog, int tnIdConf)
        {
            _negocioOffline.MostrarResultado(mensaje, nResult, tcIdlog, tnIdConf);
        }

        /// <summary>
        /// Builds a table with id, tipo and prioridad columns and also records in Prioridades
        /// whether each key gives priority to Central. If ObtenerPrioridades returns no entries,
        /// the table keeps its columns but has no rows.
        /// </summary>
        private DataTable GetPrioridadesEnvioIdConf(int idConf, Dictionary<int, string> claves, Dictionary<int, string> clavesAddons)
        {
            //creamos la tabla que queremos devolver
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("id", typeof(int)));
            dt.Columns.Add(new DataColumn("tipo", typeof(string)));
            dt.Columns.Add(new DataColumn("prioridad", typeof(string)));

            Dictionary<int, int> dicTipos = new Dictionary<int, int>();
            dicTipos = _negocioOffline.ObtenerPrioridades();

            if (dicTipos.Count > 0)
            {
                foreach (KeyValuePair<int, string> item in claves)
                {
                    DataRow row = dt.NewRow();
                    row["id"] = item.Key;
                    row["tipo"] = item.Value;
                    // A key missing from dicTipos yields a default pair whose Value is 0; on a
                    // central node that gives Central (only 2 means Sucursal), and on a branch it
                    // gives Sucursal (only 1 means Central).
                    int valor = dicTipos.Where(p => p.Key == item.Key).FirstOrDefault().Value;
                    if (_negocioOffline.IsCentral)
                    {
                        if (valor == 2)
                        {
                            row["prioridad"] = "Sucursal";
                        }
                        else
                        {
                            row["prioridad"] = "Central";
                        }
                    }
                    else
                    {
                        if (valor == 1)
                        {
                            row["prioridad"] = "Central";
                        }
                        else
                        {
                            row["prioridad"] = "Sucursal";
                        }
                    }
                    dt.Rows.Add(row);
                    // Dictionary.Add throws ArgumentException if the key is already present,
                    // including a key that appears in both claves and clavesAddons.
                    _negocioOffline.Prioridades.Add(item.Key, row["prioridad"].ToString() == "Central");
                }

                // Add-on keys are mapped with the same rule as the main keys and are added to the
                // same table.
                foreach (KeyValuePair<int, string> item in clavesAddons)
                {
                    DataRow row = dt.NewRow();
                    row["id"] = item.Key;
                    row["tipo"] = item.Value;
                    int valor = dicTipos.Where(p => p.Key == item.Key).FirstOrDefault().Value;
                    if (_negocioOffline.IsCentral)
                    {
                        if (valor == 2)
                        {
                            row["prioridad"] = "Sucursal";
                        }
                        else
                        {
                            row["prioridad"] = "Central";
                        }
                    }
                    else
                    {
                        if (valor == 1)
                        {
                            row["prioridad"] = "Central";
                        }
                        else
                        {
                            row["prioridad"] = "Sucursal";
                        }
                    }
                    dt.Rows.Add(row);
                    _negocioOffline.Prioridades.Add(item.Key, row["prioridad"].ToString() == "Central");
                }
            }
            return dt;
        }

        private void btLog_Click(object sender, EventArgs e)
        {
            DataTable dtLog = new DataTable();
            // The idlog column is removed before display, and the dialog is read-only, with only a
            // Close button.
            if (_negocioOffline.Result_LogComunicaciones(ref dtLog, startProces, 1))
            {
                if (dtLog.Columns.Contains("idlog"))
                {
                    dtLog.Columns.Remove("idlog");
                }

                brinoria.formul.Forms.Seleccionar seleccionar_registro_comunicaciones = new ew.formul.Forms.Seleccionar
                {
                    _Titulo = "Registro de comunicaciones",
                    _Boto_Aceptar = false,
                    _Width = 945,
                    _Height = 400,
                    _Texto_Cancelar = "Cerrar"
                };
                seleccionar_registro_comunicaciones._ReadOnly = true;
                seleccionar_registro_comunicaciones._Solo_lectura = true;
                seleccionar_registro_comunicaciones._Redimensionable = true;
                seleccionar_registro_comunicaciones._DataTable = dtLog;
                seleccionar_registro_comunicaciones._MultipleSeleccion = true;
                seleccionar_registro_comunicaciones.StartPosition = FormStartPosition.CenterScreen;
                seleccionar_registro_comunicaciones.ShowDialog();
            }
        }

        /// <summary>
        /// Unsubscribing before subscribing keeps repeated Enter events from attaching the handlers
        /// twice; removing a handler that was never added does nothing.
        /// </summary>
        private void AsistenteOfflineEnvioPaso3_Enter(object sender, EventArgs e)
        {
            //Actualizamos con los ejecutados asincronos del paso2
            if (this._negocioOffline != null)
            {
                this._negocioOffline._Mostrar_Progreso_Async -= new AsistenteOffBase._Mostrar_Progreso(_negocioOffline__Mostrar_Progreso_Async);
                this._negocioOffline._Porcen_Progreso_Async -= new AsistenteOffBase._Porcen_Progreso(_negocioOffline__Porcen_Progreso_Async);

                this._negocioOffline._Mostrar_Progreso_Async += new AsistenteOffBase._Mostrar_Progreso(_negocioOffline__Mostrar_Progreso_Async);
                this._negocioOffline._Porcen_Progreso_Async += new AsistenteOffBase._Porcen_Progreso(_negocioOffline__Porcen_Progreso_Async);
            }

        }

        /// <summary>
        /// Exceptions from updating the textbox are swallowed, so a failed log update never
        /// propagates back into the business object that raised the event.
        /// </summary>
        private void _negocioOffline__Mostrar_Progreso_Async(string message)
        {
            try
            {
                AddLogText(message);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// As with the log handler, errors from setting the bar or label are swallowed and the
        /// progress update is simply lost.
        /// </summary>
        private void _negocioOffline__Porcen_Progreso_Async(decimal porcen, string message)
        {
            try
            {
                AvanceBarraProgreso(porcen, message);
            }
            catch (Exception)
            { }
        }

    }
}
