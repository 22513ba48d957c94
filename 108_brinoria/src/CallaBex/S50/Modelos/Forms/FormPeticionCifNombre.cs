/*
 * Shows a small dialog that asks for a CIF and a name, and accepts only both together or neither.
 * Callers may preset _Cif, _Nombre and _Titulo before showing it. OnShown then copies them into
 * the two text boxes and the caption. When the user accepts, a half-filled pair raises a warning
 * and the dialog stays open. Otherwise the typed texts are written back to _Cif and _Nombre and
 * DialogResult becomes OK.
 */
using System;
using System.ComponentModel;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.formul.Forms;

namespace CallaBex.S50.Modelos.Forms
{
    /// <summary>
    /// Formulario para solicitar datos de Cif y Nombre.
    /// </summary>
    public class FormPeticionCifNombre : FormDialog
    {
        #region VARIABLES

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewtextbox ewtxtNombre;
        private brinoria.objetos.ewlabel ewlblNomVarios;
        private brinoria.objetos.ewlabel ewlblCifVarios;
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtCif;

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Propiedad PUBLICA con el cif que ha indicado el usuario como opcional si el asistente lo requiere
        /// </summary>
        [DefaultValue("")]
        public string _Cif { get; set; }

        /// <summary>
        /// Propiedad PUBLICA con el nombre que ha indicado el usuario como opcional si el asistente lo requiere
        /// </summary>
        [DefaultValue("")]
        public string _Nombre { get; set; }

        /// <summary>
        /// Backing field for the write-only _Titulo. OnShown writes it into Text, so this value or
        /// one set through _Titulo replaces the designer caption "Modificar datos de contado".
        /// </summary>
        private string _cTitulo = "Petición de CIF y nombre";

        public string _Titulo
        {
            set
            {
                _cTitulo = value;
                this.Text = _cTitulo;
            }
        }

        #endregion

        #region CONSTRUCTOR

        public FormPeticionCifNombre()
        {
            InitializeComponent();

            // Turns off these FormDialog options so this dialog does not offer them.
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;

            // The length limits are applied only when the form is not in design mode. The CIF
            // limit comes from the global field-length lookup for wn_cif, and the name is fixed at
            // 120 characters.
            if (!this.DesignMode)
            {
                ewtxtCif.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_cif));
                ewtxtNombre.MaxLength = 120;
            }
        }

        #endregion

        #region DENTRO DE CONTROLES

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string cif = ewtxtCif.Text;
            string nombre = ewtxtNombre.Text;

            // This is an exclusive-or of the two blank tests, and whitespace-only text counts as
            // blank. For example, CIF "B1" with name "  " warns. Two blanks or two filled fields
            // pass.
            if ((!string.IsNullOrWhiteSpace(cif) && string.IsNullOrWhiteSpace(nombre)) ||
                (string.IsNullOrWhiteSpace(cif) && !string.IsNullOrWhiteSpace(nombre)))
            {
                this._MessageBox("Es necesario rellenar los dos campos CIF y Nombre o ninguno de ellos.",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Warning,
                                 System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                 System.Windows.Forms.DialogResult.OK);

                // Resetting DialogResult to None stops the click from closing the dialog, so the
                // user can correct the fields.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }

            else
            {
                // The raw texts are stored without trimming. If both fields are whitespace-only,
                // that whitespace is what the caller receives.
                _Cif = cif;
                _Nombre = nombre;
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
        }

        #region Muestra formulario

        /// <summary>
        /// Propiedad que salta cuando se muestra el asistente completo
        /// </summary>
        /// <param name="e">Argumentos del evento</param>
        protected override void OnShown(System.EventArgs e)
        {
            //Hay que refrescarlo porque se pierde el titulo actualizado
            base.OnShown(e);

            // This runs after base.OnShown, so the preset properties and title overwrite whatever
            // the controls held when the dialog appears.
            ewtxtCif.Text = _Cif;
            ewtxtNombre.Text = _Nombre;
            this.Text = _cTitulo;
        }
        #endregion

        #endregion

        #region DISPOSE

        /// <summary>
        /// Realiza el dispose de los componentes del formulario.
        /// </summary>
        /// <param name="disposing">Parámetro de control</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region DISEÑO DEL FORMULARIO

        /// <summary>
        /// Inicializa los componentes del formulario
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPeticionCifNombre));
            this.ewtxtNombre = new brinoria.objetos.ewtextbox();
            this.ewlblNomVarios = new brinoria.objetos.ewlabel();
            this.ewlblCifVarios = new brinoria.objetos.ewlabel();
            this.ewtxtCif = new brinoria.txtbox.Clases.ewTxtCIF();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(441, 100);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(277, 214);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(316, 100);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._DescripcionError = "";
            this.ewtxtNombre._DescripcionOpcional = null;
            this.ewtxtNombre._EditMode = false;
            this.ewtxtNombre._ErrorValidation = false;
            this.ewtxtNombre._EsOpcionalConfigUser = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._PermitirConfigUser = true;
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre._Tooltip = "";
            this.ewtxtNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNombre.Location = new System.Drawing.Point(81, 48);
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.Size = new System.Drawing.Size(480, 25);
            this.ewtxtNombre.TabIndex = 1;
            // 
            // ewlblNomVarios
            // 
            this.ewlblNomVarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNomVarios.AutoSize = true;
            this.ewlblNomVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNomVarios.Location = new System.Drawing.Point(14, 52);
            this.ewlblNomVarios.Name = "ewlblNomVarios";
            this.ewlblNomVarios.Size = new System.Drawing.Size(60, 17);
            this.ewlblNomVarios.TabIndex = 12;
            this.ewlblNomVarios.Text = "Nombre:";
            // 
            // ewlblCifVarios
            // 
            this.ewlblCifVarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCifVarios.AutoSize = true;
            this.ewlblCifVarios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCifVarios.ForeColor = System.Drawing.Color.Black;
            this.ewlblCifVarios.Location = new System.Drawing.Point(14, 20);
            this.ewlblCifVarios.Name = "ewlblCifVarios";
            this.ewlblCifVarios.Size = new System.Drawing.Size(28, 17);
            this.ewlblCifVarios.TabIndex = 11;
            this.ewlblCifVarios.Text = "CIF:";
            // 
            // ewtxtCif
            // 
            this.ewtxtCif._CanChangeStyle = false;
            this.ewtxtCif._DescripcionError = "";
            this.ewtxtCif._DescripcionOpcional = null;
            this.ewtxtCif._EditMode = false;
            this.ewtxtCif._ErrorValidation = false;
            this.ewtxtCif._EsOpcionalConfigUser = false;
            this.ewtxtCif._NoMostrarTecladoTactil = false;
            this.ewtxtCif._PasswordChar = '\0';
            this.ewtxtCif._PermitirConfigUser = true;
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtCif._SoloNumeros = false;
            this.ewtxtCif._Tactil_Teclat_Numeric = false;
            this.ewtxtCif._Tooltip = "";
            this.ewtxtCif._UsuarioPermiteConfigUser = false;
            this.ewtxtCif._Validacion = true;
            this.ewtxtCif.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtCif.Location = new System.Drawing.Point(81, 18);
            this.ewtxtCif.Name = "ewtxtCif";
            this.ewtxtCif.Size = new System.Drawing.Size(237, 25);
            this.ewtxtCif.TabIndex = 0;
            // 
            // frmCifNombre
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 152);
            this.Controls.Add(this.ewlblCifVarios);
            this.Controls.Add(this.ewtxtCif);
            this.Controls.Add(this.ewlblNomVarios);
            this.Controls.Add(this.ewtxtNombre);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCifNombre";
            this.Text = "Modificar datos de contado";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtxtNombre, 0);
            this.Controls.SetChildIndex(this.ewlblNomVarios, 0);
            this.Controls.SetChildIndex(this.ewtxtCif, 0);
            this.Controls.SetChildIndex(this.ewlblCifVarios, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
