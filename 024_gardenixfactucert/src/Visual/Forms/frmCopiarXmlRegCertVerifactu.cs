/*
 * Dialog for choosing the destination folder when copying XML files of certified records. It
 * exposes the chosen path and three display texts as string properties. The constructor builds the
 * controls and then calls _Binding, which ties txtSelRuta, ewlabel1 and ewPanelSeleccion to those
 * properties. Callers read the selected folder from _Ruta, and can change the label, the panel
 * title and the selector title by assigning the other properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;

namespace gardenix.factucert.Visual.Forms
{
    public class frmCopiarXmlRegCertVerifactu : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Backs _Ruta, which is bound to txtSelRuta's _Text; it starts empty rather than null.
        /// </summary>
        private string cRuta = "";
        private string cTexto = "";
        /// <summary>
        /// Backs _InformacionRutaSeleccion, which is bound to txtSelRuta's _Titulo.
        /// </summary>
        private string cInformacionRutaSeleccion = "";
        private string cPanelAgrupacion = "";

        public event PropertyChangedEventHandler PropertyChanged;

        public String _Ruta
        {
            get { return cRuta; }
            set
            {
                // Because of the equality check, assigning the same string twice raises the event
                // once: setting "A" and then "A" again notifies only on the first assignment.
                if (cRuta != value)
                {
                    cRuta = value;
                    OnPropertyChanged("_Ruta");
                }
            }
        }

        public String _Informacion
        {
            get { return cTexto; }
            set
            {
                if (cTexto != value)
                {
                    cTexto = value;
                    OnPropertyChanged("_Informacion");
                }
            }
        }

        public String _InformacionRutaSeleccion
        {
            get { return cInformacionRutaSeleccion; }
            set
            {
                if (cInformacionRutaSeleccion != value)
                {
                    cInformacionRutaSeleccion = value;
                    OnPropertyChanged("_InformacionRutaSeleccion");
                }
            }
        }

        public String _PanelAgrupacion
        {
            get { return cPanelAgrupacion; }
            set
            {
                if (cPanelAgrupacion != value)
                {
                    cPanelAgrupacion = value;
                    OnPropertyChanged("_PanelAgrupacion");
                }
            }
        }

        /// <secDesc>
        /// CONSTRUCTOR - frmCopiarXmlRegCertVerifactu
        /// </secDesc>
        public frmCopiarXmlRegCertVerifactu()
            : base()
        {
            // The controls must exist before _Binding runs, since it uses txtSelRuta, ewlabel1 and
            // ewPanelSeleccion.
            InitializeComponent();

            _Binding();
        }

        /// <summary>
        /// Realiza el binding entre los componentes y las propiedades correspondientes.
        /// </summary>
        public void _Binding()
        {
            // Clearing first lets _Binding be called again, because WinForms rejects a second
            // binding to the same control property. After Clear each lookup below returns null, so
            // the Add branch rebuilds the binding.
            txtSelRuta.DataBindings.Clear();
            if (txtSelRuta.DataBindings["_Text"] != null)
                txtSelRuta.DataBindings[0].ReadValue();
            else
                txtSelRuta.DataBindings.Add("_Text", this, "_Ruta", true);

            // txtSelRuta carries two bindings, _Text to _Ruta and _Titulo to
            // _InformacionRutaSeleccion. No second Clear runs here, so the first binding is kept.
            if (txtSelRuta.DataBindings["_Titulo"] != null)
                txtSelRuta.DataBindings[1].ReadValue();
            else
                txtSelRuta.DataBindings.Add("_Titulo", this, "_InformacionRutaSeleccion", true);
            

            ewlabel1.DataBindings.Clear();
            if (ewlabel1.DataBindings["Text"] != null)
                ewlabel1.DataBindings[0].ReadValue();
            else
                ewlabel1.DataBindings.Add("Text", this, "_Informacion", true);


            ewPanelSeleccion.DataBindings.Clear();
            if (ewPanelSeleccion.DataBindings["_Titulo"] != null)
                ewPanelSeleccion.DataBindings[0].ReadValue();
            else
                ewPanelSeleccion.DataBindings.Add("_Titulo", this, "_PanelAgrupacion", true);
        }

        /// <summary>
        /// Se llama siempre que cambie alguna propiedad, envía el propertyName para saberla.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // When nothing is subscribed, no event is raised.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <secDesc>
        /// Clean up any resources being used.
        /// </secDesc>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from a
            // finalizer; the base form then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <secDesc>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </secDesc>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopiarXmlRegCertVerifactu));
            this.ewPanelSeleccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtSelRuta = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.lblRuta = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelSeleccion._Panel.SuspendLayout();
            this.ewPanelSeleccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.CausesValidation = false;
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(405, 157);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.CausesValidation = false;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-81, -13);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(280, 157);
            // 
            // ewPanelSeleccion._Panel
            // 
            this.ewPanelSeleccion._Panel.AllowDrop = true;
            this.ewPanelSeleccion._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelSeleccion._Panel.Controls.Add(this.txtSelRuta);
            this.ewPanelSeleccion._Panel.Controls.Add(this.lblRuta);
            this.ewPanelSeleccion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelSeleccion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelSeleccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSeleccion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelSeleccion._Panel.Name = "_Panel";
            this.ewPanelSeleccion._Panel.Size = new System.Drawing.Size(525, 148);
            this.ewPanelSeleccion._Panel.TabIndex = 1;
            this.ewPanelSeleccion._Titulo = "Copiar XML de registros certificados";
            // 
            // ewPanelSeleccion
            // 
            this.ewPanelSeleccion.AllowDrop = true;
            this.ewPanelSeleccion.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewPanelSeleccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSeleccion.Location = new System.Drawing.Point(2, 6);
            this.ewPanelSeleccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSeleccion.Name = "ewPanelSeleccion";
            this.ewPanelSeleccion.Size = new System.Drawing.Size(525, 148);
            this.ewPanelSeleccion.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 37);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(491, 48);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Indique la ruta para copiar los ficheros XML de los registros de facturación certi" +
    "ficados.";
            // 
            // txtSelRuta
            // 
            this.txtSelRuta.AutoSize = true;
            this.txtSelRuta.Location = new System.Drawing.Point(168, 85);
            this.txtSelRuta.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelRuta.Name = "txtSelRuta";
            this.txtSelRuta.Padding = new System.Windows.Forms.Padding(2);
            this.txtSelRuta.Size = new System.Drawing.Size(354, 54);
            this.txtSelRuta.TabIndex = 1;
            // 
            // lblRuta
            // 
            this.lblRuta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblRuta.AutoSize = true;
            this.lblRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRuta.Location = new System.Drawing.Point(12, 91);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(153, 17);
            this.lblRuta.TabIndex = 0;
            this.lblRuta.Text = "Ruta destino de la copia:";
            // 
            // frmCopiarXmlRegCertVerifactu
            // 
            this._MenuOpcionesBoton = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarAyudaF1 = false;
            this._MostrarGestionAccesos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 217);
            this.Controls.Add(this.ewPanelSeleccion);
            this.MaximumSize = new System.Drawing.Size(553, 256);
            this.MinimumSize = new System.Drawing.Size(553, 256);
            this.Name = "frmCopiarXmlRegCertVerifactu";
            this.Text = "Copiar XML de registros certificados";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelSeleccion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelSeleccion._Panel.ResumeLayout(false);
            this.ewPanelSeleccion._Panel.PerformLayout();
            this.ewPanelSeleccion.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelSeleccion;
        /// <summary>
        /// Folder selector whose _Text holds the chosen path, read and written through _Ruta.
        /// </summary>
        private brinoria.txtbox.UserControls.txtSelDirectorio txtSelRuta;
        private brinoria.objetos.ewlabel lblRuta;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
