/*
 * Shows a dialog where the user enters the name and NIF of a representative, filling the inputs
 * from a ConfigFactuCert when one is given. Accept trims both inputs, stores them in the public
 * fields and, if a config was supplied, writes them back into that object before closing with OK.
 * Cancel empties the public fields and leaves the config untouched. The _ReadOnly flag takes
 * effect only when the form is shown, so callers must set it before showing the dialog. Closing
 * with any result other than Cancel first passes through ComprobacionesAntesSalir.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.formul.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Formularios de datos del representante
    /// </summary>  
    public class frmDatosRepresentante : FormDialog
    {
        #region VARIABLES GLOBALES
        //NIF indicado por el usuario
        public string _NIFRepresentante = "";

        //Nombre indicado por el usuario
        public string _NombreRepresentante = "";

        //Si el formulario es de solo lectura.
        public bool _ReadOnly;

        //Configuraciones de certificados asociada a la empresa.
        private ConfigFactuCert _FactuCerConfig;

        #endregion
        #region FORMULARIOS
        /// <summary>
        /// Formulario de creación de datos de representante
        /// </summary>
        public frmDatosRepresentante()
        {
            InitializeComponent();

            _MenuOpcionesBoton = false;

            // herramientas
            if (!DesignMode)
            {
                // Hooks the Accept and Cancel buttons to the handlers below, but only outside
                // design mode.
                btDocAceptar1.Click += new EventHandler(btAceptar_Click);
                btDocCancelar1.Click += new EventHandler(btCancelar_Click);
            }
        }

        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        /// <param name="oFactuCerConfig"></param>
        public frmDatosRepresentante(ConfigFactuCert oFactuCerConfig)
            : this()
        {
            // Accept later writes the edited values back into this stored object.
            this._FactuCerConfig = oFactuCerConfig;

            _NIFRepresentante = _FactuCerConfig._NIFReprese;
            _NombreRepresentante = _FactuCerConfig._NRepresen;

            // The parameterless constructor skips this step, so the inputs start empty there.
            ewtxtNIFRepresentante.Text = _NIFRepresentante;
            ewtxtNombreRepresentante.Text = _NombreRepresentante;
            _MenuOpcionesBoton = false;
        }

        /// <summary>
        /// Accion al pulsar el botón Aceptar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAceptar_Click(object sender, EventArgs e)
        {
            // Surrounding spaces are removed before storing, so "  X1  " is saved as "X1".
            _NIFRepresentante = ewtxtNIFRepresentante.Text.Trim();
            _NombreRepresentante = ewtxtNombreRepresentante.Text.Trim();

            // This is null when the parameterless constructor was used; the results are then
            // available only through the public fields.
            if (_FactuCerConfig != null)
            {
                _FactuCerConfig._NIFReprese= _NIFRepresentante;
                _FactuCerConfig._NRepresen= _NombreRepresentante;
            }
            
            // A result other than Cancel makes OnFormClosing run the exit checks before the form
            // can close.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Accion al pulsar el botón Cancelar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancelar_Click(object sender, EventArgs e)
        {
            // Clears the fields so a caller reading them after Cancel gets empty strings, not
            // stale values.
            _NIFRepresentante = string.Empty;
            _NombreRepresentante = string.Empty;            
            DialogResult = DialogResult.Cancel;
            Close();
        }
       
        /// <summary>
        /// Fija la auntomatización o formato predefinido
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwdtFechaActivacion_ValueChanged(object sender, EventArgs e)
        {
            (sender as brinoria.objetos.ewdatetime).SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
            (sender as brinoria.objetos.ewdatetime).Width = 115;
        }
        #endregion
        #region SOBRECARGAS

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            CenterToScreen();

            // _ReadOnly is read here, at show time, so changing it after the form is visible has
            // no effect.
            this.ewtxtNIFRepresentante.Enabled = !_ReadOnly;
            this.ewtxtNombreRepresentante.Enabled = !_ReadOnly;
            this.btDocAceptar1.Enabled = !_ReadOnly;
        }

        /// <summary>
        /// Cambios antes de salir del Formulario (Sobreescribiendo código)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            //Comprobaciones realizadas antes de salir.
            if (this.DialogResult != DialogResult.Cancel && !ComprobacionesAntesSalir())
            {
                // Keeps the form open; returning early also skips base.OnFormClosing, so
                // FormClosing subscribers are not raised.
                e.Cancel = true; //No se debe salir.
                return;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Comprobaciones al guardar el formulario
        /// </summary>
        private bool ComprobacionesAntesSalir()
        {
            // Always returns true, so no close is currently blocked here.
            return true;
        }
        #endregion

        #region Desing Form
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewLabel1;
        private brinoria.objetos.ewlabel ewlabelNIF;
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtNIFRepresentante;
        private brinoria.objetos.ewtextbox ewtxtNombreRepresentante;
        private brinoria.objetos.ewlabel ewlabelNombreFabricante;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosRepresentante;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; AcceptButton is set to null so pressing Enter does not trigger
        /// Accept, and MaxLength caps the name at 120 characters and the NIF at 15.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDatosRepresentante));
            this.ewLabel1 = new brinoria.objetos.ewlabel();
            this.ewlabelNIF = new brinoria.objetos.ewlabel();
            this.ewtxtNIFRepresentante = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewtxtNombreRepresentante = new brinoria.objetos.ewtextbox();
            this.ewlabelNombreFabricante = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosRepresentante = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosRepresentante.SuspendLayout();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocCancelar1.Image = (System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image"));
            btDocCancelar1.Location = new System.Drawing.Point(521, 132);
            // 
            // btSalir1
            // 
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSalir1.Image = (System.Drawing.Image)(resources.GetObject("btSalir1.Image"));
            btSalir1.Location = new System.Drawing.Point(149, 60);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btDocAceptar1.Image = (System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image"));
            btDocAceptar1.Location = new System.Drawing.Point(396, 132);
            // 
            // ewLabel1
            // 
            this.ewLabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabel1.AutoSize = true;
            this.ewLabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabel1.Location = new System.Drawing.Point(18, 28);
            this.ewLabel1.Name = "ewLabel1";
            this.ewLabel1.Size = new System.Drawing.Size(579, 17);
            this.ewLabel1.TabIndex = 1;
            this.ewLabel1.Text = "Informar estos campos si la presentación la realiza un asesor como representante" +
    " de la empresa.";
            // 
            // ewtxtNombreRepresentante
            // 
            this.ewtxtNombreRepresentante._CanChangeStyle = false;
            this.ewtxtNombreRepresentante._DescripcionError = "";
            this.ewtxtNombreRepresentante._DescripcionOpcional = null;
            this.ewtxtNombreRepresentante._EditMode = false;
            this.ewtxtNombreRepresentante._ErrorValidation = false;
            this.ewtxtNombreRepresentante._EsOpcionalConfigUser = false;
            this.ewtxtNombreRepresentante._NoMostrarTecladoTactil = false;
            this.ewtxtNombreRepresentante._PasswordChar = '\0';
            this.ewtxtNombreRepresentante._PermitirConfigUser = true;
            this.ewtxtNombreRepresentante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtNombreRepresentante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtNombreRepresentante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtNombreRepresentante._SoloNumeros = false;
            this.ewtxtNombreRepresentante._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreRepresentante._Tooltip = "";
            this.ewtxtNombreRepresentante._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreRepresentante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNombreRepresentante.Location = new System.Drawing.Point(177, 70);
            this.ewtxtNombreRepresentante.Name = "ewtxtNombreRepresentante";
            this.ewtxtNombreRepresentante.Size = new System.Drawing.Size(409, 24);
            this.ewtxtNombreRepresentante.TabIndex = 26;
            this.ewtxtNombreRepresentante.MaxLength = 120;
            // 
            // ewlabelNombreFabricante
            // 
            this.ewlabelNombreFabricante._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNombreFabricante.AutoSize = true;
            this.ewlabelNombreFabricante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombreFabricante.Location = new System.Drawing.Point(30, 74);
            this.ewlabelNombreFabricante.Name = "ewlabelNombreFabricante";
            this.ewlabelNombreFabricante.Size = new System.Drawing.Size(149, 17);
            this.ewlabelNombreFabricante.TabIndex = 25;
            this.ewlabelNombreFabricante.Text = "Nombre o Razón social:";
            // 
            // ewlabelNIF
            // 
            this.ewlabelNIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNIF.AutoSize = true;
            this.ewlabelNIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNIF.Location = new System.Drawing.Point(30, 104);
            this.ewlabelNIF.Name = "ewlabelNIF";
            this.ewlabelNIF.Size = new System.Drawing.Size(30, 17);
            this.ewlabelNIF.TabIndex = 27;
            this.ewlabelNIF.Text = "NIF:";
            // 
            // ewtxtNIFRepresentante
            // 
            this.ewtxtNIFRepresentante._CanChangeStyle = false;
            this.ewtxtNIFRepresentante._DescripcionError = "";
            this.ewtxtNIFRepresentante._DescripcionOpcional = null;
            this.ewtxtNIFRepresentante._EditMode = false;
            this.ewtxtNIFRepresentante._ErrorValidation = false;
            this.ewtxtNIFRepresentante._EsOpcionalConfigUser = false;
            this.ewtxtNIFRepresentante._NoMostrarTecladoTactil = false;
            this.ewtxtNIFRepresentante._PasswordChar = '\0';
            this.ewtxtNIFRepresentante._PermitirConfigUser = true;
            this.ewtxtNIFRepresentante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtNIFRepresentante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtNIFRepresentante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtNIFRepresentante._SoloNumeros = false;
            this.ewtxtNIFRepresentante._Tactil_Teclat_Numeric = false;
            this.ewtxtNIFRepresentante._Tooltip = "";
            this.ewtxtNIFRepresentante._UsuarioPermiteConfigUser = false;
            this.ewtxtNIFRepresentante.Enabled = true;
            this.ewtxtNIFRepresentante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNIFRepresentante.Location = new System.Drawing.Point(177, 100);
            this.ewtxtNIFRepresentante.Name = "ewtxtNIFRepresentante";
            this.ewtxtNIFRepresentante.Size = new System.Drawing.Size(158, 24);
            this.ewtxtNIFRepresentante.TabIndex = 28;
            this.ewtxtNIFRepresentante.MaxLength = 15;
            // 
            // ewPanelTituloDatosRepresentante
            // 
            // 
            // ewPanelTituloDatosRepresentante._Panel
            // 
            this.ewPanelTituloDatosRepresentante._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosRepresentante._Panel.Name = "_Panel";
            this.ewPanelTituloDatosRepresentante._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDatosRepresentante._Panel.TabIndex = 1;
            this.ewPanelTituloDatosRepresentante._Titulo = "Datos del representante ";
            this.ewPanelTituloDatosRepresentante.AllowDrop = true;
            this.ewPanelTituloDatosRepresentante.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosRepresentante.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosRepresentante.Location = new System.Drawing.Point(6, 2);
            this.ewPanelTituloDatosRepresentante.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosRepresentante.Name = "ewPanelTituloDatosRepresentante";
            this.ewPanelTituloDatosRepresentante.Size = new System.Drawing.Size(665, 22);
            this.ewPanelTituloDatosRepresentante.TabIndex = 24;
            // 
            // frmDatosRepresentante
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 188);
            this.AcceptButton = null;
            this.Controls.Add(this.ewlabelNIF);
            this.Controls.Add(this.ewtxtNIFRepresentante);
            this.Controls.Add(this.ewtxtNombreRepresentante);
            this.Controls.Add(this.ewlabelNombreFabricante);
            this.Controls.Add(this.ewPanelTituloDatosRepresentante);
            this.Controls.Add(this.ewLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmDatosRepresentante";
            this.Text = "Datos del representante";
            this.Controls.SetChildIndex(this.ewLabel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosRepresentante, 0);
            this.Controls.SetChildIndex(this.ewlabelNombreFabricante, 0);
            this.Controls.SetChildIndex(this.ewtxtNombreRepresentante, 0);
            this.Controls.SetChildIndex(this.ewtxtNIFRepresentante, 0);
            this.Controls.SetChildIndex(this.ewlabelNIF, 0);
            ((System.ComponentModel.ISupportInitialize)(_oErrorProvider)).EndInit();
            this.ewPanelTituloDatosRepresentante.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
