/*
 * A WinForms button that invoices the purchase delivery note bound to _Documento. Clicking it runs
 * the _Click_Before veto, then the validations, then saves the note. It then checks that the note
 * has not already been invoiced and locks the form and the button. Next it asks a new
 * ewDocCompraFACTURA to build the invoice from the note's number, supplier, date and currency.
 * Afterwards it reloads or unlocks the note, may offer to open a created autofactura, raises
 * _Click_After and unlocks the form. _Refresh sets Enabled from the same header fields that the
 * click path checks.
 */
using System;
using System.Linq;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.interficies;
using System.Diagnostics.CodeAnalysis;
using brinoria.docsven.DataAccess;
using brinoria.@global.DependencyInjection;
using brinoria.docsven;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.contabilidad;
using brinoria.functions;

namespace brinoria.docscompra
{
    [ExcludeFromCodeCoverage]
    public partial class btContabilizarAlbaran : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Resolved once in the constructor. It is only used after a successful invoice that
        /// created an autofactura, to change the invoice number.
        /// </summary>
        private IDocsAutoFacturaDA _dataAccess;

        /// <summary>
        /// The bound document, typed dynamic, so every member access on it is resolved at run time.
        /// The click handler does nothing while it is null.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Raised before any validation. A handler can set the ref flag to false to cancel the
        /// whole click.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Raised only after an invoicing attempt has been made. Early exits from validation,
        /// saving or the already-invoiced check never raise it.
        /// </summary>
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Receives the result of _Contabilizar, so false means the invoice could not be created.
        /// </summary>
        public delegate void _Click_After_Handler(bool tlOk);
        /// <summary>
        /// The flag starts as true, and a handler vetoes the click by setting it to false.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        [ExcludeFromCodeCoverage]
        public btContabilizarAlbaran()
        {
            InitializeComponent();

            // Comes after InitializeComponent and before the Click hookup, so _dataAccess is set
            // before any click can reach it.
            _dataAccess = DependencyInjector.Instance.Retrieve<IDocsAutoFacturaDA>();

            this.Text = "Facturar";

            // Skipping the handler in design mode keeps the designer from wiring click logic that
            // needs a live document.
            if (!this.DesignMode)
            {
                this.Click += new EventHandler(btContabilizarAlbaran_Click);
            }
        }

        [ExcludeFromCodeCoverage]
        private bool ValidContabilidar()
        {
            // The checks run in order and stop at the first failure, each showing its own message.
            // For example, a note with no number reports only that, even if it also has no
            // supplier.
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                FUNCTIONS._MessageBox("Debe haber un número de documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                FUNCTIONS._MessageBox("Debe haber un proveedor en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            if (_Documento._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("El documento no tiene ninguna línea.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            // Refuses only when another user holds the note. If this session is the one editing
            // it, _Editando is true and the check passes.
            if (_oDocumento._loEnUso != null && _oDocumento._loEnUso._EnUso && !_oDocumento._loEnUso._Editando)
            {
                FUNCTIONS._MessageBox("El documento está en uso." + Environment.NewLine + "No se puede facturar el albarán de compra.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            // The form must be a FormBase, because _ReadOnly is read from it. With no parent form
            // the read-only check is skipped.
            FormBase o_Form = (FormBase)this.FindForm();
            if (o_Form != null && o_Form._ReadOnly)
            {
                FUNCTIONS._MessageBox("El usuario tiene acceso de sólo lectura en esta pantalla. Imposible facturar.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            if (_Documento._Cabecera._Facturable == false)
            {
                FUNCTIONS._MessageBox("No se puede facturar un albarán de compra marcado como no facturable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            // A missing supplier tax id is only a warning. The default button is No, so pressing
            // Enter cancels.
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) && string.IsNullOrWhiteSpace(_Documento._Cabecera._oProveedor._NIF))
            {
                if (FUNCTIONS._MessageBox("El proveedor no tiene indicado CIF en su ficha."
                                + Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, true, "") == DialogResult.No)
                {
                    return false;
                }
            }

            bool ok = true;

            // The call can clear ok through the ref argument, and a cleared flag rejects the
            // click.
            _Documento._EsDocumentoEjercicioSiguiente(ref ok);

            if (!ok)
            {
                return false;
            }

            return true;
        }

        [ExcludeFromCodeCoverage]
        private void btContabilizarAlbaran_Click(object sender, EventArgs e)
        {
            bool blOk = true;

            if (_oDocumento == null)
            {
                return;
            }

            if (_Click_Before != null)
            {
                _Click_Before(ref blOk);
            }

            if (blOk)
            {
                // Business checks run before _Es_Valido and _Save, so a rejected note is never
                // saved.
                if (!ValidContabilidar()) return;

                if (_Documento._Es_Valido(false))
                {
                    bool lGuardado = _Documento._Save();

                    if (!lGuardado) { return; }

                    if (lGuardado && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    {
                        string cEmpresa = _Documento._Empresa;
                        string cNumero = _Documento._Numero;
                        string cProveedor = _Documento._Cabecera._Proveedor;

                        if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("C_ALBCOM", new string[] { "empresa", "proveedor", "numero" }, new string[] { cEmpresa, cProveedor, cNumero }, "factura", "GESTION"))))
                        {
                            _Documento._DescargarDatos();
                            _Documento._Load(cEmpresa, cNumero, cProveedor);
                        }
                    }

                    // Stops here to avoid invoicing the same note twice.
                    if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                    {
                        FUNCTIONS._MessageBox("El albarán de compra ha sido facturado anteriormente.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        return;
                    }

                    // Notes under the cash-accounting scheme also need the VAT accounts checked
                    // before any locking happens.
                    if (_Documento._Cabecera._Recc && !ValidCriterioCaja()) { return; }

                    // Bloqueo no solo el formulario sino también el botón, para que no puedan pulsarlo mientras se ejecuta.
                    System.Windows.Forms.Form frm = this.FindForm();
                    FUNCTIONS._BloquearFormulario(frm, true);
                    this.Enabled = false;

                    ewDocCompraFACTURA Documento = new ewDocCompraFACTURA();

                    // The scheme flags are copied onto the new invoice before _Contabilizar runs,
                    // so that call sees them.
                    Documento._Cabecera._Recc = _Documento._Cabecera._Recc;
                    Documento._Cabecera._Isp = _Documento._Cabecera._Isp;

                    // Bloquear documento
                    _Documento._Bloquear_Documento(false);

                    Documento._llAvisarFactura = false;

                    // Importante que siempre venga con el vínculo entre las dos tablas.
                    Documento._LinkFormAlbacom = true;

                    // Factura el documento.
                    blOk = Documento._Contabilizar(_Documento._Numero, _Documento._Cabecera._Proveedor, _Documento._Cabecera._Fecha, _Documento._Cabecera._Divisa);

                    // The results are copied into locals before the invoice reference is dropped,
                    // because the rest of the method needs only these values.
                    string cEmpresaFactura = Documento._Empresa;
                    string cNumeroFactura = Documento._Numero;
                    string cProveedorFactura = Documento._Cabecera._Proveedor;
                    bool lCrearAutoFactura = Documento._lCrearAutoFactura;
                    string cNumeroAutoFacturaCreacion = Documento._cNumeroAutoFacturaCreacion;
                    string cMensajeError = Documento._Mensaje_Error;

                    Documento = null;

                    if (!blOk) // Error en algún punto. Desbloquear documento
                    {
                        _Documento._Bloquear_Documento(true);

                        // Dado que no se lanza ninguna excepción al producirse un error (por diseño de Sage ...), se muestra el error específico.
                        if (!string.IsNullOrWhiteSpace(cMensajeError))
                        {
                            _Documento._MessageBox(cMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                    }
                    else
                    {
                        if (lCrearAutoFactura && !string.IsNullOrWhiteSpace(cNumeroAutoFacturaCreacion))
                        {
                            // The invoice number is changed to the autofactura number that
                            // _Contabilizar reported.
                            _dataAccess._CambiarNumeroFacturaCompra(cEmpresaFactura, cProveedorFactura, cNumeroFactura, cNumeroAutoFacturaCreacion);
                        }

                        // The keys are captured before _DescargarDatos, so _Load can reload the
                        // same note and pick up its new invoice link.
                        string cEmpresaAlbaran = _Documento._Empresa;
                        string cNumeroAlbaran = _Documento._Numero;
                        string cProveedorAlbaran = _Documento._Cabecera._Proveedor;

                        _Documento._Bloquear_Documento(false);

                        _Documento._DescargarDatos();
                        _Documento._Load(cEmpresaAlbaran, cNumeroAlbaran, cProveedorAlbaran);

                        if (lCrearAutoFactura && !string.IsNullOrWhiteSpace(cNumeroAutoFacturaCreacion))
                        {
                            // Yes is the default here, so pressing Enter opens the new
                            // autofactura.
                            if (FUNCTIONS._MessageBox("Se ha creado la autofactura '" + cNumeroAutoFacturaCreacion + "' " + Environment.NewLine + Environment.NewLine + "¿Desea visualizarla?", "Creación de autofactura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, (FormBase)null)
                                == DialogResult.Yes)
                            {
                                obveVanFraAutoFactura objColectivocuota = new obveVanFraAutoFactura();
                                objColectivocuota._Load(cEmpresaFactura, cNumeroAutoFacturaCreacion);
                                objColectivocuota._Show();
                            }

                            // Only the autofactura branch refreshes the form.
                            _Documento._Refrescar_Form();
                        }
                    }

                    // After a successful invoice the reloaded header carries a factura value, so
                    // the button stays disabled. After a failure it is enabled again so the user
                    // can retry.
                    if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                    {
                        // Se reactiva el botón si no se ha llegado a facturar.
                        this.Enabled = true;
                    }

                    // Permite lanzar un evento cuando finaliza el proceso.
                    if (_Click_After != null)
                    {
                        _Click_After(blOk);
                    }

                    // The form is unlocked after _Click_After, so handlers still run while it is
                    // locked.
                    FUNCTIONS._BloquearFormulario(frm, false);
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private bool ValidCriterioCaja()
        {
            bool blok = true;

            // The configured tax label is read once and used in place of the VAT name in both
            // error messages.
            string msgWcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

            // Builds the distinct non-blank VAT type codes of the note's lines, sorted by code.
            // For example, lines typed 21, 10 and 21 give 10 then 21, so 10 is checked first.
            IOrderedEnumerable<rl<string>> oListado = ((ewDocCompraALBARAN)_Documento)._Lineas.Where(x => !string.IsNullOrWhiteSpace(x._TipoIva))
                                                                                               .GroupBy(info => info._TipoIva, (key, group) => new rl<string>(key))
                                                                                               .OrderBy(x => x.codigo);

            string msgError = "";

            // With no typed lines the loop never runs and the method returns true.
            foreach (rl<string> oTipoIVA in oListado)
            {
                string cCuentaContableCriterioCajaSop = "";
                string cCuentaContableRecEquivCriterioCajaSop = "";

                // Both the cash-accounting input VAT account and the equivalence surcharge account
                // for the code are fetched in one call.
                CONTABILIDAD._CriterioCaja_ObtenerCuentas_IvaRecEquiv(eTipoCuenta.IVASoportado, oTipoIVA.codigo, out cCuentaContableCriterioCajaSop, out cCuentaContableRecEquivCriterioCajaSop);

                if (string.IsNullOrWhiteSpace(cCuentaContableCriterioCajaSop))
                {
                    msgError = "El albarán está marcado como acogido al régimen de criterio de caja, pero no se ha detectado la cuenta de " + msgWcIva +
                        " soportado de criterio de caja para el código de tipo de " + msgWcIva + " " + oTipoIVA.codigo +
                        " en el mantenimiento de tipos de " + msgWcIva + ". " + Environment.NewLine + Environment.NewLine +
                        "Debería rellenar este campo en el matenimiento de tipos de " + msgWcIva + " antes de facturar el albarán.";

                    blok = false;

                    // The loop stops at the first missing account, so only one code is reported
                    // per click.
                    break;
                }
                else if (_Documento._Pie._RecEquiv)
                {
                    if (string.IsNullOrWhiteSpace(cCuentaContableRecEquivCriterioCajaSop))
                    {
                        msgError = "El albarán está marcado como acogido al régimen de criterio de caja, pero no se ha detectado la cuenta de recargo de equivalencia soportado de criterio de caja para el código de tipo de " + msgWcIva +
                            " " + oTipoIVA.codigo + " en el mantenimiento de tipos de " + msgWcIva + ". " + Environment.NewLine + Environment.NewLine +
                            "Debería rellenar este campo en el matenimiento de tipos de " + msgWcIva + " antes de facturar el albarán.";

                        blok = false;

                        break;
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(msgError))
            {
                FUNCTIONS._MessageBox(msgError, "Albarán de compra", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, (FormBase)null);
            }

            return blok;
        }

        /// <summary>
        /// Habilita o deshabilita el botóm.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void _Refresh() 
        {
            // A null document leaves Enabled untouched. Otherwise the button is enabled only for a
            // saved note with a supplier and no invoice.
            bool lHabilitar = false;
            bool lTipoDocEjercicioSiguiente = false;
            
            if (_oDocumento != null)
            {
                if (!lTipoDocEjercicioSiguiente && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor))
                {
                    if (!string.IsNullOrWhiteSpace(_oDocumento._Numero) && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                    {
                        lHabilitar = true;
                    }
                }
                
                Enabled = lHabilitar;
            }
        }
    }
}
