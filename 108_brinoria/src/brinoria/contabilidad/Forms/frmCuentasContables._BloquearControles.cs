/*
 * Decides which controls on the accounting-account form can be edited, enabled or seen, from the
 * screen's access level, whether the form is enabled (_GetEnabled) and what kind of account is
 * loaded: client or supplier, worker, bank, short/long-term debt, or one that works with fiscal or
 * contact data. _BloquearControles runs the base locking first and stops there when no account is
 * loaded. Otherwise it recomputes the reused Activar and lActivarGeneral flags for each group of
 * controls, then hands the remaining tabs to helper methods. _PrepararImagenesOpciones registers a
 * tab image per page key before the base class runs.
 */
using System;
using System.Windows.Forms;

using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.cliente;
using CallaBex.ERP.SEPA;
using brinoria.txtbox;
using brinoria.@global;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        #region Bloquear controles
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // With no account loaded only the base locking applies, because every rule below reads
            // _Cuenta.
            if (_Cuenta == null) return;

            // The delete menu needs full access or demo mode. The toolbar delete button also needs
            // the account not to be read-only per _Validar_Solo_Lectura.
            _Permitir_borrado_Menu = (_NivelAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo());
            btToolStripMantenimientos._Permitir_borrado = ((_NivelAcceso == _TiposAccesosPantalla.Completo || FormularioDeSoloLecturaPorSerUnaDemo()) && !_Cuenta._Validar_Solo_Lectura());

            Boolean Activar = _GetEnabled();

            txtObservaciones.ReadOnly = !Activar;

            // The variation account is editable only when the form is enabled and the level-3
            // group allows variation.
            txtCuentaVaria._ReadOnly = !Activar || !_Cuenta._Nivel3._Variacion;
            txtCtaAnticipRem._ReadOnly       = !Activar || !CONTABILIDAD._EsTrabajador(_oCuenta._Codigo, 3);
            txtConceptoConciliacion1._ReadOnly = !Activar;

            gridPlanesAnaliticos3._BloquearControles(Activar);
            // The level fields stay read-only whatever Activar says.
            txtNivel1._ReadOnly = true;
            txtNivel2._ReadOnly = true;
            txtNivel3._ReadOnly = true;
            txtNivel4._ReadOnly = true;

            cmbDivisa1._ReadOnly = true;
            cmbDivisa1.Enabled = false;

            Activar = _GetEnabled() && _Cuenta._Nivel3._Variacion;

            // The fiscal id type and CIF are editable only for accounts that work with fiscal
            // data.
            Activar = _GetEnabled() && _Cuenta._TrabajaDatosFiscales;
            ewComboTipoIdenFiscal.Enabled = Activar;
            txtCIF.ReadOnly = !Activar;

            // Debt accounts keep the CIF editable but lose family situation, contract type, birth
            // year and spouse id. For example, a fiscal-data debt account gets CIF on and these
            // four off.
            Boolean lActivarGeneral = Activar && !CONTABILIDAD._EsDeudaCortoLargoPlazo(_Cuenta._Codigo);
            ewComboTipoSituFamiliar.Enabled = lActivarGeneral;
            ewComboTipoContrato.Enabled = lActivarGeneral;
            txtAnyoNacimiento.Enabled = lActivarGeneral;
            ewTxtCIFConyuge.ReadOnly = !lActivarGeneral;

            Boolean lEsCtaDeTrabajador = CONTABILIDAD._EsTrabajador(_Cuenta._Codigo, 3);

            // In C#, | binds tighter than &&, so this reads enabled AND (contact data OR worker
            // account).
            Activar = _GetEnabled() && _Cuenta._TrabajaDatosContacto | lEsCtaDeTrabajador;
            // This is the same test widened to debt accounts, and only the four bank-account
            // fields use it.
            Boolean lActivarGeneralContacto = _GetEnabled() && _Cuenta._TrabajaDatosContacto | lEsCtaDeTrabajador | CONTABILIDAD._EsDeudaCortoLargoPlazo(_Cuenta._Codigo);
            ewtxtDireccion.Enabled = Activar;
            ewtxtTelefono.Enabled  = Activar;
            ewtxtPoblacion.Enabled = Activar;
            ewtxtProvincia.Enabled = Activar;
            ewtxtFax.Enabled       = Activar;
            txtPais._ReadOnly      = !Activar;
            ewtxtEmail._ReadOnly   = !Activar;
            txtCodPos._ReadOnly    = !Activar;
            txtCuentaBancariaCliente.Enabled = txtCuentaBancariaCuentaContable.Enabled =
                txtCuentaBancariaBanco.Enabled = txtCuentaBancariaProveedor.Enabled = lActivarGeneralContacto;

            txtCuentaBancariaCliente._PermitirEdicion = txtCuentaBancariaCuentaContable._PermitirEdicion =
                txtCuentaBancariaBanco._PermitirEdicion = txtCuentaBancariaProveedor._PermitirEdicion =  lActivarGeneralContacto;

            btDireccionesCliente.Enabled = btDireccionesProveedor.Enabled = Activar;

            // From here Activar means a client or supplier account, and lActivarGeneral also
            // admits worker and debt accounts. For example, an enabled worker account gets payment
            // form, pay days and expected bank editable, but not classification, concept or
            // counterpart.
            Activar = (_GetEnabled() && _Cuenta._EsClienteProveedor);
            lActivarGeneral = _GetEnabled() && (_Cuenta._EsClienteProveedor | CONTABILIDAD._EsTrabajador(_Cuenta._Codigo, 3) || CONTABILIDAD._EsDeudaCortoLargoPlazo(_Cuenta._Codigo));
            ewComboClasificacion.Enabled = Activar;
            txtConcepto._ReadOnly = !Activar;
            txtConceptoIRPF._ReadOnly = !Activar;
            ewchContado.Enabled = Activar;
            RevisarConcepto();
            txtFormaPago._ReadOnly = !lActivarGeneral;
            txtContrapartida._ReadOnly = !Activar;
            ewnuDiapago1.Enabled = lActivarGeneral;
            ewnuDiapago2.Enabled = lActivarGeneral;
            txtBancoPrevisto._ReadOnly = !lActivarGeneral;
            // Bank/cash accounts in a foreign currency never take a manual exchange rate.
            ewnuCambio.Enabled = Activar && !_lEsCuentaBancoCajaDivisa;
            ewchRecc.Enabled = Activar;
            
            // The invoice email panel is shown only when the adviser variable is above zero, the
            // company uses e-invoicing, billable concepts are on, and the related data is a
            // client.
            Boolean lActivarAsesorContable = (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0);
            Boolean lMostrarCampoEmailFra = lActivarAsesorContable && EW_GLOBAL._Empresa._EFactura &&
                                                Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")) &&
                                                _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente;

            txtEmailF._ReadOnly = !Activar;
            ewpanelEmailFactura.Visible = lMostrarCampoEmailFra;
            ewFechaLimiteCambio.Enabled = Activar;
            girosMante._ReadOnly = !lActivarGeneral;
            
            //el campo de tipo de cambio solo lo podemos activar y desactivar cuando la moneda tenga valor
            ewnuCambio._ReadOnly = !Activar || _lEsCuentaBancoCajaDivisa;
            // An enabled client or supplier gets an editable rate only if a currency is set,
            // differs from the company currency and the account is not bank/cash. For example, an
            // empty currency leaves the rate read-only.
            if (Activar)
            {
                if (string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._DatosFacturacion._Moneda) ||
                    _Cuenta._DatosRelacionados._DatosFacturacion._Moneda == _cMonedaEmpresa ||
                    _lEsCuentaBancoCajaDivisa)
                {
                    ewnuCambio._ReadOnly = true;
                }
                else
                {
                    ewnuCambio._ReadOnly = false;
                }
                // The limit date now follows the rate's editability, overriding the earlier
                // assignment from Activar.
                ewFechaLimiteCambio.Enabled = !ewnuCambio._ReadOnly;
            }

            // The currency combo opens for client/supplier accounts and for bank/cash currency
            // accounts.
            cmbDivisa2._ReadOnly = !(_GetEnabled() && (_Cuenta._EsClienteProveedor || _lEsCuentaBancoCajaDivisa));
            ewpanelCambio.Visible = _Cuenta._EsClienteProveedor;

            ewchIncluir349.Enabled = Activar;
            // The 349 checkbox is visible only when the related data is a client or a supplier.
            ewchIncluir349.Visible = (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor ||
                _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente);

            //Va por controles
            ewchSepa.Visible = false;


            txtTipoIva._ReadOnly = !Activar;
            // Read-only access blocks the surcharge. For clients it is further limited below to
            // the national client type.
            ewchRecargo.Enabled = Activar && !(_NivelAcceso == _TiposAccesosPantalla.SoloLectura);

            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                if (Activar)
                {
                    ewchRecargo.Enabled = (
                        (_Cuenta._DatosRelacionados._Entidad._TipoCliente == Cliente.TipoCliente.Nacional) && (!(_NivelAcceso == _TiposAccesosPantalla.SoloLectura))
                        );
                }
            }

            ewnuRecargoFinan.Enabled = Activar;

            ewchRetencionFiscal.Enabled = Activar;
            // Enabled was just set from Activar, so this branch follows Activar. The base and rate
            // fields then depend on the entity's own fiscal-retention flag.
            if (ewchRetencionFiscal.Enabled)
            {
                Boolean Habilitar = _Cuenta._DatosRelacionados._Entidad._RetencionFiscal;

                ewcomboRetFiscalBaseFactura.Enabled = Habilitar;
                txtTipoRetFiscal._ReadOnly = !Habilitar;
            }
            else
            {
                ewcomboRetFiscalBaseFactura.Enabled = false;
                txtTipoRetFiscal._ReadOnly = true;

            }
            ewchRetencionNoFiscal.Enabled = Activar;
            // Non-fiscal retention details apply only to clients, so a supplier keeps them
            // disabled even when the checkbox is enabled.
            if (ewchRetencionNoFiscal.Enabled && _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                Boolean Habilitar = _Cuenta._DatosRelacionados._Entidad._RetencionNoFiscal;

                ewcomboRetNoFiscalBaseFactura.Enabled = Habilitar;
                ewnuRetNoFiscalPrc._ReadOnly = !Habilitar;
                ewnuRetNoFiscalPrc.Enabled = Habilitar;
            }
            else
            {
                ewcomboRetNoFiscalBaseFactura.Enabled = false;
                ewnuRetNoFiscalPrc._ReadOnly = true;
                ewnuRetNoFiscalPrc.Enabled = false;
            }
            // This runs before Activar is reassigned, and the helper computes its own flags.
            BloquearControlesTrabajador();
            Activar = _GetEnabled() && (_Cuenta._Nivel3._Cliente || _Cuenta._Nivel3._Proveedor);

            // CSB still uses lActivarGeneral as computed for client/supplier, worker or debt
            // accounts.
            ewchCSB.Enabled = lActivarGeneral;
            txtReferCatastral._ReadOnly = !Activar;

            Activar = _GetEnabled() && _Cuenta._Nivel3._Cliente;

            ewchRefundido.Enabled = Activar;

            // The CIF and name fields open only for bank accounts, while the bank name follows the
            // broader lActivarGeneral.
            Activar = _GetEnabled() && _Cuenta._EsBanco;
            ewTxtCIF19.ReadOnly = !Activar;
            ewTxtNombre19.Enabled = Activar;
            ewtxtBancoNombre.Enabled = lActivarGeneral;

            // The tab-specific helpers run last, after all of the general locking above.
            _BloquearControlesSoloConta();
            _BloquearControlesMandatosSepaClientes();
            _BloquearControlesCuotasClientes();
            _BloquearControlesPlantillasClientes();
            _BloquearControlesComunicados();
            _BloquearControlesFacturaElectronica();
            _BloquearControlesSageNetwork();
        }

        /// <summary>
        /// The communications page is locked only if it is the selected tab of the add-on tab
        /// control, matched by lower-cased, trimmed name. Other tabs are left as they are.
        /// </summary>
        private void _BloquearControlesComunicados()
        {
            Boolean lActivar = _GetEnabled() && (_Cuenta._Nivel3._Cliente || _Cuenta._Nivel3._Proveedor);

            ewtabcontrol lctlTabControl = BuscarTabControlAddons();
            if (lctlTabControl != null && lctlTabControl.TabPages.Count > 0)
            {
                if (lctlTabControl.SelectedTab.Name.ToLower().Trim() == "tabcomunicados")
                {
                    // The second argument is the lock flag, so it is the negation of lActivar.
                    this.bloquearControlesPagina(lctlTabControl.SelectedTab, !lActivar);
                }
            }
        }

        /// <summary>
        /// Sets the worker fiscal-retention controls. It calls _EsTrabajador without the level
        /// argument the other checks pass, and it reads _RetencionFiscal from the account itself
        /// rather than from the related entity.
        /// </summary>
        private void BloquearControlesTrabajador()
        {

            Boolean lTipoCuentaTrabajador = CONTABILIDAD._EsTrabajador(_oCuenta._Codigo);
            Boolean lActivarFiscalTrabajador = _GetEnabled() && lTipoCuentaTrabajador;

            //retencion fiscal del trabajador

            ewchRetencionFiscalTrabajador.Enabled = lActivarFiscalTrabajador;
            // When the checkbox is enabled, the retention type and percentage follow the account's
            // retention flag. Otherwise both are forced read-only and the percentage is disabled.
            if (ewchRetencionFiscalTrabajador.Enabled)
            {
                Boolean Habilitar = _Cuenta._RetencionFiscal;

                txtTipoRetFiscalTrabajador._ReadOnly = !Habilitar;
                ewnumericupPorcenRetTrabajador._ReadOnly = !Habilitar;
                ewnumericupPorcenRetTrabajador.Enabled = Habilitar;
            }
            else
            {
                txtTipoRetFiscalTrabajador._ReadOnly = true;
                ewnumericupPorcenRetTrabajador._ReadOnly = true;
                ewnumericupPorcenRetTrabajador.Enabled = false;

            }
        }

        #endregion

        #region Imágenes de opciones para TreeView
        /// <summary>
        /// Each key is a tab page name paired with its image. The base method runs after these
        /// entries are added.
        /// </summary>
        protected override void _PrepararImagenesOpciones()
        {
            _ImagenesOpciones.Add("tpGeneral", images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpObservaciones", images.Properties.Resources.observa_24x24);
            _ImagenesOpciones.Add("tpArbol", images.Properties.Resources.accounts_Tree);
            _ImagenesOpciones.Add("tpSecundarias", images.Properties.Resources.journal_entry_24x24);
            _ImagenesOpciones.Add("tpCondiciones", images.Properties.Resources.payment_conditions);
            _ImagenesOpciones.Add("tpModulos", images.Properties.Resources.add_ons);
            _ImagenesOpciones.Add("tpSageNetwork", images.Properties.Resources.cuenta_sage);

            base._PrepararImagenesOpciones();
        }
        #endregion
    }
}
