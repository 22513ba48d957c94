/*
 * Shows and edits the customer block of a sales document: a code box for a regular customer,
 * another for a prospective customer, CIF, name, address, postal code, town, province, phone and
 * email fields, and buttons for addresses and notes. Whether the prospective-customer box is used
 * is worked out again from the document header in _oDocumento each time EsFuturoCliente is read.
 * Public properties push appearance, touch mode, read-only and lock state down to the child
 * controls. Clicking inside either customer code box makes this control the form's active control.
 */
using brinoria.cliente;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.docsven;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class txtClienteDocVen : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region PRIVATE MEMBERS

        private Cliente _oCliente;

        private FuturoCliente _oFuturoCliente;

        private const string lcFont = "Segoe UI, 9.5pt";
        /// <summary>
        /// Last customer type applied by RefreshTipoCliente. Because it starts as Cliente rather
        /// than Empty, the first refresh of a quote whose header reads as a regular customer skips
        /// ConfigurarCliente.
        /// </summary>
        eTipoCliente eEsFuturoCliente = eTipoCliente.Cliente;
        bool flagSelCif = false;
        #endregion
        #region PRIVATE_PROPERTIES

        private bool _lOnCreateControl = false;

        /// <summary>
        /// Cache for the host form, filled lazily by _Form.
        /// </summary>
        private Form _oForm = null;
        private bool _bReadOnly = false;
        private bool _bBloqueado = false;
        private bool _lTactil = false;
        private bool _lVisible_Email = true;
        private dynamic _oDocumento;
        private bool _bOferta;
        private Keys? lastPressedKey;
        private bool evitarbinding;

        /// <summary>
        /// FindForm is called only while the cache is null, so a read made before the control sits
        /// on a form returns null and is retried on the next read. Once found, the form is kept.
        /// </summary>
        private Form _Form
        {
            get
            {
                if (_oForm == null)
                {
                    _oForm = FindForm();
                }

                return _oForm;
            }
        }

        /// <summary>
        /// Null-guarded on lblCliente: the getter returns null and the setter drops the value when
        /// the label does not exist.
        /// </summary>
        public string ClienteLabelText
        {
            get { return lblCliente?.Text; }
            set
            {
                if (lblCliente != null)
                {
                    lblCliente.Text = value;
                }
            }
        }

        #endregion

        #region CONTROLES

        private System.ComponentModel.IContainer components;
        private brinoria.botones.btDireccionesCliente btDirecciones1;
        private brinoria.txtbox.UserControls.txtCliente txtCliente1;
        private brinoria.txtbox.UserControls.txtEmail txtEmail1;
        private brinoria.txtbox.UserControls.txtFuturoCliente txtFuturoCliente1;

        #endregion

        #region CONSTRUCTORES

        #endregion

        #region OVERRIDES
        /// <summary>
        /// Reading this has side effects: the refresh can call ConfigurarCliente and change which
        /// code box is shown, so every read may touch the layout.
        /// </summary>
        private bool EsFuturoCliente
        {
            get
            {
                RefreshTipoCliente();
                return eEsFuturoCliente == eTipoCliente.ClientePotencial;
            }
        }
        /// <summary>
        /// Only documents where EsDocumentoPresupuesto is true can use a prospective customer. All
        /// other documents are forced to a regular customer.
        /// </summary>
        private void RefreshTipoCliente()
        {
            // This local shadows the field of the same name. It holds the type read from the
            // header, while the field keeps the last type applied, so ConfigurarCliente runs only
            // when the type changes or the field is still Empty.
            eTipoCliente eEsFuturoCliente;
            if (EsDocumentoPresupuesto)
            {
                // Comprobamos si el cliente de la cabecera es de tipo Potencial
                eEsFuturoCliente = _oDocumento._Cabecera._Futuro ? eTipoCliente.ClientePotencial : eTipoCliente.Cliente;
                // Reconfigure when no type has been applied yet or the header's type differs from
                // the one last applied.
                if (this.eEsFuturoCliente == eTipoCliente.Empty || eEsFuturoCliente != this.eEsFuturoCliente)
                {
                    bool lFuturo = _oDocumento._Cabecera._Futuro;
                    // An empty header defaults to a prospective customer unless the
                    // accounting-advisor mode is on. For example, a quote with _Futuro false and
                    // both customer codes blank gives lFuturo true and type ClientePotencial.
                    if (!lFuturo && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Futuro_Cliente) && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Cliente) && !EW_GLOBAL._EsAsesorContable)
                    {
                        lFuturo = true;
                        eEsFuturoCliente = eTipoCliente.ClientePotencial;
                    }
                    ConfigurarCliente(lFuturo);
                    // Stored after ConfigurarCliente so the next read with the same header skips
                    // reconfiguring.
                    this.eEsFuturoCliente = eEsFuturoCliente;
                }
            }
            else
            {
                // ConfigurarCliente is not called in this branch. The prospective box is only
                // hidden and disabled.
                this.eEsFuturoCliente = eTipoCliente.Cliente;
                txtFuturoCliente1.Visible = txtFuturoCliente1.Enabled = false;
            }
        }
        /// <summary>
        /// Each call attaches the handler again, so repeated calls run txtCliente_Click several
        /// times per click.
        /// </summary>
        private void SubscribirEventosFoco()
        {
            txtCliente1._GetTextBox().Click += new EventHandler(txtCliente_Click);
            txtFuturoCliente1._GetTextBox().Click += new EventHandler(txtCliente_Click);
        }
        /// <summary>
        /// A click inside a child text box does not by itself make this user control the form's
        /// ActiveControl. Setting it lets the container raise its focus events for this control.
        /// </summary>
        private void txtCliente_Click(object sender, EventArgs e)
        {
            // Skipped when there is no host form or this control is already active.
            if (_Form != null && _Form.ActiveControl != this)
            {
                // forzamos el cambio de foco
                _Form.ActiveControl = this;
            }
        }


        #endregion
        #region PROPERTIES

        /// <summary>
        /// The setter copies the flag to every child label, text box and button, so each one
        /// follows the same style setting.
        /// </summary>
        [Category("Varios_Apariencia"), DefaultValue(true), Description("Aplicar estilos visuales al control."), DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return this._lAplicarEstilos; }
            set
            {
                this._lAplicarEstilos = value;
                this.txtCliente1._AplicarEstilos = this._lAplicarEstilos;
                this.txtFuturoCliente1._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelCodigo._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelNombre._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelDireccion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelCPostal._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelProvincia._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelCIF._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelPoblacion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelTelefono._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.btDirecciones1._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.btObservaciones._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxCIF._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxNombre._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxDireccion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxCPostal._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxPoblacion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxProvincia._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewtextboxTelefono._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.txtEmail1._AplicarEstilos = this._lAplicarEstilos;
            }
        }
        /// <summary>
        /// The text box whose code is checked depends on the current customer type. Once a code is
        /// present, CIF, phone and email stay read-only even when _ReadOnly is false. For example,
        /// with a code filled in and the value false, lReadOnly is still true.
        /// </summary>
        public bool _ReadOnly
        {
            get { return this._bReadOnly; }
            set
            {
                this._bReadOnly = value;
                string codigoPos = txtCliente1._Codigo;
                // Cambiar readonly de la caja en caso del futuro cliente
                if (EsFuturoCliente)
                {
                    codigoPos = txtFuturoCliente1._Codigo;
                }

                this.txtCliente1._ReadOnly = this._bReadOnly;
                this.txtFuturoCliente1._ReadOnly = this._bReadOnly;
                
                bool lReadOnly = !string.IsNullOrWhiteSpace(codigoPos) || this._bReadOnly;
                this.ewtextboxCIF.ReadOnly = lReadOnly;
                this.ewtextboxTelefono.ReadOnly = lReadOnly;
                this.txtEmail1._ReadOnly = lReadOnly;
                if (EsFuturoCliente)
                {
                    // For a prospective customer both buttons are disabled. This setter never
                    // enables them again.
                    this.btDirecciones1.Enabled = btObservaciones.Enabled = false;
                }
            }
        }



        /// <summary>
        /// Only the address button follows this flag. _ReadOnly can also disable that button, so
        /// whichever setter runs last decides its state.
        /// </summary>
        public bool _Bloqueado
        {
            get { return this._bBloqueado; }
            set
            {
                this._bBloqueado = value;
                this.btDirecciones1.Enabled = !_Bloqueado;
            }
        }
        /// <summary>
        /// Passed to the code boxes, CIF, phone, email and both buttons, but not to the name,
        /// address, postal code, town or province boxes.
        /// </summary>
        public bool _Tactil
        {
            get { return this._lTactil; }
            set
            {
                this._lTactil = value;
                this.txtCliente1._Tactil = value;
                this.txtFuturoCliente1._Tactil = value;
                this.ewtextboxCIF._Tactil = value;
                this.ewtextboxTelefono._Tactil = value;
                this.btDirecciones1._Tactil = value;
                this.btObservaciones._Tactil = value;
                this.txtEmail1._Tactil = value;
            }
        }
        /// <summary>
        /// Each _Visible_ setter stores its flag and then calls ReordenarControls, so changing any
        /// one of them lays out every field again.
        /// </summary>
        public bool _Visible_CIF
        {
            get { return this._lVisible_CIF; }
            set { this._lVisible_CIF = value; this.ReordenarControls(); }
        }
        public bool _Visible_Direccion
        {
            get { return this._lVisible_Direccion; }
            set { this._lVisible_Direccion = value; this.ReordenarControls(); }
        }
        public bool _Visible_CPostal
        {
            get { return this._lVisible_CPostal; }
            set { this._lVisible_CPostal = value; this.ReordenarControls(); }
        }
        public bool _Visible_Poblacion
        {
            get { return this._lVisible_Poblacion; }
            set { this._lVisible_Poblacion = value; this.ReordenarControls(); }
        }
        public bool _Visible_Provincia
        {
            get { return this._lVisible_Provincia; }
            set { this._lVisible_Provincia = value; this.ReordenarControls(); }
        }
        public bool _Visible_Telefono
        {
            get { return this._lVisible_Telefono; }
            set { this._lVisible_Telefono = value; this.ReordenarControls(); }
        }
        public bool _Visible_Email
        {
            get { return this._lVisible_Email; }
            set { this._lVisible_Email = value; this.ReordenarControls(); }
        }

        #endregion
    }
}
