/*
 * Adds Sage Expenses handling to account maintenance. Before a delete, an account that is found in
 * the Sage Expenses sync data is marked as deleted there, and that result becomes the delete
 * result. After a load in edit or new-entry state, the account's sync data is captured in
 * _datosIniciales. _Save only delegates to the base class.
 */
using CallaBex.S50.SageExpenses.DataAccess;
using brinoria.interficies;
using System;
using brinoria.ewbase;
using brinoria.@global;

namespace CallaBex.S50.SageExpenses.Negocio
{
    public class ExtensionMantenimientoCuentasBU : _ExtensionMante
    {
        /// <summary>
        /// Captured in _Load from the account, together with the _Cliente flag of its _Nivel3.
        /// </summary>
        private DatosSincronizablesCuenta _datosIniciales;

        public ExtensionMantenimientoCuentasBU(IMante _mantePrincipal) : this()
        {
            this._Mante = _mantePrincipal;
        }

        public ExtensionMantenimientoCuentasBU() : base()
        {
            // Each override checks this phase value, so _Delete acts only in Before and _Load only
            // in After, whatever the framework sets.
            _eBeforeAfter = TipoExecute.Before;
        }

        public override bool _Delete()
        {
            // When the account was sent, this base result is replaced by the mark result, so the
            // mark result alone decides the outcome.
            bool lbOk = base._Delete();

            if(_eBeforeAfter == TipoExecute.Before) { 
                brinoria.contabilidad.Cuenta cuenta = (brinoria.contabilidad.Cuenta)this._Mante;
                if (cuenta != null)
                {
                    // The company code comes from the global variable wc_empresa, not from the
                    // account.
                    string codigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    string guidIdCuenta = cuenta._Guid_Id;
                    // Accounts without a GUID skip the lookup and keep the base delete result.
                    if (!string.IsNullOrWhiteSpace(guidIdCuenta))
                    {
                        if (CuentaEnviadaASageExpenses(codigoEmpresa, guidIdCuenta))
                        {
                            lbOk = this.MarcarCuentaComoEliminada(codigoEmpresa, cuenta._Codigo, guidIdCuenta);
                        }
                    }
                }
            }

            return lbOk;
        }

        public override bool _Load()
        {
            bool lbOk = base._Load();

            if (lbOk && this._eBeforeAfter == TipoExecute.After) { 
                brinoria.contabilidad.Cuenta cuenta = (brinoria.contabilidad.Cuenta)this._Mante;
                if (cuenta != null)
                {
                    if (cuenta._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro) ||
                        cuenta._Estado.Equals(ewMante._EstadosMantenimiento.EntrandoNuevo))
                    {
                        // The snapshot receives whether the account's _Nivel3 is marked as
                        // _Cliente.
                        bool saveEmployee = cuenta._Nivel3._Cliente;
                        this._datosIniciales = new DatosSincronizablesCuenta((brinoria.contabilidad.Cuenta)this._Mante, saveEmployee);
                    }
                }
            }
            
            return lbOk;
        }

        public override bool _Save()
        {
            return base._Save();
        }

        /// <summary>
        /// Each helper opens its own SageExpensesSincroDA and disposes of it before returning.
        /// </summary>
        private bool CuentaEnviadaASageExpenses(string codigoEmpresa, string guidIdCuenta)
        {
            using (SageExpensesSincroDA sincroDA = new SageExpensesSincroDA())
            {
                return sincroDA.ExisteCuentaEnSageExpenses(codigoEmpresa, guidIdCuenta);
            }
        }

        private bool MarcarCuentaComoEliminada(string codigoEmpresa, string codigoCuenta, string guidIdCuenta)
        {
            using (SageExpensesSincroDA sincroDA = new SageExpensesSincroDA())
            {
                return sincroDA.ActualizarCuentaEliminada(codigoEmpresa, codigoCuenta, guidIdCuenta);
            }
        }

    }
}
