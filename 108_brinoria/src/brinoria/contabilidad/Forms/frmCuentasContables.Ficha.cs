// Written from its callers in frmCuentasContables: _Binding binds the fiscal data and the
// classification of the account (_BindingDatosFiscales, _BindingClasificacion), builds the
// characteristics tab of the customer or supplier that shares the account's code
// (CrearPestanyaCondicionesPagoCaracteristicas, like CrearPestanyaCondicionesPagoDatosBancarios
// with the fields tpCondiPagoCaracteristicasCliente/Proveedor that _BloquearControles locks), and
// _Refresh shows the withholding of an employee account in place of the billing withholding
// (PrepararFormularioRetencionesTrabajador; the employee's is bound to the account in
// _BindingCondiciones).
using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.cliente.UserControls;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables
    {
        /// <summary>
        /// The tax id is the customer's or supplier's NIF when the account has one, else the
        /// account's own CIF. It is bound again on every record, since the related entity and the
        /// fiscal data change with the code.
        /// </summary>
        private void _BindingDatosFiscales()
        {
            txtCIF.DataBindings.Clear();
            TipoDatosRelacionadosCuenta leTipo = _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta;
            if (leTipo == TipoDatosRelacionadosCuenta.Cliente || leTipo == TipoDatosRelacionadosCuenta.Proveedor)
                txtCIF.DataBindings.Add("Text", (object)_Cuenta._DatosRelacionados._Entidad, "_NIF", true);
            else
                txtCIF.DataBindings.Add("Text", _Cuenta, "_CIF", true);

            // The rest of the tab is the account's row of MODIDFIS.
            ewComboTipoIdenFiscal.DataBindings.Clear();
            ewComboTipoIdenFiscal.DataBindings.Add("SelectedValue", _Cuenta._DatosFiscales, "_TipoIdentificacionFiscal", true);
            txtAnyoNacimiento.DataBindings.Clear();
            txtAnyoNacimiento.DataBindings.Add("Value", _Cuenta._DatosFiscales, "_AnyoNacimiento", true);
            ewComboTipoContrato.DataBindings.Clear();
            ewComboTipoContrato.DataBindings.Add("SelectedValue", _Cuenta._DatosFiscales, "_TipoContrato", true);
            ewTxtCIFConyuge.DataBindings.Clear();
            ewTxtCIFConyuge.DataBindings.Add("Text", _Cuenta._DatosFiscales, "_NifConyuge", true);
            ewComboTipoSituFamiliar.DataBindings.Clear();
            ewComboTipoSituFamiliar.DataBindings.Add("SelectedValue", _Cuenta._DatosFiscales, "_TipoSituacionFamiliar", true);
        }

        /// <summary>Concepts of the income and expense books (CONGASING, CONIRPF) of the account.</summary>
        private void _BindingClasificacion()
        {
            if (txtConcepto.DataBindings["_Codigo"] != null) { txtConcepto.DataBindings[0].ReadValue(); }
            else { txtConcepto.DataBindings.Add("_Codigo", this._Cuenta, "_ConceptoGastoIngreso", true); }

            if (txtConceptoIRPF.DataBindings["_Codigo"] != null) { txtConceptoIRPF.DataBindings[0].ReadValue(); }
            else { txtConceptoIRPF.DataBindings.Add("_Codigo", this._Cuenta, "_ConceptoIRPF", true); }
        }

        private void CrearPestanyaCondicionesPagoCaracteristicas()
        {
            // Same gate as the other tabs of the related customer or supplier.
            int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            if (EW_GLOBAL._Solucion > 1 && wn_AsesorContable <= 0)
                return;

            TipoDatosRelacionadosCuenta leTipo = _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta;
            if (leTipo == TipoDatosRelacionadosCuenta.Cliente)
            {
                if (tpCondiPagoCaracteristicasCliente == null)
                {
                    tpCondiPagoCaracteristicasCliente = new TabPage { Name = "tpCondiPagoCaracteristicasCliente", Text = "Características" };
                    this.SuspendLayout();
                    _oPaginaCondiPagoCaracteristicasCliente = (ClientesPaginaCondiPagoCaracter)crearPagina(tpCondiPagoCaracteristicasCliente, typeof(ClientesPaginaCondiPagoCaracter), _Cuenta._DatosRelacionados._Entidad);
                    this.ResumeLayout();
                }
                _oPaginaCondiPagoCaracteristicasCliente._ewMante = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                _oPaginaCondiPagoCaracteristicasCliente._ewMante._Estado = _ewMante._Estado;
                _oPaginaCondiPagoCaracteristicasCliente._FromCuentasContables = true;
                _oPaginaCondiPagoCaracteristicasCliente._Binding();
                MostrarPestanyaCondiciones(tpCondiPagoCaracteristicasCliente);
                QuitarPestanyaCondiciones(tpCondiPagoCaracteristicasProveedor);
            }
            else if (leTipo == TipoDatosRelacionadosCuenta.Proveedor)
            {
                if (tpCondiPagoCaracteristicasProveedor == null)
                {
                    tpCondiPagoCaracteristicasProveedor = new TabPage { Name = "tpCondiPagoCaracteristicasProveedor", Text = "Características" };
                    this.SuspendLayout();
                    _oPaginaCondiPagoCaracteristicasProveedor = (ProveedorPaginaCondipagoCaracteristicas)crearPagina(tpCondiPagoCaracteristicasProveedor, typeof(ProveedorPaginaCondipagoCaracteristicas), _Cuenta._DatosRelacionados._Entidad);
                    this.ResumeLayout();
                }
                _oPaginaCondiPagoCaracteristicasProveedor._ewMante = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                _oPaginaCondiPagoCaracteristicasProveedor._ewMante._Estado = _ewMante._Estado;
                _oPaginaCondiPagoCaracteristicasProveedor._FromCuentasContables = true;
                _oPaginaCondiPagoCaracteristicasProveedor._Binding();
                MostrarPestanyaCondiciones(tpCondiPagoCaracteristicasProveedor);
                QuitarPestanyaCondiciones(tpCondiPagoCaracteristicasCliente);
            }
            else
            {
                QuitarPestanyaCondiciones(tpCondiPagoCaracteristicasCliente);
                QuitarPestanyaCondiciones(tpCondiPagoCaracteristicasProveedor);
            }

            if (tpCondiPagoCaracteristicasCliente != null)
                bindingPagina(tpCondiPagoCaracteristicasCliente);
            if (tpCondiPagoCaracteristicasProveedor != null)
                bindingPagina(tpCondiPagoCaracteristicasProveedor);
        }

        /// <summary>Inserts the page after the general conditions pages, as the bank data tab does.</summary>
        private void MostrarPestanyaCondiciones(TabPage toPestanya)
        {
            if (ewTabCondiciones.TabPages.Contains(toPestanya))
                return;
            ewTabCondiciones.SelectedIndex = 0;
            ewtcPaginas.SelectedTab = tpCondiciones;
            ewTabCondiciones.TabPages.Insert(Math.Min(2, ewTabCondiciones.TabPages.Count), toPestanya);
            ewtcPaginas.SelectedTab = tpGeneral;
        }

        private void QuitarPestanyaCondiciones(TabPage toPestanya)
        {
            if (toPestanya != null && ewTabCondiciones.TabPages.Contains(toPestanya))
                ewTabCondiciones.TabPages.Remove(toPestanya);
        }

        /// <summary>
        /// An employee account shows its own withholding panel; other accounts show the billing
        /// withholding of the customer or supplier.
        /// </summary>
        private void PrepararFormularioRetencionesTrabajador()
        {
            ewpanelRetencionTrabajador.Visible = _EsTrabajador;
            ewpanelRetFiscal.Visible = !_EsTrabajador;
            if (_EsTrabajador)
                ewpanelRetNofiscal.Visible = false;
        }
    }
}
