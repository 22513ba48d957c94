namespace CallaBex.S50.WizardBase.UserControls
{
    public class PasoWizard : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel ewPanelPaso;
        private System.Windows.Forms.PictureBox ewpbEstado;
        private System.Windows.Forms.PictureBox ewpbBarra;
        private System.Windows.Forms.Label ewLabelDescripcion;

        #region metodos

        private string _cDescripcion = "";
        /// <summary>
        /// Propiedad que contiene la descripción corta del paso del asistente
        /// </summary>
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set{
                this._cDescripcion = value;
                ewLabelDescripcion.Text = this._cDescripcion;
            }
        }

        private string _cDescripcionLarga = "";
        /// <summary>
        /// Propiedad que contiene la descripción larga del paso del asistente
        /// </summary>
        public string _DescripcionLarga
        {
            get { return _cDescripcionLarga; }
            set { _cDescripcionLarga = value; }
        }

        private bool _lPrimerPaso;
        /// <summary>
        /// Propiedad que indica si el paso es el primer paso en el asistente (primera página, pasos secundarios)
        /// </summary>
        public bool _PrimerPaso
        {
            get { return _lPrimerPaso; }
            set
            {
                _lPrimerPaso = value;
                _SetBarra();
            }
        }
        /// <summary>
        /// Propiedad que indica el estado de las imagenes del paso
        /// </summary>
        public enum Estado
        {
            Pendiente,
            Trabajando,
            Terminado,
            Error
        }
        private Estado _oEstado;
        /// <summary>
        /// Propiedad que contiene el estado de la página Trabajando - Terminado - Pendiente - Error
        /// </summary>
        public Estado _Estado
        {
            get { return _oEstado; }
            set
            {
                _oEstado = value;
                _SetImage();
            }
        }

        #endregion

        private int _nInitialHeigh;
        private System.Drawing.Point _nLocationText;
        private System.Drawing.Point _nLocationImg;

        #region constructores

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CallaBex.S50.WizardBase.UserControls.PasoWizard"/> class.
        /// </summary>
        public PasoWizard()
        {
            InitializeComponent();

            _nInitialHeigh = this.Height;
            _nLocationText = this.ewLabelDescripcion.Location;
            _nLocationImg = this.ewpbEstado.Location;

            this.ewLabelDescripcion.Text = this._Descripcion;
            this.ewpbBarra.Image = global::CallaBex.S50.WizardBase.Properties.Resources.WizardBarra;

            _SetImage();
            _SetBarra();
        }
        #endregion constructores

        private void _SetBarra()
        {
            this.ewpbBarra.Visible = !_lPrimerPaso;

            if (_lPrimerPaso)
            {
                this.Size = new System.Drawing.Size(this.Width, 35);
                this.ewLabelDescripcion.Location = new System.Drawing.Point(_nLocationText.X, 8);
                this.ewpbEstado.Location = new System.Drawing.Point(_nLocationImg.X, 2);
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Width, 55);
                if (this.ewLabelDescripcion.Size.Height > 30)
                {
                    this.ewLabelDescripcion.Location = new System.Drawing.Point(_nLocationText.X, 40);
                }
                else
                {
                    this.ewLabelDescripcion.Location = _nLocationText;
                }
                this.ewpbEstado.Location = _nLocationImg;
            }
        }
        private void _SetImage(){
            System.Drawing.Image lImageEstado;
            switch (this._Estado)
            {
                case Estado.Trabajando: lImageEstado = Properties.Resources.WizardTrabajando; break;
                case Estado.Terminado: lImageEstado = Properties.Resources.WizardTerminado; break;
                case Estado.Error: lImageEstado = Properties.Resources.WizardError; break;
                default: lImageEstado = Properties.Resources.WizardPendiente; break;
            }
            this.ewpbBarra.Height = Estado.Pendiente == this._Estado ? 18 : 15;

            this.ewpbEstado.Image = lImageEstado;
        }

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelPaso = new System.Windows.Forms.Panel();
            this.ewLabelDescripcion = new System.Windows.Forms.Label();
            this.ewpbBarra = new System.Windows.Forms.PictureBox();
            this.ewpbEstado = new System.Windows.Forms.PictureBox();
            this.ewPanelPaso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBarra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbEstado)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelPaso
            // 
            this.ewPanelPaso.Controls.Add(this.ewLabelDescripcion);
            this.ewPanelPaso.Controls.Add(this.ewpbBarra);
            this.ewPanelPaso.Controls.Add(this.ewpbEstado);
            this.ewPanelPaso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPaso.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPaso.Name = "ewPanelPaso";
            this.ewPanelPaso.Size = new System.Drawing.Size(230, 60);
            this.ewPanelPaso.TabIndex = 0;
            // 
            // ewLabelDescripcion
            // 
            this.ewLabelDescripcion.AutoSize = true;
            this.ewLabelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelDescripcion.Location = new System.Drawing.Point(46, 31);
            this.ewLabelDescripcion.Name = "ewLabelDescripcion";
            this.ewLabelDescripcion.Size = new System.Drawing.Size(109, 17);
            this.ewLabelDescripcion.TabIndex = 2;
            this.ewLabelDescripcion.Text = "Descripción paso";
            this.ewLabelDescripcion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewpbBarra
            // 
            this.ewpbBarra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpbBarra.Location = new System.Drawing.Point(23, 2);
            this.ewpbBarra.Name = "ewpbBarra";
            this.ewpbBarra.Size = new System.Drawing.Size(4, 18);
            this.ewpbBarra.TabIndex = 1;
            this.ewpbBarra.TabStop = false;
            // 
            // ewpbEstado
            // 
            this.ewpbEstado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpbEstado.Location = new System.Drawing.Point(9, 23);
            this.ewpbEstado.Name = "ewpbEstado";
            this.ewpbEstado.Size = new System.Drawing.Size(32, 32);
            this.ewpbEstado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ewpbEstado.TabIndex = 0;
            this.ewpbEstado.TabStop = false;
            // 
            // PasoWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelPaso);
            this.Name = "PasoWizard";
            this.Size = new System.Drawing.Size(230, 60);
            this.ewPanelPaso.ResumeLayout(false);
            this.ewPanelPaso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBarra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbEstado)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
