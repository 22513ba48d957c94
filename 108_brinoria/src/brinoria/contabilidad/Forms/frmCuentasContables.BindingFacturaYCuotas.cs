/*
 * Decides which customer payment-condition tabs appear inside ewTabCondiciones, prepares the
 * concept fields for the account code, and picks the tab that opens first. Each of the three tab
 * methods follows one pattern. It checks global settings and whether the account is related to a
 * customer, then looks up the page by name and creates it through crearPagina only if it is
 * missing. It then gives the page the customer entity and the form's state, binds it and adds it
 * once; if the conditions fail, the page is removed. The tab page and page-control fields persist
 * between calls, so a page is built once and rebound on later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        #region funciones Cliente

        /// <summary>
        /// Unlike the instalment and template tabs, this tab also requires the company's _EFactura
        /// flag and is not skipped under _Torbetro.
        /// </summary>
        private void _BindingFacturaElectronica()
        {
            // The first global variable must convert to a number above 0 and the second to true; a
            // null value converts to 0 or false, which hides the tab.
            if (System.Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0 && global.EW_GLOBAL._Empresa._EFactura && System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")) && (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente))
            {
                // Looking the page up by name first means repeated calls reuse the page already in
                // the tab control instead of building a second one.
                tpCondiPagoFacturaElectronica = (TabPage)_FindControl("tpCondiPagoFacturaElectronica");

                if (tpCondiPagoFacturaElectronica == null)
                {
                    tpCondiPagoFacturaElectronica = new TabPage();
                    tpCondiPagoFacturaElectronica.Name = "tpCondiPagoFacturaElectronica";
                    tpCondiPagoFacturaElectronica.Text = "Factura electrónica";

                    // Layout is suspended while the page and its user control are built, so the
                    // form lays itself out once after crearPagina returns.
                    this.SuspendLayout();
                    _oPaginaCondiPagoFacturaElectronica = (brinoria.cliente.UserControls.ClientesPaginaCondiPagoEFactura)crearPagina(tpCondiPagoFacturaElectronica, typeof(brinoria.cliente.UserControls.ClientesPaginaCondiPagoEFactura), _Cuenta._DatosRelacionados._Entidad);
                    this.ResumeLayout();

                    // Only the e-invoice page is docked to fill here; the instalment and template
                    // pages are not.
                    _oPaginaCondiPagoFacturaElectronica.Dock = DockStyle.Fill;
                }

                // If the tab page was found by name but the page-control field is still null,
                // binding and adding are both skipped.
                if (tpCondiPagoFacturaElectronica != null && _oPaginaCondiPagoFacturaElectronica != null)
                {
                    _oPaginaCondiPagoFacturaElectronica._ewMante = (brinoria.cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                    // The customer entity takes the form's edit state, so the embedded page is
                    // editable or read-only in step with the account form.
                    _oPaginaCondiPagoFacturaElectronica._ewMante._Estado = _ewMante._Estado;
                    _oPaginaCondiPagoFacturaElectronica._Binding();
                    // The Contains check keeps a rebinding call from adding the same tab twice.
                    if (!ewTabCondiciones.TabPages.Contains(tpCondiPagoFacturaElectronica))
                        ewTabCondiciones.TabPages.Add(tpCondiPagoFacturaElectronica);
                }
            }
            else
            {
                // Removal leaves the tpCondiPagoFacturaElectronica field set, so the bindingPagina
                // call below still runs on a page that is no longer shown.
                TabPage oPagina = (TabPage)_FindControl("tpCondiPagoFacturaElectronica");
                if (oPagina != null)
                    ewTabCondiciones.TabPages.Remove(oPagina);
            }

            // This runs in both branches whenever the field has been set by this or an earlier
            // call.
            if (tpCondiPagoFacturaElectronica != null)
                bindingPagina(tpCondiPagoFacturaElectronica);
        }
        /// <summary>
        /// This uses the same find, create, bind and add pattern as the e-invoice tab, but without
        /// the company e-invoice check.
        /// </summary>
        private void _BindingCuotasClientes()
        {
            // Under _Torbetro the instalments tab is never created, added or removed here.
            if (_Torbetro)
                return;

            if ((System.Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0 && System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")) && _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente))
            {
                tpCondiPagoCuotasCliente = (TabPage)_FindControl("tpCondiPagoCuotasCliente");

                if (tpCondiPagoCuotasCliente == null)
                {
                    tpCondiPagoCuotasCliente = new TabPage();
                    tpCondiPagoCuotasCliente.Name = "tpCondiPagoCuotasCliente";
                    tpCondiPagoCuotasCliente.Text = "Cuotas";

                    this.SuspendLayout();
                    // Unlike the e-invoice page, this control is not docked after creation.
                    _oPaginaCondiPagoCuotasCliente = (brinoria.cliente.UserControls.ClientesPaginaCondiPagoCuotas)crearPagina(tpCondiPagoCuotasCliente, typeof(brinoria.cliente.UserControls.ClientesPaginaCondiPagoCuotas), _Cuenta._DatosRelacionados._Entidad);
                    this.ResumeLayout();
                }

                if (tpCondiPagoCuotasCliente != null && _oPaginaCondiPagoCuotasCliente != null)
                {
                    _oPaginaCondiPagoCuotasCliente._ewMante = (brinoria.cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                    // The customer entity takes the form's state before _Binding runs, so the page
                    // binds with the current edit mode.
                    _oPaginaCondiPagoCuotasCliente._ewMante._Estado = _ewMante._Estado;
                    _oPaginaCondiPagoCuotasCliente._Binding();
                    if (!ewTabCondiciones.TabPages.Contains(tpCondiPagoCuotasCliente))
                        ewTabCondiciones.TabPages.Add(tpCondiPagoCuotasCliente);
                }
            }
            else
            {
                // The tab is removed by name, but the field keeps its reference, which is why the
                // closing bindingPagina can still run.
                TabPage oPagina = (TabPage)_FindControl("tpCondiPagoCuotasCliente");
                if (oPagina != null)
                    ewTabCondiciones.TabPages.Remove(oPagina);
            }

            if (tpCondiPagoCuotasCliente != null)
                bindingPagina(tpCondiPagoCuotasCliente);
        }

        /// <summary>
        /// This uses the same pattern as the instalment tab, with extra grid sizing before the
        /// bind.
        /// </summary>
        private void _BindingPlantillasClientes()
        {
            // Under _Torbetro the templates tab is never created, added or removed here.
            if (_Torbetro)
                return;

            if ((System.Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0 && System.Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")) && _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente) )
            {
                tpCondiPagoPlantillasCliente = (TabPage)_FindControl("tpCondiPagoPlantillasCliente");

                if (tpCondiPagoPlantillasCliente == null)
                {
                    tpCondiPagoPlantillasCliente = new TabPage();
                    tpCondiPagoPlantillasCliente.Name = "tpCondiPagoPlantillasCliente";
                    tpCondiPagoPlantillasCliente.Text = "Plantillas";

                    this.SuspendLayout();
                    _oPaginaCondiPagoPlantillasCliente = (brinoria.cliente.UserControls.ClientesPaginaCondiPagoPlantillas)crearPagina(tpCondiPagoPlantillasCliente, typeof(brinoria.cliente.UserControls.ClientesPaginaCondiPagoPlantillas), _Cuenta._DatosRelacionados._Entidad);
                    this.ResumeLayout();
                }

                if (tpCondiPagoPlantillasCliente != null && _oPaginaCondiPagoPlantillasCliente != null)
                {
                    _oPaginaCondiPagoPlantillasCliente._ewMante = (brinoria.cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                    _oPaginaCondiPagoPlantillasCliente._ewMante._Estado = _ewMante._Estado;
                    // Both grids are set to fill the available width before _Binding, so the
                    // columns stretch as soon as data is shown.
                    _oPaginaCondiPagoPlantillasCliente._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    _oPaginaCondiPagoPlantillasCliente._GridDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    _oPaginaCondiPagoPlantillasCliente._Binding();
                    if (!ewTabCondiciones.TabPages.Contains(tpCondiPagoPlantillasCliente))
                        ewTabCondiciones.TabPages.Add(tpCondiPagoPlantillasCliente);
                }
            }
            else
            {
                // Removal happens only when a page with that name is currently found.
                TabPage oPagina = (TabPage)_FindControl("tpCondiPagoPlantillasCliente");
                if (oPagina != null)
                    ewTabCondiciones.TabPages.Remove(oPagina);
            }

            if (tpCondiPagoPlantillasCliente != null)
                bindingPagina(tpCondiPagoPlantillasCliente);
        }
        #endregion

        #region funciones privadas

        /// <summary>
        /// Configura el concepto de gasto/ingreso y el concepto de IRPF según el tipo de cuenta
        /// </summary>
        private void RevisarConcepto()
        {
            // The code must be non-empty because its first character is read; when concepts are
            // disabled, none of the concept controls change.
            if (_lUsarConceptos && _ewMante._Codigo.Length > 0)
            {
                // Only the first character selects the branch; for example, code "62900001" gives
                // "6".
                string cTipoLargo = Convert.ToString(_ewMante._Codigo[0]);
                // Both advance-payment checks receive the full code, not just its first digit.
                bool lEsConceptoEntregaProveedor = CONTABILIDAD._EsEntregaProveedor(_ewMante._Codigo);
                bool lEsConceptoEntregaCliente = CONTABILIDAD._EsEntregaCliente(_ewMante._Codigo);

                // Outside EOS mode, the concept and IRPF boxes with their labels are visible only
                // for accounts whose code starts with "2", and the label text is left unchanged.
                if (!_lEOS)
                {
                    lblConcepto.Visible = txtConcepto.Visible = lblConceptoIRPF.Visible = txtConceptoIRPF.Visible = cTipoLargo == "2";
                    txtConcepto._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Bienes;
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;
                }
                else if (cTipoLargo == "2")
                {
                    lblConcepto.Text = "Concepto de gasto:";
                    txtConcepto._TipoConceptosMostrar = txtConceptoGastoIngreso.TipoConceptosMostrar.Bienes;
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;

                }
                else if (global.EW_GLOBAL._CtasGastosEOS.Contains(cTipoLargo) || lEsConceptoEntregaProveedor)
                {
                    // This branch is entered when the first digit is in _CtasGastosEOS or when the
                    // account is a supplier advance-payment account.
                    lblConcepto.Text = "Concepto de gasto:";
                    // Supplier advance-payment accounts show the advance-payment concepts
                    // (EFactura, that is Entregas) instead of goods and services, whatever their
                    // first digit.
                    txtConcepto._TipoConceptosMostrar = lEsConceptoEntregaProveedor ? txtConceptoGastoIngreso.TipoConceptosMostrar.EFactura : txtConceptoGastoIngreso.TipoConceptosMostrar.BienesServicios;
                    txtConceptoIRPF._TipoConceptosIRPFMostrar = txtConceptoIRPF.TipoConceptosIRPFMostrar.Gastos;
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;

                    // For advance-payment accounts, IRPF is locked even when the name box is
                    // editable.
                    if (lEsConceptoEntregaProveedor)
                        txtConceptoIRPF._ReadOnly = true;
                }
                else if (global.EW_GLOBAL._CtasIngresosEOS.Contains(cTipoLargo) || lEsConceptoEntregaCliente)
                {
                    lblConcepto.Text = "Concepto de ingreso:";
                    txtConcepto._TipoConceptosMostrar = lEsConceptoEntregaCliente? txtConceptoGastoIngreso.TipoConceptosMostrar.EFactura : txtConceptoGastoIngreso.TipoConceptosMostrar.Ingresos;
                    txtConceptoIRPF._TipoConceptosIRPFMostrar = txtConceptoIRPF.TipoConceptosIRPFMostrar.Ingresos;
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = ewtextboxNombre.ReadOnly;

                    if (lEsConceptoEntregaCliente)
                        txtConceptoIRPF._ReadOnly = true;
                }
                else
                    txtConcepto._ReadOnly = txtConceptoIRPF._ReadOnly = true;
            }
        }

        /// <summary>
        /// Permite activar la pestaña que le corresponda con el tipo de cuenta 
        /// </summary>
        private void _ActivaPestana()
        {
            // _cCodigo remembers the last code handled, so calling this again with the same code
            // does not override the tab the user picked. An empty or whitespace code leaves both
            // the tabs and _cCodigo unchanged.
            if (string.IsNullOrWhiteSpace(_Cuenta._Codigo) == false && _Cuenta._Codigo != _cCodigo)
            {
                _cCodigo = _Cuenta._Codigo;

                // VAT, surcharge and withholding accounts keep whatever tab is currently selected.
                if (_Cuenta._EsIvaRepercutido() == false &&
                    _Cuenta._EsIvaSoportado() == false &&
                    _Cuenta._EsRecargoSoportada() == false &&
                    _Cuenta._EsRecargoRepercutido() == false &&
                    _Cuenta._EsRetencionRepercutida() == false &&
                    _Cuenta._EsRetencionSoportada() == false)
                {
                    // The checks are tried in order and the first match wins, so an account that
                    // is both customer/supplier and bank opens on fiscal data. If none match, the
                    // selection is left as it was.
                    if (_Cuenta._EsClienteProveedor)
                    {
                        ewtcPaginas.SelectedTab = tpGeneral;
                        ewTabGeneral.SelectedTab = ewTabGeneralDatosFiscales;
                    }
                    else if (_Cuenta._EsBanco)
                    {
                        ewtcPaginas.SelectedTab = tpGeneral;
                        ewTabGeneral.SelectedTab = ewTabGeneralDatosContacto;
                    }
                    else if (_Cuenta._Nivel3._Variacion)
                    {
                        ewtcPaginas.SelectedTab = tpGeneral;
                        ewTabGeneral.SelectedTab = ewTabGeneralVariacionExistencias;
                    }
                }
            }
        }
        #endregion
    }
}
