// Written from its caller (frmAsistenteImportacion, page pgImportacion): no file held it. It is the
// import step of the wizard, laid out like the services add-on's migration step
// (007 ServicesWizardProceso): the start prompt, then the progress label and bar and the log of
// the run.
using gardenix.imexasi.Negocio.Clases;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    public class AsistenteImportacionProceso : UserControl
    {
        #region Miembros y Propiedades

        /// <summary>
        /// As the services add-on's step (007 ServicesWizardProceso), each line the import writes
        /// while it runs is added to the log.
        /// </summary>
        public ImportacionXDiario _ImportaXDiario
        {
            get { return _oImportaXDiario; }
            set
            {
                _oImportaXDiario = value;
                _oImportaXDiario._Mostrar_Progreso_Async -= _ImportaXDiario__Mostrar_Progreso_Async;
                _oImportaXDiario._Mostrar_Progreso_Async += _ImportaXDiario__Mostrar_Progreso_Async;
            }
        }
        private ImportacionXDiario _oImportaXDiario;

        /// <summary>
        /// Null, empty or repeated values are ignored; a new value is added as a line of the log.
        /// </summary>
        public string _TextoDetalle
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && value != _Texto)
                {
                    _Texto = value;
                    txtDetalle.AppendText(value + Environment.NewLine);
                    if (!txtDetalle.Visible) txtDetalle.Visible = true;
                }
            }
        }

        /// <summary>
        /// Null or empty text is ignored, so the last message stays on screen.
        /// </summary>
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

        /// <summary>
        /// Negative values are ignored.
        /// </summary>
        public int _BarraProgreso
        {
            set
            {
                if (value >= 0)
                {
                    ewProgressBar.Value = Math.Min(value, ewProgressBar.Maximum);
                    if (!ewProgressBar.Visible) ewProgressBar.Visible = true;
                }
            }
        }

        private string _Texto = "";

        #endregion Miembros y Propiedades

        #region Constructor

        public AsistenteImportacionProceso()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Eventos
        // Raised from the import's worker thread, so the log is written through Invoke.
        private void _ImportaXDiario__Mostrar_Progreso_Async(string message)
        {
            txtDetalle.Invoke((MethodInvoker)(() => { _TextoDetalle = message; }));
        }
        #endregion Eventos

        #region Métodos
        /// <summary>
        /// Layout per state. "inicial" shows only the start prompt. "importando" shows the log,
        /// progress label and bar. "final" shows only the log.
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
                    lcTituloDetalle = "Pulsa el botón Empezar para iniciar la importación";
                    llEmpezar = true;
                    break;
                case "importando":
                    lcTituloDetalle = "Resumen del proceso";
                    llVisible = true;
                    llDetalleVisible = true;
                    break;
                case "final":
                    lcTituloDetalle = "Resumen del proceso";
                    llDetalleVisible = true;
                    break;
                default:
                    break;
            }
            // The wizard sets the state from its worker thread, so each control is updated
            // through Invoke, as the services add-on's step does.
            lblTituloDetalle.Invoke((MethodInvoker)(() => { lblTituloDetalle.Text = lcTituloDetalle; lblTituloDetalle.Visible = true; }));
            txtDetalle.Invoke((MethodInvoker)(() => { txtDetalle.Visible = llDetalleVisible; if (llEmpezar) { txtDetalle.Clear(); _Texto = ""; } }));
            lblProgreso.Invoke((MethodInvoker)(() => { lblProgreso.Visible = llVisible; }));
            ewProgressBar.Invoke((MethodInvoker)(() => { ewProgressBar.Visible = llVisible; }));
        }

        #endregion Métodos

        #region Methods Visual Studio
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.lblProgreso = new brinoria.objetos.ewlabel();
            this.txtDetalle = new brinoria.objetos.ewtextbox();
            this.lblTituloDetalle = new brinoria.objetos.ewlabel();
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewProgressBar.Location = new System.Drawing.Point(24, 491);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(704, 23);
            this.ewProgressBar.TabIndex = 3;
            this.ewProgressBar.Visible = false;
            // 
            // lblProgreso
            // 
            this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgreso.Location = new System.Drawing.Point(22, 471);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(714, 18);
            this.lblProgreso.TabIndex = 2;
            this.lblProgreso.Text = "Progreso";
            this.lblProgreso.Visible = false;
            // 
            // txtDetalle
            // 
            this.txtDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDetalle.Location = new System.Drawing.Point(24, 100);
            this.txtDetalle.Multiline = true;
            this.txtDetalle.Name = "txtDetalle";
            this.txtDetalle.ReadOnly = true;
            this.txtDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDetalle.Size = new System.Drawing.Size(704, 365);
            this.txtDetalle.TabIndex = 1;
            this.txtDetalle.Visible = false;
            // 
            // lblTituloDetalle
            // 
            this.lblTituloDetalle.AutoSize = true;
            this.lblTituloDetalle.Location = new System.Drawing.Point(20, 75);
            this.lblTituloDetalle.Name = "lblTituloDetalle";
            this.lblTituloDetalle.TabIndex = 0;
            this.lblTituloDetalle.Text = "Pulsa el botón Empezar para iniciar la importación";
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo.AutoSize = true;
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewlabelTitulo.Location = new System.Drawing.Point(20, 20);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.TabIndex = 4;
            this.ewlabelTitulo.Text = "Importación";
            // 
            // AsistenteImportacionProceso
            // 
            this.Controls.Add(this.ewlabelTitulo);
            this.Controls.Add(this.lblTituloDetalle);
            this.Controls.Add(this.txtDetalle);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.ewProgressBar);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Name = "AsistenteImportacionProceso";
            this.Size = new System.Drawing.Size(747, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewprogressbar ewProgressBar;
        private brinoria.objetos.ewlabel lblProgreso;
        private brinoria.objetos.ewtextbox txtDetalle;
        private brinoria.objetos.ewlabel lblTituloDetalle;
        private brinoria.objetos.ewlabel ewlabelTitulo;
        #endregion
    }
}
