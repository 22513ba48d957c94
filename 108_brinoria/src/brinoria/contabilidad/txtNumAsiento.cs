/*
 * Handles the number field of an accounting entry (asiento): it either loads an existing entry or
 * starts a new one, and reports the result through _Nuevo_Doc_After. Keystrokes are recorded in
 * _cUltima_Tecla_Pulsada; Validating and Validated read that value later to tell an Enter on an
 * empty field (asking for a new number) from simply leaving the field. txtNumAsiento_Procesar is
 * the central step. With an empty field it calls Numero_Automatico to create an entry and get its
 * number. With a typed number it loads the entry by company and number, and if none is found it
 * offers to create one. ValidacionesPrevias guards both paths with checks on access, mode, closed
 * period and fiscal year. _Asiento must be assigned before processing, since the checks and the
 * load both read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.formul;

namespace brinoria.contabilidad
{
    public class txtNumAsiento : UserControl
    {
        /// <summary>
        /// Receives the document state that was reached: EntrandoNuevo for a new entry, or
        /// HayDocumento for an existing one that was loaded.
        /// </summary>
        public delegate void _Nuevo_Doc_After_Handler(EstadosDocumento tnEstadoDocumento);

        #region Propiedades Publicas
        //* Atributos propios del control.
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            // The setter also passes the value to the inner text box's style settings, so the two
            // stay in sync.
            get { return this._lAplicarEstilos; }
            set
            {
                this._lAplicarEstilos = value;
                txtNumero._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }

        [DefaultValue(0)]
        public int _Numero
        {
            // A blank or whitespace-only field reads as 0; any other text is converted with
            // Convert.ToInt32.
            get
            {
                if (NumeroVacio())
                    return 0;
                else
                    return Convert.ToInt32(txtNumero.Text);
            }
            // Zero or negative values clear the field. For example, 0 sets the text to "" (which
            // reads back as 0), and 125 sets it to "125".
            set
            {
                if (value <= 0)
                    txtNumero.Text = "";
                else
                    txtNumero.Text = Convert.ToString(value).Trim();
            }
        }

        public string _Empresa
        {
            get { return _cEmpresa; }
        }

        /// <summary>
        /// Every assignment forces the entry's origin to EntradaAsientos.
        /// </summary>
        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set
            {
                _oAsiento = value;
                ValidateOrigenAsiento();
            }
        }

        /// <summary>
        /// The stored value is overwritten from the parent form's _ReadOnly each time validation or
        /// numbering runs, so a value set from outside lasts only until then.
        /// </summary>
        public bool _SoloLectura
        {
            get { return _lSoloLectura; }
            set { _lSoloLectura = value; }
        }

        //Control Asientos, indica el estado del control del numero de asiento, de momento sólo se utiliza para indicar cuando se consulta un asiento en pantalla
        public bool _ReadOnly
        {
            get { return txtNumero.ReadOnly; }
            set { txtNumero.ReadOnly = value; }
        }
        #endregion

        #region Eventos
        public event
           _Nuevo_Doc_After_Handler _Nuevo_Doc_After;
        #endregion

        #region Atributos
        //* Atributos propios del control.
        private char _cUltima_Tecla_Pulsada;

        /// <summary>
        /// The current entry. It is used to create, load and number entries and must not be null
        /// when the field is processed.
        /// </summary>
        private IAsientos _oAsiento;

        /// <summary>
        /// Company code read once at construction. It is used as the EMPRESA key when loading
        /// entries and navigating to them.
        /// </summary>
        private string _cEmpresa;

        private bool _lSoloLectura;

        private bool _lAplicarEstilos;

        private System.ComponentModel.IContainer components;

        private ewtextbox txtNumero;

        private ewToolTip ewToolTip1;
        #endregion

        #region Constructores

        public txtNumAsiento()
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                // The company is read from the global variable wc_empresa, so the control keeps
                // the company that was active when it was created.
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                //Configuración inicial del campo número
                txtNumero._SoloNumeros = true;
                // A limit of nine digits keeps every typed number within the int range used by
                // _Numero: the largest is 999999999, below 2147483647. This also replaces the
                // designer's limit of 10.
                txtNumero.MaxLength = 9;
                VaciarNumero();

                SubscripcionEventos();
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Métodos para subscripciones a eventos.
        /// </summary>
         private void SubscripcionEventos()
         {
             //Todas estas suscripciones se pasan justo después de inicializar el control. Cuando se asigna el numero se dispara el evento _validating
             this.txtNumero.KeyPress += new KeyPressEventHandler(Evento_txtNumAsiento_KeyPress);
             // Validated does the processing and Validating can block leaving the field. Enter and
             // Click both select the text of an empty field.
             this.txtNumero.Validated += new EventHandler(Evento_txtNumAsiento_Validated);
             this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.Evento_txtNumAsiento_Validating);
             this.txtNumero.Enter += new EventHandler(this.Evento_EntrartxtNumero);
             this.txtNumero.Click += new EventHandler(this.Evento_EntrartxtNumero);
         }

         #endregion

         #region Eventos Internos

         /// <summary>
         /// Stores the key for the validation handlers to read. Quote characters are always
         /// rejected, and "0" is rejected when the field is empty, so a number cannot start with
         /// zero. For example, typing "0" then "5" leaves "5", while "50" is accepted.
         /// </summary>
         private void Evento_txtNumAsiento_KeyPress(object sender, KeyPressEventArgs e)
         {
             _cUltima_Tecla_Pulsada = e.KeyChar;

             if ('\'' == _cUltima_Tecla_Pulsada || '"' == _cUltima_Tecla_Pulsada || String.IsNullOrWhiteSpace(txtNumero.Text) && '0' == _cUltima_Tecla_Pulsada)
             {
                 e.Handled = true;
             }
         }

         /// <summary>
         /// Leaving an empty field by Tab or mouse does nothing; an empty field left with Enter
         /// asks for a new number, and a field holding text is always processed.
         /// </summary>
         private void Evento_txtNumAsiento_Validated(object sender, EventArgs e)
         {
             //Las dos condiciones que pueden hacer menos que perder repetidamente el tiempo.
             if (!NumeroVacio() || _cUltima_Tecla_Pulsada == '\r')
             {
                 //Suscripción quitada para evitar que el _validated se ejecute dos veces, al aplicar la clave y en el intro.
                 txtNumero.Validated -= new EventHandler(Evento_txtNumAsiento_Validated);

                 // May load, create or number an entry, and may show message boxes while the
                 // handler is detached.
                 txtNumAsiento_Procesar();

                 //Borrar la última tecla pulsada para evitar que un sólo intro se ejecute dos veces.
                 _cUltima_Tecla_Pulsada = '\0';

                 //Recupero las suscripciones
                 txtNumero.Validated += new EventHandler(Evento_txtNumAsiento_Validated);
             }
         }

         /// <summary>
         /// Blocks leaving an empty field with Enter on a read-only form when the access level is
         /// not Completo. Cancelling the event keeps the focus in the field, so no new entry is
         /// started.
         /// </summary>
         private void Evento_txtNumAsiento_Validating(object sender, System.ComponentModel.CancelEventArgs e)
         {
             FormBase oFormularioBase = (FormBase)this.ParentForm;
             if (oFormularioBase != null)
             {
                 this._SoloLectura = oFormularioBase._ReadOnly;
             }

             if (NumeroVacio() && _cUltima_Tecla_Pulsada == '\r' && this._SoloLectura && oFormularioBase._NivelAcceso != _TiposAccesosPantalla.Completo)
             {
                 FUNCTIONS._MessageBox("El usuario activo tiene acceso a esta pantalla de sólo lectura." + Environment.NewLine +
                      "No se permite crear nuevos asientos contables.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                 e.Cancel = true;

                 // Resetear tecla pulsada antes de pasar el foco (evitar que el Validated la procese).
                 _cUltima_Tecla_Pulsada = '\0';
             }
         }

         /// <summary>
         /// Entering or clicking the field selects its contents when it is empty.
         /// </summary>
         private void Evento_EntrartxtNumero(object sender, EventArgs e)
         {
             _PasarFoco();
         }

         #endregion

         #region Métodos Internos

         /// <summary>
         /// Función utilizada para pasar el foco al ewtextBox
         /// </summary>
         public void _PasarFoco()
         {
             // Selects a whitespace-only text in full so that typing replaces the spaces.
             if (NumeroVacio())
             {
                 this.txtNumero.SelectionStart = 0;
                 this.txtNumero.SelectionLength = txtNumero.Text.Length;
             }
         }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Función para validar el origen del asiento
        /// </summary>
        private void ValidateOrigenAsiento()
        {
            // Changes the origin only when it differs, so an entry already marked EntradaAsientos
            // is left alone.
            if (this._oAsiento != null && this._oAsiento._OrigenAsiento != eTipoOrigenAsiento.EntradaAsientos)
            {
                this._oAsiento._OrigenAsiento = eTipoOrigenAsiento.EntradaAsientos;
            }
        }

        /// <summary>
        /// Función que se encarga de pasar el foco al campo número
        /// </summary>
        private void PasarFocoNumero()
        {
            // Clears the field, unlocks it and moves the focus to it so the user can type another
            // number.
            VaciarNumero(true);

            _ReadOnly = false;

            txtNumero.Focus();
        }

        /// <summary>
        /// Función que se encarga de hacer unas comprobaciones previas al proceso de modificación de Número
        /// </summary>
        /// <param name="tlNumAsientoProcesar">Indica si se llama al procesar un número de asiento no encontrado</param>
        /// <returns>Devuelve True si puede procesar la modificación y false si no puede</returns>
        private bool ValidacionesPrevias(bool tlNumAsientoProcesar = false)
        {
            // Runs the checks in a fixed order: read-only access, invoice-only mode, closed
            // period, then fiscal year. Each failure except the last shows a message and refocuses
            // the field. With tlNumAsientoProcesar set, the first two messages are just "Documento
            // no encontrado.", because the string concatenation binds only to the false branch of
            // the conditional.
            FormBase oFormularioBase = (FormBase)this.ParentForm;
            if (oFormularioBase != null)
            {
                this._SoloLectura = oFormularioBase._ReadOnly;
            }

            if (this._SoloLectura && oFormularioBase._NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                FUNCTIONS._MessageBox(tlNumAsientoProcesar ? "Documento no encontrado." : "El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine +
                     "No se permite crear nuevos documentos.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                PasarFocoNumero();

                return false;
            }

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLOFACTU")))
            {
                FUNCTIONS._MessageBox(tlNumAsientoProcesar ? "Documento no encontrado." : "Funcionalidad no disponible en modo Sólo Facturación." + Environment.NewLine +
                     "No se permite crear nuevos documentos.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                PasarFocoNumero();

                return false;
            }

            // Reads the entry's date, so _oAsiento must already be set.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(this._oAsiento._Fecha))
            {
                FUNCTIONS._MessageBox("No se puede crear un asiento en fecha de un período cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

                PasarFocoNumero();

                return false;
            }

            //Acceso al ejercicio
            if (!FUNCTIONS._Fecha_Ejercicio(this._oAsiento._Fecha.Date, true, true))
            {
                // No message or refocus is done here when the fiscal year check fails.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Función que propone el siguiente número de asiento
        /// </summary>
        /// <returns>Devuelve True si puede asignar el número de asiento y false si no puede</returns>
        private bool Numero_Automatico()
        {
            // Returns false only when the prior checks fail. A numbering failure is reported with
            // a message box but still returns true.
            FormBase oFormularioBase = (FormBase)this.ParentForm;
            if (oFormularioBase != null)
            {
                this._SoloLectura = oFormularioBase._ReadOnly;
            }

            if (!this.ValidacionesPrevias())
            {
                return false;
            }

            //Se procede a obtener un nuevo número de asiento
            DateTime ld_fecha = this._oAsiento._Fecha.Date;

            // If _New fails, no number is assigned, and the check below shows the numbering error.
            if (this._oAsiento._New(eTipoOrigenAsiento.EntradaAsientos))
            {
                this._oAsiento._Numero = this._oAsiento._ObtenerNumeroAsiento();
                this._Numero = this._oAsiento._Numero;
                ((Asientos)this._oAsiento)._Bloquear_Documento(true);

                // If creating the entry changed its date, the date read before the call is put
                // back.
                if (this._oAsiento._Fecha != ld_fecha)
                {
                    this._oAsiento._Fecha = ld_fecha;
                }
            }
            // Success is judged from the field's value, which is nonzero only if a number was
            // obtained and shown.
            if (this._Numero != 0)
            {
                this._ReadOnly = true;
                if (this._Nuevo_Doc_After != null)
                    this._Nuevo_Doc_After(EstadosDocumento.EntrandoNuevo);
            }
            else
            {
                string cMensaje_Error = string.Empty;

                // Se coge el mensaje de error de la propia instancia del asiento (oAsiento._Mensaje_Error)
                if (!string.IsNullOrWhiteSpace(this._oAsiento._Mensaje_Error))
                {
                    cMensaje_Error = this._oAsiento._Mensaje_Error;
                }
                else
                {
                    cMensaje_Error = "No se ha podido dar número de asiento contable." + Environment.NewLine +
                                     "No se obtuvo ningún registro de contador.";
                }

                FUNCTIONS._MessageBox(cMensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                PasarFocoNumero();
            }
            return true;
        }

        /// <summary>
        /// Función que retorna si está vacío el número de asiento
        /// </summary>
        private bool NumeroVacio()
        {
            // Text made only of spaces counts as empty.
            return string.IsNullOrWhiteSpace(txtNumero.Text.Trim());
        }

        /// <summary>
        /// Función que se encarga de vaciar el campo Número
        /// </summary>
        private void VaciarNumero(bool tlPasarFoco = false)
        {
            // With tlPasarFoco set, the field is also unlocked and focused, ready for new input.
            txtNumero.Text = "";

            if (tlPasarFoco)
            {
                _ReadOnly = false;

                txtNumero.Focus();
            }
        }

        /// <summary>
        /// Returns at once while the field is locked, so an entry that is already loaded or created
        /// is not processed again.
        /// </summary>
        private void txtNumAsiento_Procesar()
        {
            if (this._ReadOnly)
            {
                return;
            }

            if (NumeroVacio())
            {
                // Its result is not checked. The step below runs after both success and failure.
                Numero_Automatico();

                if (this._oAsiento != null)
                {
                    // When the new entry has no content, the code navigates to the EMPRESA/NUMERO
                    // key and stops there.
                    if (this._oAsiento._Documento_Vacio())
                    {
                        Dictionary<string, object> loPk = new Dictionary<string, object>();
                        loPk.Add("EMPRESA", this._cEmpresa);
                        loPk.Add("NUMERO", this._Numero);

                        this._oAsiento._Navegacion._GoTo(loPk, true, true);

                        return;
                    }
                }
            }
            else
            {
                if (!NumeroVacio())
                {
                    // Surrounding spaces are removed before the number is parsed through _Numero.
                    txtNumero.Text = txtNumero.Text.Trim();
                }
                else
                {
                    VaciarNumero();
                }

                // Loads the entry by company and the typed number.
                this._oAsiento._Empresa = this._cEmpresa;
                this._oAsiento._Numero = this._Numero;
                this._oAsiento._Load();

                // An entry counts as found only when it has a positive number and at least one
                // line; an existing entry with no lines is treated as not found.
                if (this._oAsiento._Numero > 0 && this._oAsiento._Lineas.Count > 0)
                {
                    this._ReadOnly = true;
                    if (this._Nuevo_Doc_After != null)
                        this._Nuevo_Doc_After(EstadosDocumento.HayDocumento);
                }
                else
                {
                    // Called with true, so users without rights to create an entry see "Documento
                    // no encontrado." instead of a creation message.
                    if (!ValidacionesPrevias(true))
                    {
                        return;
                    }

                    // The dialog's default button is No, so pressing Enter does not create the
                    // entry.
                    DialogResult loResult = FUNCTIONS._MessageBox("Asiento no encontrado." + Environment.NewLine
                        + "¿ Desea crear el asiento ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, true);

                    switch (loResult)
                    {
                        case DialogResult.Yes:

                            DateTime ld_fecha = this._oAsiento._Fecha;

                            if (this._oAsiento._New(eTipoOrigenAsiento.EntradaAsientos))
                            {
                                // Reloads the field from its first data binding, if there is one,
                                // so it shows the bound value after _New.
                                if (txtNumero.DataBindings.Count > 0)
                                {
                                    txtNumero.DataBindings[0].ReadValue();
                                }

                                if (this._oAsiento._Fecha != ld_fecha)
                                {
                                    this._oAsiento._Fecha = ld_fecha;
                                }

                                this._ReadOnly = true;
                                if (this._Nuevo_Doc_After != null)
                                    this._Nuevo_Doc_After(EstadosDocumento.EntrandoNuevo);
                            }

                            break;
                        case DialogResult.No:
                            // Declining clears the field and refocuses it so another number can be
                            // typed.
                            VaciarNumero(true);
                            break;
                    }

                }
            }

        }

        /// <summary>
        /// Runs the same processing as leaving the field. An empty field gets a new number, but a
        /// field holding a number loads that entry instead.
        /// </summary>
        public void _GenerarNumeroAutomatico()
        {
            txtNumAsiento_Procesar();
        }
        #endregion

        #region Código generado por el diseñador

        /// <summary>
        /// Disposes the components container first and then lets the base control release the rest.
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
        /// Sets the field's designer defaults, including a limit of 10 and _SoloNumeros off. The
        /// constructor replaces both at run time. The tooltip tells the user that pressing Enter
        /// gets the next entry number.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtNumero = new ewtextbox();
            this.ewToolTip1 = new ewToolTip();
            this.SuspendLayout();
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtNumero.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtNumero.Location = new Point(0, 0);
            this.txtNumero.Margin = new Padding(0);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.RightToLeft = RightToLeft.No;
            this.txtNumero.Size = new Size(107, 25);
            this.txtNumero.TabIndex = 4;
            this.txtNumero.TextAlign = HorizontalAlignment.Right;
            this.ewToolTip1.SetToolTip(this.txtNumero, "Pulse intro para obtener el siguiente número de asiento.");
            // 
            // txtNumAsiento
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtNumero);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(0, 25);
            this.Name = "txtNumAsiento";
            this.Size = new Size(108, 25);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
