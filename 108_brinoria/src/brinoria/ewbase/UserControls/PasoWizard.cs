using System;
 using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;



namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// One step marker made of a status icon, a bar image above it that is hidden on the first
    /// step, and a caption whose click raises _PasoClick.
    /// </summary>
    public class PasoWizard : UserControl
    {

        #region "Delegados"
        /// <summary>
        /// Delegado para el evento _PasoClick
        /// </summary>
        /// <param name="sender">El objeto que provoca el evento</param>
        /// <param name="e">Parámetros del evento</param>
        public delegate void _DelegadoPasoClick(object sender, EventArgs e);
        #endregion

        #region "Eventos"
        /// <summary>
        /// Evento que salta cuando se hace click en la descripción del paso
        /// </summary>
        public event _DelegadoPasoClick _PasoClick;
        #endregion

        #region "Enumerados"
        /// <summary>
        /// Estados que puede tener un paso del wizard
        /// </summary>
        public enum Estado : int
        {
            /// <summary>
            /// El paso está pendiente de ejecutar
            /// </summary>
            Pendiente = 0,
            /// <summary>
            /// El paso se está ejecutando
            /// </summary>
            Trabajando = 1,
            /// <summary>
            /// El paso ha terminado
            /// </summary>
            Terminado = 2,
            /// <summary>
            /// El paso no está disponible
            /// </summary>
            NoDisponible = 3,
            /// <summary>
            /// El paso se ha saltado
            /// </summary>
            Saltar = 4
        }


        #endregion

        #region "Atributos"
        private String _cDescripcion = "";
        private String _cDescripcionLarga = "";
        private Int32 _nInitialHeigh;
        private Point _nLocationText;
        private Point _nLocationImg;
        private Boolean _lPrimerPaso;
        private Estado _oEstado;
        private Int32 _nNumeroPagina;
        private Boolean _lMostrarResumen;
        private Boolean _bPermitirNavegacion = true;
        #endregion

        #region "Properties"

        /// <summary>
        /// Descripción del paso del wizard
        /// </summary>
        public String _Descripcion
        {
            get { return _cDescripcion; }
            set
            {
                // Setting the text updates the caption at once.
                _cDescripcion = value;
                ewLabelDescripcion.Text = _cDescripcion;
            }
        }

        /// <summary>
        /// Descripción larga del paso del wizard
        /// </summary>
        public String _DescripcionLarga
        {
            get { return _cDescripcionLarga; }
            // Only stored; nothing in this control displays it.
            set { _cDescripcionLarga = value; }
        }

        /// <summary>
        /// Primer paso del wizard
        /// </summary>
        public Boolean _PrimerPaso
        {
            get { return _lPrimerPaso; }
            set
            {
                _lPrimerPaso = value;
                this._SetBarra();
            }
        }

        /// <summary>
        /// Estado del paso del wizard
        /// </summary>
        public Estado _Estado
        {
            get { return _oEstado; }
            set
            {
                _oEstado = value;
                this._SetImage();
            }
        }

        /// <summary>
        /// Número de página del paso
        /// </summary>
        public Int32 _NumeroPagina
        {
            get { return _nNumeroPagina; }
            // Only stored; this control does not use it.
            set { _nNumeroPagina = value; }
        }

        /// <summary>
        /// Indica si el paso muestra el resumen
        /// </summary>
        public Boolean _MostrarResumen
        {
            get { return _lMostrarResumen; }
            set
            {
                _lMostrarResumen = value;
                // Re-applied through _SetImage because summary mode forces the arrow cursor.
                this._SetImage();
            }
        }

        /// <summary>
        /// Permite navegar con los pasos del Wizard
        /// </summary>
        public Boolean _PermitirNavegacion
        {
            get { return _bPermitirNavegacion; }
            // This setter does not call _SetImage, unlike the others. The caption cursor reflects
            // a new value only after _Estado or _MostrarResumen is next set. It does not stop
            // _PasoClick from being raised.
            set { _bPermitirNavegacion = value; }
        }
        #endregion

        #region "Construcción"
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public PasoWizard()
        {
            InitializeComponent();
            // Designer positions are captured before anything moves the controls, so _SetBarra can
            // restore them.
            _nInitialHeigh = this.Height;
            _nLocationText = ewLabelDescripcion.Location;
            _nLocationImg = ewpbEstado.Location;
            ewLabelDescripcion.Text = this._Descripcion;    
            
            ewpbBarra.Image = brinoria.images.Properties.Resources.WizardBarra;
            // Both run once so a new marker starts with the pending icon and a visible bar.
            this._SetImage();
            this._SetBarra();
        }
        #endregion

        #region "Funciones y métodos privados"
        private void _SetBarra()
        { 
            ewpbBarra.Visible = !_lPrimerPaso;

            // Height is forced to 55 px on every call, below the 60 px the designer sets.
            this.Size = new Size(this.Width, 55);

            ewLabelDescripcion.Location = _nLocationText;
            ewpbEstado.Location = _nLocationImg;
        }

        private void _SetImage()
        {
            Image loImage;

            // Saltar shares the finished icon. Pendiente, NoDisponible and any other value fall
            // through to the pending icon.
            switch (this._Estado)
            {
                case Estado.Trabajando:
                    loImage = brinoria.images.Properties.Resources.WizardTrabajando;
                    break;
                case Estado.Terminado:
                case Estado.Saltar:
                    loImage = brinoria.images.Properties.Resources.WizardTerminado;
                    break;
                default:
                    loImage = brinoria.images.Properties.Resources.WizardPendiente;
                    break;
            }
            // Once the control sits on a form with a window handle and the call comes from another
            // thread, every change is marshalled with Invoke to the thread that owns the controls,
            // so _Estado may be set from a worker thread. Each Invoke blocks until the UI thread
            // runs it. Otherwise the controls are set directly.
            if (this.FindForm() != null && this.InvokeRequired)
            {

                // The bar is 18 px while pending and 15 px otherwise.
                ewpbBarra.Invoke((MethodInvoker)(() => ewpbBarra.Height = (this._Estado == Estado.Pendiente) ? 18 : 15 ));

                ewpbEstado.Invoke((MethodInvoker)(() => { ewpbEstado.Image = loImage; }));

                if (this._Estado == Estado.NoDisponible)
                { 
                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion._PropiedadesDeEstilos._AplicarEstilos = false));

                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion.ForeColor = Color.LightGray));
                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion.Cursor = Cursors.Arrow));
                }
                else
                {
                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion._PropiedadesDeEstilos._AplicarEstilos = false));
                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion.ForeColor = Color.Black));

                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion.Cursor = this._PermitirNavegacion ? Cursors.Hand : Cursors.Arrow));
                }
                // Runs after the state branch, so summary mode always ends with the arrow cursor
                // whatever _PermitirNavegacion says.
                if (this._lMostrarResumen)
                {
                    ewLabelDescripcion.Invoke((MethodInvoker)(() => ewLabelDescripcion.Cursor = Cursors.Arrow));
                }
            }
            else
            {
                ewpbBarra.Height = (this._Estado == Estado.Pendiente) ? 18 : 15;   
                ewpbEstado.Image = loImage;   

                if (this._Estado == Estado.NoDisponible)
                {
                    ewLabelDescripcion._PropiedadesDeEstilos._AplicarEstilos = false;
                    ewLabelDescripcion.ForeColor = System.Drawing.Color.LightGray;
                    ewLabelDescripcion.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
                else
                {
                    ewLabelDescripcion._PropiedadesDeEstilos._AplicarEstilos = false;
                    ewLabelDescripcion.ForeColor = System.Drawing.Color.Black;
                    ewLabelDescripcion.Cursor = this._PermitirNavegacion ? System.Windows.Forms.Cursors.Hand : System.Windows.Forms.Cursors.Arrow; // Se cambia el cursor de la descripción cuando no se permite la navegación
                }
                if (this._lMostrarResumen)
                {
                    ewLabelDescripcion.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
            }
        }

        private void ewLabelDescripcion_Click(object sender, EventArgs e)
        {
            // Clicks are ignored on unavailable steps and in summary mode. _PermitirNavegacion is
            // not checked here.
            if (this._oEstado != Estado.NoDisponible && !this._MostrarResumen)
            {
                if (_PasoClick != null)
                {
                    _PasoClick(sender, e);
                }
            }
        }

        #endregion

        #region Dispose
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
        #endregion

        #region Componentes diseñador
        private System.ComponentModel.IContainer components;
        private ewpanel ewPanelPaso;
        private ewpicturebox ewpbBarra;
        private ewpicturebox ewpbEstado;
        private ewlabel ewLabelDescripcion;

        private void InitializeComponent()
        {
            ewPanelPaso = new ewpanel();
            ewLabelDescripcion = new ewlabel();
            ewpbBarra = new ewpicturebox();
            ewpbEstado = new ewpicturebox();
            ewPanelPaso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewpbBarra).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewpbEstado).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelPaso
            // 
            ewPanelPaso.Controls.Add(ewLabelDescripcion);
            ewPanelPaso.Controls.Add(ewpbBarra);
            ewPanelPaso.Controls.Add(ewpbEstado);
            ewPanelPaso.Dock = DockStyle.Fill;
            ewPanelPaso.Font = new Font("Segoe UI", 9.5F);
            ewPanelPaso.Location = new Point(0, 0);
            ewPanelPaso.Name = "ewPanelPaso";
            ewPanelPaso.Size = new Size(230, 60);
            ewPanelPaso.TabIndex = 0;
            // 
            // ewLabelDescripcion
            // 
            ewLabelDescripcion._CanChangeStyle = true;
            ewLabelDescripcion._Localizacion = LocalizacionOpcion.Bottom;
            ewLabelDescripcion.Cursor = Cursors.Hand;
            ewLabelDescripcion.Font = new Font("Segoe UI", 9.5F);
            ewLabelDescripcion.Location = new Point(46, 20);
            ewLabelDescripcion.Name = "ewLabelDescripcion";
            ewLabelDescripcion.Size = new Size(184, 38);
            ewLabelDescripcion.TabIndex = 2;
            ewLabelDescripcion.Text = "Descripción paso";
            ewLabelDescripcion.TextAlign = ContentAlignment.MiddleLeft;
            ewLabelDescripcion.Click += new EventHandler(ewLabelDescripcion_Click);
            // 
            // ewpbBarra
            // 
            ewpbBarra.Font = new Font("Arial", 9.5F);
            ewpbBarra.Location = new Point(23, 2);
            ewpbBarra.Name = "ewpbBarra";
            ewpbBarra.Size = new Size(4, 18);
            ewpbBarra.TabIndex = 1;
            ewpbBarra.TabStop = false;
            // 
            // ewpbEstado
            // 
            ewpbEstado.Font = new Font("Arial", 9.5F);
            ewpbEstado.Location = new Point(9, 23);
            ewpbEstado.Name = "ewpbEstado";
            ewpbEstado.Size = new Size(32, 32);
            ewpbEstado.SizeMode = PictureBoxSizeMode.AutoSize;
            ewpbEstado.TabIndex = 0;
            ewpbEstado.TabStop = false;
            // 
            // PasoWizard
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewPanelPaso);
            Name = "PasoWizard";
            Size = new Size(230, 60);
            ewPanelPaso.ResumeLayout(false);
            ewPanelPaso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ewpbBarra).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewpbEstado).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
