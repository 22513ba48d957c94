/*
 * Shows a read-only summary of an accounting entry's invoice (invoice, customer account with name,
 * total, taxable base and VAT amount) above a grid where the user edits the entry's cadastral
 * references. Two entry objects are involved: the grid edits the references of _oAsientoBind, and
 * _AceptarBindings copies them into _oAsiento, whose references _Save then persists. _Save also
 * copies them into the invoice's additional data. Before that copy, a single new reference can be
 * offered as the customer's default. Deleting asks for confirmation, deletes every reference, and
 * then clicks the accept button programmatically.
 */
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace brinoria.contabilidad
{
    //=======================================================================
    /// <summary>
    /// Claase que se encarga del mantenimiento de las referencias catastrales
    /// </summary>
    public class frmAsientosReferenciaCatastral : frmAsientosBaseTipo
    {
        /// <summary>
        /// Importe del asiento.
        /// </summary>
        private decimal _nImporteAsiento;
        /// <summary>
        /// Base Imponible del asiento.
        /// </summary>
        private decimal _nBaseImponibleAsiento;
        /// <summary>
        /// Cuota de IVA del asiento.
        /// </summary>
        private decimal _nCuotaIvaAsiento;
        /// <summary>
        /// cliente del asiento actual
        /// </summary>
        private cliente.Cliente _oCliente;

        /// <summary>
        /// Constructor del formulario.
        /// </summary>
        public frmAsientosReferenciaCatastral()
            : base()
        {
            // The controls created here are read by _Reload during OnLoad, so this call must come
            // first.
            InitializeComponent();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Inicializar pantalla.
        /// </summary>
        /// <param name="e">Parámetro EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // _Reload runs after the base load, so the grid is given whatever entry _oAsientoBind
            // holds at that point.
            base.OnLoad(e);
            _Reload();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Elimina los datos de la referencia catastral del asiento en curso.
        /// </summary>
        protected override void _Delete()
        {
            // The default button is No (Button2), so pressing Enter does not delete anything.
            if (_MessageBox("¿Desea eliminar las referencias catastrales?",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                base._Delete();

                // Starts as true, so an entry with no references counts as fully deleted.
                bool lDatosRefCatastralDelete = true;

                foreach (IAsientosDatosReferenciaCatastral oAsientoDatosRefCatastral in _oAsiento._DatosReferenciaCatastral)
                {
                    // The &= operator, unlike &&, still calls _Delete on every reference after a
                    // failure; the result is true only if every call returned true.
                    lDatosRefCatastralDelete &= oAsientoDatosRefCatastral._Delete();
                }

                if (lDatosRefCatastralDelete)
                {
                    // The list is cleared only when all deletions succeeded; after a partial
                    // failure it still holds every item, including those already deleted.
                    _oAsiento._DatosReferenciaCatastral.Clear();

                    // The flag is set before the simulated accept click, so it is already true
                    // while that click is handled.
                    _lDelete = true;

                    btDocAceptar1.PerformClick();
                }
                else
                {
                    PresentarMensajeError();
                }
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Accede a los datos de las referencias catastrales del asiento vinculado
        /// </summary>
        protected override void _Inicializar()
        {
            if (_oAsientoBind != null)
            {
                var oAsientoBind = _oAsientoBind._DatosReferenciaCatastral;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Carga los datos del asiento para mostrar en la pantalla
        /// </summary>
        protected override void _Binding()
        {
            // With no entry, the base binding is skipped as well and no field is filled.
            if (_oAsiento == null)
                return;

            base._Binding();

            // Se usa para el cliente el 1er valor introducido en las funciones de fiscalidad. Si estas están vacías y el asiento es de IVA, se usará en su lugar la cta del cliente en la cabecera.
            string strCuentaCliente = null;

            // The customer is taken from the first VAT line's account when VAT lines exist, and
            // from _Cuenta_Cliente(0) otherwise. The cast requires _oAsiento to be an Asientos;
            // any other type throws InvalidCastException.
            if (((Asientos)_oAsiento)._LineasIVA != null && ((Asientos)_oAsiento)._LineasIVA.Count > 0)
            {
                strCuentaCliente = ((Asientos)_oAsiento)._LineasIVA[0]._Cuenta;
            }
            else
            {
                strCuentaCliente = _oAsiento._Cuenta_Cliente(0);
            }
            // Kept in a field so ReferenciaCastrastalCliente can reuse the same customer without
            // loading it again.
            _oCliente = new cliente.Cliente(strCuentaCliente);

            // The name is appended only when present, so an account with name "N" shows as
            // "account - N" and one without a name shows the bare account.
            if (!String.IsNullOrEmpty(_oCliente._Nombre))
            {
                strCuentaCliente = strCuentaCliente + " - " + _oCliente._Nombre;
            }

            // Rellenar la factura
            txtFacturaAsiento.Text = _oAsiento._Factura;

            // Mostrar la cuenta del cliente y el nombre del mismo
            txtCuentaAsiento.Text = strCuentaCliente;

            // The summary fields only display data and are never edited on this form.
            txtFacturaAsiento.ReadOnly = true;
            txtCuentaAsiento.ReadOnly = true;
            txtImpAsiento.ReadOnly = true;
            txtBaseImponible.ReadOnly = true;
            txtCuotaIva.ReadOnly = true;
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Validar pantalla
        /// </summary>
        protected override bool _Validar()
        {
            // Validation is left entirely to the grid; this form adds no checks of its own.
            bool lnOk = mantegridReferenciasCatastrales._Valid();

            return lnOk;
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Aceptar pantalla.
        /// </summary>
        protected override void _AceptarBindings()
        {
            // Must run before the clone below, because it compares the edited references with the
            // ones _oAsiento still holds from before this acceptance.
            ReferenciaCastrastalCliente();

            // Replaces _oAsiento's list with a clone of the edited list, so later edits in the
            // grid do not change what is saved.
            _oAsiento._DatosReferenciaCatastral = _oAsiento._ClonarReferenciaCatastral(_oAsientoBind._DatosReferenciaCatastral);
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Guarda las referencias catastrales
        /// </summary>
        protected override bool _Save()
        {
            // Starts as true, so an empty list saves successfully.
            bool lDatosRefCatastralSave = true;

            foreach (IAsientosDatosReferenciaCatastral oAsientoDatosRefCatastral in _oAsiento._DatosReferenciaCatastral)
            {
                // The &= operator keeps calling _Save on every reference even after one fails.
                lDatosRefCatastralSave &= oAsientoDatosRefCatastral._Save();
            }
            // The invoice's additional data receives a clone of the references even when some
            // saves failed.
            _Asiento._DatosAdicionalesFactura._DatosReferenciasCatastrales._Referencias = _oAsiento._ClonarReferenciaCatastral(_oAsiento._DatosReferenciaCatastral);

            // On failure the user is told, and false is returned to the caller.
            if (!lDatosRefCatastralSave)
            {

                _MessageBox("No se han podido guardar las referencias catastrales correctamente, revise los datos introducidos.",
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Error,
                                               MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lDatosRefCatastralSave;
        }

        /// <summary>
        /// Activa o desactiva los controles de la pantalla en función de si son editables o no
        /// </summary>
        private void EstadoControles()
        {
            // Applies the same read-only state as _Binding; it is called at the end of every
            // _Reload.
            txtFacturaAsiento.ReadOnly = true;
            txtCuentaAsiento.ReadOnly = true;
            txtImpAsiento.ReadOnly = true;
            txtBaseImponible.ReadOnly = true;
            txtCuotaIva.ReadOnly = true;
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Permite introducir la ref catastral por defecto del cliente
        /// </summary>
        private void ReferenciaCastrastalCliente()
        {
            // Both queries drop references flagged for deletion and those with a blank reference.
            // They are deferred LINQ queries, so each Count() or First() re-reads the underlying
            // lists.
            var listRefActuales = _oAsientoBind._DatosReferenciaCatastral.Where(l => !l._DeleteRef && !string.IsNullOrWhiteSpace(l._Referencia));
            var listRefDB = _oAsiento._DatosReferenciaCatastral.Where(l => !l._DeleteRef && !string.IsNullOrWhiteSpace(l._Referencia));

            // comprobamos que solo exista una referencia que incluir en el cliente
            if (listRefActuales != null && listRefDB != null && listRefActuales.Count() == 1)
            {
                // comprobar si existe en la BD y esta modificado y si la BD no tiene referencias, preguntamos si se quiere asignar al cliente
                if ((listRefDB.Count() == 1 && listRefDB.First()._Codigo != listRefActuales.First()._Codigo)
                    || listRefDB.Count() == 0)
                {
                    // If the customer was not loaded by _Binding, it falls back to the header
                    // customer account.
                    if (_oCliente == null)
                    {
                        string strCuentaCliente = _oAsiento._Cuenta_Cliente(0);
                        _oCliente = new cliente.Cliente(strCuentaCliente);
                    }
                    // Comprobamos si existe un cliente y no tiene referencia catastral por defecto
                    if (_oCliente != null  && string.IsNullOrWhiteSpace(_oCliente._ReferCatastral))
                    {
                        // The prompt appears only when the customer has no default reference yet.
                        // Example: saved list holds code A and the edited list holds code B, so
                        // the prompt shows. Saved A and edited A gives no prompt, and two edited
                        // references also give no prompt.
                        if (_MessageBox("¿Desea asignar la referencia catastral introducida como referencia catastral por defecto del cliente?",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                        {
                            // Se actualiza la referencia del cliente
                            _oCliente._ReferCatastral = listRefActuales.First()._Codigo;
                            // The customer is saved at once, whatever the outcome of saving the
                            // entry afterwards.
                            _oCliente._Save();
                        }
                    }
                  
                }
            }
        }

        //---------------------------------------------------
        /// <summary>
        /// Cálculo de distintos valores sobre los datos de la factura.
        /// </summary>
        public void _Reload()
        {
            // The grid must receive the bound entry before its totals are read, since the three
            // amounts are taken from the grid.
            mantegridReferenciasCatastrales._AsientoBind = this._oAsientoBind;
            _nImporteAsiento = mantegridReferenciasCatastrales._ImporteDocumento;
            _nBaseImponibleAsiento = mantegridReferenciasCatastrales._BaseImponibleDocumento;
            _nCuotaIvaAsiento = mantegridReferenciasCatastrales._CuotaIvaDocumento;

            // All three amounts use the same import mask, so they display with identical
            // formatting.
            txtImpAsiento.Text = _nImporteAsiento.ToString(_oMascaraImport._Mascara_Net);
            txtBaseImponible.Text = _nBaseImponibleAsiento.ToString(_oMascaraImport._Mascara_Net);
            txtCuotaIva.Text = _nCuotaIvaAsiento.ToString(_oMascaraImport._Mascara_Net);

            // --- Valores que no se usan ---
            decimal nImporteRepar = mantegridReferenciasCatastrales._ImporteDocumentoRepar;
            decimal nBaseRepar = mantegridReferenciasCatastrales._BaseImponibleRepar;
            decimal nCuotaRepar = mantegridReferenciasCatastrales._CuotaIvaRepar;
            decimal nTipoRetencion = mantegridReferenciasCatastrales._TipoRetencion;
            // ------------------------------
            
            EstadoControles();
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Personalización del formulario
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosReferenciaCatastral));
            this.ewPanelTituloFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtFacturaAsiento = new brinoria.objetos.ewtextbox();
            this.txtCuentaAsiento = new brinoria.objetos.ewtextbox();
            this.txtImpAsiento = new brinoria.objetos.ewtextbox();
            this.ewlblFacImporte = new brinoria.objetos.ewlabel();
            this.ewlblFacCuenta = new brinoria.objetos.ewlabel();
            this.ewlblFacFecha = new brinoria.objetos.ewlabel();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.txtCuenta1 = new brinoria.txtbox.UserControls.txtCuentaContable();
            this.ewPanelDetalleFactura = new brinoria.objetos.ewpanel();
            this.ewPanelFactura = new brinoria.objetos.ewpanel();
            this.ewPanelCuenta = new brinoria.objetos.ewpanel();
            this.ewPanelImporteFac = new brinoria.objetos.ewpanel();
            this.txtBaseImponible = new brinoria.objetos.ewtextbox();
            this.ewlblBaseImponible = new brinoria.objetos.ewlabel();
            this.txtCuotaIva = new brinoria.objetos.ewtextbox();
            this.ewlblCuotaIva = new brinoria.objetos.ewlabel();
            this.mantegridReferenciasCatastrales = new brinoria.contabilidad.UserControls.MantegridReferenciasCatastrales();
            this.ewPanelTituloReferencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloFactura.SuspendLayout();
            this.ewPanelDetalleFactura.SuspendLayout();
            this.ewPanelFactura.SuspendLayout();
            this.ewPanelCuenta.SuspendLayout();
            this.ewPanelImporteFac.SuspendLayout();
            this.ewPanelTituloReferencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.Location = new System.Drawing.Point(5, 548);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(556, 548);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(570, 551);
            this.btSalir1.Size = new System.Drawing.Size(95, 41);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(431, 548);
            // 
            // ewPanelTituloFactura
            // 
            // 
            // ewPanelTituloFactura._Panel
            // 
            this.ewPanelTituloFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFactura._Panel.Name = "_Panel";
            this.ewPanelTituloFactura._Panel.Size = new System.Drawing.Size(1031, 28);
            this.ewPanelTituloFactura._Panel.TabIndex = 1;
            this.ewPanelTituloFactura._Titulo = "Detalle factura";
            this.ewPanelTituloFactura.AllowDrop = true;
            this.ewPanelTituloFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFactura.Location = new System.Drawing.Point(12, 6);
            this.ewPanelTituloFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFactura.Name = "ewPanelTituloFactura";
            this.ewPanelTituloFactura.Size = new System.Drawing.Size(656, 29);
            this.ewPanelTituloFactura.TabIndex = 0;
            this.ewPanelTituloFactura.TabStop = false;
            // 
            // txtFacturaAsiento
            // 
            this.txtFacturaAsiento._CanChangeStyle = false;
            this.txtFacturaAsiento._DescripcionError = "";
            this.txtFacturaAsiento._DescripcionOpcional = null;
            this.txtFacturaAsiento._EditMode = false;
            this.txtFacturaAsiento._ErrorValidation = false;
            this.txtFacturaAsiento._EsOpcionalConfigUser = false;
            this.txtFacturaAsiento._NoMostrarTecladoTactil = false;
            this.txtFacturaAsiento._PasswordChar = '\0';
            this.txtFacturaAsiento._PermitirConfigUser = true;
            this.txtFacturaAsiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFacturaAsiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFacturaAsiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFacturaAsiento._SoloNumeros = false;
            this.txtFacturaAsiento._Tactil_Teclat_Numeric = false;
            this.txtFacturaAsiento._Tooltip = "";
            this.txtFacturaAsiento._UsuarioPermiteConfigUser = false;
            this.txtFacturaAsiento.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtFacturaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaAsiento.Location = new System.Drawing.Point(113, 3);
            this.txtFacturaAsiento.Name = "txtFacturaAsiento";
            this.txtFacturaAsiento.ReadOnly = true;
            this.txtFacturaAsiento.Size = new System.Drawing.Size(120, 25);
            this.txtFacturaAsiento.TabIndex = 35;
            this.txtFacturaAsiento.TabStop = false;
            // 
            // txtCuentaAsiento
            // 
            this.txtCuentaAsiento._CanChangeStyle = false;
            this.txtCuentaAsiento._DescripcionError = "";
            this.txtCuentaAsiento._DescripcionOpcional = null;
            this.txtCuentaAsiento._EditMode = false;
            this.txtCuentaAsiento._ErrorValidation = false;
            this.txtCuentaAsiento._EsOpcionalConfigUser = false;
            this.txtCuentaAsiento._NoMostrarTecladoTactil = false;
            this.txtCuentaAsiento._PasswordChar = '\0';
            this.txtCuentaAsiento._PermitirConfigUser = true;
            this.txtCuentaAsiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCuentaAsiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCuentaAsiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCuentaAsiento._SoloNumeros = false;
            this.txtCuentaAsiento._Tactil_Teclat_Numeric = false;
            this.txtCuentaAsiento._Tooltip = "";
            this.txtCuentaAsiento._UsuarioPermiteConfigUser = false;
            this.txtCuentaAsiento.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtCuentaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCuentaAsiento.Location = new System.Drawing.Point(113, 4);
            this.txtCuentaAsiento.Name = "txtCuentaAsiento";
            this.txtCuentaAsiento.ReadOnly = true;
            this.txtCuentaAsiento.Size = new System.Drawing.Size(351, 25);
            this.txtCuentaAsiento.TabIndex = 34;
            this.txtCuentaAsiento.TabStop = false;
            // 
            // txtImpAsiento
            // 
            this.txtImpAsiento._CanChangeStyle = false;
            this.txtImpAsiento._DescripcionError = "";
            this.txtImpAsiento._DescripcionOpcional = null;
            this.txtImpAsiento._EditMode = false;
            this.txtImpAsiento._ErrorValidation = false;
            this.txtImpAsiento._EsOpcionalConfigUser = false;
            this.txtImpAsiento._NoMostrarTecladoTactil = false;
            this.txtImpAsiento._PasswordChar = '\0';
            this.txtImpAsiento._PermitirConfigUser = true;
            this.txtImpAsiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImpAsiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImpAsiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImpAsiento._SoloNumeros = false;
            this.txtImpAsiento._Tactil_Teclat_Numeric = false;
            this.txtImpAsiento._Tooltip = "";
            this.txtImpAsiento._UsuarioPermiteConfigUser = false;
            this.txtImpAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtImpAsiento.Location = new System.Drawing.Point(528, 6);
            this.txtImpAsiento.Name = "txtImpAsiento";
            this.txtImpAsiento.ReadOnly = true;
            this.txtImpAsiento.Size = new System.Drawing.Size(120, 25);
            this.txtImpAsiento.TabIndex = 35;
            this.txtImpAsiento.TabStop = false;
            this.txtImpAsiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblFacImporte
            // 
            this.ewlblFacImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacImporte.AutoSize = true;
            this.ewlblFacImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFacImporte.Location = new System.Drawing.Point(444, 8);
            this.ewlblFacImporte.Name = "ewlblFacImporte";
            this.ewlblFacImporte.Size = new System.Drawing.Size(83, 17);
            this.ewlblFacImporte.TabIndex = 34;
            this.ewlblFacImporte.Text = "Total factura:";
            // 
            // ewlblFacCuenta
            // 
            this.ewlblFacCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacCuenta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewlblFacCuenta.AutoSize = true;
            this.ewlblFacCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFacCuenta.Location = new System.Drawing.Point(12, 6);
            this.ewlblFacCuenta.Name = "ewlblFacCuenta";
            this.ewlblFacCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblFacCuenta.TabIndex = 28;
            this.ewlblFacCuenta.Text = "Cuenta:";
            // 
            // ewlblFacFecha
            // 
            this.ewlblFacFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFacFecha.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewlblFacFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFacFecha.Location = new System.Drawing.Point(12, 5);
            this.ewlblFacFecha.Name = "ewlblFacFecha";
            this.ewlblFacFecha.Size = new System.Drawing.Size(53, 17);
            this.ewlblFacFecha.TabIndex = 13;
            this.ewlblFacFecha.Text = "Factura:";
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactura.Location = new System.Drawing.Point(11, 9);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 30;
            this.ewlblFactura.Text = "Factura:";
            // 
            // txtCuenta1
            // 
            this.txtCuenta1._Alto_Despleg_Combo = 106;
            this.txtCuenta1._Ancho_Despleg_Combo = 197;
            this.txtCuenta1._AnchoCombo = 0;
            this.txtCuenta1._Autoload_Mante_FirstValue = false;
            this.txtCuenta1._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuenta1._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuenta1._CaracterAncho = ' ';
            this.txtCuenta1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuenta1._ColumnasMultiLine")));
            this.txtCuenta1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta1._CrearManteSiCodigoNoExiste = true;
            this.txtCuenta1._DesactivarRespuestasAutomaticas = false;
            this.txtCuenta1._DescripcionError = "";
            this.txtCuenta1._DescripcionOpcional = null;
            this.txtCuenta1._EditMode = false;
            this.txtCuenta1._EsOpcionalConfigUser = false;
            this.txtCuenta1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta1._ListaTodosCodigos")));
            this.txtCuenta1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuenta1._Mostrar_Mensaje = true;
            this.txtCuenta1._MostrarCif = false;
            this.txtCuenta1._PermitirConfigUser = true;
            this.txtCuenta1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuenta1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta1._UsuarioPermiteConfigUser = false;
            this.txtCuenta1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta1.Location = new System.Drawing.Point(74, 5);
            this.txtCuenta1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta1.Name = "txtCuenta1";
            this.txtCuenta1.Size = new System.Drawing.Size(330, 25);
            this.txtCuenta1.TabIndex = 0;
            // 
            // ewPanelDetalleFactura
            // 
            this.ewPanelDetalleFactura.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ewPanelDetalleFactura.Controls.Add(this.ewPanelFactura);
            this.ewPanelDetalleFactura.Controls.Add(this.ewPanelCuenta);
            this.ewPanelDetalleFactura.Controls.Add(this.ewPanelImporteFac);
            this.ewPanelDetalleFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelDetalleFactura.Location = new System.Drawing.Point(12, 39);
            this.ewPanelDetalleFactura.Name = "ewPanelDetalleFactura";
            this.ewPanelDetalleFactura.Size = new System.Drawing.Size(663, 110);
            this.ewPanelDetalleFactura.TabIndex = 0;
            // 
            // ewPanelFactura
            // 
            this.ewPanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelFactura.Controls.Add(this.txtFacturaAsiento);
            this.ewPanelFactura.Controls.Add(this.ewlblFacFecha);
            this.ewPanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelFactura.Location = new System.Drawing.Point(3, 0);
            this.ewPanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFactura.Name = "ewPanelFactura";
            this.ewPanelFactura.Size = new System.Drawing.Size(658, 35);
            this.ewPanelFactura.TabIndex = 32;
            // 
            // ewPanelCuenta
            // 
            this.ewPanelCuenta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewPanelCuenta.Controls.Add(this.txtCuentaAsiento);
            this.ewPanelCuenta.Controls.Add(this.ewlblFacCuenta);
            this.ewPanelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelCuenta.Location = new System.Drawing.Point(3, 35);
            this.ewPanelCuenta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCuenta.Name = "ewPanelCuenta";
            this.ewPanelCuenta.Size = new System.Drawing.Size(658, 35);
            this.ewPanelCuenta.TabIndex = 34;
            // 
            // ewPanelImporteFac
            // 
            this.ewPanelImporteFac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelImporteFac.Controls.Add(this.txtBaseImponible);
            this.ewPanelImporteFac.Controls.Add(this.ewlblBaseImponible);
            this.ewPanelImporteFac.Controls.Add(this.txtCuotaIva);
            this.ewPanelImporteFac.Controls.Add(this.ewlblCuotaIva);
            this.ewPanelImporteFac.Controls.Add(this.txtImpAsiento);
            this.ewPanelImporteFac.Controls.Add(this.ewlblFacImporte);
            this.ewPanelImporteFac.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelImporteFac.Location = new System.Drawing.Point(3, 70);
            this.ewPanelImporteFac.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporteFac.Name = "ewPanelImporteFac";
            this.ewPanelImporteFac.Size = new System.Drawing.Size(658, 35);
            this.ewPanelImporteFac.TabIndex = 35;
            // 
            // txtBaseImponible
            // 
            this.txtBaseImponible._CanChangeStyle = false;
            this.txtBaseImponible._DescripcionError = "";
            this.txtBaseImponible._DescripcionOpcional = null;
            this.txtBaseImponible._EditMode = false;
            this.txtBaseImponible._ErrorValidation = false;
            this.txtBaseImponible._EsOpcionalConfigUser = false;
            this.txtBaseImponible._NoMostrarTecladoTactil = false;
            this.txtBaseImponible._PasswordChar = '\0';
            this.txtBaseImponible._PermitirConfigUser = true;
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtBaseImponible._SoloNumeros = false;
            this.txtBaseImponible._Tactil_Teclat_Numeric = false;
            this.txtBaseImponible._Tooltip = "";
            this.txtBaseImponible._UsuarioPermiteConfigUser = false;
            this.txtBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBaseImponible.Location = new System.Drawing.Point(113, 5);
            this.txtBaseImponible.Name = "txtBaseImponible";
            this.txtBaseImponible.ReadOnly = true;
            this.txtBaseImponible.Size = new System.Drawing.Size(120, 25);
            this.txtBaseImponible.TabIndex = 31;
            this.txtBaseImponible.TabStop = false;
            this.txtBaseImponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblBaseImponible
            // 
            this.ewlblBaseImponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBaseImponible.AutoSize = true;
            this.ewlblBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBaseImponible.Location = new System.Drawing.Point(12, 7);
            this.ewlblBaseImponible.Name = "ewlblBaseImponible";
            this.ewlblBaseImponible.Size = new System.Drawing.Size(100, 17);
            this.ewlblBaseImponible.TabIndex = 29;
            this.ewlblBaseImponible.Text = "Base imponible:";
            // 
            // txtCuotaIva
            // 
            this.txtCuotaIva._CanChangeStyle = false;
            this.txtCuotaIva._DescripcionError = "";
            this.txtCuotaIva._DescripcionOpcional = null;
            this.txtCuotaIva._EditMode = false;
            this.txtCuotaIva._ErrorValidation = false;
            this.txtCuotaIva._EsOpcionalConfigUser = false;
            this.txtCuotaIva._NoMostrarTecladoTactil = false;
            this.txtCuotaIva._PasswordChar = '\0';
            this.txtCuotaIva._PermitirConfigUser = true;
            this.txtCuotaIva._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCuotaIva._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCuotaIva._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCuotaIva._SoloNumeros = false;
            this.txtCuotaIva._Tactil_Teclat_Numeric = false;
            this.txtCuotaIva._Tooltip = "";
            this.txtCuotaIva._UsuarioPermiteConfigUser = false;
            this.txtCuotaIva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCuotaIva.Location = new System.Drawing.Point(307, 5);
            this.txtCuotaIva.Name = "txtCuotaIva";
            this.txtCuotaIva.ReadOnly = true;
            this.txtCuotaIva.Size = new System.Drawing.Size(120, 25);
            this.txtCuotaIva.TabIndex = 33;
            this.txtCuotaIva.TabStop = false;
            this.txtCuotaIva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblCuotaIva
            // 
            this.ewlblCuotaIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCuotaIva.AutoSize = true;
            this.ewlblCuotaIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuotaIva.Location = new System.Drawing.Point(261, 7);
            this.ewlblCuotaIva.Name = "ewlblCuotaIva";
            this.ewlblCuotaIva.Size = new System.Drawing.Size(45, 17);
            this.ewlblCuotaIva.TabIndex = 32;
            this.ewlblCuotaIva.Text = "Cuota:";
            // 
            // mantegridReferenciasCatastrales
            // 
            this.mantegridReferenciasCatastrales._Mensaje_Error = "";
            this.mantegridReferenciasCatastrales.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mantegridReferenciasCatastrales.Location = new System.Drawing.Point(15, 112);
            this.mantegridReferenciasCatastrales.Name = "mantegridReferenciasCatastrales";
            this.mantegridReferenciasCatastrales.Size = new System.Drawing.Size(655, 421);
            this.mantegridReferenciasCatastrales.TabIndex = 11;
            // 
            // ewPanelTituloReferencia
            // 
            // 
            // ewPanelTituloReferencia._Panel
            // 
            this.ewPanelTituloReferencia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloReferencia._Panel.Name = "_Panel";
            this.ewPanelTituloReferencia._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloReferencia._Panel.TabIndex = 1;
            this.ewPanelTituloReferencia._Titulo = "Detalle de las referencias";
            this.ewPanelTituloReferencia.AllowDrop = true;
            this.ewPanelTituloReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloReferencia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloReferencia.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloReferencia.Location = new System.Drawing.Point(13, 143);
            this.ewPanelTituloReferencia.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloReferencia.Name = "ewPanelTituloReferencia";
            this.ewPanelTituloReferencia.Size = new System.Drawing.Size(656, 29);
            this.ewPanelTituloReferencia.TabIndex = 13;
            this.ewPanelTituloReferencia.TabStop = false;
            // 
            // frmAsientosReferenciaCatastral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 599);
            this.Controls.Add(this.ewPanelTituloReferencia);
            this.Controls.Add(this.mantegridReferenciasCatastrales);
            this.Controls.Add(this.ewPanelTituloFactura);
            this.Controls.Add(this.ewPanelDetalleFactura);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsientosReferenciaCatastral";
            this.Text = "Detalle de las referencias de los inmuebles";
            this.Controls.SetChildIndex(this.ewPanelDetalleFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFactura, 0);
            this.Controls.SetChildIndex(this.mantegridReferenciasCatastrales, 0);
            this.Controls.SetChildIndex(this.btBorrar, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloReferencia, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloFactura.ResumeLayout(false);
            this.ewPanelDetalleFactura.ResumeLayout(false);
            this.ewPanelFactura.ResumeLayout(false);
            this.ewPanelFactura.PerformLayout();
            this.ewPanelCuenta.ResumeLayout(false);
            this.ewPanelCuenta.PerformLayout();
            this.ewPanelImporteFac.ResumeLayout(false);
            this.ewPanelImporteFac.PerformLayout();
            this.ewPanelTituloReferencia.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Objeto que contendrá los elementos del formulario
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Etiqueta de la factura
        /// </summary>
        private brinoria.objetos.ewlabel ewlblFactura;
        /// <summary>
        /// Etiqueta del número de factura
        /// </summary>
        private brinoria.objetos.ewlabel ewlblFacFecha;
        private brinoria.txtbox.UserControls.txtCuentaContable txtCuenta1;
        private brinoria.objetos.ewlabel ewlblFacCuenta;
        /// <summary>
        /// Objeto tipo panel
        /// </summary>
        public brinoria.objetos.ewpanel ewPanelDetalleFactura;
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFactura;
        private brinoria.objetos.ewlabel ewlblFacImporte;
        /// <summary>
        /// Shows the grid's document total; it is rewritten on each _Reload.
        /// </summary>
        private brinoria.objetos.ewtextbox txtImpAsiento;
        private brinoria.objetos.ewtextbox txtFacturaAsiento;
        private brinoria.objetos.ewtextbox txtCuentaAsiento;
        private brinoria.objetos.ewpanel ewPanelFactura;
        private brinoria.objetos.ewpanel ewPanelImporteFac;
        private brinoria.objetos.ewpanel ewPanelCuenta;
        /// <summary>
        /// Edits the references of the bound entry and supplies the document total, base and VAT
        /// amounts shown above it.
        /// </summary>
        private brinoria.contabilidad.UserControls.MantegridReferenciasCatastrales mantegridReferenciasCatastrales;
        /// <summary>
        /// Shows the grid's taxable base, formatted with the import mask.
        /// </summary>
        private brinoria.objetos.ewtextbox txtBaseImponible;
        private brinoria.objetos.ewlabel ewlblBaseImponible;
        /// <summary>
        /// Shows the grid's VAT amount, formatted with the import mask.
        /// </summary>
        private brinoria.objetos.ewtextbox txtCuotaIva;
        private brinoria.objetos.ewlabel ewlblCuotaIva;
        /// <summary>
        /// Objeto tipo panel de las referencias
        /// </summary>
        public brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloReferencia;
        #endregion
    }
}
