/*
 * The last step of the initial data load wizard. Ejecutar shows the progress label and bar and
 * uploads the control files, then the offline files, writing each stage to the timestamped log
 * box. It then queries the communications log to set the incident, error and last log id values on
 * the business rule. After that it hides the progress controls and reveals the log button. While
 * the page is entered, progress events from the business rule are routed into the same bar and log
 * box. The button shows the log rows since the page was created in a read-only dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineCIPaso3 : UserControl
    {
        internal AsistenteOffCargaInicialBizRule _negocioOffline;

        private IContainer components;

        private ewlabel ewLabelConf;
        private ewlabel ewLabelTitulo;
        private ewtextbox ewtextLog;
        private ewbutton btLog;
        private ewprogressbar ewProgressBar;
        private ewlabel lblProgreso;

        /// <summary>
        /// Set when the control is constructed and passed as the start time to every
        /// Result_LogComunicaciones call, so later runs still query from this moment.
        /// </summary>
        private System.DateTime startProces = DateTime.Now;



        public AsistenteOfflineCIPaso3()
        {
            InitializeComponent();
            btLog.Visible = false;
            lblProgreso.Visible = false;
            ewProgressBar.Visible = false;
        }

        public void _Binding()
        {
            
        }

        /// <summary>
        /// Each line gets a timestamp prefix. The caret is then moved to the end so that
        /// ScrollToCaret shows the latest entry.
        /// </summary>
        private void AddLogText(string text)
        {
            ewtextLog.AppendText((DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + text + Environment.NewLine));
            ewtextLog.SelectionStart = ewtextLog.Text.Length;
            ewtextLog.SelectionLength = 0;
        }

        private void AvanceBarraProgreso(decimal porcen, string text)
        {
            lblProgreso.Text = text;
            // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so 12.5
            // gives 12 and 13.5 gives 14. Refresh repaints at once, while the long-running work
            // below holds the UI thread.
            ewProgressBar.Value = Convert.ToInt32(porcen);
            Refresh();
        }

        protected void _ShowMessage(string message) 
        {
          MessageBox.Show(message, "Asistente offline", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }


        public bool Ejecutar()
        {
            var lbOk = true;
            decimal lnPorcen = 0.0M;

            lblProgreso.Visible = true;
            ewProgressBar.Visible = true;
            Refresh();

            var lcCodigoConfiguracion = _negocioOffline.CodigoConfiguracion;
            var loSucursales = _negocioOffline.GetSucursales();
            var loSeleccionados = _negocioOffline.Selecteds;
            var loPrioridades = _negocioOffline.PrioridadesEnvio;

            lnPorcen = _negocioOffline.InicializarBarraProgreso(2);
            AddLogText("Iniciando proceso carga inicial");
            AvanceBarraProgreso(0, "Iniciando proceso carga inicial");

            _negocioOffline.Upload_Control_Files();

            AddLogText("Cargando ficheros de datos");
            // The percentage returned for 10 places the bar before the offline file upload starts.
            lnPorcen = _negocioOffline.InicializarBarraProgreso(10);
            AvanceBarraProgreso(lnPorcen, "Cargando ficheros de datos");         
            _negocioOffline.Upload_Offline_Files(null, true);

                 AddLogText("Finalizado proceso de carga inicial");

            var loRegistroLog = new DataTable();


            // The boolean from the mode 2 query becomes Incidencias and decides whether the error
            // query runs. loRegistroLog is passed by ref to all three queries, so the table read
            // below is what the mode 1 call leaves in it.
            _negocioOffline.Incidencias = _negocioOffline.Result_LogComunicaciones(ref loRegistroLog, startProces, 2);
            if (_negocioOffline.Incidencias)
                _negocioOffline.Error = _negocioOffline.Result_LogComunicaciones_Error(ref loRegistroLog, startProces);

            _negocioOffline.Result_LogComunicaciones(ref loRegistroLog, startProces, 1);

            // Takes idlog from the last row. If the table is empty, IdLog keeps its previous
            // value.
            if (loRegistroLog.Rows.Count > 0)
                _negocioOffline.IdLog = loRegistroLog.Rows[loRegistroLog.Rows.Count-1].Field<string>("idlog").ToString();

                ewLabelTitulo.Visible = false;

            lblProgreso.Visible = false;
            ewProgressBar.Visible = false;

            // Once the run ends, the log box is enabled with a vertical scrollbar and scrolled to
            // the caret that AddLogText left at the end.
            btLog.Visible = true;
            ewtextLog.Enabled = true;
            ewtextLog.ScrollBars = ScrollBars.Vertical;
            ewtextLog.ScrollToCaret();

            

            return lbOk;
        }

        public void MostrarResultado(string mensaje, int nResult, string tcIdLog, int tnIdConf)
        {
            _negocioOffline.MostrarResultado(mensaje, nResult, tcIdLog, tnIdConf);
        }

        private void btLog_Click(object sender, EventArgs e)
        {
            DataTable sld = new DataTable();
            // Runs the mode 1 query again from startProces. If it returns false, no dialog is
            // shown.
            var lbOk = _negocioOffline.Result_LogComunicaciones(ref sld, startProces, 1);

            if (lbOk)
            {
                // The idlog column is removed only from this local table before display.
                if (sld.Columns.Contains("idlog"))
                    sld.Columns.Remove("idlog");

                var seleccionar = new Seleccionar();
                seleccionar._Titulo = "Registro de comunicaciones";
                seleccionar._Boto_Aceptar = false;
                seleccionar._Width = 945;
                seleccionar._Height = 400;
                seleccionar._Texto_Cancelar = "Cerrar";
                seleccionar._ReadOnly = true;
                seleccionar._Solo_lectura = true;
                seleccionar._Redimensionable = true;
                seleccionar._DataTable = sld;
                seleccionar._MultipleSeleccion = true;

                seleccionar.StartPosition = FormStartPosition.CenterScreen;

                seleccionar.ShowDialog();
            }
        }

        /// <summary>
        /// The handlers are removed before being added, so entering the page several times leaves
        /// exactly one subscription each. With no business rule set, nothing is wired.
        /// </summary>
        private void AsistenteOfflineCIPaso3_Enter(object sender, EventArgs e)
        {
            if (_negocioOffline != null)
            {
                _negocioOffline._Mostrar_Progreso_Async -= new AsistenteOffBase._Mostrar_Progreso(_negocioOffline__Mostrar_Progreso_Async);
                _negocioOffline._Porcen_Progreso_Async -= new AsistenteOffBase._Porcen_Progreso(_negocioOffline__Porcen_Progreso_Async);

                _negocioOffline._Mostrar_Progreso_Async += new AsistenteOffBase._Mostrar_Progreso(_negocioOffline__Mostrar_Progreso_Async);
                _negocioOffline._Porcen_Progreso_Async += new AsistenteOffBase._Porcen_Progreso(_negocioOffline__Porcen_Progreso_Async);
            }
        }

        private void _negocioOffline__Porcen_Progreso_Async(decimal porcen, string message)
        {
            // Any exception from the progress update is swallowed, so it never reaches the code
            // that raised the event.
            try
            {
                AvanceBarraProgreso(porcen, message);
            }
            catch (Exception) { }
        }

        private void _negocioOffline__Mostrar_Progreso_Async(string message)
        {
            try
            {
                AddLogText(message);
            }
            catch (Exception) { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewtextLog = new brinoria.objetos.ewtextbox();
            this.btLog = new brinoria.objetos.ewbutton();
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.lblProgreso = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(98, 32);
            this.ewLabelConf.TabIndex = 1;
            this.ewLabelConf.Text = "Proceso";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelTitulo.Location = new System.Drawing.Point(18, 71);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(746, 24);
            this.ewLabelTitulo.TabIndex = 6;
            this.ewLabelTitulo.Text = "Pulse el botón Ejecutar para realizar la carga inicial de datos:";
            // 
            // ewtextLog
            // 
            this.ewtextLog._CanChangeStyle = false;
            this.ewtextLog._DescripcionError = "";
            this.ewtextLog._DescripcionOpcional = null;
            this.ewtextLog._EditMode = false;
            this.ewtextLog._ErrorValidation = false;
            this.ewtextLog._EsOpcionalConfigUser = false;
            this.ewtextLog._NoMostrarTecladoTactil = false;
            this.ewtextLog._PasswordChar = '\0';
            this.ewtextLog._PermitirConfigUser = true;
            this.ewtextLog._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextLog._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextLog._SoloNumeros = false;
            this.ewtextLog._Tactil_Teclat_Numeric = false;
            this.ewtextLog._Tooltip = "";
            this.ewtextLog._UsuarioPermiteConfigUser = false;
            this.ewtextLog.Enabled = false;
            this.ewtextLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextLog.Location = new System.Drawing.Point(43, 110);
            this.ewtextLog.Multiline = true;
            this.ewtextLog.Name = "ewtextLog";
            this.ewtextLog.ReadOnly = true;
            this.ewtextLog.Size = new System.Drawing.Size(674, 357);
            this.ewtextLog.TabIndex = 8;
            // 
            // btLog
            // 
            this.btLog._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
            this.btLog._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btLog._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btLog._Tooltip = "";
            this.btLog.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btLog.Location = new System.Drawing.Point(58, 482);
            this.btLog.Name = "btLog";
            this.btLog.Size = new System.Drawing.Size(165, 26);
            this.btLog.TabIndex = 9;
            this.btLog.Text = "Registro comunicaciones";
            this.btLog.UseVisualStyleBackColor = true;
            this.btLog.Click += new System.EventHandler(this.btLog_Click);
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new System.Drawing.Point(43, 546);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(828, 32);
            this.ewProgressBar.TabIndex = 12;
            // 
            // lblProgreso
            // 
            this.lblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.INFORMATICA;
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProgreso.Location = new System.Drawing.Point(44, 519);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(746, 24);
            this.lblProgreso.TabIndex = 13;
            // 
            // AsistenteOfflineCIPaso3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.btLog);
            this.Controls.Add(this.ewtextLog);
            this.Controls.Add(this.ewLabelTitulo);
            this.Controls.Add(this.ewLabelConf);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteOfflineCIPaso3";
            this.Size = new System.Drawing.Size(927, 620);
            this.Enter += new System.EventHandler(this.AsistenteOfflineCIPaso3_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
