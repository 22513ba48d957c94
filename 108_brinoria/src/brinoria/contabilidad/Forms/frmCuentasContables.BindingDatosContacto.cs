/*
 * Binds the contact and address fields of the accounting-account form to the account's related
 * data, then chooses which bank-account control to show from the related-data type. It first runs
 * either the worker or the regular contact binding, caps field lengths, passes the address entity
 * to the supplier and client address buttons, and refreshes the address fields. Finally it rebinds
 * a hidden sync checkbox to the related data's flag.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using CallaBex.S50.ValidationsAttribute;
using System.Web.UI;
using Newtonsoft.Json;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        private void _BindingDatosContacto()
        {
            // The worker flag decides which contact binding runs; the limits below apply in both
            // cases.
            if (_EsTrabajador) { BindingDatosContactoTrabajador(); } else { BindingDatosContacto(); }
            ewtxtTelefono.MaxLength = 15;
            ewtxtProvincia.MaxLength = 20;
            ewtxtFax.MaxLength = 15;
            // Population and email limits come from the address entity only when it exists;
            // otherwise the controls keep their current limits.
            if (this._Cuenta._DatosRelacionados._Domicilio._Entidad != null)
            {
                ewtxtPoblacion.MaxLength = this._Cuenta._DatosRelacionados._Domicilio._Entidad._GetMaxLength("Poblacion");
                ewtxtEmail._MaxLength = this._Cuenta._DatosRelacionados._Domicilio._Entidad._GetMaxLength("Email");
            }
            // Both lines can apply, so an account flagged as both supplier and client gives the
            // same address entity to both buttons.
            if (this._Cuenta._Nivel3._Proveedor) { btDireccionesProveedor._oEntidad = (brinoria.interficies.IDirecciones)this._Cuenta._DatosRelacionados._Domicilio._Entidad; }
            if (this._Cuenta._Nivel3._Cliente) { btDireccionesCliente._oEntidad = (brinoria.interficies.IDirecciones)this._Cuenta._DatosRelacionados._Domicilio._Entidad; }
            // Calls the address Leave handler directly, with null sender and arguments, once the
            // bindings are set.
            this.AllEwTxtDireccion_Leave(null, null);

            // add binding datacuenta entidad datosRelacionados a la cuenta bancaria en funcion del tipo de la cuenta
            this.txtCuentaBancariaCuentaContable.Visible = false;

            // Exactly one branch runs, and each one decides which bank-account control is visible.
            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                this.txtCuentaBancariaCliente._Cliente = (brinoria.cliente.Cliente)_Cuenta._DatosRelacionados._Entidad;
                // Masking is turned on only when the client has a non-blank code, the form is
                // read-only and the user lacks special option "0069".
                if (!String.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Entidad._Codigo) && _Controles_En_Formulario_De_Solo_Lectura() && !_oUsuario._Opcesp("0069")) { this.txtCuentaBancariaCliente._OfuscarCuenta = true; }
                this.txtCuentaBancariaProveedor.Visible = false;
                this.txtCuentaBancariaBanco.Visible = false;
                this.txtCuentaBancariaCliente.Visible = true;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                this.txtCuentaBancariaProveedor._Proveedor = (brinoria.docscompra.Proveedor)_Cuenta._DatosRelacionados._Entidad;
                // Same masking rule as for clients, checked against option "0070".
                if (!String.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._Entidad._Codigo) && _Controles_En_Formulario_De_Solo_Lectura() && !_oUsuario._Opcesp("0070")) { this.txtCuentaBancariaProveedor._OfuscarCuenta = true; }
                this.txtCuentaBancariaProveedor.Visible = true;
                this.txtCuentaBancariaBanco.Visible = false;
                this.txtCuentaBancariaCliente.Visible = false;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Banco)
            {
                this.txtCuentaBancariaBanco._BancoEmpresa = (CuentaBancaria)_Cuenta._DatosRelacionados._Entidad;
                this.txtCuentaBancariaProveedor.Visible = false;
                this.txtCuentaBancariaBanco.Visible = true;
                this.txtCuentaBancariaCliente.Visible = false;
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 || _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
            {
                this.txtCuentaBancariaCuentaContable._CuentaContable = (brinoria.contabilidad.Cuenta)_Cuenta._DatosRelacionados._Entidad;
                this.txtCuentaBancariaProveedor.Visible = false;
                this.txtCuentaBancariaBanco.Visible = false;
                this.txtCuentaBancariaCliente.Visible = false;
                this.txtCuentaBancariaCuentaContable.Visible = true;
            }
            else
            {
                // With no recognised type, all three controls get an empty account and the client
                // control stays visible as the default.
                this.txtCuentaBancariaProveedor._Cargar_Nueva_Cuenta("", "", "", "");
                this.txtCuentaBancariaBanco._Cargar_Nueva_Cuenta("", "", "", "");
                this.txtCuentaBancariaCliente._Cargar_Nueva_Cuenta("", "", "", "");
                this.txtCuentaBancariaProveedor.Visible = false;
                this.txtCuentaBancariaBanco.Visible = false;
                this.txtCuentaBancariaCliente.Visible = true;
            }

            chkSyncContact.Visible = false;
            // Clearing first matters if this method runs again, because WinForms throws when a
            // second binding is added for the same property.
            chkSyncContact.DataBindings.Clear();
            // The last argument turns on formatting, so the value is converted between the flag
            // and the checkbox's Checked state.
            chkSyncContact.DataBindings.Add("Checked", this._Cuenta._DatosRelacionados._EnviarOffice, "_Sync_ctc", true);
        }
    }
}
