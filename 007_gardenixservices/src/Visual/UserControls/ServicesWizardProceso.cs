/*
 * Runs a wizard page that shows the progress of a data transfer driven by a DTSManager. Once the
 * manager is assigned and the page gets focus, Enter shows the initial state once and subscribes
 * to the manager's progress event. Each message raised by that event is stamped with the time,
 * appended to a running log and pushed to the read-only text box on the UI thread. _Estado
 * switches which labels, log and progress bar are visible for the states "inicial", "importando",
 * "final" and "finalko", and can be called from any thread.
 */
using gardenix.services.Negocio.DTS;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class ServicesWizardProceso : UserControl
    {
        #region Miembros y Propiedades

        public DTSManager _DTSManager { get => _oDTSManager; set => _oDTSManager = value; }
        private DTSManager _oDTSManager;

        public string _TextoDetalle
        {
            set
            {
                // A non-empty value that differs from the last one is stored in _Texto and makes
                // txtDetalle visible; empty or repeated values are ignored.
                if (!string.IsNullOrEmpty(value) && value != _Texto)
                {
                    _Texto = value;
                    if (!txtDetalle.Visible) txtDetalle.Visible = true;
                }
            }
        }

        public string _TextProgreso
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    lblProgreso.Text = value;
                    if (!lblProgreso.Visible) lblProgreso.Visible = true;
                }
            }
        }

        public int _BarraProgreso
        {
            set
            {
                // Negative values are ignored, so the bar keeps its last value.
                if (value >= 0)
                {
                    ewProgressBar.Value = value;
                    if (!ewProgressBar.Visible) ewProgressBar.Visible = true;
                }
            }
        }

        private string _Texto = "";
        private string _Resumen = "";
        bool _lIniciado = false; // Empieza en false y si lo pasamos por el método _Estado("inicial) se muestran los mensajes iniciales sin dejarnos modificar cosas pequeñas en desarrollo

        #endregion Miembros y Propiedades

        #region Constructor

        public ServicesWizardProceso()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Eventos
        private void ServicesWizardProceso_Enter(object sender, EventArgs e)
        {
            // Without a manager nothing happens, and the initial state waits for a later Enter.
            if (_oDTSManager != null)
            {
                if (!_lIniciado)
                {
                    _Estado("inicial");
                    _lIniciado = true;
                }
                // Removing before adding keeps exactly one subscription, however many times the
                // page is entered.
                _oDTSManager._Mostrar_Progreso_Async -= _oDTSManager__Mostrar_Progreso_Async;   // Di de baja por sis. Si ya hay uno asignado lo quita y si no hay ninguno no pasa nada
                _oDTSManager._Mostrar_Progreso_Async += _oDTSManager__Mostrar_Progreso_Async;   // Se le asigna el evento para mostrar los datos en el txtDetalle durante el proceso
            }
        }

        // Evento, procedente de DTSManager, para escribir en txtDetalle durante el proceso
        private void _oDTSManager__Mostrar_Progreso_Async(string message)
        {
            // Once txtDetalle is detached from its parent, the message is dropped and is not added
            // to _Resumen either.
            if (txtDetalle.Parent == null)
            {
                return;
            }
            try
            {
                // The whole log is kept in _Resumen and rewritten into the box each time, e.g.
                // "05/03/2024 14:07:09 Importando" followed by a new line.
                _Resumen += DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + message + Environment.NewLine;

                // Si al acceder, no pertenece al mismo hilo se crea una instancia del método
                txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.Text = _Resumen; }));
                // Putting the caret at the end of the text lets ScrollToCaret show the newest
                // line; any exception during these UI calls is discarded.
                txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.SelectionStart = txtDetalle.Text.Length; }));
                // Mueve el scroll hacia la ubicación del carácter de inserción
                txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.ScrollToCaret(); }));
            }
            catch (Exception) { }
        }
        #endregion Eventos

        #region Métodos
        /// <summary>
        /// Each state sets three flags: llVisible for the progress label and bar, llDetalleVisible
        /// for the log, and llEmpezar for the two labels that complete the "Pulsa el botón Empezar"
        /// prompt.
        /// </summary>
        public void _Estado(string tcEstado = "inicial")
        {
            bool llVisible = false;
            bool llDetalleVisible = false;
            bool llEmpezar = false;
            string lcTituloDetalle = "";

            switch (tcEstado)
            {
                case "inicial":
                    lcTituloDetalle = "Pulsa el botón Empezar para iniciar el proceso";
                    llVisible = false;
                    llDetalleVisible = false;
                    llEmpezar = true;
                    break;
                case "importando":
                    lcTituloDetalle = "Resumen del proceso";
                    llVisible = true;
                    llDetalleVisible = true;
                    llEmpezar = false;
                    break;
                case "final":
                    lcTituloDetalle = "Resumen del proceso";
                    llVisible = false;
                    llDetalleVisible = true;
                    llEmpezar = false;
                    // Every call with "final" makes the log 60 pixels taller; its bottom edge
                    // moves from 465 to 525, into the area of the progress controls that this
                    // state hides.
                    txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.Height += 60; }));
                    break;
                // A failed run shows the log again together with the start prompt.
                case "finalko":
                    lcTituloDetalle = "Pulsa el botón Empezar para iniciar el proceso";
                    llVisible = false;
                    llDetalleVisible = true;
                    llEmpezar = true;
                    break;
                // An unknown state leaves every flag false and the title empty, so the title text
                // is cleared and all toggled controls are hidden.
                default:
                    break;
            }
            // Each control update goes through Invoke so the method works when called from the
            // worker thread that runs the process.
            lblTituloDetalle.Invoke((MethodInvoker)(() => { lblTituloDetalle.Text = lcTituloDetalle; })); // Si al acceder no pertenece al mismo hilo se crea una instancia del método
            txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.Visible = llDetalleVisible; }));
            lblProgreso.Invoke((MethodInvoker)(() => { lblProgreso.Visible = llVisible; }));
            ewProgressBar.Invoke((MethodInvoker)(() => { ewProgressBar.Visible = llVisible; }));
            lblTituloDetalle2.Invoke((MethodInvoker)(() => { lblTituloDetalle2.Visible = llEmpezar; }));
            lblTituloDetalle3.Invoke((MethodInvoker)(() => { lblTituloDetalle3.Visible = llEmpezar; }));
        }

        #endregion Métodos

        #region Methods Visual Studio
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the layout: header texts at the top, the start prompt at y 165, the log below it
        /// and the hidden progress label and bar at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.lblProgreso = new brinoria.objetos.ewlabel();
            this.txtDetalle = new brinoria.objetos.ewtextbox();
            this.lblTituloDetalle = new brinoria.objetos.ewlabel();
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblTituloDetalle3 = new brinoria.objetos.ewlabel();
            this.lblTituloDetalle2 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new System.Drawing.Point(24, 491);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(704, 23);
            this.ewProgressBar.TabIndex = 18;
            this.ewProgressBar.Visible = false;
            // 
            // lblProgreso
            // 
            this.lblProgreso._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProgreso.Location = new System.Drawing.Point(22, 471);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(714, 18);
            this.lblProgreso.TabIndex = 17;
            this.lblProgreso.Text = "Progreso";
            this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblProgreso.Visible = false;
            // 
            // txtDetalle
            // 
            this.txtDetalle._CanChangeStyle = false;
            this.txtDetalle._ErrorValidation = false;
            this.txtDetalle._NoMostrarTecladoTactil = false;
            this.txtDetalle._PasswordChar = '\0';
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDetalle._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDetalle._SoloNumeros = false;
            this.txtDetalle._Tactil_Teclat_Numeric = false;
            this.txtDetalle._Tooltip = "";
            this.txtDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetalle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.txtDetalle.Location = new System.Drawing.Point(24, 185);
            this.txtDetalle.Multiline = true;
            this.txtDetalle.Name = "txtDetalle";
            this.txtDetalle.ReadOnly = true;
            this.txtDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetalle.Size = new System.Drawing.Size(704, 280);
            this.txtDetalle.TabIndex = 16;
            // 
            // lblTituloDetalle
            // 
            this.lblTituloDetalle._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.lblTituloDetalle.AutoSize = true;
            this.lblTituloDetalle.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTituloDetalle.Location = new System.Drawing.Point(20, 165);
            this.lblTituloDetalle.Name = "lblTituloDetalle";
            this.lblTituloDetalle.Size = new System.Drawing.Size(91, 17);
            this.lblTituloDetalle.TabIndex = 15;
            this.lblTituloDetalle.Text = "Pulsa el botón";
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewLabelConf2.Location = new System.Drawing.Point(20, 74);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(700, 24);
            this.ewLabelConf2.TabIndex = 14;
            this.ewLabelConf2.Text = "A continuación se realizará el traspaso de información al nuevo Add-on de Servicio" +
                "s.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel1.Location = new System.Drawing.Point(21, 106);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(699, 39);
            this.ewlabel1.TabIndex = 19;
            this.ewlabel1.Text = "IMPORTANTE: El antiguo Add-on dejará de estar disponible una vez realizado el tras" +
                "paso de la información. Puede ser necesario configurar las plantillas de impresió" +
                "n si se habían personalizado.";
            // 
            // lblTituloDetalle3
            // 
            this.lblTituloDetalle3._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.lblTituloDetalle3.AutoSize = true;
            this.lblTituloDetalle3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTituloDetalle3.Location = new System.Drawing.Point(165, 165);
            this.lblTituloDetalle3.Name = "lblTituloDetalle3";
            this.lblTituloDetalle3.Size = new System.Drawing.Size(142, 17);
            this.lblTituloDetalle3.TabIndex = 20;
            this.lblTituloDetalle3.Text = "para iniciar el traspaso";
            // 
            // lblTituloDetalle2
            // 
            this.lblTituloDetalle2._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.lblTituloDetalle2.AutoSize = true;
            this.lblTituloDetalle2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblTituloDetalle2.Location = new System.Drawing.Point(108, 165);
            this.lblTituloDetalle2.Name = "lblTituloDetalle2";
            this.lblTituloDetalle2.Size = new System.Drawing.Size(60, 17);
            this.lblTituloDetalle2.TabIndex = 21;
            this.lblTituloDetalle2.Text = "Empezar";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.left;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewlabel4.Location = new System.Drawing.Point(20, 20);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(98, 32);
            this.ewlabel4.TabIndex = 30;
            this.ewlabel4.Text = "Proceso";
            // 
            // ServicesWizardProceso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.lblTituloDetalle2);
            this.Controls.Add(this.lblTituloDetalle3);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.txtDetalle);
            this.Controls.Add(this.lblTituloDetalle);
            this.Controls.Add(this.ewLabelConf2);
            this.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ServicesWizardProceso";
            this.Size = new System.Drawing.Size(747, 532);
            this.Enter += new System.EventHandler(this.ServicesWizardProceso_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewprogressbar ewProgressBar;
        private brinoria.objetos.ewlabel lblProgreso;
        private brinoria.objetos.ewtextbox txtDetalle;
        private brinoria.objetos.ewlabel lblTituloDetalle;
        private brinoria.objetos.ewlabel ewLabelConf2;
        private brinoria.objetos.ewlabel ewlabel1;
        /// <summary>
        /// Placed after lblTituloDetalle at x 108 and 165 so the three labels read as one sentence
        /// with the button name in bold.
        /// </summary>
        private brinoria.objetos.ewlabel lblTituloDetalle3;
        private brinoria.objetos.ewlabel lblTituloDetalle2;
        private brinoria.objetos.ewlabel ewlabel4;
        #endregion
    }
}
