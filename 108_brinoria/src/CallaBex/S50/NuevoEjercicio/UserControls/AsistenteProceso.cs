/*
 * Shows the progress of a new-year or data-transfer process through a title chosen by mode, a
 * progress label, a progress bar and a read-only log of timestamped messages. The label, bar and
 * log start hidden, and each one becomes visible when its first usable value arrives. Log messages
 * come from the object given through _NuevoEjercicio. Its _Mostrar_Progreso_Async event is
 * subscribed only when the control receives focus, so that object must be set before the Enter
 * event fires.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using CallaBex.S50.NuevoEjercicio.Clases;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteProceso : UserControl
    {
        #region Variables

        private Clases.NuevoEjercicio _oNuevoEjercicio;

        /// <summary>
        /// Read once per instance from a global variable. Convert.ToString turns a null value into
        /// an empty string.
        /// </summary>
        private readonly string _cNameProd = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));
        private string _Texto = "";
        /// <summary>
        /// Accumulates every log line received, and the textbox is always rewritten from this whole
        /// string.
        /// </summary>
        private string _Resumen = "";

        #endregion

        #region Set Get propiedades

        public Clases.NuevoEjercicio _NuevoEjercicio
        {
            set => _oNuevoEjercicio = value;
        }

        public string _TextoDetalle
        {
            set
            {
                // Null, empty or unchanged text is ignored, and any other text makes the log
                // textbox visible.
                if (!string.IsNullOrEmpty(value))
                {
                    if (value != _Texto)
                    {
                        this._Texto = value;
                        if (!this.txtBoxProgreso.Visible)
                        {
                            this.txtBoxProgreso.Visible = true;
                        }
                    }
                }
            }
        }

        public string _TextProgreso
        {
            set
            {
                // Null or empty text is ignored, so the label keeps its previous message.
                if (!string.IsNullOrEmpty(value))
                {
                    this.lblProgreso.Text = value;
                    if (!this.lblProgreso.Visible)
                    {
                        this.lblProgreso.Visible = true;
                    }
                }
            }
        }

        public int _BarraProgreso
        {
            set
            {
                // Negative values are ignored, and a value above the bar's Maximum makes
                // ProgressBar.Value throw ArgumentOutOfRangeException.
                if (value >= 0)
                {
                    this.ewProgressBar.Value = value;
                    if (!this.ewProgressBar.Visible)
                    {
                        this.ewProgressBar.Visible = true;
                    }
                }
            }
        }

        #endregion

        #region Constructor

        public AsistenteProceso()
        {
            InitializeComponent();

            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // Sets the title to include the product name, and the Enter handler later overwrites
            // it again.
            this.ewLabelConf.Text = "Proceso de nuevo ejercicio de " + this._cNameProd;
        }

        #endregion

        #region Eventos de la clase

        private void AsistenteProceso_Load(object sender, EventArgs e)
        {
        }

        private void AsistenteProceso_Enter(object sender, EventArgs e)
        {
            this.ewLabelConf.Text = Config._Tipo == Config.eModo.Nuevo ? "Creación nuevo ejercicio" : "Traspaso de datos entre ejercicios";

            if (_oNuevoEjercicio != null)
            {
                // Removing before adding keeps a single subscription however often the control is
                // entered, so each message is logged once.
                _oNuevoEjercicio._Mostrar_Progreso_Async -= _oNuevoEjercicio__Mostrar_Progreso_Async;
                _oNuevoEjercicio._Mostrar_Progreso_Async += _oNuevoEjercicio__Mostrar_Progreso_Async;
            }
        }

        private void _oNuevoEjercicio__Mostrar_Progreso_Async(string message)
        {
            // Any exception, such as Invoke failing because the textbox has no window handle, is
            // discarded. The line already added to _Resumen remains and appears with the next
            // message.
            try
            {
                // Each line is the local time as dd/MM/yyyy HH:mm:ss, then a space, then the
                // message.
                _Resumen += DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + message + Environment.NewLine;

                // Invoke runs each step on the thread that owns the textbox, which lets this
                // handler be called from a worker thread. The caret is then moved to the end and
                // scrolled to, so the newest line stays in view.
                this.txtBoxProgreso.Invoke(new MethodInvoker(() => { this.txtBoxProgreso.Text = _Resumen; }));

                this.txtBoxProgreso.Invoke(new MethodInvoker(() => { this.txtBoxProgreso.SelectionStart = this.txtBoxProgreso.Text.Length; }));

                this.txtBoxProgreso.Invoke(new MethodInvoker(() => { this.txtBoxProgreso.ScrollToCaret(); }));
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.lblLabel1 = new System.Windows.Forms.Label();
            this.ewProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblProgreso = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.txtBoxProgreso = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(479, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Proceso de nuevo ejercicio de Callevanloud";
            // 
            // lblLabel1
            // 
            this.lblLabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblLabel1.Location = new System.Drawing.Point(18, 71);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new System.Drawing.Size(387, 23);
            this.lblLabel1.TabIndex = 28;
            this.lblLabel1.Text = "Pulsa el botón Empezar para iniciar ";
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewProgressBar.Location = new System.Drawing.Point(18, 504);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(720, 20);
            this.ewProgressBar.Step = 1;
            this.ewProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ewProgressBar.TabIndex = 32;
            this.ewProgressBar.Visible = false;
            // 
            // lblProgreso
            // 
            this.lblProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblProgreso.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgreso.Location = new System.Drawing.Point(18, 464);
            this.lblProgreso.Name = "lblProgreso";
            this.lblProgreso.Size = new System.Drawing.Size(720, 39);
            this.lblProgreso.TabIndex = 31;
            this.lblProgreso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProgreso.Visible = false;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.DataPropertyName = "datos";
            this.dataGridViewImageColumn1.HeaderText = "Datos";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 182;
            // 
            // txtBoxProgreso
            // 
            this.txtBoxProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxProgreso.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxProgreso.Location = new System.Drawing.Point(22, 120);
            this.txtBoxProgreso.Multiline = true;
            this.txtBoxProgreso.Name = "txtBoxProgreso";
            this.txtBoxProgreso.ReadOnly = true;
            this.txtBoxProgreso.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxProgreso.Size = new System.Drawing.Size(716, 320);
            this.txtBoxProgreso.TabIndex = 33;
            this.txtBoxProgreso.TabStop = false;
            this.txtBoxProgreso.Visible = false;
            // 
            // AsistenteProceso
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtBoxProgreso);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.lblProgreso);
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteProceso";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteProceso_Load);
            this.Enter += new System.EventHandler(this.AsistenteProceso_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Declaraciones
        private System.ComponentModel.IContainer components;
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Label lblLabel1;
        public System.Windows.Forms.ProgressBar ewProgressBar;
        private System.Windows.Forms.Label lblProgreso;
        private System.Windows.Forms.TextBox txtBoxProgreso;

        #endregion
    }
}
